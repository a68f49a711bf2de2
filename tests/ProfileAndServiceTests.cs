using System;
using System.Collections.Generic;
using System.IO;
using Lantevan.BannerAd;
using UnityEngine;
using Xunit;

public class ProfileAndServiceTests
{
	const string Act = "com.unity3d.player.UnityPlayer.currentActivity";
	const string Widget = "Android: com.deadset.zombiesniper.zombiekillinggame.Widget.";

	/// <summary>
	/// Marks every stage locked in memory, so each unlock command below starts from the same state
	/// and its saved strings show only what that command changed.
	/// </summary>
	static void LockStages()
	{
		for (int i = 0; i < ProfileStgData.StageCount; i++)
		{
			ProfileStgData.GetStgData(i).isLocked = true;
		}
	}

	/// <summary>
	/// Reads the saved string of stage i. The tests compare it whole or by its leading field, and
	/// stages left locked keep a leading "1,".
	/// </summary>
	static string Stg(int i)
	{
		return PlayerPrefs.GetString("stg" + i);
	}

	static bool Boxed()
	{
		return TestGame.Obj("MessageBoxRoot").activeSelf;
	}

	static bool Ring()
	{
		return TestGame.Obj("LoadingCircle").activeSelf;
	}

	/// <summary>
	/// Serves reply as the server's answer for code when reply isn't null, submits the code and
	/// requires the loading ring to appear at once. Capture starts a fresh Output, so the submit's
	/// own output is written into it first; conditions that search Output then also see what the
	/// submit printed. It then waits for done and for the ring to hide.
	/// </summary>
	static void Gift(string code, string reply, Func<bool> done)
	{
		if (reply != null)
		{
			TestGame.Serve("gifts/" + code, reply);
		}
		string o = TestGame.Run("GiftController InputBoxSubmit " + code);
		Assert.True(Ring());
		TestGame.Capture(() =>
		{
			TestGame.Output.Write(o);
			TestGame.Until(done);
			TestGame.Until(() => !Ring());
		});
	}

	[Fact]
	public void UnlockingLevelsSavesStages()
	{
		LockStages();
		// Unlocking up to stage 2 saves stages 0 to 2 as unlocked and leaves stage 3 locked, while
		// -1 and UnlockSomeLevel unlock only stage 0.
		TestGame.Run("GiftController.UnlockSpecificLevel 2");
		Assert.Equal(new string[] { "0,12,0,0,0,1", "0,30,0,0,0,1", "0,30,0,0,0,1" }, new string[] { Stg(0), Stg(1), Stg(2) });
		Assert.StartsWith("1,", Stg(3));
		LockStages();
		TestGame.Run("GiftController.UnlockSpecificLevel -1");
		Assert.Equal("0,12,0,0,0,1", Stg(0));
		Assert.StartsWith("1,", Stg(1));
		LockStages();
		TestGame.Run("GiftController.UnlockSomeLevel");
		Assert.Equal("0,12,0,0,0,1", Stg(0));
		Assert.StartsWith("1,", Stg(1));
		LockStages();
		// Clearing both buyer flags first lets the check below show that UnlockAllLevel itself
		// saves them.
		Profile.isUserBuy = Profile.isUserBuyGold = false;
		TestGame.Run("GiftController.UnlockAllLevel");
		Assert.Equal("0,20,1,0,0,1", Stg(0));
		Assert.Equal("0,30,1,0,0,1", Stg(4));
		Assert.StartsWith("1,", Stg(5));
		Assert.StartsWith("0,20,", Stg(10));
		Assert.StartsWith("0,20,", Stg(11));
		// With flags stored as 0 or 1, the bitwise AND is 1 only when both saved flags are 1.
		Assert.Equal(1, PlayerPrefs.GetInt("isUserBuy") & PlayerPrefs.GetInt("isUserBuyGold"));
		// Resets the buyer flags so later tests on the shared game don't start as a buyer.
		Profile.isUserBuy = Profile.isUserBuyGold = false;
		Profile.UpdateBase();
	}

	[Fact]
	public void RewardTipGrantsEachAndCloses()
	{
		int cash = Profile.cash, gold = Profile.gold, silver = Profile.silver;
		int grenades = ProfileItemConfigs.GetItemData("grenade").count;
		// The reward list is made of semicolon-separated name,count pairs. Each pair is added to
		// its counter and saved, and the box label lists them one per line.
		TestGame.Run("MessageBox ShowWithMsg 100 0 0 0 cash,5;gold,2;silver,3;grenade,4");
		Assert.True(Boxed());
		Assert.Equal(new int[] { cash + 5, gold + 2, silver + 3, grenades + 4 }, new int[] { Profile.cash, Profile.gold, Profile.silver, ProfileItemConfigs.GetItemData("grenade").count });
		Assert.Equal(grenades + 4, PlayerPrefs.GetInt("item_grenade"));
		Assert.Equal(Profile.gold, PlayerPrefs.GetInt("gold"));
		Assert.Equal("Rewards\ncash x5\ngold x2\nsilver x3\ngrenade x4", TestGame.Text("MessageBoxLabel"));
		TestGame.Run("MessageBox BackClick");
		Assert.False(Boxed());
	}

	[Fact]
	public void LocalizeSelfSetsWordFontAndScale()
	{
		UILabel label = TestGame.Get<UILabel>("LocalizeSelf");
		try
		{
			// Russian changes the word and the label scale, and Korean changes only the font, so
			// these three languages cover each branch.
			foreach (string lang in new string[] { "English", "Russian", "Korean" })
			{
				Profile.Language = lang;
				TestGame.Run("LocalizeSelf ResetLanguage");
				Vector3 s = label.transform.localScale;
				Assert.Equal(lang == "Russian" ? "Мощь" : "Power", label.text);
				Assert.Equal(lang == "Korean" ? "Font3" : "Font4", label.font.name);
				Assert.Equal(lang == "Russian" ? 14f : 17f, s.x, 3);
				Assert.Equal(lang == "Russian" ? 17f : 18f, s.y, 3);
			}
		}
		finally
		{
			// Puts the shared label back to English even when an assertion fails.
			Profile.Language = "English";
			TestGame.Run("LocalizeSelf ResetLanguage");
		}
	}

	[Fact]
	public void WeaponInfoShowsPowerOrGearWord()
	{
		Profile.Language = "English";
		TestGame.Run("MenuFirstpageInfo SetInfo AK47 true");
		Transform title = TestGame.Get<Transform>("InfoTitle");
		Assert.Equal("AK47", TestGame.Text("InfoTitle"));
		Assert.Equal("Power [dddd00]320", TestGame.Text("InfoPower"));
		Assert.Equal(title.localPosition.x + 4 * title.localScale.x + 10, TestGame.Get<Transform>("InfoPower").localPosition.x, 3);
		// With false as the last argument, the power label is left empty.
		TestGame.Run("MenuFirstpageInfo SetInfo 30033 false");
		Assert.Equal("OK", TestGame.Text("InfoTitle"));
		Assert.Equal("", TestGame.Text("InfoPower"));
	}

	[Fact]
	public void MailToastAndProgressReachAndroid()
	{
		// The address index is reset right after the run, before any assertion can fail and leave
		// it at 7.
		PlayerPrefs.SetInt("MailAddrIndex", 7);
		string o = TestGame.Run("MailController.SendMail", "Toast.Show hi 3", "ProgressDialog.Show T M", "ProgressDialog.Hide");
		PlayerPrefs.SetInt("MailAddrIndex", 0);
		// Each command shows up as a logged Android call whose first argument is the current Unity
		// activity.
		Assert.Contains("util.MailUtil.sendMailToGM(" + Act + ", \"zf3.support3@studio.example\", \"ZF3D Feedback\")", o);
		Assert.Contains(Widget + "ToastUtil.Show(" + Act + ", \"hi\", 3)", o);
		Assert.Contains(Widget + "ProgressBar.Show(" + Act + ", \"T\", \"M\")", o);
		Assert.Contains(Widget + "ProgressBar.Hide()", o);
	}

	[Fact]
	public void LocalizationReadsTableAndFallsBack()
	{
		Assert.Equal("Autorisation requise", LocalizationResources.GetWord("81000", "French"));
		Assert.Equal("Güç", LocalizationResources.GetWord("26001", "Turkish"));
		// Korean has no entry for this key, so the English text is returned, and an unknown key
		// comes back as itself.
		Assert.Equal("Permission needed", LocalizationResources.GetWord("81000", "Korean"));
		Assert.Equal("99999", LocalizationResources.GetWord("99999", "English"));
	}

	[Fact]
	public void CountlyRecordsEachFormUnlessTester()
	{
		Dictionary<string, string> seg = new Dictionary<string, string>() { { "k", "v" } };
		// Covers the four recordEvent forms: name only, with a sum, with segmentation, and with
		// both.
		Action all = () =>
		{
			CountlyController.recordEvent("A");
			CountlyController.recordEvent("B", 2.5);
			CountlyController.recordEvent("C", seg);
			CountlyController.recordEvent("D", seg, 3);
		};
		Profile.isUserTester = false;
		TestGame.Run();
		string o = TestGame.Capture(all);
		// Carriage returns are stripped, and the trailing newline then proves the plain form logs
		// nothing after its count.
		Assert.Contains("Countly: event A count 1\n", o.Replace("\r", ""));
		Assert.Contains("Countly: event B count 1 sum 2.5", o);
		Assert.Contains("Countly: event C count 1 segmentation {k=v}", o);
		Assert.Contains("Countly: event D count 1 sum 3 segmentation {k=v}", o);
		Profile.isUserTester = true;
		try
		{
			// A tester's events aren't logged in any of the four forms, and the flag is cleared
			// again in finally.
			Assert.DoesNotContain("Countly", TestGame.Capture(all));
		}
		finally
		{
			Profile.isUserTester = false;
		}
	}

	[Fact]
	public void GiftCodeGrantsGoldWithLoadingRing()
	{
		// Show opens the Android input box and names GiftController as the object that receives
		// the submitted code.
		Assert.Contains(Widget + "InputBox.Show(" + Act + ", \"Gift Code\", \"Input your gift code : \", \"GiftController\")", TestGame.Run("GiftController Show"));
		int gold = Profile.gold;
		// A "1,7" reply grants 7 gold and leaves a message box open, which is closed at the end.
		Gift("PSGOLD", "1,7", () => Profile.gold == gold + 7);
		Assert.Equal(gold + 7, Profile.gold);
		Assert.True(Boxed());
		TestGame.Run("MessageBox BackClick");
	}

	[Fact]
	public void GiftTypesUnlockFlagAndFail()
	{
		try
		{
			LockStages();
			// The unlock reply saves stages with the same strings as UnlockAllLevel and reports it
			// by toast.
			Gift("PSUNLOCK", "13,1", () => TestGame.Output.ToString().Contains("Toast:已经解锁所有关卡！"));
			Assert.Equal("0,20,1,0,0,1", Stg(0));
			Assert.Equal("0,30,1,0,0,1", Stg(4));
			Gift("PSTESTER", "101,1", () => Profile.isUserTester);
			// Clears the tester flag at once so the remaining gifts run as a normal user.
			Profile.isUserTester = false;
			// Starting at 5 makes the wait for 200 prove that the gift changed the count.
			Profile.finishRightNowCount = 5;
			Gift("PSFINISH", "105,1", () => Profile.finishRightNowCount == 200);
			string fail = Widget + "ToastUtil.Show(" + Act + ", \"can't get gift card from server\", 5)";
			// Closes the box left by the earlier gifts, so the final check shows that failing
			// codes open none.
			TestGame.Run("MessageBox BackClick");
			// A reply the game can't read and a code with no served reply both end in the same
			// failure toast.
			Gift("PSNONE", "no gift", () => TestGame.Output.ToString().Contains(fail));
			Gift("\"\"", null, () => TestGame.Output.ToString().Contains(fail));
			Assert.False(Boxed());
		}
		finally
		{
			Profile.isUserTester = Profile.isUserBuy = Profile.isUserBuyGold = false;
			Profile.UpdateBase();
		}
	}

	[Fact]
	public void RewardedVideoGrantsGoldEnergyAndCash()
	{
		int gold = Profile.gold, videos = Profile.dailyVideoCount, cash = Profile.cash;
		int packs = ProfileItemConfigs.GetItemData("energypackS").count;
		// ShowForGems asks for the ad, and the VideoEnd callback grants 2 gold and counts the
		// video on the daily label.
		Assert.Contains("Adunion: video ad 21", TestGame.Run("VideoController ShowForGems"));
		TestGame.Run("AdVedioCallBack VideoEnd");
		Assert.Equal(gold + 2, Profile.gold);
		Assert.Equal(videos + 1, Profile.dailyVideoCount);
		Assert.Equal("Videos watched today: " + (videos + 1), TestGame.Text("DailyVideoLabel"));
		// The energy video grants one energypackS. The cash video grants 500 cash with a
		// congratulation toast and no further gold.
		TestGame.Run("VideoController ShowForEnergy", "AdVedioCallBack VideoEnd", "MessageBox BackClick");
		Assert.Equal(packs + 1, ProfileItemConfigs.GetItemData("energypackS").count);
		Assert.Contains("Adunion: toast Congratulations", TestGame.Run("VideoController ShowForCashes", "AdVedioCallBack VideoEnd"));
		Assert.Equal(cash + 500, Profile.cash);
		Assert.Equal(gold + 2, Profile.gold);
	}

	[Fact]
	public void OfferwallSpendRoundsToGoldOrTouch()
	{
		// Clears the tester flag because a tester's analytics events aren't logged, and the
		// assertions read them.
		Profile.isUserTester = false;
		Assert.Contains("Fyber: the offer wall shows", TestGame.Run("OfferwallController ShowSponsor"));
		int gold = Profile.gold, offers = Profile.dailyOfferwallCount;
		// Spending 2.6 grants 3 gold and logs a finish event with sum 3. Spending 0.4 logs only a
		// touch event, grants no gold and opens no box.
		Assert.Contains("Countly: event Offerwall_Finish count 1 sum 3", TestGame.Run("OfferwallController Spend 2.6", "MessageBox BackClick"));
		Assert.Equal(gold + 3, Profile.gold);
		Assert.Equal("Offers finished today: " + (offers + 1), TestGame.Text("DailyOfferwallLabel"));
		Assert.Contains("Countly: event Offerwall_Touch count 1", TestGame.Run("OfferwallController Spend 0.4"));
		Assert.Equal(gold + 3, Profile.gold);
		Assert.False(Boxed());
	}

	[Fact]
	public void StoragePermissionRefusalShowsDialog()
	{
		string shown = Widget + "MessageBox.Show(" + Act + ", \"Permission needed\", \"The game needs storage access to save your progress. Please allow it in Settings.\", \"OK\")";
		string w = "android.permission.WRITE_EXTERNAL_STORAGE|android.permission.CAMERA;";
		// A -1 result for the first listed permission brings up the dialog, while 0|0 and 0|-1
		// bring up none.
		Assert.Contains(shown, TestGame.Run("AndroidSystem OnRequestPermissionEnd 1;" + w + "-1|0"));
		Assert.True(FTGameAdLoader.loaded > 0);
		Assert.DoesNotContain("MessageBox.Show", TestGame.Run("AndroidSystem OnRequestPermissionEnd 1;" + w + "0|0"));
		Assert.DoesNotContain("MessageBox.Show", TestGame.Run("AndroidSystem OnRequestPermissionEnd 1;" + w + "0|-1"));
	}

	[Fact]
	public void RatingOpensStoreAndRewardsOnce()
	{
		Assert.Contains(Widget + "RatingUtil.Show(" + Act + ", \"   If you like this game, please rate us !\", \"RateController\")", TestGame.Run("RateController Show"));
		// Clears isRated so the submit below counts as a first rating.
		Profile.isRated = false;
		TestGame.Run("MenuLoadController AddLoader", "MenuLoadController RemoveLoader");
		TestGame.Frames(2);
		int gold = Profile.gold, cash = Profile.cash;
		// Submitting opens the store rating page and saves isRated at once, but the reward comes
		// some frames later.
		Assert.Contains("Android: com.lantevan.nativeapkinvoker.BannerUtil.toRate(" + Act + ")", TestGame.Run("RateController RatingSubmit x"));
		Assert.Equal(1, PlayerPrefs.GetInt("isRated"));
		TestGame.Frames(4);
		// The ring state is taken during the delay, before the reward arrives, and asserted last.
		bool ring = Ring();
		Assert.Equal(gold, Profile.gold);
		TestGame.Frames(2);
		Assert.Equal(new int[] { gold + 20, cash + 1000 }, new int[] { Profile.gold, Profile.cash });
		// A second submit after closing the box grants nothing more.
		TestGame.Run("MessageBox BackClick", "RateController RatingSubmit x");
		TestGame.Frames(6);
		Assert.Equal(new int[] { gold + 20, cash + 1000 }, new int[] { Profile.gold, Profile.cash });
		Assert.False(Boxed());
		Assert.True(ring);
	}
}
