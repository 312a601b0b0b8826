// Stand-in for the game engine's object model and player loop (no renderer, no physics): game
// objects with components and a transform tree, the engine messages sent by reflection as the
// engine sends them, and scenes built by name through builders that the host registers.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A missing reference reads as false, as in `if(mayCua)`.
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		private bool on = true;
		internal bool awake, started;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (awake && gameObject.activeInHierarchy)
					Engine.send(this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal bool live
		{
			get { return awake && on && !gameObject.destroyed && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Transform root
		{
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		// Children move with their parent; rotation is kept per object and not inherited.
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
			{
				if (child.gameObject.name == name)
					return child;
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		// Open to the host, which finds the scripts of a scene by type.
		public List<Component> components = new List<Component>();
		private bool active = true;
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Engine.activate(this, value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy)
				Engine.wake(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T)
					return (T)(object)c;
			}
			return default(T);
		}

		// This object first, then its active children, depth first.
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default(T);
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in transform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		public void SendMessage(string methodName)
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in components.ToArray())
			{
				if (c is Behaviour)
					Engine.send((Behaviour)c, methodName);
			}
		}
	}

	/// <summary>
	/// The player loop. The host registers scene builders, loads the first scene and calls frame.
	/// </summary>
	public static class Engine
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static string loadedLevel, pendingLevel;
		public static bool quit;
		private static bool loading;
		private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// Unloads the current scene and builds the named one; messages wait until it is whole, as
		/// the editor's fields are all set before the engine wakes a scene.
		/// </summary>
		public static void load(string name)
		{
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
			{
				go.destroyed = true;
				foreach (Component c in go.components)
				{
					Behaviour b = c as Behaviour;
					if (b == null || !b.awake)
						continue;
					if (b.enabled && go.activeInHierarchy)
						send(b, "OnDisable");
					send(b, "OnDestroy");
				}
			}
			objects.Clear();
			loadedLevel = name;
			loading = true;
			try
			{
				scenes[name]();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components.ToArray())
						wake(c);
				}
			}
		}

		/// <summary>
		/// One frame of deltaSeconds: a pending scene load, then Start, Update, LateUpdate and OnGUI;
		/// key and GUI input set by the host last this one frame.
		/// </summary>
		public static void frame(float deltaSeconds)
		{
			if (pendingLevel != null)
				load(pendingLevel);
			Time.deltaTime = deltaSeconds * Time.timeScale;
			List<Behaviour> behaviours = new List<Behaviour>();
			foreach (GameObject go in objects)
			{
				foreach (Component c in go.components)
				{
					if (c is Behaviour)
						behaviours.Add((Behaviour)c);
				}
			}
			foreach (Behaviour b in behaviours)
			{
				if (b.live && !b.started)
				{
					b.started = true;
					send(b, "Start");
				}
			}
			string[] steps = { "Update", "LateUpdate", "OnGUI" };
			foreach (string step in steps)
			{
				if (step == "OnGUI")
					GUI.shown.Clear();
				foreach (Behaviour b in behaviours)
				{
					if (b.live && b.started)
						send(b, step);
				}
			}
			Input.keyUp = KeyCode.None;
			GUI.typed = null;
			GUI.pressed = null;
		}

		internal static void wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (loading || b == null || b.awake)
				return;
			b.awake = true;
			send(b, "Awake");
			if (b.live)
				send(b, "OnEnable");
		}

		internal static void activate(GameObject go, bool on)
		{
			if (loading)
				return;
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null)
					continue;
				if (!b.awake)
				{
					if (on)
						wake(b);
				}
				else if (b.enabled)
				{
					send(b, on ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
					activate(child.gameObject, on);
			}
		}

		/// <summary>
		/// Calls the named message on the behaviour if its class or a base class declares it,
		/// private or public, as the engine does.
		/// </summary>
		internal static void send(Behaviour b, string message)
		{
			string key = b.GetType().FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(Behaviour); t = t.BaseType)
					m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			if (m == null)
				return;
			try
			{
				m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
