// Stand-in for the waypoint movement package's mover (SWS): the game's scripts only enable it; it
// moves nothing.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
	}
}
