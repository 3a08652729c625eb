/*
 * Runs the main menu. On start it sets up Unity Ads, hides the rate and exit dialogs, and counts
 * menu visits in PlayerPrefs so a rating prompt appears on every third visit until the player
 * rates. The mode buttons store ModeSelection (0, 1 or 2) in PlayerPrefs and load the BusSelection
 * scene, where that value is read later. While a dialog is open MainMenuButtons is hidden, and it
 * comes back when the dialog closes. The Escape key and the quit button both open the exit dialog
 * through ShowExitDialog.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class MainMenuScriptNew : MonoBehaviour
{

	public GameObject MainMenuButtons;
	public GameObject RateUsDialog;
	public GameObject ExitDialog;

	private bool isSetting;
	void Start ()
	{
		isSetting = false;
		            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		RateUsDialog.SetActive (false);
		ExitDialog.SetActive (false);
		// Rate Us Dialog

		int menuStartCount = PlayerPrefs.GetInt ("ShowRateDialog", 1);
		// A missing key reads as 0, so the prompt stays possible until LikeButtonClicked stores 1.
		int isAlreadyRated = PlayerPrefs.GetInt ("AlreadyRated");
		if (isAlreadyRated == 0 && menuStartCount % 3 == 0) {
			ShowRateDialog ();
		}
		// The count goes up after the check, so each launch tests the value the previous launch
		// saved.
		menuStartCount++;
		PlayerPrefs.SetInt ("ShowRateDialog", menuStartCount);
	}

	public void FreeMode ()
	{
		PlayerPrefs.SetInt ("ModeSelection", 0);
		Application.LoadLevel ("BusSelection");
	}

	//mode selections
	public void CareerMode ()
	{
		PlayerPrefs.SetInt ("ModeSelection", 1);
		Application.LoadLevel ("BusSelection");
	}
		
	public void GarageButton ()
	{
		PlayerPrefs.SetInt ("ModeSelection", 2);
		Application.LoadLevel ("BusSelection");
	}

		// Setting Page Buttons
	public 	void BackButtonSetting ()
	{
		Application.LoadLevel ("BusSelection");
	}
		
	public void PlayButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("LevelSelection");
	}


	// Dialog 
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {

			ShowExitDialog ();

		}
	}
	public void ShowRateDialog ()
	{
		RateUsDialog.SetActive (true);
		MainMenuButtons.SetActive (false);
	}

	public void LikeButtonClicked ()
	{
		PlayerPrefs.SetInt ("AlreadyRated", 1);
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		RateUsDialog.SetActive (false);
		MainMenuButtons.SetActive (true);
		Application.OpenURL ("market://details?id=com.example.bussimulator");
	}

	public void LaterButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		RateUsDialog.SetActive (false);
		MainMenuButtons.SetActive (true);
	}

	public void ShowExitDialog ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// When Unity Ads has nothing ready, the GoogleMobileAdsDemoScript interstitial is used
		// instead, so an object with that component must exist in the scene.
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}
		else {
			FindObjectOfType <GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		}
		MainMenuButtons.SetActive (false);
		ExitDialog.SetActive (true);

	}
	public void YesButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.Quit ();
	}
	public void NoButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		MainMenuButtons.SetActive (true);
		ExitDialog.SetActive (false);
	}

	public void QuitButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		ShowExitDialog ();
	}

	public void MoreAppsButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.OpenURL ("market://search?q=pub:Example Studio");

	}
}
