using UnityEngine;
using System.Collections.Generic;
using System.IO;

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
		
				string line = reader.ReadLine ();
			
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
}
