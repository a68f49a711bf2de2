// Stand-in for the Unity engine's platform services: Debug (prints), PlayerPrefs (in memory),
// Application and SystemLanguage. Not Unity.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class PlayerPrefs
	{
		static SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();

		/// <summary>
		/// What is stored, for the host to show.
		/// </summary>
		public static IEnumerable<KeyValuePair<string, object>> Entries { get { return prefs; } }

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			prefs[key] = value;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		/// <summary>
		/// Nothing to write: the prefs live in memory.
		/// </summary>
		public static void Save()
		{
		}
	}

	public enum SystemLanguage
	{
		Chinese,
		English,
		French,
		German,
		Italian,
		Japanese,
		Korean,
		Portuguese,
		Russian,
		Spanish,
		Turkish,
		Unknown
	}

	public static class Application
	{
		/// <summary>
		/// The folder the program runs from; its Resources folder is the game's.
		/// </summary>
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		/// <summary>
		/// The machine's language setting (LANG, such as ru_RU.UTF-8), English when it names none.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
				string code = lang.Split('_', '.', '-')[0];
				SystemLanguage result;
				try
				{
					if (code.Length == 2 && Enum.TryParse(CultureInfo.GetCultureInfo(code).EnglishName, out result))
					{
						return result;
					}
				}
				catch (CultureNotFoundException)
				{
				}
				return SystemLanguage.English;
			}
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}
}
