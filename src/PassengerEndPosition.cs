/*
 * Hides every child of PassengersInBus on start. Each passengers-tagged arrival then reveals the
 * next seated child and deactivates the walking passenger.
 */
using UnityEngine;

public class PassengerEndPosition : MonoBehaviour
{

	private GameObject passengersInBus;

	void Start ()
	{

		passengersInBus = GameObject.Find ("PassengersInBus");
		deActiveAllPassengerInBus ();

	}

	void OnTriggerEnter (Collider other)
	{
		if (other.GetComponent<Collider> ().tag.Equals ("passengers")) {
			// ParkingPositionScript.PassengerCount is the index here, so the third arrival shows
			// child 2. Arrivals beyond the child count make GetChild throw.
			passengersInBus.transform.GetChild (ParkingPositionScript.PassengerCount).gameObject.SetActive (true);
			ParkingPositionScript.PassengerCount++;
			other.gameObject.SetActive (false);

		}
	}

	void deActiveAllPassengerInBus ()
	{
		int passengerinbus = passengersInBus.transform.childCount;
		for (int i = 0; i < passengerinbus; i++) {
			passengersInBus.transform.GetChild (i).gameObject.SetActive (false);
		}
	}

}
