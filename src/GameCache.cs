using UnityEngine;
using System.IO;
/// <summary>
/// A second cache root, separate from WebURLUtil.CACHE_ROOT.
/// </summary>
public class GameCache
{
		public static string CACHE_ROOT {
				get {
						return "/sdcard/.gameAd/";
				}
		}

		public static string CACHE_RES_ROOT {
				get {
						return CACHE_ROOT + "res/";
				}
		}
	
		/// <summary>
		/// Creates the root and res/ folders on first access to any member.
		/// </summary>
		static GameCache ()
		{
				EnsureFolder ();
		}
	
		public static void EnsureFolder ()
		{
				if (!Directory.Exists (CACHE_ROOT)) {
						Directory.CreateDirectory (CACHE_ROOT);
				}
			
				if (!Directory.Exists (CACHE_RES_ROOT)) {
						Directory.CreateDirectory (CACHE_RES_ROOT);
				}
		}
	
		public static bool ExistsRes (string resName)
		{
				return File.Exists (CACHE_RES_ROOT + resName);
		}
	
		public static bool Exists (string fileName)
		{
				return File.Exists (CACHE_ROOT + fileName);
		}
}
