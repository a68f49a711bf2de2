/*
 * Caches animation clips loaded from the Resources folder under AnimationClip/, keyed by the name
 * passed in. Get never loads, so it returns null for a name until Load has succeeded for it.
 * ReleaseAll unloads every cached clip and empties the cache.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationClipResources : MonoBehaviour
{
		static Dictionary<string, AnimationClip> clipDict = new Dictionary<string, AnimationClip> ();
		static string resDir = "AnimationClip/";
	
		public static void Load (string name)
		{
				if (clipDict.ContainsKey (name)) {
						return;
				}
		
				AnimationClip clip = Resources.Load (resDir + name, typeof(AnimationClip)) as AnimationClip;
		
				// A missing asset is logged and not cached, so every later Load for that name
				// tries Resources again.
				if (clip != null) {
						clipDict.Add (name, clip);
				} else {
						Debug.LogError ("Animation Cilp Not Exist : " + name);
				}
		}
	
		public static AnimationClip Get (string name)
		{
				if (clipDict.ContainsKey (name)) {
						return clipDict [name];
				}
		
				return null;
		}
		
		public static void ReleaseAll ()
		{
				foreach (KeyValuePair<string, AnimationClip> pair in clipDict) {
					
						Resources.UnloadAsset (pair.Value);
					
				}
				clipDict.Clear ();
		}
}
