/*
 * Downloads, one at a time, the asset bundles a mission menu needs that are neither local nor
 * cached, and reports progress, failure and completion through callbacks; it also shows an
 * animated menu button. GetLoader puts a loader on a new GameObject and runs InitState, which
 * builds the queue. Download loads the bundle at index downloaded, and LoadEnd advances that index
 * and calls Download again until the queue is done.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MenuMissionBundleLoader : MonoBehaviour
{
	private string bundleListString = string.Empty;
	public bool isDownloading = false;
	public bool shouldDownload = false;
	public int downloaded = 0;
	private AssetBundleLoader abLoader;
	private List<string> bundleNameList = new List<string>();
	public string failedError = string.Empty;
	public Action<MenuMissionBundleLoader> downloadFailedDelegate;
	public Action<MenuMissionBundleLoader> downloadEndDelegate;
	public Action<MenuMissionBundleLoader, float> downloadRoutineDelegate;

	public static MenuMissionBundleLoader GetLoader(string name)
	{
		GameObject loaderGO = new GameObject();
		MenuMissionBundleLoader result = loaderGO.AddComponent<MenuMissionBundleLoader>();
		result.bundleListString = name;
		result.InitState();
		return result;
	}

	public void InitState()
	{
		// Gun names from Profile join the list, so "m1" with Gun1Name "g" becomes "m1,g".
		if(!(Profile.Gun1Name.Equals(string.Empty)))
		{
			bundleListString += "," + Profile.Gun1Name;
		}
		if(!(Profile.Gun2Name.Equals(string.Empty)))
		{
			bundleListString += "," + Profile.Gun2Name;
		}
		name = "MissionBundleLoader:" + bundleListString;
		shouldDownload = false;
		downloaded = 0;
		bundleNameList.Clear();
		string[] bundleNameArr = bundleListString.Split(',');
		foreach(string bundleName in bundleNameArr)
		{
			bool isLocalBundle = LocalBundleConfigs.IsLocalBundle(bundleName);
			bool isCached = AssetBundleLoader.IsCached(bundleName);
			// Only bundles that are neither local nor cached are queued; if none are,
			// shouldDownload stays false.
			if(!isCached && !isLocalBundle)
			{
				bundleNameList.Add(bundleName);
				shouldDownload = true;
			}
		}
	}

	public void Download()
	{
		isDownloading = true;
		// The downloaded index needs at least one queued bundle, so call Download only when
		// shouldDownload is true.
		abLoader = AssetBundleLoader.GetLoader(bundleNameList[downloaded]);
		abLoader.loadFailed = LoadFailed;
		abLoader.loadRoutine = LoadRoutine;
		abLoader.loadEnd = LoadEnd;
		abLoader.Load();
	}

	void LoadFailed(AssetBundleLoader assetBundleLoader)
	{
		isDownloading = false;
		failedError += assetBundleLoader.loadError;
		if(downloadFailedDelegate != null)
		{
			downloadFailedDelegate(this);
		}
	}

	void LoadRoutine(AssetBundleLoader assetBundleLoader, float progress)
	{
		if(downloadRoutineDelegate != null)
		{
			// Completed share plus the current bundle's share: with 1 of 4 done at progress 0.5,
			// this gives 0.25 + 0.125 = 0.375.
			float fraction = (float)downloaded / (float)bundleNameList.Count;
			float percent = progress / bundleNameList.Count;
			downloadRoutineDelegate(this, fraction + percent);
		}
	}

	void LoadEnd(AssetBundleLoader loader)
	{
		++downloaded;
		loader.bundle.Unload(true);
		if(downloaded >= bundleNameList.Count)
		{
			isDownloading = false;
			shouldDownload = false;
			if(downloadEndDelegate != null)
			{
				downloadEndDelegate(this);
			}
		}
		else
		{
			Download();
		}
	}

	public void ReleaseAndDestroy()
	{
		// Clearing the callbacks stops a loader that is still running from calling into this
		// destroyed object.
		if(abLoader != null)
		{
			abLoader.loadEnd = null;
			abLoader.loadFailed = null;
			abLoader.loadRoutine = null;
		}
		GameObject.Destroy(gameObject);
	}
}

public class MenuMissionChangeButton : MonoBehaviour
{
	public TweenUIPanel panelTweener;
	public UILabel label;
	public TweenScale scaleTweener;

	public void Show()
	{
		gameObject.SetActive(true);
		// Resetting both tweens first makes every Show replay its animation from the start.
		panelTweener.ResetStart();
		panelTweener.ResetFactor();
		panelTweener.Play(true);
		scaleTweener.ResetStart();
		scaleTweener.ResetFactor();
		scaleTweener.dampShakTimes = 1f;
		scaleTweener.Play(true);
	}

	public void SetText(string text)
	{
		label.text = text;
	}
}
