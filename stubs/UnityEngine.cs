// Stand-in for the Unity engine (UnityEngine): the objects, components, life cycle, time, assets,
// saved preferences, input and scene loading that the game's scripts use, and the Engine class
// through which a host builds scenes and runs frames in Unity's place. It draws nothing and
// simulates no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// The object leaves its parent and the scene at the end of the frame, with its children.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Engine.destroyed.Add ((GameObject)obj);
		}

		public static Object Instantiate (Object original)
		{
			return new GameObject (original.name + "(Clone)");
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return (T)FindObjectOfType (typeof (T));
		}

		/// <summary>
		/// The first component of that type on an active object, as the host's button presses find it.
		/// </summary>
		public static Object FindObjectOfType (Type type)
		{
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).FirstOrDefault (type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) : this (name, true)
		{
		}

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			if (inScene) {
				Engine.objects.Add (this);
			}
		}

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// This object first, then its active children, depth first.
		/// </summary>
		public T GetComponentInChildren<T> () where T : class
		{
			return GetComponent<T> () ?? transform.children.Where (c => c.gameObject.activeInHierarchy)
				.Select (c => c.gameObject.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
		}

		/// <summary>
		/// Calls the named method, private ones too, on every component of this object.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (Component component in components.ToList ()) {
				Engine.Call (component, methodName, value);
			}
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () where T : class
		{
			return gameObject.GetComponentInChildren<T> ();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = new Quaternion (0, 0, 0, 1);
		public Vector3 eulerAngles { get; set; }
		public Vector3 localEulerAngles { get; set; }
		public int childCount => children.Count;

		public Transform GetChild (int index)
		{
			return children [index];
		}

		/// <summary>
		/// A direct child by name, inactive ones too.
		/// </summary>
		public Transform FindChild (string name)
		{
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}

		public void SetParent (Transform parent)
		{
			this.parent?.children.Remove (this);
			this.parent = parent;
			parent?.children.Add (this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// Calls the named method after that many seconds of scaled time.
		/// </summary>
		public void Invoke (string methodName, float time)
		{
			Engine.tasks.Add (new Engine.Task { owner = this, due = Engine.time + time, method = methodName });
		}

		public void CancelInvoke ()
		{
			Engine.tasks.RemoveAll (t => t.owner == this && t.method != null);
		}

		/// <summary>
		/// Runs the routine to its first yield now, and on from there once what it waits for is over.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Step (new Engine.Task { owner = this, routine = routine });
		}

		public void StopAllCoroutines ()
		{
			Engine.tasks.RemoveAll (t => t.owner == this && t.routine != null);
		}

		/// <summary>
		/// Unity's log, which is standard error here.
		/// </summary>
		public static void print (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}

		public bool GetBool (string name)
		{
			return bools.TryGetValue (name, out bool value) && value;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class Sprite : Object
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		/// <summary>
		/// True in the one frame after the host pressed the key.
		/// </summary>
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.key == key;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>
		/// The frame's time, times timeScale.
		/// </summary>
		public static float deltaTime { get; internal set; }
	}

	public static class QualitySettings
	{
		static int level;

		public static void SetQualityLevel (int index)
		{
			level = index;
		}

		public static int GetQualityLevel ()
		{
			return level;
		}
	}

	/// <summary>
	/// Saved preferences, kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return prefs.TryGetValue (key, out object value) && value is int i ? i : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}

		public static float GetFloat (string key, float defaultValue = 0)
		{
			return prefs.TryGetValue (key, out object value) && value is float f ? f : defaultValue;
		}

		public static void SetFloat (string key, float value)
		{
			prefs [key] = value;
		}

		public static void DeleteAll ()
		{
			prefs.Clear ();
		}
	}

	/// <summary>
	/// The placeholders in Resources/ beside the assembly, typed by their extension.
	/// </summary>
	public static class Resources
	{
		public static Object Load (string path)
		{
			string file = Directory.GetFiles (Path.Combine (AppContext.BaseDirectory, "Resources"))
				.FirstOrDefault (f => Path.GetFileNameWithoutExtension (f) == path);
			switch (Path.GetExtension (file)) {
			case ".prefab":
				return new GameObject (path, false);
			case ".controller":
				return new RuntimeAnimatorController { name = path };
			case ".png":
				return new Sprite { name = path };
			}
			return null;
		}

		public static T Load<T> (string path) where T : Object
		{
			return Load (path) as T;
		}
	}

	public static class Application
	{
		internal static string requested;

		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel => Array.IndexOf (Engine.scenes, loadedLevelName);

		/// <summary>
		/// The scene is unloaded at the end of the frame and the host builds the one asked for.
		/// </summary>
		public static void LoadLevel (string name)
		{
			requested = name;
		}

		public static void LoadLevel (int index)
		{
			requested = Engine.scenes [index];
		}

		public static void Quit ()
		{
			Engine.hasQuit = true;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open " + url);
		}
	}

	/// <summary>
	/// Not Unity's: the part of the player that the host drives. The host names its scenes, builds
	/// the one asked for, runs frames and presses keys.
	/// </summary>
	public static class Engine
	{
		internal class Task
		{
			public MonoBehaviour owner;
			public double due;
			public string method;
			public IEnumerator routine;
		}

		public static string[] scenes = new string[0];
		public static Action<string> buildScene = scene => { };
		public static bool hasQuit;
		/// <summary>
		/// Every object of the scene, inactive ones too, in the order they were made.
		/// </summary>
		public static readonly List<GameObject> objects = new List<GameObject> ();

		internal static readonly List<GameObject> destroyed = new List<GameObject> ();
		internal static readonly List<Task> tasks = new List<Task> ();
		internal static double time;
		internal static KeyCode? key;
		static KeyCode? pressed;

		/// <summary>
		/// Unloads the scene, builds the named one, then wakes and starts it.
		/// </summary>
		public static void Load (string scene)
		{
			objects.Clear ();
			tasks.Clear ();
			destroyed.Clear ();
			Application.requested = null;
			Application.loadedLevelName = scene;
			buildScene (scene);
			Wake ();
		}

		public static void PressKey (KeyCode code)
		{
			pressed = code;
		}

		/// <summary>
		/// One frame of that many seconds: Awake and Start where due, every Update, the invokes and
		/// coroutines whose time has come, then the objects destroyed and the scene asked for.
		/// </summary>
		public static void Frame (float seconds)
		{
			key = pressed;
			pressed = null;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			Wake ();
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					Call (behaviour, "Update");
				}
			}
			foreach (Task task in tasks.Where (t => t.due <= time + 1e-6).OrderBy (t => t.due).ToList ()) {
				if (tasks.Remove (task)) {
					if (task.method != null) {
						Call (task.owner, task.method);
					}
					else {
						Step (task);
					}
				}
			}
			foreach (GameObject obj in destroyed.ToList ()) {
				obj.transform.SetParent (null);
				List<GameObject> gone = Descendants (obj).ToList ();
				objects.RemoveAll (gone.Contains);
				tasks.RemoveAll (t => gone.Contains (t.owner.gameObject));
			}
			destroyed.Clear ();
			key = null;
			if (Application.requested != null) {
				Load (Application.requested);
			}
		}

		internal static void Step (Task task)
		{
			if (task.routine.MoveNext ()) {
				task.due = time + (task.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
				tasks.Add (task);
			}
		}

		internal static void Call (object target, string method, params object[] args)
		{
			MethodInfo info = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			info?.Invoke (target, BindingFlags.DoNotWrapExceptions, null, info.GetParameters ().Length == 0 ? null : args, null);
		}

		static void Wake ()
		{
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy) {
					behaviour.awoken = true;
					Call (behaviour, "Awake");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (behaviour.awoken && !behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					behaviour.started = true;
					Call (behaviour, "Start");
				}
			}
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
		}

		static IEnumerable<GameObject> Descendants (GameObject obj)
		{
			return new[] { obj }.Concat (obj.transform.children.SelectMany (c => Descendants (c.gameObject)));
		}
	}
}
