// Stand-in for the Lantevan SDK (ad loader, Android bridge, native store page, gift transport). Not
// the SDK: it prints what it would do, and the gift transport asks the gift service of the game
// server stand-in.
using System;
using System.Collections;
using UnityEngine;

namespace Lantevan
{
	public class Gift
	{
		public int type;
		public int count;
	}
}

namespace Lantevan.BannerAd
{
	public static class FTGameAdLoader
	{
		/// <summary>
		/// How many ads are loading or loaded.
		/// </summary>
		public static int loaded;

		public static void StartLoad(int count)
		{
			loaded = count;
			Debug.Log("AdLoader: start loading " + count + " ads");
		}
	}

	public static class FTAdGlobalSetting
	{
		public static void LoadSetting()
		{
			Debug.Log("AdLoader: load global ad settings");
		}
	}

	/// <summary>
	/// The host's permission results arrive here as the message OnRequestPermissionEnd.
	/// </summary>
	public class AndroidSystem : MonoBehaviour
	{
		public static event Action<int, string, string> onRequestPermissionEnd;

		/// <summary>
		/// msg is "CODE;PERMISSIONS;GRANTS", the lists joined by '|'.
		/// </summary>
		public void OnRequestPermissionEnd(string msg)
		{
			string[] parts = msg.Split(';');
			if (onRequestPermissionEnd != null)
			{
				onRequestPermissionEnd(int.Parse(parts[0]), parts[1], parts[2]);
			}
		}
	}
}

namespace Lantevan.NativeAPKInvoker
{
	public static class BannerUtil
	{
		public static void ToRate()
		{
			AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
			new AndroidJavaClass("com.lantevan.nativeapkinvoker.BannerUtil").CallStatic("toRate", activity);
		}
	}
}

namespace Lantevan.Transport
{
	public class GiftRemote
	{
		public string package;
		public string userID;
		public string code;

		public static GiftRemote Create(string package, string userID, string code)
		{
			GiftRemote remote = new GiftRemote();
			remote.package = package;
			remote.userID = userID;
			remote.code = code;
			return remote;
		}
	}

	public static class AdsTransport
	{
		public const string GIFT_SERVER = "http://gift.lantevan.example/gift";

		public static Gift gift;

		/// <summary>
		/// Asks the gift service; sets gift from the reply "TYPE,COUNT", or null when it fails.
		/// </summary>
		public static IEnumerator StartGetGift(GiftRemote remote)
		{
			WWW www = new WWW(GIFT_SERVER + "?package=" + remote.package + "&uid=" + remote.userID + "&code=" + Uri.EscapeDataString(remote.code));
			yield return www;
			gift = null;
			string[] parts = www.text.Split(',');
			int type;
			int count;
			if (www.error == null && parts.Length == 2 && int.TryParse(parts[0], out type) && int.TryParse(parts[1], out count))
			{
				gift = new Gift();
				gift.type = type;
				gift.count = count;
			}
		}
	}
}
