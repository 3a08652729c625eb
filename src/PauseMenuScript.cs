/*
 * Runs the pause dialog and the steering-control choice. SteeringControls is 1 for buttons, 2 for
 * the steering wheel and 3 for tilt, defaulting to 1. Each option stores its value, toggles the
 * on-screen controls and sets VehicleStandardInput.istilt. Pausing sets Time.timeScale to 0 and
 * the static isGamePaused. Resume, restart and home all set the time scale back to 1 before moving
 * on, because the time scale carries over into a newly loaded scene.
 */
using UnityEngine;
using EVP;
using UnityEngine.Advertisements;
public class PauseMenuScript : MonoBehaviour
{

	public GameObject PauseDialog;
	public static bool isGamePaused;
	public GameObject buttonsTick;
	public GameObject steeringTick;
	public GameObject tiltTick;
	public GameObject LeftButton;
	public GameObject RightButton;
	public GameObject Steering;
	public GameObject cncontrolcamera;
	private bool isplayeractive;
	// Use this for initialization
	void Start ()
	{
		// A value outside 1–3 lights no tick. Start sets only the ticks; LeftButton, RightButton
		// and Steering keep their scene state until an option is clicked.
		int activeControlMode = PlayerPrefs.GetInt ("SteeringControls", 1);
		print (activeControlMode);
		if (activeControlMode == 1) {
			buttonsTick.SetActive (true);
			steeringTick.SetActive (false);
			tiltTick.SetActive (false);
		}
		if (activeControlMode == 2) {
			steeringTick.SetActive (true);
			buttonsTick.SetActive (false);
			tiltTick.SetActive (false);
		}
		if (activeControlMode == 3) {
			tiltTick.SetActive (true);
			buttonsTick.SetActive (false);
			steeringTick.SetActive (false);
		}
		isGamePaused = false;
	}

	public void ButtonsOptionClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		PlayerPrefs.SetInt ("SteeringControls", 1);

		buttonsTick.SetActive (true);
		steeringTick.SetActive (false);
		tiltTick.SetActive (false);
		LeftButton.SetActive (true);
		RightButton.SetActive (true);
		Steering.SetActive (false);
		VehicleStandardInput.istilt = false;
	}

	public void SteeringOptionClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		PlayerPrefs.SetInt ("SteeringControls", 2);

		buttonsTick.SetActive (false);
		steeringTick.SetActive (true);
		tiltTick.SetActive (false);
		LeftButton.SetActive (false);
		RightButton.SetActive (false);
		Steering.SetActive (true);
		VehicleStandardInput.istilt = false;

	}

	public void TiltOptionClicked ()
	{
		PlayerPrefs.SetInt ("SteeringControls", 3);

		buttonsTick.SetActive (false);
		steeringTick.SetActive (false);
		tiltTick.SetActive (true);
		Steering.SetActive (false);
		LeftButton.SetActive (false);
		RightButton.SetActive (false);
		VehicleStandardInput.istilt = true;
	}

	public void ShowPauseDailog ()
	{
		PauseDialog.SetActive (true);
		Time.timeScale = 0;
		
	}
	public void HidePauseDialog ()
	{
		PauseDialog.SetActive (false);
		Time.timeScale = 1;
	}
	public void PauseButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		isGamePaused = true;
		ShowPauseDailog ();
		Time.timeScale = 0;
		print (Time.timeScale);
		// An ad shows on every pause when Unity Ads has one ready; if none is ready there is no
		// fallback.
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}
	}
	public void ResumeButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		isGamePaused = false;
		HidePauseDialog ();
	}

	public void RestartButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		isGamePaused = false;
		Time.timeScale = 1;
		// Reloads the current scene by its index. Time.timeScale is reset on the line above,
		// because the new scene would otherwise start frozen.
		Application.LoadLevel (Application.loadedLevel);
	}
	public void HomeButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		isGamePaused = false;
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}

	public 	void playerisactive ()
	{


	}
}
