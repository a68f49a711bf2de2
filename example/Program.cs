using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: builds the scene, then plays the host, reading one command a line and running a frame
/// after each.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--platform")
			{
				Constants.Platform = int.Parse(args[i + 1]);
			}
		}
		Scene.Build();
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			try
			{
				Run(line.Trim());
			}
			catch (Exception e)
			{
				Exception cause = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine("Error: " + (cause is ArgumentException ? cause.Message : cause.ToString()));
			}
			Engine.Frame();
		}
	}

	public static void Run(string line)
	{
		List<string> words = Split(line);
		string first = words[0];
		if (first == "key")
		{
			Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
		}
		else if (first == "screen")
		{
			Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), true);
		}
		else if (first == "wait")
		{
			// Frames are paced to the real clock, so that downloads and timeouts have the time too.
			for (float t = float.Parse(words[1], CultureInfo.InvariantCulture); t > 0; t -= Engine.FrameTime)
			{
				Engine.Frame();
				Thread.Sleep((int)(Engine.FrameTime * 1000));
			}
		}
		else if (first == "show")
		{
			Show(Find(words[1]), string.Empty);
		}
		else if (first == "prefs")
		{
			foreach (KeyValuePair<string, object> pair in PlayerPrefs.Entries)
			{
				Console.WriteLine(pair.Key + " = " + pair.Value);
			}
		}
		else if (first.Contains("."))
		{
			CallStatic(first, words.GetRange(1, words.Count - 1));
		}
		else
		{
			int at = line.IndexOf(words[1], line.StartsWith("\"") ? line.IndexOf('"', 1) : first.Length) + words[1].Length;
			Message(Find(first), words[1], line.Substring(at).Trim());
		}
	}

	/// <summary>
	/// Words split at spaces; a quoted one may hold spaces.
	/// </summary>
	static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		foreach (Match m in Regex.Matches(line, "\"([^\"]*)\"|(\\S+)"))
		{
			words.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
		}
		return words;
	}

	static GameObject Find(string name)
	{
		foreach (GameObject go in Engine.Objects)
		{
			if (go.name == name)
			{
				return go;
			}
		}
		throw new ArgumentException("no object " + name);
	}

	/// <summary>
	/// A message as the engine sends it, with the rest of the line as its one argument; a method of
	/// several parameters takes the words of the line.
	/// </summary>
	static void Message(GameObject go, string method, string arg)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.GetParameters().Length > 1)
			{
				m.Invoke(c, Convert(m.GetParameters(), Split(arg)));
				return;
			}
		}
		go.SendMessage(method, arg.Length == 0 ? null : arg.Length > 1 && arg.StartsWith("\"") && arg.EndsWith("\"") ? arg.Substring(1, arg.Length - 2) : arg);
	}

	/// <summary>
	/// Calls a public static method, as another script calls it, and prints what it returns; a static
	/// field is set to the words given, or printed when none are, as is a static property.
	/// </summary>
	static void CallStatic(string name, List<string> args)
	{
		int dot = name.LastIndexOf('.');
		Type type = FindType(name.Substring(0, dot));
		string member = name.Substring(dot + 1);
		FieldInfo field = type.GetField(member, BindingFlags.Public | BindingFlags.Static);
		if (field != null)
		{
			if (args.Count > 0)
			{
				field.SetValue(null, Convert(field.FieldType, string.Join(" ", args)));
			}
			Console.WriteLine(name + " = " + Format(field.GetValue(null)));
			return;
		}
		PropertyInfo property = type.GetProperty(member, BindingFlags.Public | BindingFlags.Static);
		if (property != null)
		{
			Console.WriteLine(name + " = " + Format(property.GetValue(null)));
			return;
		}
		foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
		{
			if (m.Name != member || m.GetParameters().Length != args.Count)
			{
				continue;
			}
			object[] values;
			try
			{
				values = Convert(m.GetParameters(), args);
			}
			catch (FormatException)
			{
				continue;
			}
			object result = m.Invoke(null, values);
			if (m.ReturnType != typeof(void))
			{
				Console.WriteLine(name + " returns " + Format(result));
			}
			return;
		}
		throw new ArgumentException("no static " + member + " with " + args.Count + " arguments in " + type.Name);
	}

	static Type FindType(string name)
	{
		foreach (Assembly a in new Assembly[] { typeof(Profile).Assembly, typeof(Engine).Assembly })
		{
			foreach (Type t in a.GetTypes())
			{
				if (t.Name == name)
				{
					return t;
				}
			}
		}
		throw new ArgumentException("no class " + name);
	}

	static object[] Convert(ParameterInfo[] ps, List<string> args)
	{
		object[] values = new object[ps.Length];
		for (int i = 0; i < ps.Length && i < args.Count; i++)
		{
			values[i] = Convert(ps[i].ParameterType, args[i]);
		}
		return values;
	}

	/// <summary>
	/// A delegate is null; a Vector3 is "x,y,z"; a dictionary "k=v,k=v"; an int array "1,2,3"; an
	/// asset bundle is loaded from the URL or file:// path given.
	/// </summary>
	static object Convert(Type type, string arg)
	{
		if (typeof(Delegate).IsAssignableFrom(type) || arg == "null")
		{
			return null;
		}
		string[] parts = arg.Split(',');
		if (type == typeof(Vector3))
		{
			return new Vector3(F(parts[0]), F(parts[1]), F(parts[2]));
		}
		if (type == typeof(int[]))
		{
			return Array.ConvertAll(parts, int.Parse);
		}
		if (type == typeof(Dictionary<string, string>))
		{
			Dictionary<string, string> dict = new Dictionary<string, string>();
			foreach (string part in parts)
			{
				string[] kv = part.Split('=');
				dict.Add(kv[0], kv[1]);
			}
			return dict;
		}
		if (type == typeof(AssetBundle))
		{
			WWW www = new WWW(arg);
			while (!www.isDone)
			{
				Thread.Sleep(10);
			}
			return www.assetBundle;
		}
		if (type == typeof(bool))
		{
			return bool.Parse(arg);
		}
		return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	static float F(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static string Format(object value)
	{
		if (value is UnityEngine.Object && (UnityEngine.Object)value == null || value == null)
		{
			return "null";
		}
		if (value is string)
		{
			return "\"" + ((string)value).Replace("\n", "\\n") + "\"";
		}
		if (value is UnityEngine.Object)
		{
			return value.ToString();
		}
		if (value is IEnumerable)
		{
			List<string> items = new List<string>();
			foreach (object item in (IEnumerable)value)
			{
				items.Add(Format(item));
			}
			return "[" + string.Join(", ", items) + "]";
		}
		return System.Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The object and its children, active or not, with position and scale, and the state of each
	/// component: its public fields and properties that hold values or name other objects.
	/// </summary>
	static void Show(GameObject go, string indent)
	{
		Transform t = go.transform;
		Console.WriteLine(indent + go.name + (go.activeSelf ? " [active]" : " [inactive]") + " position " + t.localPosition + " rotation " + t.localEulerAngles + " scale " + t.localScale);
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is Transform)
			{
				continue;
			}
			List<string> state = new List<string>();
			HashSet<string> seen = new HashSet<string>();
			if (c is Behaviour && !((Behaviour)c).enabled)
			{
				state.Add("disabled");
			}
			for (Type type = c.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
			{
				foreach (MemberInfo member in type.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					object value = Value(c, member);
					if (value != Skip && seen.Add(member.Name))
					{
						state.Add(member.Name + "=" + Format(value));
					}
				}
			}
			Console.WriteLine(indent + "  " + c.GetType().Name + " " + string.Join(" ", state));
		}
		foreach (Transform child in t)
		{
			Show(child.gameObject, indent + "    ");
		}
	}

	static readonly object Skip = new object();

	static object Value(Component c, MemberInfo member)
	{
		Type type;
		if (member is FieldInfo)
		{
			type = ((FieldInfo)member).FieldType;
		}
		else if (member is PropertyInfo && ((PropertyInfo)member).GetIndexParameters().Length == 0)
		{
			type = ((PropertyInfo)member).PropertyType;
		}
		else
		{
			return Skip;
		}
		if (typeof(Delegate).IsAssignableFrom(type) || (type.IsArray && !type.GetElementType().IsPrimitive && type.GetElementType() != typeof(string)))
		{
			return Skip;
		}
		return member is FieldInfo ? ((FieldInfo)member).GetValue(c) : ((PropertyInfo)member).GetValue(c);
	}
}
