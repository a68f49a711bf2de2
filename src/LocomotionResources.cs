/*
 * Caches animator controllers loaded from Resources under AnimatorController/, keyed by name. Get
 * loads on demand, so callers need no separate Load. ReleaseAll unloads each cached controller and
 * clears the cache.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocomotionResources
{
		static Dictionary<string, RuntimeAnimatorController> controllerDict = new Dictionary<string, RuntimeAnimatorController> ();
		static string resDir = "AnimatorController/";
	
		public static void Load (string name)
		{
				if (controllerDict.ContainsKey (name)) {
						return;
				}
		
				RuntimeAnimatorController controller = Resources.Load (resDir + name, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
		
				if (controller != null) {
						controllerDict.Add (name, controller);
				} else {
						Debug.LogError ("Animator Controller Not Exist : " + name);
				}
		}
	
		public static RuntimeAnimatorController Get (string name)
		{
				// Load returns at once for a cached name, so only the first Get for a name reaches
				// Resources. A missing controller is not cached, is logged again on every Get, and
				// comes back as null.
				Load (name);
		
				if (controllerDict.ContainsKey (name)) {
						return controllerDict [name];
				} 
		
				return null;
		}
	
		public static void ReleaseAll ()
		{
				foreach (KeyValuePair<string, RuntimeAnimatorController> pair in controllerDict) {	
						Resources.UnloadAsset (pair.Value);
				}
		
				controllerDict.Clear ();
		}

}
