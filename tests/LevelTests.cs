/*
 * Plays the Level scenes that Scenes.Level builds: each case starts a level in a mode, presses OK
 * on the objective dialog, then drives the timer, pause menu, triggers and dialog buttons with
 * host commands, checking active objects, saved preferences, Time.timeScale, standard output and
 * the scripts' static flags. While timeScale is 0, Engine.Frame adds no scaled time, so invokes
 * and coroutine waits hold still until play resumes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void LevelStartsFrozenBehindObjectiveAndOkShowsControlsForSettings ()
	{
		// Saved settings 3, 2 and 3 are expected to give tilt control, a silent GPSound and
		// quality level 5.
		PlayerPrefs.SetInt ("SteeringControls", 3);
		PlayerPrefs.SetInt ("MusicControl", 2);
		PlayerPrefs.SetInt ("GraphicsControls", 3);
		StartLevel ("CareerMode");
		Assert.Equal ("Level1", Application.loadedLevelName);
		Assert.Equal (0, Time.timeScale);
		Assert.True (Find ("ObjectiveDialog").activeSelf);
		// The control buttons stay hidden behind the objective dialog whatever control is saved.
		Assert.False (Find ("LeftButton").activeSelf);
		Assert.Equal (0, Get<AudioSource> ("GPSound").volume);
		Assert.Equal (5, QualitySettings.GetQualityLevel ());

		Do ("click ObjectiveDialogScript OkButtonClicked");

		Assert.Equal (1, Time.timeScale);
		Assert.False (Find ("ObjectiveDialog").activeSelf);
		Assert.True (GameplayScript.isGameStarted);
		Assert.False (Find ("LeftButton").activeSelf);
		Assert.False (Find ("RightButton").activeSelf);
		Assert.False (Find ("Steering").activeSelf);
		Assert.True (EVP.VehicleStandardInput.istilt);
	}

	[Fact]
	public void ButtonsModeShowsLeftAndRightOnly ()
	{
		// With no SteeringControls saved, buttons mode is expected.
		StartLevel ("CareerMode");
		Do ("click ObjectiveDialogScript OkButtonClicked");

		Assert.True (Find ("LeftButton").activeSelf);
		Assert.True (Find ("RightButton").activeSelf);
		Assert.False (Find ("Steering").activeSelf);
		Assert.False (EVP.VehicleStandardInput.istilt);
	}

	[Fact]
	public void FreeModeTimerCountsDownThenFailsOnceAndFreezes ()
	{
		StartLevel ("FreeMode");
		Do ("click ObjectiveDialogScript OkButtonClicked");
		Assert.True (Find ("Timebar").activeSelf);
		// LevelTime 90 must read "1 : 29" right after OK and "1 : 00" 29 s later.
		Assert.Equal ("1 : 29", Get<Text> ("Time").text);

		Do ("wait 29");
		Assert.Equal ("1 : 00", Get<Text> ("Time").text);
		Assert.False (Find ("GameFailDialog").activeSelf);

		// Cleared so that only an ad shown by the failure counts.
		output.GetStringBuilder ().Clear ();
		// These 62 s take the clock past the 90 s limit: 0.02 + 29 + 62 = 91.02 s since OK.
		Do ("wait 61", "wait 1");
		Assert.True (Find ("GameFailDialog").activeSelf);
		Assert.Contains ("interstitial ad shows", output.ToString ());
		Assert.True (Get<AudioSource> ("LevelFailsound").isPlaying);
		Assert.Equal (0, Time.timeScale);
		Assert.True (GameplayScript.isGameComplete);
	}

	[Fact]
	public void SpeedShowsThreeTimesTheBusSpeedWithoutSign ()
	{
		StartLevel ("CareerMode");
		// 3 × 12.4 is 37.2, expected without sign or fraction as "37".
		Do ("speed -12.4");

		Assert.Equal ("37", Get<Text> ("Speed").text);
	}

	[Fact]
	public void CompletingTheHighestLevelPaysRewardUnlocksNextAndHomeLeaves ()
	{
		// Level argument 2 with three levels unlocked plays the highest unlocked one: its 3000
		// reward lifts 500 cash to 3500 and a fourth level unlocks.
		PlayerPrefs.SetInt ("UserCash", 500);
		PlayerPrefs.SetInt ("totalLevels1", 3);
		StartLevel ("CareerMode", 2);
		Do ("click ObjectiveDialogScript OkButtonClicked");
		output.GetStringBuilder ().Clear ();
		PlayStops ();

		Assert.True (Find ("GameCompleteDialog").activeSelf);
		Assert.Contains ("interstitial ad shows", output.ToString ());
		Assert.Equal ("3000", Get<Text> ("Reward").text);
		Assert.Equal (3500, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal (4, PlayerPrefs.GetInt ("totalLevels1"));
		Assert.True (Get<AudioSource> ("LevelCompleteSound").isPlaying);
		Assert.Equal (0, Time.timeScale);

		Do ("click GameCompleteScript HomeButtonClicked");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void CompletingALowerLevelUnlocksNothing ()
	{
		PlayerPrefs.SetInt ("totalLevels1", 3);
		StartLevel ("CareerMode");
		Do ("click ObjectiveDialogScript OkButtonClicked");
		// The first level still pays 1000 but must leave totalLevels1 at 3.
		PlayStops ();

		Assert.Equal (1000, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal (3, PlayerPrefs.GetInt ("totalLevels1"));
	}

	[Fact]
	public void NextLoadsTheLevelAfterThePlayedOneAndMainMenuAfterTwenty ()
	{
		// Started with 1, Next must load Level3; started with 19, Next after the last level goes
		// to MainMenu.
		StartLevel ("CareerMode", 1);
		Do ("click ObjectiveDialogScript OkButtonClicked");
		PlayStops ();
		Do ("click GameCompleteScript NextButtonClicked");
		Assert.Equal ("Level3", Application.loadedLevelName);

		Do ("click PauseMenuScript HomeButtonClicked");
		StartLevel ("CareerMode", 19);
		Do ("click ObjectiveDialogScript OkButtonClicked");
		PlayStops ();
		Do ("click GameCompleteScript NextButtonClicked");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void RoofOnGroundFailsAfterAdRestartReloadsHomeLeaves ()
	{
		StartLevel ("CareerMode");
		output.GetStringBuilder ().Clear ();
		// The ad must come between 0.9 s and 1.1 s after the roof touches the ground, and the fail
		// dialog only later, by 3.1 s.
		Do ("click ObjectiveDialogScript OkButtonClicked", "enter BusTop Ground", "wait 0.9");
		Assert.DoesNotContain ("interstitial ad shows", output.ToString ());
		Do ("wait 0.2");
		Assert.Contains ("interstitial ad shows", output.ToString ());
		Assert.False (Find ("GameFailDialog").activeSelf);
		Do ("wait 2");
		Assert.True (Find ("GameFailDialog").activeSelf);
		Assert.Equal (0, Time.timeScale);

		Do ("click GameFailScript RestartButtonClicked");
		// Restart rebuilds Level1, which Scenes.Build announces on standard output, and the
		// objective dialog is shown again.
		Assert.Contains ("scene Level1", output.ToString ());
		Assert.True (Find ("ObjectiveDialog").activeSelf);

		// 3.1 s covers the whole delay before the fail dialog seen above.
		Do ("click ObjectiveDialogScript OkButtonClicked", "enter BusTop Ground", "wait 3.1", "click GameFailScript HomeButtonClicked");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PauseChoosesAndSavesControlsResumesRestartsAndGoesHome ()
	{
		StartLevel ("CareerMode");
		Do ("click ObjectiveDialogScript OkButtonClicked", "click PauseMenuScript PauseButtonClicked");
		Assert.True (Find ("PauseDialog").activeSelf);
		Assert.True (PauseMenuScript.isGamePaused);
		Assert.Equal (0, Time.timeScale);
		Assert.True (Find ("ButtonsTick").activeSelf);

		// Steering, tilt and buttons are saved as 2, 3 and 1, and each shows only its own tick and
		// controls.
		Do ("click PauseMenuScript SteeringOptionClicked");
		Assert.Equal (2, PlayerPrefs.GetInt ("SteeringControls"));
		Assert.True (Find ("SteeringTick").activeSelf);
		Assert.False (Find ("ButtonsTick").activeSelf);
		Assert.True (Find ("Steering").activeSelf);
		Assert.False (Find ("LeftButton").activeSelf);

		Do ("click PauseMenuScript TiltOptionClicked");
		Assert.Equal (3, PlayerPrefs.GetInt ("SteeringControls"));
		Assert.True (Find ("TiltTick").activeSelf);
		Assert.False (Find ("Steering").activeSelf);
		Assert.True (EVP.VehicleStandardInput.istilt);

		Do ("click PauseMenuScript ButtonsOptionClicked");
		Assert.Equal (1, PlayerPrefs.GetInt ("SteeringControls"));
		Assert.True (Find ("LeftButton").activeSelf);
		Assert.True (Find ("RightButton").activeSelf);
		Assert.False (EVP.VehicleStandardInput.istilt);

		Do ("click PauseMenuScript ResumeButtonClicked");
		Assert.False (Find ("PauseDialog").activeSelf);
		Assert.False (PauseMenuScript.isGamePaused);
		Assert.Equal (1, Time.timeScale);

		output.GetStringBuilder ().Clear ();
		// isGamePaused is static, so it is checked again after restart has reloaded the scene.
		Do ("click PauseMenuScript PauseButtonClicked", "click PauseMenuScript RestartButtonClicked");
		Assert.Contains ("scene Level1", output.ToString ());
		Assert.False (PauseMenuScript.isGamePaused);

		Do ("click PauseMenuScript HomeButtonClicked");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void HurdleTogglesTheBusFirstChild ()
	{
		StartLevel ("CareerMode");
		// Hurdle's OnTriggerEnter toggles Smoke, the bus's first child, off and then on again.
		Do ("enter Hurdle Bus");
		Assert.False (Find ("Smoke").activeSelf);

		Do ("enter Hurdle Bus");
		Assert.True (Find ("Smoke").activeSelf);
	}

	[Fact]
	public void WheelFollowsTheSteeringWheelEveryFrame ()
	{
		StartLevel ("CareerMode");
		// A unit quaternion, since 0.6² + 0.8² = 1; one frame of 0.02 s is enough for the wheel to
		// copy it, compared field by field through struct equality.
		Quaternion turned = new Quaternion (0, 0, 0.6f, 0.8f);
		Find ("Steering").transform.rotation = turned;
		Do ("wait 0.02");

		Assert.Equal (turned, Find ("SteeringWheel").transform.rotation);
	}
}
