using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host afresh on the main menu, with nothing saved, and plays it with the
/// host's commands; what the host prints is kept in output.
/// </summary>
public abstract class Play
{
	protected readonly StringWriter output = new StringWriter ();

	protected Play ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		EVP.VehicleStandardInput.istilt = false;
		Console.SetOut (output);
		Host.Start ();
	}

	protected static void Do (params string[] lines)
	{
		foreach (string line in lines) {
			Host.Do (line);
		}
	}

	/// <summary>
	/// From the menu in that mode (CareerMode, FreeMode), through the level selection, into the
	/// level behind its objective dialog.
	/// </summary>
	protected static void StartLevel (string mode, int level = 0)
	{
		Do ("click MainMenuScriptNew " + mode, "click MainMenuScriptNew PlayButtonClicked", "click LevelSelectionScript LevelButtonClicked " + level, "wait 2");
	}

	/// <summary>
	/// The three passengers of the active stop reach that trigger.
	/// </summary>
	protected static void Passengers (string trigger)
	{
		Do ("enter " + trigger + " Passenger1", "enter " + trigger + " Passenger2", "enter " + trigger + " Passenger3");
	}

	/// <summary>
	/// Both pairs of stops, after OK, up to the level complete dialog.
	/// </summary>
	protected static void PlayStops ()
	{
		for (int i = 1; i <= 2; i++) {
			Do ("enter PickUp" + i + " Bus");
			Passengers ("PassengerEndPosition");
			Do ("wait 2", "enter DropOff" + i + " Bus", "wait 1.5");
			Passengers ("PassengerEndPositionFinalPosition");
			Do ("wait 0.1");
		}
	}

	protected static T Get<T> (string name) where T : Component
	{
		return Find (name).GetComponent<T> ();
	}

	protected static GameObject Find (string name)
	{
		return Host.Find (name);
	}
}

public class SessionTests : Play
{
	[Fact]
	public void ExamplePlayCompletesLevel1AndLoadsLevel2 ()
	{
		Do (File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, "play.txt")));

		Assert.Contains ("GameCompleteDialog active", output.ToString ());
		Assert.Contains ("Reward active text '1000'", output.ToString ());
		Assert.Equal ("Level2", Application.loadedLevelName);
		Assert.Equal (1000, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal (2, PlayerPrefs.GetInt ("totalLevels1"));
	}
}
