// Stands in for the Unity engine's runtime: time, input, saved preferences, logging and scene loading.
// Host is the stand-in's own, not engine API: it does the player's part for the example and the tests.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum TouchPhase
	{
		Began,
		Moved
	}

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static List<Touch> touches = new List<Touch>();
		internal static List<Touch> queuedTouches = new List<Touch>();
		internal static bool mouseDown;
		internal static bool queuedMouse;

		public static Vector3 mousePosition;
		public static int touchCount => touches.Count;

		public static Touch GetTouch(int index) => touches[index];

		/// <summary>
		/// Only button 0 is ever reported; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
	}

	public static class PlayerPrefs
	{
		const string FILE = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					foreach (string line in File.Exists(FILE) ? File.ReadAllLines(FILE) : new string[0])
					{
						string[] parts = line.Split('\t', 3);
						prefs[parts[1]] = parts[0] == "Int32" ? int.Parse(parts[2]) : parts[0] == "Single" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2];
					}
				}
				return prefs;
			}
		}

		public static void SetInt(string key, int value) => Prefs[key] = value;
		public static void SetFloat(string key, float value) => Prefs[key] = value;
		public static void SetString(string key, string value) => Prefs[key] = value;
		public static int GetInt(string key) => Get(key, 0);
		public static float GetFloat(string key) => Get(key, 0f);
		public static string GetString(string key) => Get(key, "");
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteAll() => prefs = new Dictionary<string, object>();

		public static void Save()
		{
			File.WriteAllLines(FILE, Prefs.Select(p => p.Value.GetType().Name + "\t" + p.Key + "\t" + System.Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		static T Get<T>(string key, T defaultValue) => Prefs.TryGetValue(key, out object value) && value is T stored ? stored : defaultValue;
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public static class Application
	{
		internal static string levelToLoad;

		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>
		/// Only the name is recorded; RunFrame then empties the scene and loads no objects, unlike
		/// Unity, which builds the named level.
		/// </summary>
		public static void LoadLevel(string name) => levelToLoad = name;
	}

	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();

		public static void NewScene()
		{
			Unload();
			Time.time = 0;
			Application.loadedLevelName = "";
		}

		public static void QueueMousePress() => Input.queuedMouse = true;

		public static void QueueTouch(TouchPhase phase) => Input.queuedTouches.Add(new Touch { phase = phase });

		// Bodies move, then Awake and Start reach what has become active, then every active object updates.
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.touches = Input.queuedTouches;
			Input.queuedTouches = new List<Touch>();
			Input.mouseDown = Input.queuedMouse;
			Input.queuedMouse = false;

			List<GameObject> active = objects.Where(o => o.activeInHierarchy).ToList();
			foreach (GameObject o in active.Where(o => o.rigidbody2D != null))
			{
				// Bodies only drift by velocity over the frame time, with no gravity, collision or
				// fixed step as in Unity's 2D physics.
				o.transform.position += (Vector3)(o.rigidbody2D.velocity * deltaTime);
			}
			List<MonoBehaviour> behaviours = active.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.awake))
			{
				behaviour.awake = true;
				behaviour.Send("Awake");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Send("Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.gameObject.activeInHierarchy)
					behaviour.Send("Update");
			}

			if (Application.levelToLoad != null)
			{
				Unload();
				Application.loadedLevelName = Application.levelToLoad;
				Application.levelToLoad = null;
			}
		}

		static void Unload()
		{
			foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToList())
			{
				o.Send("OnDisable");
			}
			// Unloaded objects get OnDisable but never the OnDestroy that Unity sends.
			objects.Clear();
		}
	}
}
