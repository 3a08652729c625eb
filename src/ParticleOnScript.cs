/*
 * Flips the active state of the first child of any Player-tagged object entering the trigger. Each
 * entry toggles it: active becomes inactive and inactive becomes active.
 */
using UnityEngine;

public class ParticleOnScript : MonoBehaviour
{

	private	int currentBus;

	void Start ()
	{
		currentBus = PlayerPrefs.GetInt ("SelectedBus", 1);
	
	}
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			print ("hurdle");
			if (other.transform.GetChild (0).gameObject.activeInHierarchy) {
				other.transform.GetChild (0).gameObject.SetActive (false);
			}
			else {
				other.transform.GetChild (0).gameObject.SetActive (true);
			}
		}

	}

	void ChangeTireRotation ()
	{

	}
}
