// The host: does the engine's part for the game's scripts on the stand-in engine. It loads MainMenu,
// then follows one command a line from standard input (see README.md), running frames of 0.02 s.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public const float frameTime = 0.02f;

	public static void Main ()
	{
		Start ();
		string line;
		while (!Engine.hasQuit && (line = Console.ReadLine ()) != null) {
			try {
				Do (line);
			}
			catch (Exception e) {
				Console.Error.WriteLine ("skipped '" + line + "': " + e.Message);
			}
		}
	}

	public static void Start ()
	{
		Engine.scenes = Scenes.names;
		Engine.buildScene = Scenes.Build;
		Engine.hasQuit = false;
		Engine.Load ("MainMenu");
	}

	/// <summary>
	/// Follows one command; each but wait and show ends with one frame.
	/// </summary>
	public static void Do (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault ()) {
		case null:
			return;
		case "wait":
			for (int i = (int)Math.Round (float.Parse (words [1], CultureInfo.InvariantCulture) / frameTime); i > 0 && !Engine.hasQuit; i--) {
				Engine.Frame (frameTime);
			}
			return;
		case "show":
			Console.WriteLine (Show (words [1]));
			return;
		case "click":
			Click (words [1], words [2], words.Skip (3).Select (n => (object)int.Parse (n)).ToArray ());
			break;
		case "key":
			Engine.PressKey (Enum.Parse<KeyCode> (words [1]));
			break;
		case "enter":
			Touch (words [1], words [2], "OnTriggerEnter");
			break;
		case "exit":
			Touch (words [1], words [2], "OnTriggerExit");
			break;
		case "speed":
			PlayerPrefs.SetFloat ("BusSpeed", float.Parse (words [1], CultureInfo.InvariantCulture));
			break;
		default:
			throw new ArgumentException ("unknown command");
		}
		Engine.Frame (frameTime);
	}

	/// <summary>
	/// A button press: the public method on the first active component of that type.
	/// </summary>
	static void Click (string typeName, string methodName, object[] args)
	{
		Type type = typeof (GameplayScript).Assembly.GetType (typeName) ?? throw new ArgumentException ("unknown type");
		MethodInfo method = type.GetMethod (methodName) ?? throw new ArgumentException ("unknown method");
		object target = UnityEngine.Object.FindObjectOfType (type) ?? throw new ArgumentException ("no active " + typeName);
		method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	static void Touch (string trigger, string obj, string message)
	{
		GameObject target = GameObject.Find (trigger) ?? throw new ArgumentException ("no active " + trigger);
		Collider collider = GameObject.Find (obj)?.GetComponent<Collider> () ?? throw new ArgumentException ("no active collider " + obj);
		target.SendMessage (message, collider);
	}

	/// <summary>
	/// The active object of that name, else the first of that name.
	/// </summary>
	public static GameObject Find (string name)
	{
		return GameObject.Find (name) ?? Engine.objects.FirstOrDefault (o => o.name == name) ?? throw new ArgumentException ("unknown object");
	}

	static string Show (string name)
	{
		GameObject obj = Find (name);
		string shown = name + (obj.activeInHierarchy ? " active" : " inactive");
		Text text = obj.GetComponent<Text> ();
		Image image = obj.GetComponent<Image> ();
		if (text != null) {
			shown += " text '" + text.text + "'";
		}
		if (image != null) {
			shown += (image.enabled ? " image enabled" : " image disabled") + (image.sprite != null ? " sprite " + image.sprite.name : "");
		}
		return shown;
	}
}
