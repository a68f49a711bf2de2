/*
 * Builds the game's object tree in code, so that the menu scripts find the objects and references
 * they read. Build makes each root object in turn, fills its public fields with child objects made
 * by small helpers, and hides what must start hidden. Every object comes from Obj, which names a
 * new GameObject, parents it when a parent is given and sets its active flag. Add puts one
 * component on such an object, and Label, Scale, Panel and Circle are built on Add and Obj. Later
 * steps reuse objects made earlier, so the calls keep their order: the achievement window and the
 * promotion exist before Menu.popups is set.
 */
using Lantevan.BannerAd;
using UnityEngine;

/// <summary>
/// The game's scene, built in code: one object for each component the jobs use, wired as the game
/// wires it. Popups, the message box and the loading rings start hidden.
/// </summary>
public static class Scene
{
	public static void Build()
	{
		Engine.BeginScene();

		BuildScreenFitting();

		Add<Countly>("Countly", null);
		Add<AdVedioCallBack>("AdVedioCallBack", null);
		Add<AndroidSystem>("AndroidSystem", null);
		Add<FelAdController>("FelAdController", null);
		Add<GiftController>("GiftController", null);
		Add<OfferwallController>("OfferwallController", null);
		Add<RateController>("RateController", null);
		Add<VideoController>("VideoController", null).CashCount = 500;

		FontData fontData = Add<FontData>("FontData", null);
		// Both fonts sit under the FontData object; FontData.SetLabel gives a label font3 when
		// Profile.Language is "Korean" and font4 otherwise.
		fontData.font3 = Add<UIFont>("Font3", fontData.gameObject);
		fontData.font4 = Add<UIFont>("Font4", fontData.gameObject);

		AudioManager audio = Add<AudioManager>("AudioManager", null);
		// The AudioSource shares the manager's object, and AudioManager.Play sends each clip
		// through it with PlayOneShot.
		audio.audioMgr = audio.gameObject.AddComponent<AudioSource>();

		MessageBox messageBox = Add<MessageBox>("MessageBox", null);
		// The root starts inactive and the label is made under it, so the label stays hidden with
		// the box even though its own object is active.
		messageBox.rootObj = Obj("MessageBoxRoot", messageBox.gameObject, false);
		messageBox.msgLabel = Label("MessageBoxLabel", messageBox.rootObj);

		LocalizeSelf localize = Obj("LocalizeSelf", null, true).AddComponent<LocalizeSelf>();
		localize.key = "26001";
		localize.normalLabel = localize.gameObject.AddComponent<UILabel>();
		localize.normalLabel.transform.localScale = new Vector3(20, 20, 1);

		// Circle leaves this root ring inactive, with its sprite at alpha 0.
		Circle("MenuFirstpageCircle", null);
		MenuMissionChangeButton changeButton = Add<MenuMissionChangeButton>("MenuMissionChangeButton", null);
		// Panel puts a UIPanel and its fade on the button's own object, while Scale makes a child
		// object for the scale tween.
		changeButton.panelTweener = Panel(changeButton.gameObject);
		changeButton.scaleTweener = Scale("ChangeButtonScale", changeButton.gameObject);
		changeButton.label = Label("ChangeButtonLabel", changeButton.gameObject);

		// Built before Menu so that it can be put into Menu.popups below.
		MenuAchivement achivement = BuildAchivement();
		MenuMainPromotion promotion = Add<MenuMainPromotion>("MenuMainPromotion", null);
		// The promotion starts hidden; MenuMain.PromotionLoadEnd shows it only when
		// WeekendPromotionData.isPromoted() holds.
		promotion.gameObject.SetActive(false);
		promotion.panelTweener = Panel(promotion.gameObject);
		// Panel has just added a UIPanel to this same object, so GetComponent finds that one.
		promotion.panel = promotion.GetComponent<UIPanel>();
		promotion.scaleTweener = Scale("PromotionWindow", promotion.gameObject);
		promotion.timerLabel = Label("PromotionTimer", promotion.gameObject);

		BuildNews();

		Menu menu = Add<Menu>("Menu", null);
		GameObject root = menu.gameObject;
		// These are the popups that Menu.Awake gives ShowEnd as their showEndDelegate; showing
		// either pushes the current tag, so that ReverseTag can return to it.
		menu.popups = new MenuAbs[] { achivement, promotion };
		menu.mLoadController = Add<MenuLoadController>("MenuLoadController", root);
		// The loading ring is a child of the load controller, which shows it on each AddLoader and
		// hides it once the count of pending loads drops back to zero.
		menu.mLoadController.loadingCircle = Circle("LoadingCircle", menu.mLoadController.gameObject);
		menu.mFirstpage = Add<MenuFirstpage>("MenuFirstpage", root);
		// Two gun slots; MenuFirstpage.SetGun checks the slot it is given and unchecks the other.
		menu.mFirstpage.guns = new MenuFirstpageGun[] { Gun("MenuFirstpageGun1", menu.mFirstpage.gameObject), Gun("MenuFirstpageGun2", menu.mFirstpage.gameObject) };
		// The info panel is handed the change button's object made earlier in Build as its
		// changeBtnObj, rather than a new one.
		menu.mFirstpage.info = Info(menu.mFirstpage.gameObject, changeButton.gameObject);
		BuildEquipment(menu.mFirstpage.gameObject);
		menu.mArsenalWeapon = Add<MenuArsenalWeapon>("MenuArsenalWeapon", root);
		menu.mArsenalWeapon.weaponLabel = Label("ArsenalWeaponLabel", menu.mArsenalWeapon.gameObject);
		// The arsenal pages start hidden until MenuPart.Show turns them on.
		// MenuArsenalWeapon.Show() with no argument reads weaponArray[0], and that array starts
		// empty, so SetWeaponArray has to come first.
		menu.mArsenalWeapon.gameObject.SetActive(false);
		menu.mBg = Add<MenuPart>("MenuBg", root);
		menu.mBg.gameObject.SetActive(false);
		menu.mMain = Add<MenuMain>("MenuMain", root);
		// MenuMain.CheckPromotion ends by showing this same promotion object.
		menu.mMain.promotion = promotion;
		menu.mArsenalItem = Add<MenuArsenalItem>("MenuArsenalItem", root);
		menu.mArsenalItem.itemLabel = Label("ArsenalItemLabel", menu.mArsenalItem.gameObject);
		menu.mArsenalItem.gameObject.SetActive(false);
		menu.mDailyTask = Add<MenuDailyTask>("MenuDailyTask", root);
		// MenuDailyTask.ResetTasks fills both labels from the Profile counters.
		menu.mDailyTask.videoLabel = Label("DailyVideoLabel", menu.mDailyTask.gameObject);
		menu.mDailyTask.offerwallLabel = Label("DailyOfferwallLabel", menu.mDailyTask.gameObject);

		MenuBottomBar bar = Add<MenuBottomBar>("MenuBottomBar", root);
		bar.bWeaponTypeBar = Add<MenuBottomWeaponTypeBar>("BottomWeaponTypeBar", bar.gameObject);
		// The tabs go in the order pistol, rifle, shotgun; SetCheck(1) sets TabRifle to alpha 1
		// and the other two to 0.4.
		bar.bWeaponTypeBar.tabs = new UISprite[] { Add<UISprite>("TabPistol", bar.bWeaponTypeBar.gameObject), Add<UISprite>("TabRifle", bar.bWeaponTypeBar.gameObject), Add<UISprite>("TabShotgun", bar.bWeaponTypeBar.gameObject) };
		bar.bWeaponTypeBar.gameObject.SetActive(false);
		bar.bFirstpage = Add<MenuPart>("BottomFirstpage", bar.gameObject);
		bar.bArsenalWeapon = Add<MenuBottomArsenalWeapon>("BottomArsenalWeapon", bar.gameObject);
		bar.bArsenalWeapon.label = Label("BottomArsenalWeaponLabel", bar.bArsenalWeapon.gameObject);
		bar.bArsenalWeapon.gameObject.SetActive(false);
		bar.bMain = Add<MenuPart>("BottomMain", bar.gameObject);
		bar.bArsenalItem = Add<MenuBottomArsenalItem>("BottomArsenalItem", bar.gameObject);
		bar.bArsenalItem.label = Label("BottomArsenalItemLabel", bar.bArsenalItem.gameObject);
		bar.bArsenalItem.gameObject.SetActive(false);
		// The bar is handed to Menu only after all of its parts are built.
		menu.mBottomBar = bar;
	}

	static void BuildScreenFitting()
	{
		OffsetByPercent offset = Add<OffsetByPercent>("OffsetByPercent", null);
		offset.percentX = 0.25f;
		offset.percentY = 0.1f;
		Add<ScaleByScreenHeight>("ScaleByScreenHeight", null);
		Add<ScaleByUIFullX>("ScaleByUIFullX", null);
		Add<ScaleByUIFullY>("ScaleByUIFullY", null);
		Add<ScaleByUIRatio>("ScaleByUIRatio", null);
		Add<ScaledByRaito>("ScaledByRaito", null);
		Add<ScaledByWidth>("ScaledByWidth", null);
		ResizeToUILabel resize = Add<ResizeToUILabel>("ResizeToUILabel", null);
		resize.label = Label("ResizeLabel", null);
		resize.label.text = "SNIPER";
		resize.label.transform.localScale = new Vector3(20, 20, 1);
		resize.offsetX = 4;
		resize.offsetY = 4;
		Add<ScaleCamSizeByUIRatio>("ScaleCamSizeByUIRatio", null);
		Add<ScaleFovByUIRatio>("ScaleFovByUIRatio", null);
		Add<PlatformCameraRatio>("PlatformCameraRatio", null);
		// Three positions are given, one each for ip4, ip5 and ipad; Constants.Platform values 1,
		// 2 and 3 stand for iPhone 4, iPhone 5 and iPad.
		PlatformPosition position = Add<PlatformPosition>("PlatformPosition", null);
		position.ip4 = new Vector3(0, -200, 0);
		position.ip5 = new Vector3(0, -240, 0);
		position.ipad = new Vector3(0, -180, 0);
		// No ip5 value is set for the scale, so that field keeps whatever default PlatformScale
		// gives it.
		PlatformScale scale = Add<PlatformScale>("PlatformScale", null);
		scale.ip4 = new Vector3(0.9f, 0.9f, 1);
		scale.ipad = new Vector3(0.75f, 0.75f, 1);
	}

	static MenuAchivement BuildAchivement()
	{
		MenuAchivement achivement = Add<MenuAchivement>("MenuAchivement", null);
		GameObject go = achivement.gameObject;
		// The achievement window starts hidden, like the promotion.
		go.SetActive(false);
		achivement.panelTweener = Panel(go);
		achivement.panel = achivement.GetComponent<UIPanel>();
		achivement.scaleTweener = Scale("AchivWindow", go);
		achivement.descLabel = Label("AchivDesc", go);
		achivement.progLabel = Label("AchivProgress", go);
		achivement.fillSprite = Add<UISprite>("AchivFill", go);
		// Each reward gets its own label, which MenuMissionActRewardItem.SetReward fills.
		achivement.rewardItem1 = Reward("AchivReward1", go);
		achivement.rewardItem2 = Reward("AchivReward2", go);
		achivement.rewardItem3 = Reward("AchivReward3", go);
		achivement.rewardButtonObj = Obj("AchivRewardButton", go, true);
		achivement.googleAchievementObj = Obj("AchivGoogle", go, true);
		// The arguments are index, type, count, score and id. The type is the index into
		// Profile.achivCounts that Refresh reads, so the first item is reached once achivCounts[0]
		// is 100 or more, and the second compares achivCounts[1] with 50.
		achivement.items = new MenuAchivementItem[]
		{
			Item("AchivItem1", go, 0, 0, 100, 10, "achiv_kill_100"),
			Item("AchivItem2", go, 0, 1, 50, 10, "achiv_headshot_50"),
			Item("AchivItem3", go, 1, 0, 500, 20, "achiv_kill_500")
		};
		return achivement;
	}

	static void BuildNews()
	{
		MenuMainNews news = Add<MenuMainNews>("MenuMainNews", null);
		GameObject go = news.gameObject;
		go.SetActive(false);
		news.panel = Add<UIPanel>("NewsPanel", go);
		news.springPanel = news.panel.gameObject.AddComponent<SpringPanel>();
		// The spring panel is added disabled, so it starts switched off.
		news.springPanel.enabled = false;
		news.uiTexture = Add<UITexture>("NewsTexture", news.panel.gameObject);
		news.defaultObj = Obj("NewsDefault", news.panel.gameObject, true);
		news.titleLabel = Label("NewsTitle", news.panel.gameObject);
		news.contentLabel = Label("NewsContent", news.panel.gameObject);
		news.indexer = Add<MenuMainIndexer>("NewsIndexer", go);
		// The sample dot is an inactive root object rather than a child of the indexer, and only
		// its transform is handed over.
		news.indexer.itemSampleTrans = Obj("NewsDot", null, false).AddComponent<UISprite>().transform;
		news.tapObj = Obj("NewsTap", go, true);
	}

	static void BuildEquipment(GameObject parent)
	{
		MenuFirstpageEquipment equipment = Add<MenuFirstpageEquipment>("MenuFirstpageEquipment", parent);
		equipment.titleLabel = Label("EquipmentTitle", equipment.gameObject);
		equipment.addSpriteObj = Obj("EquipmentAdd", equipment.gameObject, true);
		equipment.loadingCircle = Circle("EquipmentCircle", equipment.gameObject);
		equipment.targetOffset = new Vector3(0, -20, 0);
	}

	static MenuFirstpageGun Gun(string name, GameObject parent)
	{
		MenuFirstpageGun gun = Add<MenuFirstpageGun>(name, parent);
		GameObject go = gun.gameObject;
		gun.titleLabel = Label(name + "Title", go);
		gun.gunTexture = Add<UITexture>(name + "Texture", go);
		// The texture and the selected sprite start hidden, so a new slot shows only its normal
		// sprite.
		gun.gunTexture.gameObject.SetActive(false);
		gun.addInfoObj = Obj(name + "Add", go, true);
		gun.normalSpriteObj = Add<UISprite>(name + "Normal", go).gameObject;
		gun.selectedSpriteObj = Add<UISprite>(name + "Selected", go).gameObject;
		gun.selectedSpriteObj.SetActive(false);
		gun.loadingCircle = Circle(name + "Circle", go);
		return gun;
	}

	static MenuFirstpageInfo Info(GameObject parent, GameObject changeButton)
	{
		MenuFirstpageInfo info = Add<MenuFirstpageInfo>("MenuFirstpageInfo", parent);
		info.panelTweener = Panel(info.gameObject);
		info.titleLabel = Label("InfoTitle", info.gameObject);
		info.titleLabel.transform.localScale = new Vector3(24, 24, 1);
		info.powerLabel = Label("InfoPower", info.gameObject);
		info.powerLabel.transform.localScale = new Vector3(18, 18, 1);
		info.changeBtnObj = changeButton;
		return info;
	}

	static MenuAchivementItem Item(string name, GameObject parent, int index, int type, int count, int score, string id)
	{
		MenuAchivementItem item = Add<MenuAchivementItem>(name, parent);
		item.achiveIndex = index;
		item.achiveType = type;
		item.achiveCount = count;
		item.achiveScore = score;
		item.achiveID = id;
		// The check mark starts inactive, so every item begins unchecked until SetChecked(true).
		item.checkedObj = Obj(name + "Checked", item.gameObject, false);
		return item;
	}

	static MenuMissionActRewardItem Reward(string name, GameObject parent)
	{
		MenuMissionActRewardItem reward = Add<MenuMissionActRewardItem>(name, parent);
		reward.label = Label(name + "Label", reward.gameObject);
		return reward;
	}

	/// <summary>
	/// A hidden ring: its sprite with the fade that shows and hides it.
	/// </summary>
	static MenuFirstpageCircle Circle(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent, false);
		MenuFirstpageCircle circle = go.AddComponent<MenuFirstpageCircle>();
		circle.sprite = go.AddComponent<UISprite>();
		// Alpha 0 keeps the ring transparent even after its object is made active.
		circle.sprite.alpha = 0;
		circle.alphaTweener = go.AddComponent<TweenUIAlpha>();
		return circle;
	}

	/// <summary>
	/// A panel on the object, and its fade.
	/// </summary>
	static TweenUIPanel Panel(GameObject go)
	{
		go.AddComponent<UIPanel>();
		return go.AddComponent<TweenUIPanel>();
	}

	static TweenScale Scale(string name, GameObject parent)
	{
		TweenScale tween = Add<TweenScale>(name, parent);
		tween.from = new Vector3(0.8f, 0.8f, 1);
		// Only from and duration are set here, so the tween's other fields keep their defaults.
		tween.duration = 0.3f;
		return tween;
	}

	static UILabel Label(string name, GameObject parent)
	{
		return Add<UILabel>(name, parent);
	}

	static T Add<T>(string name, GameObject parent) where T : Component
	{
		// The object is always made active; to start a component hidden, Build calls
		// SetActive(false) after Add, as it does for the arsenal pages.
		return Obj(name, parent, true).AddComponent<T>();
	}

	static GameObject Obj(string name, GameObject parent, bool active)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			// The parent is set before SetActive, so an active child of an inactive parent stays
			// hidden in the hierarchy; with a null parent the object stays at the root.
			go.transform.parent = parent.transform;
		}
		go.SetActive(active);
		return go;
	}
}
