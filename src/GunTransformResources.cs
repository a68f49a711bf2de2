/*
 * Stores position, rotation and scale vectors for a key in one dictionary by appending a suffix to
 * the key. A Get for a missing entry logs it and returns zero, or one for scale.
 */
using UnityEngine;
using System.Collections.Generic;

public class GunTransformResources
{
		static Dictionary<string, Vector3> dict=new Dictionary<string, Vector3> ();
	
		public static void AddPosition (string key, Vector3 pos)
		{
				key += "position";
				// Example: key gun1 is stored as gun1position. Dictionary.Add throws on a key that
				// is already present, so each key can be given one position only.
				dict.Add (key, pos);
		}
	
		public static void AddRotation (string key, Vector3 rot)
		{
				key += "rotation";
				dict.Add (key, rot);
		}
	
		public static Vector3 GetPosition (string key)
		{
				key += "position";
				if (dict.ContainsKey (key)) {
						return dict [key];
				}
				Debug.Log ("Transform Not Exist : " + key);
		
				return Vector3.zero;
		}
	
		public static Vector3 GetRotation (string key)
		{
				key += "rotation";
				if (dict.ContainsKey (key)) {
						return dict [key];
				}
				Debug.Log ("Transform Not Exist : " + key);
		
				return Vector3.zero;
		}
	
		public static void AddScale (string key, Vector3 scale)
		{
				key += "scale";
				dict.Add (key, scale);
		}
	
		public static Vector3 GetScale (string key)
		{
				key += "scale";
				if (dict.ContainsKey (key)) {
						return dict [key];
				}
				Debug.Log ("Transform Not Exist : " + key);
		
				// A missing scale falls back to one rather than zero, which leaves an object at
				// unit size instead of collapsing it.
				return Vector3.one;
		}
}
