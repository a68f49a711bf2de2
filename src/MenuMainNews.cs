/*
 * Shows one news entry at a time from NewsDatas, sliding it in and advancing every 15 seconds of
 * unscaled time, and turns a tap into an action picked by the entry's URL prefix. Refresh comes
 * first: it waits for the data to load, sizes the page indicator and shows entry 0. Each Check
 * sets the panel to one side, fills in the image and text, and lets the spring pull it back to
 * center. An image fetched from the web is cached and applied only if its entry is still the one
 * shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuMainNews : MonoBehaviour
{
	public UIPanel panel;
	public SpringPanel springPanel;
	public UITexture uiTexture;
	public GameObject defaultObj;
	public UILabel titleLabel;
	public UILabel contentLabel;
	public MenuMainIndexer indexer;
	public GameObject tapObj;

	/// <summary>
	/// Bundled fallback images, matched by asset name against an entry's IMG when NewsDatas holds
	/// no texture for it.
	/// </summary>
	public Texture[] localTextures;

	private float updateInterval = 15;
	/// <summary>
	/// Unscaled seconds since the last page change; ShowNext and ShowPrevious reset it, so manual
	/// browsing restarts the 15-second wait.
	/// </summary>
	private float updateTimer;

	private int currentIndex = 0;

	/// <summary>
	/// Direction of the next slide-in, read by Check to choose the side the panel starts from.
	/// </summary>
	private bool fromRight = true;

	private Texture GetLocalTexture(string name)
	{
		if (localTextures == null)
		{
			return null;
		}
		for (int i = 0; i < localTextures.Length; i ++)
		{
			if (localTextures[i].name.Equals(name))
			{
				return localTextures[i];
			}
		}
		return null;
	}

	void Update()
	{
		// Unscaled time keeps the rotation going even when Time.timeScale is 0.
		updateTimer += Time.unscaledDeltaTime;
		if (updateTimer >= updateInterval)
		{
			ShowNext();
		}
	}

	public void Refresh()
	{
		if (!NewsDatas.isLoaded)
		{
			// Refresh passes itself as the load callback and deactivates the object meanwhile; an
			// inactive object gets no Update calls, so no rotation runs before the data arrives.
			NewsDatas.Load(Refresh);
			gameObject.SetActive(false);
		}
		else
		{
			fromRight = true;
			gameObject.SetActive(true);
			indexer.SetCount(NewsDatas.datas.Count);
			Check(0);
		}
	}

	public void ShowNext()
	{
		fromRight = true;
		// Wraps forward: with 4 entries, index 3 goes to 0.
		currentIndex = (currentIndex + 1) % NewsDatas.datas.Count;
		Check(currentIndex);
		updateTimer = 0;
	}

	public void ShowPrevious()
	{
		fromRight = false;
		// Adding the count before the modulo keeps the result non-negative: with 4 entries, index
		// 0 gives (0 - 1 + 4) % 4 = 3.
		currentIndex = (currentIndex - 1 + NewsDatas.datas.Count) % NewsDatas.datas.Count;
		Check(currentIndex);
		updateTimer = 0;
	}

	public void ClickItem()
	{
		NewsData data = NewsDatas.datas[currentIndex];
		string URL = data.URL;
		// Prefixes are tested in this order and a URL matching none of them does nothing; http
		// links are also recorded as an analytics event keyed by the entry title.
		if (URL.StartsWith("http"))
		{
			Application.OpenURL(URL);
			Dictionary<string, string> events = new Dictionary<string, string>();
			events.Add("type", data.TITLE);
			CountlyController.recordEvent("OpenURLS", events);
		}
		else if (URL.StartsWith("video"))
		{
			VideoController.INSTANCE.ShowForGems();
		}
		else if (URL.StartsWith("newbox"))
		{
			Menu.INSTANCE.mMain.Hide();
			Menu.INSTANCE.mBg.Show();
			Menu.INSTANCE.mBottomBar.bMain.Hide();

			// Opens the box the player owns, preferring gold, then silver, then copper; with none
			// owned it still shows silver.
			string showBoxItemName = "boxsilver";
			ProfileItemData goldItemData = ProfileItemConfigs.GetItemData("boxgold");
			ProfileItemData silverItemData = ProfileItemConfigs.GetItemData("boxsilver");
			ProfileItemData copperItemData = ProfileItemConfigs.GetItemData("boxcopper");
			if (goldItemData.count > 0)
			{
				showBoxItemName = "boxgold";
			}
			else if (silverItemData.count > 0)
			{
				showBoxItemName = "boxsilver";
			}
			else if (copperItemData.count > 0)
			{
				showBoxItemName = "boxcopper";
			}

			string[] names = ProfileItemConfigs.GetItemNameArray();
			Menu.INSTANCE.mArsenalItem.Show();
			Menu.INSTANCE.mArsenalItem.ShowItem(showBoxItemName);
			Menu.INSTANCE.mBottomBar.bArsenalItem.SetItems(names, ProfileItemConfigs.GetItemIndex(showBoxItemName));
			Menu.INSTANCE.mBottomBar.bArsenalItem.Show();
		}
		else if (URL.StartsWith("newsock"))
		{
			Menu.INSTANCE.mMain.Hide();
			Menu.INSTANCE.mBg.Show();
			Menu.INSTANCE.mBottomBar.bMain.Hide();

			string showBoxItemName = "socks";

			string[] names = ProfileItemConfigs.GetItemNameArray();
			Menu.INSTANCE.mArsenalItem.Show();
			Menu.INSTANCE.mArsenalItem.ShowItem(showBoxItemName);
			Menu.INSTANCE.mBottomBar.bArsenalItem.SetItems(names, ProfileItemConfigs.GetItemIndex(showBoxItemName));
			Menu.INSTANCE.mBottomBar.bArsenalItem.Show();
		}
		else if (URL.StartsWith("mooncakes"))
		{
			Menu.INSTANCE.mMain.Hide();
			Menu.INSTANCE.mBg.Show();
			Menu.INSTANCE.mBottomBar.bMain.Hide();

			string showBoxItemName = "mooncake";

			string[] names = ProfileItemConfigs.GetItemNameArray();
			Menu.INSTANCE.mArsenalItem.Show();
			Menu.INSTANCE.mArsenalItem.ShowItem(showBoxItemName);
			Menu.INSTANCE.mBottomBar.bArsenalItem.SetItems(names, ProfileItemConfigs.GetItemIndex(showBoxItemName));
			Menu.INSTANCE.mBottomBar.bArsenalItem.Show();
		}
		else if (URL.StartsWith("gun:ghost"))
		{
			// Looks up Ghost's position in the rifle list for the bottom bar; if the name is
			// absent, index 0 is used.
			string[] weaponNames = ProfileGunConfigs.ARifleArray;
			int weaponIndex = 0; 
			for (int i = 0; i < weaponNames.Length; i ++)
			{
				if (weaponNames[i].Equals("Ghost"))
				{
					weaponIndex = i;
					break;
				}
			}
			Menu.INSTANCE.mBg.Show();
			Menu.INSTANCE.mArsenalWeapon.SetWeaponArray(weaponNames);
			Menu.INSTANCE.mBottomBar.bWeaponTypeBar.SetCheck(1);
			Menu.INSTANCE.mArsenalWeapon.Show("Ghost");
			Menu.INSTANCE.mBottomBar.Show();
			Menu.INSTANCE.mBottomBar.bWeaponTypeBar.Show();
			Menu.INSTANCE.mBottomBar.bArsenalWeapon.SetWeapons(weaponNames, weaponIndex);
			Menu.INSTANCE.mBottomBar.bArsenalWeapon.Show();
			Menu.INSTANCE.mMain.Hide();
			Menu.INSTANCE.mBottomBar.bMain.Hide();
			AudioManager.INSTANCE.Play("UI/button1");
		}
		else if (URL.StartsWith("gun:xmas1300"))
		{
			string[] weaponNames = ProfileGunConfigs.ShotgunArray;
			int weaponIndex = 0; 
			for (int i = 0; i < weaponNames.Length; i ++)
			{
				if (weaponNames[i].Equals("Xmas1300"))
				{
					weaponIndex = i;
					break;
				}
			}
			Menu.INSTANCE.mBg.Show();
			Menu.INSTANCE.mArsenalWeapon.SetWeaponArray(weaponNames);
			Menu.INSTANCE.mBottomBar.bWeaponTypeBar.SetCheck(2);
			Menu.INSTANCE.mArsenalWeapon.Show("Xmas1300");
			Menu.INSTANCE.mBottomBar.Show();
			Menu.INSTANCE.mBottomBar.bWeaponTypeBar.Show();
			Menu.INSTANCE.mBottomBar.bArsenalWeapon.SetWeapons(weaponNames, weaponIndex);
			Menu.INSTANCE.mBottomBar.bArsenalWeapon.Show();
			Menu.INSTANCE.mMain.Hide();
			Menu.INSTANCE.mBottomBar.bMain.Hide();
			AudioManager.INSTANCE.Play("UI/button1");
		}
		else if (URL.StartsWith("offerwall"))
		{
			OfferwallController.INSTANCE.ShowSponsor();
			AudioManager.INSTANCE.Play("UI/button1");
		}
		else if (URL.StartsWith("fyber"))
		{
			FyberAd.INSTANCE.ShowOfferWall();
			AudioManager.INSTANCE.Play("UI/button1");
		}
	}

	private void Check(int index)
	{
		indexer.SetIndex(index);

		// Keeps currentIndex in step when Refresh calls with 0, so ShowNext and ShowPrevious
		// continue from the entry on screen.
		currentIndex = index;
		if (fromRight)
		{
			// The panel starts 300 units to the side of its resting x of 0, with the clip center
			// offset the opposite way; the spring set below then pulls it back to x 0.
			panel.transform.localPosition = new Vector3(300, 65, 0);
			panel.clipRange = new Vector4(-300, 0, 300, 0);
		}
		else
		{
			panel.transform.localPosition = new Vector3(-300, 65, 0);
			panel.clipRange = new Vector4(300, 0, 300, 0);
		}

		NewsData data = NewsDatas.datas[index];

		// Lookup order is the NewsDatas cache, then the bundled localTextures, then a web request;
		// the default object stays visible until an image arrives.
		Texture image = NewsDatas.GetTexture(data.IMG);
		if (image == null)
		{
			image = GetLocalTexture(data.IMG);
		}
		if (image != null)
		{
			uiTexture.mainTexture = image;
			defaultObj.SetActive(false);
			uiTexture.enabled = true;
		}
		else
		{
			defaultObj.SetActive(true);
			uiTexture.enabled = false;
			WebImgRequest.Request(data.IMG, LoadImgEnd, LoadImgFailed);
		}
		titleLabel.text = data.TITLE;
		contentLabel.text = data.CONTENT;

		springPanel.target = new Vector3(0, 65, 0);
		springPanel.strength = 10;
		springPanel.enabled = true;

		if (data.CanGo())
		{
			tapObj.SetActive(true);
		}
		else
		{
			tapObj.SetActive(false);
		}
	}

	private void LoadImgEnd(WebImgRequest imgRequest)
	{
		NewsDatas.AddTexture(imgRequest.imgName, imgRequest.texture);
		// A reply can arrive after the page has changed, so the texture is cached regardless but
		// shown only if currentIndex is still in range and that entry uses the same image name.
		if (NewsDatas.datas.Count <= currentIndex)
		{
			return;
		}
		NewsData data = NewsDatas.datas[currentIndex];
		if (data.IMG.Equals(imgRequest.imgName))
		{
			uiTexture.mainTexture = imgRequest.texture;
			defaultObj.SetActive(false);
			uiTexture.enabled = true;
		}
		else
		{
			return;
		}
	}

	private void LoadImgFailed(WebImgRequest imgRequest)
	{
		// A failure is only logged, and the default object stays visible.
		Debug.Log(imgRequest.error);
	}
}
