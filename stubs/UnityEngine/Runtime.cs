// Stand-in for the game engine's runtime services: time, input, log, application, PlayerPrefs,
// the immediate-mode GUI, built-in components (camera, audio, rigidbody, animator) and the phone's
// Java side. Nothing is drawn, played or simulated; values are held for the scripts to read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public enum KeyCode
	{
		None, Escape
	}

	public static class Input
	{
		// Set by the host for one frame.
		public static KeyCode keyUp = KeyCode.None;

		public static bool GetKeyUp(KeyCode key)
		{
			return key != KeyCode.None && key == keyUp;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		// Takes effect at the start of the next frame, after the current one has finished.
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static string loadedLevelName
		{
			get { return Engine.loadedLevel; }
		}

		public static void Quit()
		{
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	/// <summary>
	/// Values by key in memory; Save writes them to the file the host named with open.
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values = new Dictionary<string, string>();
		private static string file;

		public static void open(string path)
		{
			file = path;
			values = path != null && File.Exists(path)
				? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path))
				: new Dictionary<string, string>();
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		public static void Save()
		{
			if (file != null)
				File.WriteAllText(file, JsonConvert.SerializeObject(values, Formatting.Indented));
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>
	/// Immediate-mode GUI: the host types into the text field and presses a button by its caption
	/// for one frame; what is drawn in a frame is kept in shown.
	/// </summary>
	public static class GUI
	{
		public static string typed, pressed;
		public static List<string> shown = new List<string>();

		public static string TextField(Rect position, string text)
		{
			if (typed != null)
				text = typed;
			shown.Add("[" + text + "]");
			return text;
		}

		public static bool Button(Rect position, string text)
		{
			shown.Add("<" + text + ">");
			return text == pressed;
		}

		public static void Label(Rect position, string text)
		{
			shown.Add(text);
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		// The first enabled camera on an active object.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.activeInHierarchy)
						return c;
				}
				return null;
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Animator : Behaviour
	{
	}

	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public bool isKinematic = true;
		public bool useGravity;
		public float maxAngularVelocity = 7f;
		public float angularDrag = 0.05f;

		// No physics runs here, so forces are taken and have no effect.
		public void AddForce(float x, float y, float z)
		{
		}

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
		}

		public void AddTorque(Vector3 torque)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class WWW
	{
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}

	/// <summary>
	/// The phone's Java side: a static call is logged as "class.method(args)" and does nothing
	/// else, so a purchase handed to it is never paid.
	/// </summary>
	public class AndroidJavaClass
	{
		private string className;

		public AndroidJavaClass(string className)
		{
			this.className = className;
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
}
