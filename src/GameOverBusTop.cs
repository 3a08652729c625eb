/*
 * When this collider touches a Ground-tagged object, it shows an interstitial ad after 1 s and the
 * game-over dialog 2 s later; canFail makes this happen once.
 */
using UnityEngine;

public class GameOverBusTop : MonoBehaviour {

	// Use this for initialization
	bool canFail;
	void Start () {
	
		canFail = true;
	}
	
	void OnTriggerEnter (Collider other) {
	
		if(other.gameObject.tag == "Ground" && canFail)
		{
		canFail = false;
			Invoke("LoadAd", 1f);
		
		}
	}

	void LoadAd()
	{
		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		Invoke("ShowGameOver",2f);
	}

	void ShowGameOver()
	{
		FindObjectOfType<GameplayScript>().ShowGameOver();
	}
}
