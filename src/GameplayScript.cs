/*
 * Runs a level's timer, HUD and end dialogs. Awake instantiates the BusGame resource and finds the
 * speed text and meter. Start resets the static flags, reads the mode, music and graphics
 * settings, and leaves only the first parking marker active. Update counts down while the game is
 * started, unpaused and istimestart is set; at zero it shows game over. It also shows the speed
 * taken from the BusSpeed value. ShowGameOver and ShowGameComplete freeze time, swap the music for
 * a result sound, show a dialog and an interstitial ad; completing a level also awards cash and
 * can unlock the next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayScript : MonoBehaviour {

	public GameObject[] GameButtons;

	/// <summary>
	/// These static flags are read by Update; this file sets them only to false in Start and to
	/// true for isGameComplete.
	/// </summary>
	public static bool isGameStarted;
	public static bool isGameComplete;

	public Text TimeText;
	public GameObject Timebar;

	public float LevelTime;
	public float currentTime;
	/// <summary>
	/// Static, so FinalPositionScript can stop the countdown during parking and start it again
	/// afterwards.
	/// </summary>
	public static bool istimestart;
	public GameObject GameCompleteDialog;
	public GameObject GameFailDialog;
	public Text RewardText;


	AudioSource audio;
	GameObject Sound;
	int MusicControl; 

	int settingControl;
	
	public GameObject pausedialouge;
	
	Text busSpeedText;
	float BusSpeed;


	Image Matrics;
	
	public GameObject parkingPosParent;
	int mycount;

	int MatricsControlPlayerPrefs;

	void Awake () {

		
		// Done in Awake, so the objects named Speed and Meter exist before they are looked up on
		// the next lines.
		Instantiate(Resources.Load("BusGame"));
		
		busSpeedText = GameObject.Find ("Speed").GetComponent<Text> ();
		Matrics = GameObject.Find ("Meter").GetComponent<Image> ();
	
	}
	
	void Start () {


		PlayerPrefs.SetInt ("MatricsControl", 2);

		print (MatricsControlPlayerPrefs);


		GameObject.Find ("MiniMapCamera").SetActive (true);

		// Throws if parkingPosParent has no children.
		parkingPosParent.transform.GetChild (0).gameObject.SetActive (true);	
		Sound = GameObject.Find ("GPSound");
		audio = Sound.GetComponent<AudioSource> ();
		
		isGameStarted = false;
		
		isGameComplete = false;


		HideGameButtons ();
	

		int mode = PlayerPrefs.GetInt ("ModeSelection");

		// Both branches turn off every marker and then turn on child 0; only time mode checks for
		// an empty parent first.
		if (mode == 0) { // Time mode
			istimestart = true;

			FindObjectOfType<GameplayScript> ().Timebar.SetActive (true);
            for (mycount = 0; mycount < parkingPosParent.transform.childCount; mycount++)
            {
                parkingPosParent.transform.GetChild(mycount).gameObject.SetActive(false);


            }
            if (parkingPosParent.transform.childCount != 0)
            {
                parkingPosParent.transform.GetChild(0).gameObject.SetActive(true);
            }
		} 
		
		else { // Normal mode
			istimestart = false;
			for (mycount = 0; mycount < parkingPosParent.transform.childCount; mycount++) {
				parkingPosParent.transform.GetChild (mycount).gameObject.SetActive (false);
			}
			
			parkingPosParent.transform.GetChild (0).gameObject.SetActive (true);
		}

		currentTime = LevelTime;


		MusicControl = 1;
		// A MusicControl value of 1 plays at full volume and 2 mutes; any other value leaves the
		// volume unchanged.
		int music = PlayerPrefs.GetInt ("MusicControl", 1);
		if (music == 1) {
			audio.volume = 1;

		} else if (music == 2) {

			audio.volume = 0;
		}



		settingControl = 1;
		
		
		// A setting of 1, 2 or 3 maps to quality level 0, 2 or 5; other values keep the current
		// level.
		int graphics = PlayerPrefs.GetInt ("GraphicsControls", 1);
		
		if (graphics == 1) {
			QualitySettings.SetQualityLevel (0);
			
		} else if (graphics == 2) {
			QualitySettings.SetQualityLevel (2);
			
		} else if (graphics == 3) {
			QualitySettings.SetQualityLevel (5);
		}



	}


    public void HideGameButtons()
    {
        foreach(GameObject button in GameButtons)
        {
            button.SetActive(false);
            
        }
    }

    public void ShowGameButtons()
    {
        foreach (GameObject button in GameButtons)
        {
            button.SetActive(true);
        }

		// Setting 1 hides button 2, setting 2 hides buttons 0 and 1, and setting 3 hides all three
		// and turns on tilt input; the array needs at least three entries.
		int steering = PlayerPrefs.GetInt ("SteeringControls", 1);
		if(steering == 1)
		{
			GameButtons[2].SetActive(false);
		}

		if(steering == 2)
		{
			GameButtons[1].SetActive(false);
			GameButtons[0].SetActive(false);
		}

		if(steering == 3)
		{
			GameButtons[1].SetActive(false);
			GameButtons[0].SetActive(false);
			GameButtons[2].SetActive(false);
			EVP.VehicleStandardInput.istilt = true;
		}	
    }
	

	// Update is called once per frame
	void Update () {
	
		// Time.deltaTime is 0 while timeScale is 0, so the countdown also stops behind the
		// dialogs.
		if(isGameStarted && currentTime>0)
		{
			if(!PauseMenuScript.isGamePaused)
			{ if (istimestart) {
				currentTime -=Time.deltaTime;

				TimeText.text = ToMinuteSeconds(currentTime);	
				}
			}
		}
		else if(isGameStarted && !isGameComplete && currentTime<=0)
		{
			if(!PauseMenuScript.isGamePaused)
			{ 
                ShowGameOver();
				
				
			}
		}

		// The value is tripled and made positive, so reversing still shows a positive speed; -4.5
		// becomes 13.5 and is shown as 13.
		BusSpeed = PlayerPrefs.GetFloat ("BusSpeed") * 3;
		if (BusSpeed < 0) {

			BusSpeed = BusSpeed * (-1);
		}
		


		if (MatricsControlPlayerPrefs == 2) {
			busSpeedText.text = (int)BusSpeed + (string.Empty);
		} else {
            busSpeedText.text = (int)BusSpeed + (string.Empty);

		}
	}


	public void ShowGameOver()
	{
        GameObject.Find("MiniMapCamera").SetActive(false);

		isGameComplete = true;
		
		HideGameButtons ();
		GameFailDialog.SetActive (true);
		// The Next and Home buttons set timeScale back to 1.
		Time.timeScale = 0;

		GameObject.Find ("GPSound").GetComponent<AudioSource>().Stop ();
		GameObject.Find ("LevelFailsound").GetComponent<AudioSource>().Play ();

		LoadFailAd ();
	}

	public void ShowGameComplete()
	{
        GameObject.Find("MiniMapCamera").SetActive(false);
		int mode = PlayerPrefs.GetInt ("ModeSelection");
		
		int totalLevels = PlayerPrefs.GetInt ("totalLevels" + mode, 1);
		
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel" + mode, 1);

		int userCash = PlayerPrefs.GetInt ("UserCash");
		// The reward is 1000 times the current level, so level 3 adds 3000.
		userCash += (1000 * currentLevel);
		RewardText.text = (1000 * currentLevel) + (string.Empty);
		PlayerPrefs.SetInt ("UserCash", userCash);
		
		// Finishing the highest unlocked level raises the unlocked count by one; replaying an
		// earlier level leaves it unchanged.
		if (currentLevel == totalLevels) {
			totalLevels++;
			
			PlayerPrefs.SetInt ("totalLevels" + mode, totalLevels);
		}
		
		FindObjectOfType<FinalPositionScript> ().MainCamera.SetActive (true);
		FindObjectOfType<FinalPositionScript> ().ParkingCamera.SetActive (false);
		
		isGameComplete = true;

		HideGameButtons ();
		GameCompleteDialog.SetActive (true);
		Time.timeScale = 0;
		
		GameObject.Find ("GPSound").GetComponent<AudioSource>().Stop ();
		GameObject.Find ("LevelCompleteSound").GetComponent<AudioSource>().Play ();

		LoadCompleteAd ();
	}
	string ToMinuteSeconds(float time)
	{
		
		// For example, 125.7 seconds gives 2 minutes and 5 seconds, shown as "2 : 05".
		int minutes = (int)time / 60;
		
		int seconds =  (int)time % 60;
		if(seconds<10)
		{
			return minutes + " : 0" + seconds;
		}
		
		return minutes + " : " + seconds;
	}


	public void pausebuttonclicked()
	{

		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play (); 

		int adcall = PlayerPrefs.GetInt("AdCallNo", 0);
		Time.timeScale = 0;
		
		PlayerPrefs.SetInt("AdCallNo", adcall);
		
		pausedialouge.SetActive(true);
	}


	public void LoadFailAd()
	{

		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial ();

	}




	public void GameFailAd()
	{


		ShowGameOver ();
	}


	public void LoadCompleteAd()
	{

		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial ();
		
	}
	
	
	
	public void GameCompleteAd()
	{
		
		
		ShowGameComplete ();
	}


}
