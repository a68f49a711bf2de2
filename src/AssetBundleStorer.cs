/*
 * Keeps asset bundles by name with a count of holders. Add raises the count, and Release lowers it
 * and unloads the bundle at zero. ReleaseForced and ReleaseAll unload without looking at the
 * count. Every unload uses Unload(true), which also destroys objects loaded from the bundle.
 */
using UnityEngine;
using System.Collections.Generic;


public class AssetBundleStorer
{
		static Dictionary<string, AssetBundlePair> _dict = null;
		
		static Dictionary<string, AssetBundlePair> dict {
				get {
						if (_dict == null) {
								_dict = new Dictionary<string, AssetBundlePair> ();
						}
						return _dict;
				}
		}
	
		public static void Add (string name, AssetBundle bundle)
		{
				// When the name is already stored, the bundle passed in is not kept; only the
				// count of the first bundle rises.
				if (dict.ContainsKey (name)) {
						// AssetBundlePair is a class, so incrementing p changes the entry held in
						// the dictionary.
						AssetBundlePair p = dict [name];
						p.semphore++;
						return;
				}
			
				AssetBundlePair pair = new AssetBundlePair (bundle);
				pair.semphore++;
				dict.Add (name, pair);
		}
	
		public static AssetBundle Get (string name)
		{
				if (dict.ContainsKey (name)) {
						return dict [name].bundle;
				}
			
				return null;
		}
	
		public static void ReleaseForced (string name)
		{
				if (dict.ContainsKey (name)) {
						AssetBundle b = dict [name].bundle;
						dict.Remove (name);
						b.Unload (true);
				}
		}
	
		public static void Release (string name)
		{
				if (dict.ContainsKey (name)) {
						AssetBundlePair p = dict [name];
						p.semphore--;
						// Example: two Adds then two Releases move the count 1, 2, 1, 0, and only
						// the second Release removes and unloads the bundle.
						if (p.semphore <= 0) {
								dict.Remove (name);
								p.bundle.Unload (true);
						}
				}
		}
		
		public static void ReleaseAll ()
		{
				foreach (KeyValuePair<string, AssetBundlePair> pair in dict) {
						pair.Value.bundle.Unload (true);
				}
				
				dict.Clear ();
		}
}

public class AssetBundlePair
{
		public AssetBundle bundle;
		public int semphore = 0;
	
		public AssetBundlePair (AssetBundle bundle)
		{
				this.bundle = bundle;
		}
}
