using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Loads a weapon for the menu's preview: from Resources when it ships with the game, else its bundle
/// through AssetBundleLoader, held in AssetBundleStorer until ReleaseAndDestroyWeapon.
/// </summary>
public class MenuWeaponLoader : MonoBehaviour
{
	public string weaponName = string.Empty;
	public bool shouldDownload = false;
	public string failedError = string.Empty;

	public Action<MenuWeaponLoader> loadEndDelegate;
	public Action<MenuWeaponLoader> loadFailedDelegate;
	public Action<MenuWeaponLoader> instantiateEndDelegate;

	public GameObject weaponInstance;
	public Vector3 originPos;
	public RenderTexture uit;

	private GameObject prefab;
	private bool isStored = false;

	public static MenuWeaponLoader GetLoader(string name)
	{
		GameObject go = new GameObject("MenuWeaponLoader:" + name);
		MenuWeaponLoader loader = go.AddComponent<MenuWeaponLoader>();
		loader.weaponName = name;
		// A weapon that neither ships with the game nor sits in the cache must be downloaded first.
		loader.shouldDownload = !LocalBundleConfigs.IsLocalBundle(name) && !AssetBundleLoader.IsCached(name);
		return loader;
	}

	public void Load()
	{
		if (LocalBundleConfigs.IsLocalBundle(weaponName))
		{
			prefab = Resources.Load("Bundles/" + weaponName, typeof(GameObject)) as GameObject;
			LoadEnd();
			return;
		}

		AssetBundleLoader abLoader = AssetBundleLoader.GetLoader(weaponName);
		abLoader.loadEnd = BundleLoadEnd;
		abLoader.loadFailed = BundleLoadFailed;
		abLoader.Load();
	}

	private void BundleLoadEnd(AssetBundleLoader abLoader)
	{
		AssetBundleStorer.Add(weaponName, abLoader.bundle);
		isStored = true;
		prefab = AssetBundleStorer.Get(weaponName).mainAsset as GameObject;
		LoadEnd();
	}

	private void BundleLoadFailed(AssetBundleLoader abLoader)
	{
		failedError = abLoader.loadError;
		if (loadFailedDelegate != null)
		{
			loadFailedDelegate(this);
		}
	}

	private void LoadEnd()
	{
		if (loadEndDelegate != null)
		{
			loadEndDelegate(this);
		}
	}

	/// <summary>
	/// Makes the weapon, hidden, and the texture its preview is drawn into.
	/// </summary>
	public void StartInstantiate()
	{
		weaponInstance = Instantiate(prefab) as GameObject;
		weaponInstance.SetActive(false);
		originPos = weaponInstance.transform.localPosition;
		uit = new RenderTexture(256, 128, 16);
		uit.name = weaponName;
		if (instantiateEndDelegate != null)
		{
			instantiateEndDelegate(this);
		}
	}

	/// <summary>
	/// Instantiates in the next frame.
	/// </summary>
	public void StartInstantiateDelay()
	{
		StartCoroutine(InstantiateDelay());
	}

	IEnumerator InstantiateDelay()
	{
		yield return null;
		StartInstantiate();
	}

	public void DestroyWeapon()
	{
		if (weaponInstance != null)
		{
			Destroy(weaponInstance);
		}
	}

	public void ReleaseAndDestroyWeapon()
	{
		DestroyWeapon();
		if (isStored)
		{
			AssetBundleStorer.Release(weaponName);
			isStored = false;
		}
	}
}
