// Stand-in for the Unity engine's Android bridge: AndroidJavaClass, AndroidJavaObject and
// AndroidJavaRunnable. There is no device: each call is printed with its arguments, and a runnable
// handed to runOnUiThread runs at once. Not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		protected string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Print(methodName, args);
			if (methodName == "runOnUiThread" && args.Length == 1 && args[0] is AndroidJavaRunnable)
			{
				((AndroidJavaRunnable)args[0])();
			}
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Print(methodName, args);
		}

		/// <summary>
		/// A field that holds an object gives a handle named after it.
		/// </summary>
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			return (FieldType)(object)new AndroidJavaObject(className + "." + fieldName);
		}

		void Print(string methodName, object[] args)
		{
			List<string> list = new List<string>();
			foreach (object a in args)
			{
				list.Add(a is string ? "\"" + a + "\"" : a is Delegate ? "runnable" : Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture));
			}
			Console.WriteLine("Android: " + className + "." + methodName + "(" + string.Join(", ", list) + ")");
		}

		public override string ToString()
		{
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
