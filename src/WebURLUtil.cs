using UnityEngine;

public class WebURLUtil
{
		public const string ASSET_SERVER = "http://cdn.example/";
		public const string MAIN_SERVER = "http://game-server.example:57777/webcache/com.example.zf3/";

		/// <summary>
		/// Image cache folder used by WebImgRequest; file names are appended with no separator.
		/// </summary>
		public static string CACHE_ROOT {
				get {
						return "/sdcard/com.zennofen.zombiesniper.zombiekillinggame/";
				}
		}
	
		/// <summary>
		/// Reading the const URLs does not run this; only CACHE_ROOT, Exist or EnsureFolder do.
		/// Storage that can't be written leaves the folder missing, not the type unusable.
		/// </summary>
		static WebURLUtil ()
		{
				try {
						EnsureFolder ();
				} catch (System.Exception e) {
				}
		}
	
		public static bool Exist (string filename)
		{
				return System.IO.File.Exists (CACHE_ROOT + filename);
		}
	
		public static void EnsureFolder ()
		{
				if (!System.IO.Directory.Exists (CACHE_ROOT)) {
						System.IO.Directory.CreateDirectory (CACHE_ROOT);
				}
		}
}
