using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LitJson;

public class LocalizationResources
{
		static string editorDir = Application.dataPath + "/Resources/GameData/Localization/";
		static string gameDir = "GameData/Localization/";
		static string fileName = "Localization";
		static string extension = ".json";
	
		static Dictionary<string, LocalizationPair> dict = new Dictionary<string, LocalizationPair> ();
	
	
		public static void Load (string language)
		{
				TextReader reader = null;
		
				string resPath = gameDir + fileName;
		
				// Resources paths carry no file extension, so this loads
				// GameData/Localization/Localization.
				TextAsset textAsset = Resources.Load (resPath, typeof(TextAsset)) as TextAsset;
		
				// A missing asset is logged and Load returns with nothing read.
				if (textAsset == null) {
						Debug.LogError ("Not Exist TextAsset Resource : " + resPath);
						return;
				}
		
				reader = new StringReader (textAsset.text);
		
				// Each line is a JSON array: the header names the languages after the key column, as
				// LocalizationPair's fields; every other line is a key and its texts in that order.
				string line = reader.ReadLine ();
				JsonData header = JsonMapper.ToObject (line);
			
				while ((line = reader.ReadLine ()) != null) {
						if (line.Trim ().Length == 0) {
								continue;
						}
						JsonData row = JsonMapper.ToObject (line);
						LocalizationPair pair = new LocalizationPair ();
						for (int i = 1; i < header.Count && i < row.Count; i++) {
								pair.Set ((string)header [i], (string)row [i]);
						}
						dict [(string)row [0]] = pair;
				}
		}
	
		/// <summary>
		/// Loads the table on first use. The text is in the field named by the language, English where
		/// that language has none; a key that is not in the table comes back as it is.
		/// </summary>
		public static string GetWord (string key, string language)
		{
				if (dict.Count == 0) {
						Load (language);
				}
		
				if (!dict.ContainsKey (key)) {
						return key;
				}
		
				return dict [key].Get (language);
		}
	
		/// <summary>
		/// Returns the enum name, such as "English" or "French", matching the field names of
		/// LocalizationPair.
		/// </summary>
		public static string GetSystemLanguage ()
		{
				return Application.systemLanguage.ToString ();
		}
}

/// <summary>
/// One text per supported language.
/// </summary>
class LocalizationPair
{
		string English = string.Empty;
		string French = string.Empty;
		string Russian = string.Empty;
		string Portuguese = string.Empty;
		string Spanish = string.Empty;
		string Italian = string.Empty;
		string Turkish = string.Empty;
	
		static FieldInfo Field (string language)
		{
				return typeof(LocalizationPair).GetField (language, BindingFlags.Instance | BindingFlags.NonPublic);
		}
	
		public void Set (string language, string text)
		{
				Field (language).SetValue (this, text);
		}
	
		public string Get (string language)
		{
				FieldInfo field = Field (language);
				string text = field == null ? null : (string)field.GetValue (this);
				return string.IsNullOrEmpty (text) ? English : text;
		}
}
