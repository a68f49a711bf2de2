// Stand-in for the Unity engine's scene objects: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and the inspector attributes. Not Unity; only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		/// <summary>
		/// The object goes at the end of the first frame whose game time reaches t seconds from now.
		/// </summary>
		public static void Destroy(Object obj, float t)
		{
			if (obj != null)
			{
				Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			}
		}

		/// <summary>
		/// Copies a GameObject with its components and children; a component copies its GameObject and
		/// returns the copy's component of the same type.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			Component comp = original as Component;
			GameObject go = comp != null ? comp.gameObject : (GameObject)original;
			GameObject copy = go.Clone(null);
			copy.name = go.name + "(Clone)";
			if (comp == null)
			{
				return copy;
			}
			return copy.components[go.components.IndexOf(comp)];
		}

		/// <summary>
		/// No scene is ever unloaded here, so every object already lives on.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		/// <summary>
		/// An asset (a prefab from Resources or a bundle) is not part of the scene.
		/// </summary>
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			Transform t = new Transform();
			t.gameObject = this;
			components.Add(t);
			if (inScene)
			{
				Engine.objects.Add(this);
			}
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Activation wakes the components that have not had Awake yet and enables them.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			active = value;
			if (activeInHierarchy)
			{
				Engine.Wake(this);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds what a RequireComponent attribute asks for first. Awake runs at once on an active object,
		/// unless a scene is being built, whose components wake in its first frame.
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(req.type) == null)
				{
					AddComponent(req.type);
				}
			}
			Component comp = (Component)Activator.CreateInstance(type);
			comp.gameObject = this;
			components.Add(comp);
			if (!Engine.loading && activeInHierarchy)
			{
				Engine.Wake(this);
			}
			return comp;
		}

		public T GetComponent<T>() where T : class
		{
			return GetComponent(typeof(T)) as T;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
			{
				if (c is T)
				{
					list.Add(c as T);
				}
			}
			return list.ToArray();
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		/// <summary>
		/// Finds an active object of the scene by name.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		/// <summary>
		/// Calls the method of that name on each component that has one, with the value converted to
		/// its parameter's type.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null)
				{
					continue;
				}
				ParameterInfo[] ps = m.GetParameters();
				object[] args = new object[ps.Length];
				if (ps.Length == 1)
				{
					args[0] = Convert(value, ps[0].ParameterType);
				}
				received = true;
				try
				{
					m.Invoke(c, args);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogError(e.InnerException);
				}
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
			{
				return value;
			}
			return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name, true);
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			copy.transform.localScale = transform.localScale;
			for (int i = 1; i < components.Count; i++)
			{
				Component c = components[i].Copy();
				c.gameObject = copy;
				copy.components.Add(c);
			}
			foreach (Transform child in transform)
			{
				child.gameObject.Clone(copy.transform);
			}
			if (copy.activeInHierarchy)
			{
				Engine.Wake(copy);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		/// <summary>
		/// The old shortcut to the Camera on the same object.
		/// </summary>
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			c.awoken = false;
			c.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		/// <summary>
		/// Turning it on runs OnEnable when the object is active.
		/// </summary>
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				bool was = _enabled;
				_enabled = value;
				if (value && !was && awoken && gameObject.activeInHierarchy)
				{
					Engine.Call(this, "OnEnable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine up to its first yield now, then once a frame while what it yielded holds it.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine(this, routine);
			if (co.Step())
			{
				Engine.coroutines.Add(co);
			}
			return co;
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null)
				{
					_parent.children.Remove(this);
				}
				_parent = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}

	public sealed class Coroutine
	{
		MonoBehaviour owner;
		Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object wait;
		float until;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal bool Alive { get { return owner != null && owner.gameObject.activeInHierarchy; } }

		internal bool Ready
		{
			get
			{
				if (wait is WaitForSeconds)
				{
					return Time.time >= until;
				}
				if (wait is WWW)
				{
					return ((WWW)wait).isDone;
				}
				if (wait is Coroutine)
				{
					return ((Coroutine)wait).done;
				}
				return true;
			}
		}

		/// <summary>
		/// Runs to the next yield, going into yielded routines; false once the routine has ended.
		/// </summary>
		internal bool Step()
		{
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext())
				{
					stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator)
				{
					stack.Push((IEnumerator)top.Current);
					continue;
				}
				wait = top.Current;
				if (wait is WaitForSeconds)
				{
					until = Time.time + ((WaitForSeconds)wait).seconds;
				}
				return true;
			}
			done = true;
			return false;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
