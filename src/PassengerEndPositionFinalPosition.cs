/*
 * Counts passengers-tagged arrivals into FinalPositionScript.PassengerCount and deactivates each
 * passenger.
 */
using UnityEngine;

public class PassengerEndPositionFinalPosition : MonoBehaviour
{
	void Start ()
	{

	}

	void OnTriggerEnter (Collider other)
	{
		if (other.GetComponent<Collider> ().tag.Equals ("passengers")) {

			FinalPositionScript.PassengerCount++;
			other.gameObject.SetActive (false);

		}
	}
}
