// Stand-in for the ad network SDKs: Adunion4Unity (banners, video ads, toasts), AdVedioCallBack (the
// host's video-end message), Mediation (video availability) and FyberAd (the offer wall). Not the
// SDKs: nothing is shown; each call prints what the ad would do.
using System;
using UnityEngine;
using Lantevan.BannerAd;

public class Adunion4Unity
{
	public static Adunion4Unity Instance = new Adunion4Unity();

	string banner;

	public void ShowBanner(string id)
	{
		banner = id;
		Debug.Log("Adunion: show banner " + id);
	}

	public void CloseBanner()
	{
		Debug.Log(banner == null ? "Adunion: no banner to close" : "Adunion: close banner " + banner);
		banner = null;
	}

	public void ShowVideoAd(string id)
	{
		Debug.Log("Adunion: video ad " + id + " plays; the host reports its end with the message AdVedioCallBack VideoEnd");
	}

	public void Toast(string msg)
	{
		Debug.Log("Adunion: toast " + msg);
	}

	public void HiddenVideoIcon()
	{
		Debug.Log("Adunion: hide the video icon");
	}
}

/// <summary>
/// The host's message VideoEnd (a video watched to its end) runs the callback kept last.
/// </summary>
public class AdVedioCallBack : MonoBehaviour
{
	public static AdVedioCallBack Instance;

	Action callback;

	void Awake()
	{
		Instance = this;
	}

	public void SetCallback(Action callback)
	{
		this.callback = callback;
	}

	public void VideoEnd()
	{
		Action run = callback;
		callback = null;
		if (run == null)
		{
			Debug.Log("AdVedioCallBack: video ended, no callback waits");
			return;
		}
		run();
	}
}

public class Mediation
{
	public static Mediation INSTANCE = new Mediation();

	/// <summary>
	/// A video is loaded once the ad loader has started loading any ads.
	/// </summary>
	public bool IsVideoAvailable()
	{
		return FTGameAdLoader.loaded > 0;
	}
}

public class FyberAd
{
	public static FyberAd INSTANCE = new FyberAd();

	public void ShowOfferWall()
	{
		Debug.Log("Fyber: the offer wall shows; its reward reaches the game as the host message OfferwallController Spend AMOUNT");
	}
}
