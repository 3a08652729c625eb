// Stand-in for the camera follow script: it holds the target that the game's scripts set and turns
// no camera.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour
{
	public Transform target;
}
