/*
 * Drives the level-selection scene with host commands from the main menu, choosing career or free
 * mode before Play, and checks the saved level, the Loading image, when the ad and the next scene
 * come, the Back button and the ten locks against the number of levels saved as unlocked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : Play
{
	/// <summary>
	/// Each entry is true while that lock object is active.
	/// </summary>
	static bool[] Locks ()
	{
		return Enumerable.Range (1, 10).Select (i => Find ("Lock" + i).activeSelf).ToArray ();
	}

	[Fact]
	public void LevelButtonSavesLevelShowsLoadingThenAdThenLoadsIt ()
	{
		Do ("click MainMenuScriptNew CareerMode", "click MainMenuScriptNew PlayButtonClicked", "click LevelSelectionScript LevelButtonClicked 2");
		Assert.Equal (3, PlayerPrefs.GetInt ("CurrentLevel1"));
		Assert.True (Get<Image> ("Loading").enabled);

		// The ad must show between 0.74 s and 0.84 s after the button, and Level3 load between
		// 1.94 s and 2.04 s.
		Do ("wait 0.74");
		Assert.DoesNotContain ("interstitial ad shows", output.ToString ());
		Do ("wait 0.1");
		Assert.Contains ("interstitial ad shows", output.ToString ());
		Do ("wait 1.1");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Do ("wait 0.1");
		Assert.Equal ("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void BackLoadsBusSelection ()
	{
		Do ("click MainMenuScriptNew CareerMode", "click MainMenuScriptNew PlayButtonClicked", "click LevelSelectionScript BackButtonClicked");

		Assert.Equal ("BusSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LocksFollowTheLevelsUnlockedInTheMode ()
	{
		// Three unlocked levels hide the first three locks in career mode, while free mode hides
		// only the first.
		PlayerPrefs.SetInt ("totalLevels1", 3);
		Do ("click MainMenuScriptNew CareerMode", "click MainMenuScriptNew PlayButtonClicked");
		Assert.Equal (new[] { false, false, false, true, true, true, true, true, true, true }, Locks ());

		Do ("click LevelSelectionScript BackButtonClicked", "click MainMenuScriptNew FreeMode", "click MainMenuScriptNew PlayButtonClicked");
		Assert.Equal (new[] { false, true, true, true, true, true, true, true, true, true }, Locks ());
	}

	[Fact]
	public void ElevenLevelsUnlockedOpenEveryLock ()
	{
		// Eleven is more than the ten locks, and none may be left showing.
		PlayerPrefs.SetInt ("totalLevels1", 11);
		Do ("click MainMenuScriptNew CareerMode", "click MainMenuScriptNew PlayButtonClicked");

		Assert.All (Locks (), locked => Assert.False (locked));
	}
}
