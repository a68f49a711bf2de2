// Stand-in for the Unity engine's player loop: Engine runs one frame a call (Awake, Start, Update,
// coroutines, pending Destroys) and keeps game time, keys and screen size. Not Unity.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Game time a frame takes.
		/// </summary>
		public const float FrameTime = 1 / 30f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static bool loading;
		static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		/// <summary>
		/// The objects of the scene, active or not.
		/// </summary>
		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		/// <summary>
		/// While a scene is built its components wait for the first frame to wake, so that their fields
		/// can be wired first.
		/// </summary>
		public static void BeginScene()
		{
			loading = true;
		}

		public static void PressKey(KeyCode key)
		{
			nextKeys.Add(key);
		}

		public static void Frame()
		{
			loading = false;
			keys = nextKeys;
			nextKeys = new HashSet<KeyCode>();
			// Wake goes down into the children, so it starts from the roots.
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && go.activeSelf)
				{
					Wake(go);
				}
			}
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b.destroyed || !b.awoken || !b.enabled || !go.activeInHierarchy)
					{
						continue;
					}
					if (!b.started)
					{
						b.started = true;
						Call(b, "Start");
					}
					Call(b, "Update");
				}
			}
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.Alive)
				{
					coroutines.Remove(co);
				}
				else if (co.Ready && !co.Step())
				{
					coroutines.Remove(co);
				}
			}
			foreach (KeyValuePair<Object, float> pair in destroyQueue.ToArray())
			{
				if (pair.Value <= Time.time)
				{
					destroyQueue.Remove(pair);
					Remove(pair.Key);
				}
			}
			keys.Clear();
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
		}

		static void Remove(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform)
			{
				Remove(child.gameObject);
			}
			go.transform.parent = null;
			go.destroyed = true;
			foreach (Component c in go.components)
			{
				c.destroyed = true;
			}
			objects.Remove(go);
		}

		/// <summary>
		/// Awake, then OnEnable, for each component of an active object and its children not yet woken.
		/// </summary>
		internal static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!c.awoken && go.activeInHierarchy)
				{
					c.awoken = true;
					Call(c, "Awake");
					if (c is Behaviour && ((Behaviour)c).enabled)
					{
						Call(c, "OnEnable");
					}
				}
			}
			foreach (Transform child in go.transform)
			{
				if (child.gameObject.activeSelf)
				{
					Wake(child.gameObject);
				}
			}
		}

		internal static void Call(Component c, string method)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					try
					{
						m.Invoke(c, null);
					}
					catch (TargetInvocationException e)
					{
						Debug.LogError(e.InnerException);
					}
					return;
				}
			}
		}
	}

	public static class Time
	{
		static Stopwatch clock = Stopwatch.StartNew();

		public static float time;
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float timeScale = 1;
		public static int frameCount;

		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
	}

	public enum KeyCode
	{
		None,
		Escape,
		Return,
		Space,
		Backspace
	}

	public static class Input
	{
		/// <summary>
		/// True in the frame the key was pressed in.
		/// </summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keys.Contains(key);
		}
	}

	public static class Screen
	{
		public static int width = 1136;
		public static int height = 640;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}
}
