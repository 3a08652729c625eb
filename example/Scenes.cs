// The game's scenes, built in code in Unity's place: each holds the objects that its scripts look up
// by name or tag, with their public fields wired as the scripts use them.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scenes.Build is the host's Engine.buildScene, so Engine.Load calls it right after clearing the
/// objects and before Wake; every object made here exists before any Awake or Start runs.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order sets the scene indices that Application.loadedLevel and LoadLevel(int) use:
	/// MainMenu is 0, BusSelection 1, LevelSelection 2 and LevelN is N + 2, so Level3 is index 5
	/// and Level20 is 22.
	/// </summary>
	public static readonly string[] names = new[] { "MainMenu", "BusSelection", "LevelSelection" }
		.Concat (Enumerable.Range (1, 20).Select (i => "Level" + i)).ToArray ();

	public static void Build (string scene)
	{
		// Written to standard output, where the level tests look for "scene Level1" to see a
		// reload.
		Console.WriteLine ("scene " + scene);
		// LevelSelection must be tested before the "Level" prefix, which it also has; every other
		// name, BusSelection included, gets the menu scene.
		if (scene == "LevelSelection") {
			LevelSelection ();
		}
		else if (scene.StartsWith ("Level")) {
			Level ();
		}
		else {
			Menu ();
		}
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so it is in the scene even
	/// when made inactive; GameObject.Find then skips it while Host.Find still falls back to it by
	/// name.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject obj = new GameObject (name);
		obj.tag = tag;
		obj.SetActive (active);
		obj.transform.SetParent (parent?.transform);
		return obj;
	}

	/// <summary>
	/// Takes no tag, so objects made through it stay "Untagged".
	/// </summary>
	static T Make<T> (string name, GameObject parent = null, bool active = true) where T : Component, new ()
	{
		return Make (name, parent, active).AddComponent<T> ();
	}

	/// <summary>
	/// MainMenu, and BusSelection, which has no script of its own.
	/// </summary>
	static void Menu ()
	{
		MainMenuScriptNew menu = Make<MainMenuScriptNew> ("Menu");
		menu.gameObject.AddComponent<SettingButtonHandler> ();
		menu.MainMenuButtons = Make ("MainMenuButtons");
		menu.RateUsDialog = Make ("RateUsDialog");
		menu.ExitDialog = Make ("ExitDialog");
		Make<AudioSource> ("buttonclick");
		Make<AudioSource> ("MMSound");
		Make<GoogleMobileAdsDemoScript> ("Ads");
		Make ("setting");
		Make ("Back");
		Make<Text> ("Totalcash");
		GameObject settings = Make ("SettingMenu");
		foreach (string image in new[] { "SteeringOption", "Low", "On", "Meter" }) {
			Make<Image> (image, settings);
		}
	}

	static void LevelSelection ()
	{
		Make<LevelSelectionScript> ("LevelSelection");
		GameObject locks = Make ("Locks");
		for (int i = 1; i <= 10; i++) {
			Make ("Lock" + i, locks);
		}
		Make<Image> ("Loading").enabled = false;
		Make<AudioSource> ("buttonclick");
		Make<GoogleMobileAdsDemoScript> ("Ads");
	}

	static void Level ()
	{
		GameplayScript gameplay = Make<GameplayScript> ("Gameplay");
		gameplay.LevelTime = 90;
		GameObject left = Make ("LeftButton"), right = Make ("RightButton"), steering = Make ("Steering");
		// The same three objects go to PauseMenuScript below, so both scripts show and hide one
		// shared set of controls.
		gameplay.GameButtons = new[] { left, right, steering };
		// Time is a child of the inactive Timebar, so it counts as inactive in the hierarchy until
		// Timebar is shown.
		gameplay.Timebar = Make ("Timebar", null, false);
		gameplay.TimeText = Make<Text> ("Time", gameplay.Timebar);
		// The dialogs start inactive, so Wake neither awakes nor starts their scripts until they
		// are shown, and FindObjectOfType, which looks only at active objects, finds no
		// GameCompleteScript or GameFailScript to click before then.
		gameplay.GameCompleteDialog = Make ("GameCompleteDialog", null, false);
		gameplay.GameCompleteDialog.AddComponent<GameCompleteScript> ();
		gameplay.RewardText = Make<Text> ("Reward", gameplay.GameCompleteDialog);
		gameplay.GameFailDialog = Make ("GameFailDialog", null, false);
		gameplay.GameFailDialog.AddComponent<GameFailScript> ();

		ObjectiveDialogScript objective = Make<ObjectiveDialogScript> ("ObjectiveDialog");
		objective.ObjectiveDialog = objective.gameObject;
		PauseMenuScript pause = Make<PauseMenuScript> ("PauseMenu");
		// One object serves as both the pause script's PauseDialog and the gameplay script's
		// pausedialouge, and it starts hidden under PauseMenu.
		pause.PauseDialog = gameplay.pausedialouge = Make ("PauseDialog", pause.gameObject, false);
		pause.buttonsTick = Make ("ButtonsTick", pause.PauseDialog);
		pause.steeringTick = Make ("SteeringTick", pause.PauseDialog);
		pause.tiltTick = Make ("TiltTick", pause.PauseDialog);
		pause.LeftButton = left;
		pause.RightButton = right;
		pause.Steering = steering;

		GameObject speed = Make ("Speed");
		// SpeedMeter writes to the Text on its own object, which the speed test reads as "Speed".
		speed.AddComponent<SpeedMeter> ().busSpeedText = speed.AddComponent<Text> ();
		Make<Image> ("Meter");
		foreach (string name in new[] { "MiniMapCamera", "LeftIndi", "RightIndi", "SpotLight", "leftsignal", "rightsignal", "stopsignal", "LeftLight", "RightLight", "Path", "FinalPath", "parking path" }) {
			Make (name);
		}
		foreach (string name in new[] { "GPSound", "buttonclick", "LevelFailsound", "LevelCompleteSound", "HornSound", "IndicatorSound" }) {
			Make<AudioSource> (name);
		}
		Make<IndicatorScript> ("Indicators");
		Make<LeftIndicator> ("BusLights");
		Make<SmoothLookAt> ("LookAtCamera");
		Make<GoogleMobileAdsDemoScript> ("Ads");
		Make ("Parking", tag: "Parking");
		GameObject mainCamera = Make ("MainCamera"), parkingCamera = Make ("ParkingCamera", null, false);

		GameObject bus = Make ("Bus", tag: "Player");
		bus.AddComponent<Collider> ();
		bus.AddComponent<Rigidbody> ();
		// Smoke is made first, so it is the bus's child at index 0, the one the hurdle test sees
		// toggled.
		Make ("Smoke", bus);
		Make<Animator> ("Body", bus);
		// The host's "enter BusTop Ground" sends OnTriggerEnter to every component here,
		// GameOverBusTop included, with Ground's collider.
		Make<GameOverBusTop> ("BusTop", bus).gameObject.AddComponent<Collider> ();
		// The wheel's rotation follows this steering control's transform.
		Make<RotateWheel> ("SteeringWheel", bus).wheel = steering.transform;
		Make ("Ground", tag: "Ground").AddComponent<Collider> ();
		Make<ParticleOnScript> ("Hurdle");

		GameObject seats = Make ("PassengersInBus");
		for (int i = 1; i <= 3; i++) {
			Make ("Seat" + i, seats);
		}
		gameplay.parkingPosParent = Make ("parkingPosParent");
		for (int i = 1; i <= 2; i++) {
			ParkingPositionScript pickUp = Make<ParkingPositionScript> ("PickUp" + i, gameplay.parkingPosParent);
			pickUp.MainCamera = mainCamera;
			pickUp.ParkingCamera = parkingCamera;
			pickUp.Buses = new[] { bus };
			pickUp.PassengersToSit = 3;
			Passengers (pickUp.gameObject, true);
			Make<PassengerEndPosition> ("PassengerEndPosition", pickUp.gameObject);

			// Drop-offs sit at the top level, outside parkingPosParent, and start inactive; each
			// pick-up holds its own as FinalPosition.
			FinalPositionScript dropOff = Make<FinalPositionScript> ("DropOff" + i, null, false);
			pickUp.FinalPosition = dropOff.gameObject;
			dropOff.MainCamera = mainCamera;
			dropOff.ParkingCamera = parkingCamera;
			dropOff.Buses = new[] { bus };
			dropOff.PassengersToExit = 3;
			dropOff.Characters = Passengers (dropOff.gameObject, false);
			Make<PassengerEndPositionFinalPosition> ("PassengerEndPositionFinalPosition", dropOff.gameObject);
		}
	}

	/// <summary>
	/// A stop's marker, then its three passengers under Characters.
	/// </summary>
	static GameObject Passengers (GameObject stop, bool active)
	{
		// Children are made in a fixed order: Marker at index 0, Characters at 1, then the end
		// position that the caller adds at 2.
		Make ("Marker", stop);
		GameObject characters = Make ("Characters", stop, active);
		for (int i = 1; i <= 3; i++) {
			GameObject passenger = Make ("Passenger" + i, characters, tag: "passengers");
			// Disabled from the start, so Wake does not call its Start and Frame does not call its
			// Update until a script enables it.
			passenger.AddComponent<SWS.splineMove> ().enabled = false;
			passenger.AddComponent<Animator> ();
			passenger.AddComponent<Collider> ();
		}
		return characters;
	}
}
