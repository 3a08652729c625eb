/*
 * Button handlers that play a click sound, restore time scale, and either reload this scene or
 * show any ready ad and then open MainMenu.
 */
using UnityEngine;

public class GameFailScript : MonoBehaviour {

	public Transform cars;
	void Start () {



	}
	
	public void RestartButtonClicked() {
		

		// Time scale survives scene loads, so a paused value must be cleared before loading.
		Time.timeScale = 1f;
		GameObject.Find("buttonclick").GetComponent<AudioSource> ().Play ();


		Application.LoadLevel (Application.loadedLevel);
	}

	public void HomeButtonClicked() {
		GameObject.Find("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1f;
		if (UnityEngine.Advertisements.Advertisement.IsReady()) {
			UnityEngine.Advertisements.Advertisement.Show();
		}
		Application.LoadLevel("MainMenu");
	}
}
