/*
 * Runs a menu's settings panel. Awake finds the UI objects by name. Start hides the panel and the
 * Back button, shows the saved cash, and restores the steering, graphics and music choices from
 * PlayerPrefs into sprites and the MMSound volume. Each left/right pair cycles one setting, writes
 * the new value to PlayerPrefs and swaps the sprite. The private int fields remember the current
 * value so the next press knows where to move. Steering and graphics cycle over 1–3 with
 * wraparound; metrics and music toggle between 1 and 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class SettingButtonHandler : MonoBehaviour
{

	private int settingControl;
	private int MatricsControl;
	private int GraphicsControl;
	private int MusicControl;
	private Image SteeringMode;
	private Image Matrics;
	private Image Graphics;
	private Image Music;
	private AudioSource audio;
	private GameObject Sound;
	private GameObject SettingMenu;
	private GameObject Back;
	private GameObject settingButton;
	private Text cashText;

	/// <summary>
	/// These lookups must run in Awake because Start deactivates SettingMenu and Back, and
	/// GameObject.Find does not find inactive objects. Every named object must be active at this
	/// point.
	/// </summary>
	void Awake ()
	{
		settingButton = GameObject.Find ("setting");
		cashText = GameObject.Find ("Totalcash").GetComponent<Text> ();
		Back = GameObject.Find ("Back");
		SettingMenu = GameObject.Find ("SettingMenu");
		SteeringMode = GameObject.Find ("SteeringOption").GetComponent<Image> ();
		Graphics = GameObject.Find ("Low").GetComponent<Image> ();
		Music = GameObject.Find ("On").GetComponent<Image> ();
		Matrics = GameObject.Find ("Meter").GetComponent<Image> ();
	}

	void Start ()
	{

		Back.SetActive (false);
		SettingMenu.SetActive (false);

		// A missing UserCash key reads as 0, so the text shows " 0".
		cashText.text =" "+ PlayerPrefs.GetInt ("UserCash");
		Sound = GameObject.Find ("MMSound");
		audio = Sound.GetComponent<AudioSource> ();

		int SteeringControls = PlayerPrefs.GetInt ("SteeringControls", 1);
		settingControl = SteeringControls;
		if (SteeringControls == 1) {
			SteeringMode.sprite = Resources.Load <Sprite> ("button");
		}
		else if (SteeringControls == 2) {

			SteeringMode.sprite = Resources.Load <Sprite> ("steering");
		}
		else if (SteeringControls == 3) {
			SteeringMode.sprite = Resources.Load <Sprite> ("tilt");
		}

		// Always starts at 1 rather than the saved MatricsControl value. The first metrics press
		// therefore always stores 2 with the kmh sprite.
		MatricsControl = 1;
		int graphics = PlayerPrefs.GetInt ("GraphicsControls", 1);
		GraphicsControl = graphics;
		if (graphics == 1) {
			Graphics.sprite = Resources.Load <Sprite> ("low");
		}
		
		else if (graphics == 2) {
			
			Graphics.sprite = Resources.Load <Sprite> ("medium");
		}
		else if (graphics == 3) {
			Graphics.sprite = Resources.Load <Sprite> ("high");
		}


		// 1 means full volume and 2 means muted. Any other value leaves the volume and sprite as
		// they were.
		int music = PlayerPrefs.GetInt ("MusicControl", 1);
		MusicControl = music;
		if (music == 1) {
			audio.volume = 1;
			Music.sprite = Resources.Load <Sprite> ("On");
		}
		else if (music == 2) {
			audio.volume = 0;
			Music.sprite = Resources.Load <Sprite> ("off");
		}

	}

	/// <summary>
	/// Steps downward: 1→3, 3→2, 2→1. The first block saves the new value and sprite; the second
	/// moves settingControl to match. For example, from 1 it stores 3, shows tilt, and
	/// settingControl becomes 3.
	/// </summary>
	public void LeftButtonSteeringMode ()
	{
		if (settingControl == 1) {
			PlayerPrefs.SetInt ("SteeringControls", 3);
			SteeringMode.sprite = Resources.Load <Sprite> ("tilt");
		}
		else if (settingControl == 3) {
			PlayerPrefs.SetInt ("SteeringControls", 2);
			SteeringMode.sprite = Resources.Load <Sprite> ("steering");
		}
		else if (settingControl == 2) {
			PlayerPrefs.SetInt ("SteeringControls", 1);
			SteeringMode.sprite = Resources.Load <Sprite> ("button");
		}
		if (settingControl == 1) {
			settingControl = 3;
		}
		else {
			settingControl--;
		}
	}


	/// <summary>
	/// Steps upward: 1→2, 2→3, 3→1. As in the left handler, settingControl is updated after the
	/// value is saved.
	/// </summary>
	public void RightButtonSteeringMode ()
	{
		if (settingControl == 1) {
			PlayerPrefs.SetInt ("SteeringControls", 2);
			SteeringMode.sprite = Resources.Load <Sprite> ("steering");
		}
		else if (settingControl == 2) {
			PlayerPrefs.SetInt ("SteeringControls", 3);  
			SteeringMode.sprite = Resources.Load <Sprite> ("tilt");
		}
		else if (settingControl == 3) {
			PlayerPrefs.SetInt ("SteeringControls", 1);
			SteeringMode.sprite = Resources.Load <Sprite> ("button");
		}
		if (settingControl == 3) {
			settingControl = 1;
		}
		else {
			settingControl++;
		}
	}

	/// <summary>
	/// Both metrics handlers toggle the same way, so direction does not matter: 1 saves 2 with kmh,
	/// and 2 saves 1 with mph.
	/// </summary>
	public void LeftButtonMatrics ()
	{
		if (MatricsControl == 1) {
			PlayerPrefs.SetInt ("MatricsControl", 2);
			Matrics.sprite = Resources.Load <Sprite> ("kmh");
		}
		else if (MatricsControl == 2) {
			PlayerPrefs.SetInt ("MatricsControl", 1);
			Matrics.sprite = Resources.Load <Sprite> ("mph");
		}
		if (MatricsControl == 1) {
			MatricsControl = 2;
		}
		else {
			MatricsControl--;
		}
	}

	public void RightButtonMatrics ()
	{
		if (MatricsControl == 1) {
			PlayerPrefs.SetInt ("MatricsControl", 2);
			Matrics.sprite = Resources.Load <Sprite> ("kmh");
		}
		else if (MatricsControl == 2) {
			PlayerPrefs.SetInt ("MatricsControl", 1);
			Matrics.sprite = Resources.Load <Sprite> ("mph");
		}
		if (MatricsControl == 2) {
			MatricsControl = 1;
		}
		else {
			MatricsControl++;
		}
	}


	/// <summary>
	/// Graphics values 1, 2 and 3 map to quality levels 0, 2 and 5. Only these handlers call
	/// SetQualityLevel; Start restores just the sprite.
	/// </summary>
	public void LeftButtonGraphics ()
	{
		if (GraphicsControl == 1) {
			PlayerPrefs.SetInt ("GraphicsControls", 3);
			Graphics.sprite = Resources.Load <Sprite> ("high");
			QualitySettings.SetQualityLevel (5);
		}
		else if (GraphicsControl == 3) {
			PlayerPrefs.SetInt ("GraphicsControls", 2);
			Graphics.sprite = Resources.Load <Sprite> ("medium");
			QualitySettings.SetQualityLevel (2);	
		}
		else if (GraphicsControl == 2) {
			PlayerPrefs.SetInt ("GraphicsControls", 1);
			Graphics.sprite = Resources.Load <Sprite> ("low");	
			QualitySettings.SetQualityLevel (0);	
		}
		if (GraphicsControl == 1) {
			GraphicsControl = 3;
		}
		else {
			GraphicsControl--;
		}
	}

	public void RightButtonGraphics ()
	{
		if (GraphicsControl == 1) {
			PlayerPrefs.SetInt ("GraphicsControls", 2);
			Graphics.sprite = Resources.Load <Sprite> ("medium");
			QualitySettings.SetQualityLevel (2);	
		}
		else if (GraphicsControl == 2) {
			PlayerPrefs.SetInt ("GraphicsControls", 3);
			Graphics.sprite = Resources.Load <Sprite> ("high");	
			QualitySettings.SetQualityLevel (5);	
		}
		else if (GraphicsControl == 3) {
			PlayerPrefs.SetInt ("GraphicsControls", 1);
			Graphics.sprite = Resources.Load <Sprite> ("low");	
			QualitySettings.SetQualityLevel (0);	
		}
		if (GraphicsControl == 3) {
			GraphicsControl = 1;
		}
		else {
			GraphicsControl++;
		}
	}


	/// <summary>
	/// The volume changes immediately on MMSound's AudioSource, then the choice is saved. Both
	/// music handlers toggle identically.
	/// </summary>
	public void LeftButtonMusic ()
	{
		if (MusicControl == 1) {
			audio.volume = 0;
			PlayerPrefs.SetInt ("MusicControl", 2);
			Music.sprite = Resources.Load <Sprite> ("off");
		}
		else if (MusicControl == 2) {
			audio.volume = 1;
			PlayerPrefs.SetInt ("MusicControl", 1);
			Music.sprite = Resources.Load <Sprite> ("On");
		}
		if (MusicControl == 1) {
			MusicControl = 2;
		}
		else {
			MusicControl--;
		}
	}

	public void RightButtonMusic ()
	{

		if (MusicControl == 1) {
			audio.volume = 0;
			PlayerPrefs.SetInt ("MusicControl", 2);

			Music.sprite = Resources.Load <Sprite> ("off");
		}
		else if (MusicControl == 2) {
			audio.volume = 1;
			PlayerPrefs.SetInt ("MusicControl", 1);
			Music.sprite = Resources.Load <Sprite> ("On");
		}
		if (MusicControl == 2) {
			MusicControl = 1;
		}
		else {
			MusicControl++;
		}

	}

	public void SettingButtonClicked ()
	{
		ShowSettingDialogue ();
	}

	/// <summary>
	/// ShowSettingDialogue and HideSettingDialogue are exact opposites: the panel and Back are
	/// visible only while the setting button is hidden.
	/// </summary>
	public void ShowSettingDialogue ()
	{
		SettingMenu.SetActive (true);
		settingButton.SetActive (false);
		Back.SetActive (true);
	}

	public void BackButton ()
	{
		HideSettingDialogue ();
	}

	public void HideSettingDialogue ()
	{
		SettingMenu.SetActive (false);
		settingButton.SetActive (true);
		Back.SetActive (false);
	}

}
