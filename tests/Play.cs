using System;
using System.IO;
using System.Linq;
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
	/// The active object of that name, else the first of that name.
	/// </summary>
	protected static GameObject Find (string name)
	{
		return GameObject.Find (name) ?? Engine.objects.First (o => o.name == name);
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
