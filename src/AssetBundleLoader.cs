/*
 * GetLoader makes a named object that carries one loader, and the caller sets the callbacks before
 * calling Load. Load starts a coroutine that reports progress through loadRoutine each frame. When
 * the request ends, it either fills loadError and calls loadFailed, or stores bundle and calls
 * loadRoutine with 1 and then loadEnd. In both cases the loader's object is destroyed at the end,
 * so callers take bundle inside loadEnd.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// One-shot component: downloads a bundle from ASSET_SERVER/bundles/, keeps it under
/// WebURLUtil.CACHE_ROOT, and reads it from there once cached.
/// </summary>
public class AssetBundleLoader : MonoBehaviour
{
	public string bundleName = string.Empty;
	public AssetBundle bundle;
	public string loadError = string.Empty;

	public Action<AssetBundleLoader> loadEnd;
	public Action<AssetBundleLoader> loadFailed;
	public Action<AssetBundleLoader, float> loadRoutine;

	public static AssetBundleLoader GetLoader(string name)
	{
		GameObject go = new GameObject("AssetBundleLoader:" + name);
		AssetBundleLoader loader = go.AddComponent<AssetBundleLoader>();
		loader.bundleName = name;
		return loader;
	}

	public static bool IsCached(string name)
	{
		return WebURLUtil.Exist(name);
	}

	public void Load()
	{
		StartCoroutine(LoadRoutine());
	}

	IEnumerator LoadRoutine()
	{
		bool isCached = IsCached(bundleName);
		string savePath = WebURLUtil.CACHE_ROOT + bundleName;
		WWW www = new WWW(isCached ? "file://" + savePath : WebURLUtil.ASSET_SERVER + "bundles/" + bundleName);

		while (!www.isDone)
		{
			if (loadRoutine != null)
			{
				loadRoutine(this, www.progress);
			}
			yield return null;
		}

		if (www.error != null)
		{
			loadError = bundleName + ": " + www.error + "\n";
			if (loadFailed != null)
			{
				loadFailed(this);
			}
		}
		else
		{
			if (!isCached)
			{
				// Only a download is written under CACHE_ROOT; a bundle read from the cache is not
				// written back.
				File.WriteAllBytes(savePath, www.bytes);
			}
			bundle = www.assetBundle;
			if (loadRoutine != null)
			{
				loadRoutine(this, 1);
			}
			if (loadEnd != null)
			{
				loadEnd(this);
			}
		}

		Destroy(gameObject);
	}
}
