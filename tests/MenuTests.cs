/*
 * Drives the main menu through host commands and checks what it saves in PlayerPrefs, which scene
 * it loads, what it prints and which objects it shows. The Play base constructor has already
 * started the host once, so each Host.Start call here counts as a further launch. The rate dialog
 * appears on every third launch until the player likes the app. Settings buttons step each option
 * through a fixed cycle, save its number, and change its sprite, the quality level or the music
 * volume. A later start reads the saved values back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void RateDialogOnThirdStartLikeRecordsAndOpensStore ()
	{
		// This is the second launch, so no dialog yet; the next start is the third.
		Host.Start ();
		Assert.False (Find ("RateUsDialog").activeSelf);
		Host.Start ();
		Assert.True (Find ("RateUsDialog").activeSelf);
		Assert.False (Find ("MainMenuButtons").activeSelf);

		Do ("click MainMenuScriptNew LikeButtonClicked");

		// Liking stores AlreadyRated as 1 and prints an open command for the app's store page.
		Assert.Equal (1, PlayerPrefs.GetInt ("AlreadyRated"));
		Assert.Contains ("open market://details?id=com.example.bussimulator", output.ToString ());
		Assert.False (Find ("RateUsDialog").activeSelf);
		Assert.True (Find ("MainMenuButtons").activeSelf);
	}

	[Fact]
	public void RateDialogOnlyEveryThirdStartAndNeverOnceRated ()
	{
		// The loop starts at 2 because the constructor made the first launch.
		for (int start = 2; start <= 9; start++) {
			Host.Start ();
			// The dialog shows on launches 3 and 6 only. Choosing Later on launch 3 does not stop
			// it coming back, but the like on launch 6 keeps it away on launch 9.
			Assert.Equal (start == 3 || start == 6, Find ("RateUsDialog").activeSelf);
			if (start == 3) {
				Do ("click MainMenuScriptNew LaterButtonClicked");
				Assert.False (Find ("RateUsDialog").activeSelf);
				Assert.True (Find ("MainMenuButtons").activeSelf);
			}
			if (start == 6) {
				Do ("click MainMenuScriptNew LikeButtonClicked");
			}
		}
	}

	[Fact]
	public void ModesSaveTheirNumberAndLoadBusSelectionPlayLoadsLevelSelection ()
	{
		string[] modes = { "FreeMode", "CareerMode", "GarageButton" };
		for (int mode = 0; mode < 3; mode++) {
			Do ("click MainMenuScriptNew " + modes [mode]);
			// Each mode saves its index: 0, 1 and 2. The default of -1 makes a missing key fail
			// the check.
			Assert.Equal (mode, PlayerPrefs.GetInt ("ModeSelection", -1));
			Assert.Equal ("BusSelection", Application.loadedLevelName);
		}

		Do ("click MainMenuScriptNew PlayButtonClicked");

		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void ExitDialogOpensWithAdClosesAndQuits ()
	{
		// Escape opens the exit dialog, hides the menu buttons and prints a line for an
		// interstitial ad.
		Do ("key Escape");
		Assert.True (Find ("ExitDialog").activeSelf);
		Assert.False (Find ("MainMenuButtons").activeSelf);
		Assert.Contains ("interstitial ad shows", output.ToString ());

		Do ("click MainMenuScriptNew NoButtonClicked");
		Assert.False (Find ("ExitDialog").activeSelf);
		Assert.True (Find ("MainMenuButtons").activeSelf);

		// Quit only reopens the dialog, and More Apps prints a store search; the engine has not
		// quit until Yes is clicked.
		Do ("click MainMenuScriptNew QuitButtonClicked", "click MainMenuScriptNew MoreAppsButtonClicked");
		Assert.True (Find ("ExitDialog").activeSelf);
		Assert.Contains ("open market://search?q=pub:Example Studio", output.ToString ());
		Assert.False (Engine.hasQuit);

		Do ("click MainMenuScriptNew YesButtonClicked");
		Assert.True (Engine.hasQuit);
	}

	[Fact]
	public void SettingsShowCashAndCycleSaveAndShowEachOption ()
	{
		// Cash is set before the restart so the menu reads it; the shown text has a leading space.
		PlayerPrefs.SetInt ("UserCash", 5000);
		Host.Start ();
		Do ("click SettingButtonHandler SettingButtonClicked");
		Assert.True (Find ("SettingMenu").activeSelf);
		Assert.True (Find ("Back").activeSelf);
		Assert.False (Find ("setting").activeSelf);
		Assert.Equal (" 5000", Get<Text> ("Totalcash").text);
		Assert.Equal ("button", Get<Image> ("SteeringOption").sprite.name);

		// From the defaults, one right click moves each option to 2: steering sprite, medium
		// graphics at quality level 2, music off at volume 0, speed in km/h.
		Do ("click SettingButtonHandler RightButtonSteeringMode", "click SettingButtonHandler RightButtonGraphics",
			"click SettingButtonHandler RightButtonMusic", "click SettingButtonHandler RightButtonMatrics");

		Assert.Equal (2, PlayerPrefs.GetInt ("SteeringControls"));
		Assert.Equal ("steering", Get<Image> ("SteeringOption").sprite.name);
		Assert.Equal (2, PlayerPrefs.GetInt ("GraphicsControls"));
		Assert.Equal ("medium", Get<Image> ("Low").sprite.name);
		Assert.Equal (2, QualitySettings.GetQualityLevel ());
		Assert.Equal (2, PlayerPrefs.GetInt ("MusicControl"));
		Assert.Equal ("off", Get<Image> ("On").sprite.name);
		Assert.Equal (0, Get<AudioSource> ("MMSound").volume);
		Assert.Equal (2, PlayerPrefs.GetInt ("MatricsControl"));
		Assert.Equal ("kmh", Get<Image> ("Meter").sprite.name);

		Do ("click SettingButtonHandler BackButton");
		Assert.False (Find ("SettingMenu").activeSelf);
		Assert.True (Find ("setting").activeSelf);

		// Restarting shows the saved choices again, which shows they were read back from
		// PlayerPrefs.
		Host.Start ();
		Assert.Equal ("steering", Get<Image> ("SteeringOption").sprite.name);
		Assert.Equal ("medium", Get<Image> ("Low").sprite.name);
		Assert.Equal ("off", Get<Image> ("On").sprite.name);
		Assert.Equal (0, Get<AudioSource> ("MMSound").volume);
	}

	[Fact]
	public void SteeringCyclesLeftOneThreeTwoOneAndRightOneTwoThreeOne ()
	{
		// From the default of 1, left clicks go 3, 2, 1 and right clicks go 2, 3, 1, with one
		// sprite for each value.
		int[] saved = { 3, 2, 1, 2, 3, 1 };
		string[] sprites = { "tilt", "steering", "button", "steering", "tilt", "button" };
		for (int i = 0; i < 6; i++) {
			Do ("click SettingButtonHandler " + (i < 3 ? "Left" : "Right") + "ButtonSteeringMode");
			Assert.Equal (saved [i], PlayerPrefs.GetInt ("SteeringControls"));
			Assert.Equal (sprites [i], Get<Image> ("SteeringOption").sprite.name);
		}
	}

	[Fact]
	public void GraphicsCyclesBothWaysSettingQualityLevel ()
	{
		int[] saved = { 3, 2, 1, 2, 3, 1 };
		// Saved values 3, 2 and 1 set quality levels 5, 2 and 0.
		int[] quality = { 5, 2, 0, 2, 5, 0 };
		string[] sprites = { "high", "medium", "low", "medium", "high", "low" };
		for (int i = 0; i < 6; i++) {
			Do ("click SettingButtonHandler " + (i < 3 ? "Left" : "Right") + "ButtonGraphics");
			Assert.Equal (saved [i], PlayerPrefs.GetInt ("GraphicsControls"));
			Assert.Equal (quality [i], QualitySettings.GetQualityLevel ());
			Assert.Equal (sprites [i], Get<Image> ("Low").sprite.name);
		}
	}

	[Fact]
	public void SpeedUnitLeftButtonCyclesKmhMph ()
	{
		// With two values the left button simply toggles, 2 (km/h) then back to 1 (mph).
		Do ("click SettingButtonHandler LeftButtonMatrics");
		Assert.Equal (2, PlayerPrefs.GetInt ("MatricsControl"));
		Assert.Equal ("kmh", Get<Image> ("Meter").sprite.name);

		Do ("click SettingButtonHandler LeftButtonMatrics");
		Assert.Equal (1, PlayerPrefs.GetInt ("MatricsControl"));
		Assert.Equal ("mph", Get<Image> ("Meter").sprite.name);
	}
}
