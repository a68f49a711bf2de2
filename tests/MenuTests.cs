/*
 * Drives the game's menus end to end under xUnit through TestGame. Each test sets static game
 * state such as Profile fields and serves server responses with TestGame.Serve. It then sends text
 * commands of the form "Object Method args" with TestGame.Run, advances game time with Frames or
 * Until, and checks which objects are active and what labels read. Run returns what the commands
 * printed, so tests search it for the log lines of outside services. Game state is static and
 * shared by every test, so each test puts back what it changed: item counts, achievement state,
 * the menu pages through ResetMenu and cached downloads through Del.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Nine items in a fixed order: index 0 is a web link and the rest are in-game targets, which
	/// NewsClickItems visits one by one with ShowNext. With nine items, going back from T0 wraps to
	/// T8.
	/// </summary>
	static readonly string[] Urls = { "http://news.example/a", "video", "newbox", "newsock", "mooncakes", "gun:ghost", "gun:xmas1300", "offerwall", "fyber" };

	/// <summary>
	/// xUnit builds a new instance for each test, so these static flags are reset before every
	/// test, whatever the previous one left.
	/// </summary>
	public MenuTests()
	{
		TestGame.Frames(0);
		Profile.isUserTester = false;
		Constants.isTutorial = false;
		Profile.Language = "English";
	}

	static bool On(string name)
	{
		// Reads activeSelf, not activeInHierarchy, so an object counts as on even while a parent
		// is off.
		return TestGame.Obj(name).activeSelf;
	}

	static void Del(string name)
	{
		File.Delete(WebURLUtil.CACHE_ROOT + name);
	}

	static void ResetMenu()
	{
		// Turns on the four first-page objects and turns off the seven arsenal, background and
		// news objects that other tests open.
		foreach (string n in new string[] { "MenuMain", "BottomMain", "MenuFirstpage", "BottomFirstpage" })
		{
			TestGame.Obj(n).SetActive(true);
		}
		foreach (string n in new string[] { "MenuBg", "MenuArsenalWeapon", "MenuArsenalItem", "BottomWeaponTypeBar", "BottomArsenalWeapon", "BottomArsenalItem", "MenuMainNews" })
		{
			TestGame.Obj(n).SetActive(false);
		}
	}

	static void News(string img)
	{
		List<string> items = new List<string>();
		for (int i = 0; i < Urls.Length; i++)
		{
			// Item i gets title "T" + i, so the tests can tell which item is showing from the
			// NewsTitle label.
			items.Add("{\"URL\":\"" + Urls[i] + "\",\"TITLE\":\"T" + i + "\",\"CONTENT\":\"C\",\"IMG\":\"" + img + "\"}");
		}
		TestGame.Serve("news", "[" + string.Join(",", items) + "]");
		// Clearing the flag before Refresh makes the wait below end on this load, not on one left
		// from an earlier test.
		NewsDatas.isLoaded = false;
		TestGame.Run("MenuMainNews Refresh");
		TestGame.Until(() => NewsDatas.isLoaded && On("MenuMainNews"));
	}

	// Serves a promotion that started an hour ago and ends `end` seconds after the server time.
	static void Promo(int end)
	{
		// Server time is fixed at this instant, and START_TIME and END_TIME are written from it in
		// local time. Promo(3600) therefore gives one hour left by server time.
		DateTime t = DateTimeOffset.FromUnixTimeMilliseconds(1700000000000).LocalDateTime;
		string f = "MM/dd/yyyy HH:mm:ss";
		TestGame.Serve("weekend_discount", "{\"currTime\":\"1700000000000\",\"START_TIME\":\"" + t.AddHours(-1).ToString(f) + "\",\"END_TIME\":\"" + t.AddSeconds(end).ToString(f) + "\"}");
	}

	static AssetBundleLoader LoadBundle(string name)
	{
		AssetBundleLoader l = AssetBundleLoader.GetLoader(name);
		bool done = false;
		// Both callbacks end the wait, so a failed load returns too, and the caller checks bundle
		// or loadError.
		l.loadEnd = x => done = true;
		l.loadFailed = x => done = true;
		l.Load();
		TestGame.Until(() => done);
		return l;
	}

	[Fact]
	public void Achievements()
	{
		// A count of 100 on the first achievement with reward state 0 makes it complete but not
		// yet claimed. The test expects a progress of "100.0%" and a visible reward button.
		Profile.achivCounts[0] = 100;
		Profile.achivCounts[1] = 0;
		Profile.achivRewardState[0, 0] = 0;
		GoogleAchievement.INSTANCE = new GoogleAchievement();
		int gold = Profile.gold, cash = Profile.cash, grenade = ProfileItemConfigs.GetItemData("grenade").count;
		int tag = Menu.INSTANCE.currentMenuTag;
		TestGame.Run("MenuAchivement Show");
		TestGame.Frames(0.5f);
		Assert.True(On("AchivItem1Checked"));
		Assert.Equal("100.0%", TestGame.Text("AchivProgress"));
		Assert.True(On("AchivRewardButton"));
		TestGame.Run("MenuAchivement RewardClick");
		// Claiming gives 5 gold, 1000 cash and 2 grenades, measured against the values read
		// before.
		Assert.Equal(new int[] { gold + 5, cash + 1000, grenade + 2 }, new int[] { Profile.gold, Profile.cash, ProfileItemConfigs.GetItemData("grenade").count });
		Assert.Equal("Rewarded", TestGame.Text("AchivProgress"));
		string o = TestGame.Run("MenuAchivement AchivementClick");
		Assert.Contains("GooglePlay: sign in", o);
		Assert.Contains("GooglePlay: submit score 10", o);
		// A fresh instance, so the leaderboard click is checked on its own for submitting the
		// score before showing the board.
		GoogleAchievement.INSTANCE = new GoogleAchievement();
		o = TestGame.Run("MenuAchivement LearderBoardClick");
		Assert.Contains("GooglePlay: submit score 10", o);
		Assert.Contains("GooglePlay: show leaderboard", o);
		TestGame.Run("AchivItem2 Click");
		Assert.True(On("AchivItem2Checked"));
		Assert.False(On("AchivItem1Checked") || On("AchivRewardButton"));
		// The first Escape leaves the achievement menu open with no message box. Only the second
		// Escape closes it, after which the menu tag it replaced is back.
		TestGame.Run("key Escape");
		Assert.False(On("MessageBoxRoot"));
		Assert.True(On("MenuAchivement"));
		TestGame.Run("key Escape");
		TestGame.Frames(0.5f);
		Assert.False(On("MenuAchivement"));
		Assert.Equal(tag, Menu.INSTANCE.currentMenuTag);
		// Puts the first achievement back to empty and unclaimed for later tests.
		Profile.achivRewardState[0, 0] = 0;
		Profile.achivCounts[0] = 0;
	}

	[Fact]
	public void PopupTagKeptAndRestoredWhenNested()
	{
		Menu.INSTANCE.currentMenuTag = Menu.MainTag;
		TestGame.Run("MenuAchivement Show");
		// While the popup animates in, touches are blocked. After 0.5 s of frames the tag has
		// switched and touches work again.
		Assert.False(Menu.isTouchable);
		TestGame.Frames(0.5f);
		Assert.Equal(MenuAchivement.MTag, Menu.INSTANCE.currentMenuTag);
		Assert.True(Menu.isTouchable);
		Promo(3600);
		TestGame.Run("MenuMain CheckPromotion");
		TestGame.Until(() => On("MenuMainPromotion"));
		TestGame.Frames(0.5f);
		Assert.Equal(MenuMainPromotion.MTag, Menu.INSTANCE.currentMenuTag);
		// The promotion opens over the achievement menu. Closing both must restore MainTag, the
		// tag from before the first popup, not the achievement's.
		TestGame.Run("MenuMainPromotion CloseClick", "MenuAchivement Hide");
		TestGame.Frames(0.5f);
		Assert.False(On("MenuMainPromotion") || On("MenuAchivement"));
		Assert.Equal(Menu.MainTag, Menu.INSTANCE.currentMenuTag);
	}

	[Fact]
	public void NewsCarousel()
	{
		// A fresh name per run, so no cached copy of the image can satisfy the load.
		string img = Guid.NewGuid().ToString("N") + ".png";
		Del(img);
		TestGame.Serve("img/" + img, "");
		// Replaces the file under TestGame.Data that the served path maps to. Latin-1 turns each
		// char into one byte, so the file holds exactly these bytes. The width asserted below
		// depends on them.
		File.WriteAllBytes(Path.Combine(TestGame.Data, "img", img), Encoding.Latin1.GetBytes("\u0089PNG\r\n\u001a\n\0\0\0\rIHDR\0\0\u0001\u002c\0\0\0\u0078"));
		News(img);
		int dots = 0;
		foreach (Transform t in TestGame.Get<Transform>("NewsIndexer"))
		{
			dots += t.gameObject.activeSelf ? 1 : 0;
		}
		// One active indicator dot per news item.
		Assert.Equal(Urls.Length, dots);
		Assert.Equal("T0", TestGame.Text("NewsTitle"));
		UITexture tex = TestGame.Get<UITexture>("NewsTexture");
		TestGame.Until(() => tex.enabled && tex.mainTexture.name == img);
		Assert.Equal(300, tex.mainTexture.width);
		TestGame.Run("MenuMainNews ShowPrevious");
		Assert.Equal("T8", TestGame.Text("NewsTitle"));
		TestGame.Run("MenuMainNews ShowNext");
		Assert.Equal("T0", TestGame.Text("NewsTitle"));
		// A little over 15 s of frames with no input moves the carousel from T0 to T1.
		TestGame.Frames(15.1f);
		Assert.Equal("T1", TestGame.Text("NewsTitle"));
		TestGame.Obj("MenuMainNews").SetActive(false);
		Del(img);
	}

	[Fact]
	public void NewsClickItems()
	{
		ProfileItemData[] boxes = { ProfileItemConfigs.GetItemData("boxgold"), ProfileItemConfigs.GetItemData("boxsilver"), ProfileItemConfigs.GetItemData("boxcopper") };
		// Box counts are saved here and restored at the end. Only one copper box is held
		// meanwhile, so opening "newbox" shows "boxcopper x1".
		int[] counts = Array.ConvertAll(boxes, b => b.count);
		boxes[0].count = boxes[1].count = 0;
		boxes[2].count = 1;
		News("none.png");
		string o = TestGame.Run("MenuMainNews ClickItem");
		Assert.Contains("OpenURL: http://news.example/a", o);
		// The web link opens the URL and logs an analytics event carrying the item's title.
		Assert.Contains("Countly: event OpenURLS count 1 segmentation {type=T0}", o);
		// Each call moves to the next item and clicks it, following the order of Urls.
		Func<string> next = () => TestGame.Run("MenuMainNews ShowNext", "MenuMainNews ClickItem");
		Assert.Contains("Adunion: video ad 21", next());
		next();
		Assert.Equal("boxcopper x1", TestGame.Text("ArsenalItemLabel"));
		Assert.False(On("MenuMain"));
		next();
		Assert.StartsWith("socks x", TestGame.Text("ArsenalItemLabel"));
		next();
		Assert.StartsWith("mooncake x", TestGame.Text("ArsenalItemLabel"));
		next();
		Assert.Equal("Ghost", TestGame.Text("ArsenalWeaponLabel"));
		Assert.Equal("AK47 M4 [Ghost]", TestGame.Text("BottomArsenalWeaponLabel"));
		// Ghost belongs to the rifle tab, which is shown at full alpha.
		Assert.Equal(1, TestGame.Get<UISprite>("TabRifle").alpha);
		next();
		Assert.Equal("Pump [Xmas1300]", TestGame.Text("BottomArsenalWeaponLabel"));
		// Both offerwall and fyber open the same offer wall.
		Assert.Contains("Fyber: the offer wall shows", next());
		Assert.Contains("Fyber: the offer wall shows", next());
		for (int i = 0; i < 3; i++)
		{
			boxes[i].count = counts[i];
		}
		ResetMenu();
	}

	[Fact]
	public void WeekendPromotion()
	{
		int gold = Profile.gold;
		// One second over the hour. After the 0.3 s waited below, the timer reads 01:00:00, then
		// ticks down to 00:59:59.
		Promo(3601);
		// The server's month-first dates hold on a day-first device.
		CultureInfo culture = CultureInfo.CurrentCulture;
		// en-GB reads dates day first, so the promotion only shows if its dates are parsed month
		// first, as the server writes them.
		CultureInfo.CurrentCulture = new CultureInfo("en-GB");
		try
		{
			TestGame.Run("MenuMain CheckPromotion");
			TestGame.Until(() => On("MenuMainPromotion"));
			TestGame.Frames(0.3f);
			Assert.Equal("End in  01:00:00", TestGame.Text("PromotionTimer"));
			TestGame.Until(() => TestGame.Text("PromotionTimer") == "End in  00:59:59");
			Assert.Contains("Billing: purchase gold 1", TestGame.Run("MenuMainPromotion Buy1Click"));
			// The click only logs a purchase request; Profile.gold stays the same.
			Assert.Equal(gold, Profile.gold);
			// The promotion ended ten seconds ago. Reloading must hide the panel, and the output
			// must name weekend_discount at least twice, since Split gives more than two parts.
			Promo(-10);
			TestGame.Capture(() =>
			{
				WeekendPromotionData.Load(null, null);
				TestGame.Until(() => !On("MenuMainPromotion") && TestGame.Output.ToString().Split("para=weekend_discount").Length > 2);
			});
		}
		finally
		{
			// Runs even when an assert fails, so later tests keep the machine's culture and a
			// hidden promotion.
			CultureInfo.CurrentCulture = culture;
			TestGame.Obj("MenuMainPromotion").SetActive(false);
		}
	}

	[Fact]
	public void FirstpageGunsAndEquipment()
	{
		Profile.Gun1Name = "M1911";
		Profile.Gun2Name = "Ghost";
		// Removes any cached Ghost download before the Ghost steps below.
		Del("Ghost");
		MenuFirstpageGun g1 = TestGame.Get<MenuFirstpageGun>("MenuFirstpageGun1");
		g1.SetChecked(false);
		TestGame.Run("MenuFirstpageGun1 ShowWeapon M1911", "MenuFirstpageGun2 ShowWeapon AK47");
		Assert.True(g1.isLoadOK);
		Assert.Equal("M1911", g1.gunTexture.mainTexture.name);
		Assert.Equal("AK47", TestGame.Text("MenuFirstpageGun2Title"));
		TestGame.Run("MenuFirstpageGun2 ShowWeapon Ghost");
		// Showing Ghost in slot 2 empties Gun2Name and its title, leaving the Add button on.
		Assert.Equal("", Profile.Gun2Name);
		Assert.Equal("", TestGame.Text("MenuFirstpageGun2Title"));
		Assert.True(On("MenuFirstpageGun2Add"));
		// The quoted pair passes an empty name, which clears the slot again after AK47 filled it.
		TestGame.Run("MenuFirstpageGun2 ShowWeapon AK47", "MenuFirstpageGun2 ShowWeapon \"\"");
		Assert.Equal("", TestGame.Text("MenuFirstpageGun2Title"));
		Assert.False(On("MenuFirstpageGun2Texture"));
		TestGame.Run("MenuFirstpageGun1 Click");
		Assert.True(g1.isChecked);
		Assert.Equal("M1911", TestGame.Text("InfoTitle"));
		// With slot 2 empty, clicking it opens the arsenal's weapon page with M1911 selected.
		TestGame.Run("MenuFirstpageGun2 Click");
		Assert.Equal("M1911", TestGame.Text("ArsenalWeaponLabel"));
		Assert.True(On("BottomWeaponTypeBar") && On("MenuArsenalWeapon"));
		TestGame.Run("MenuFirstpageEquipment ShowWeapon Pump");
		Assert.Equal("PUMP", TestGame.Text("EquipmentTitle"));
		Assert.False(On("EquipmentAdd"));
		TestGame.Run("MenuFirstpageEquipment ShowWeapon Ghost");
		// A weapon not equipped shows "UNEQUIPED" and the Add button.
		Assert.Equal("UNEQUIPED", TestGame.Text("EquipmentTitle"));
		Assert.True(On("EquipmentAdd"));
		Profile.Gun2Name = "";
		ResetMenu();
	}

	[Fact]
	public void MissionBundlesRetryFailed()
	{
		string a = Guid.NewGuid().ToString("N"), b = Guid.NewGuid().ToString("N");
		Profile.Gun1Name = "M1911";
		Profile.Gun2Name = "";
		TestGame.Serve("bundles/" + a, "A");
		MenuMissionBundleLoader l = MenuMissionBundleLoader.GetLoader(a + "," + b);
		bool ended = false;
		l.downloadEndDelegate = x => ended = true;
		l.Download();
		TestGame.Until(() => !l.isDownloading);
		// Only b is missing from the server, so each failed round appends this one line, and a
		// does not add an error.
		string error = b + ": 404 Not Found\n";
		Assert.Equal(error, l.failedError);
		l.Download();
		TestGame.Until(() => !l.isDownloading);
		Assert.Equal(error + error, l.failedError);
		// The end delegate waits until every bundle is loaded, so two failed rounds never call it.
		Assert.False(ended);
		TestGame.Serve("bundles/" + b, "B");
		l.Download();
		TestGame.Until(() => ended);
		l.ReleaseAndDestroy();
		Del(a);
		Del(b);
	}

	[Fact]
	public void BundleCachedThenReadFromCache()
	{
		string n = Guid.NewGuid().ToString("N");
		TestGame.Serve("bundles/" + n, "X");
		Assert.False(AssetBundleLoader.IsCached(n));
		Assert.NotNull(LoadBundle(n).bundle);
		Assert.True(AssetBundleLoader.IsCached(n));
		// With the served file gone, the second load can only come from the cache, and it must
		// report no error.
		File.Delete(Path.Combine(TestGame.Data, "bundles", n));
		AssetBundleLoader l = LoadBundle(n);
		Assert.NotNull(l.bundle);
		Assert.Equal("", l.loadError);
		Del(n);
	}
}
