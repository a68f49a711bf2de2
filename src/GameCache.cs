using UnityEngine;
using System.IO;
using System;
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
		/// Creates the root and res/ folders on first access to any member. Storage that can't be
		/// written leaves them missing, not the type unusable; EnsureFolder can try again.
		/// </summary>
		static GameCache ()
		{
				try {
						EnsureFolder ();
				} catch (Exception e) {
				}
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
