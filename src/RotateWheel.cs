using UnityEngine;

public class RotateWheel : MonoBehaviour
{
	public Transform wheel;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

		// Each frame this object copies wheel's world rotation.
		transform.rotation = wheel.rotation;

	}
}
