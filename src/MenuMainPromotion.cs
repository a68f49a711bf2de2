/*
 * Popup for a promotion with a live countdown. Show fades and scales it in, shows a banner,
 * disables menu touches and sets GemMul to 2. Hide fades it out, closes the banner, reverts the
 * menu tag and resets GemMul to 1; the object is deactivated only once the fade-out ends.
 */
using UnityEngine;

public class MenuMainPromotion : MenuAbs
{
	public const int MTag = 1013;
	public UIPanel panel;
	public TweenUIPanel panelTweener;
	public TweenScale scaleTweener;

	public UILabel timerLabel;

	/// <summary>
	/// Static multiplier that reads 2 while the popup is showing and 1 after it hides.
	/// </summary>
	public static float GemMul = 1;

	public override int TAG { get { return MTag; } }

	public override void Show()
	{
		Adunion4Unity.Instance.ShowBanner("8");
		Menu.SetTouchable(false);
		gameObject.SetActive(true);
		panelTweener.from = 0;
		panelTweener.to = 1;
		panelTweener.ResetStart();
		panelTweener.ResetFactor();
		panelTweener.duration = 0.2f;
		// The tweener calls ShowEnd on this object by name when the fade finishes, and ShowEnd
		// invokes showEndDelegate if one is set.
		panelTweener.callWhenFinished = "ShowEnd";
		panelTweener.eventReceiver = this.gameObject;
		panelTweener.Play(true);
		scaleTweener.ResetStart();
		scaleTweener.ResetFactor();
		scaleTweener.duration = 0.35f;
		scaleTweener.dampShakTimes = 1.1f;
		scaleTweener.Play(true);

		GemMul = 2;
		// Turns Update back on, since it switches itself off once the promotion expires.
		enabled = true;
	}

	public override void Hide()
	{
		Adunion4Unity.Instance.CloseBanner();
		panelTweener.from = panel.alpha;
		panelTweener.to = 0;
		panelTweener.ResetStart();
		panelTweener.ResetFactor();
		panelTweener.duration = 0.15f;
		panelTweener.callWhenFinished = "HideEnd";
		panelTweener.eventReceiver = this.gameObject;
		panelTweener.Play(true);
		Menu.INSTANCE.ReverseTag();

		GemMul = 1;
	}

	public void ShowEnd()
	{
		if (showEndDelegate != null)
		{
			showEndDelegate(this);
		}
	}

	public void HideEnd()
	{
		gameObject.SetActive(false);
	}

	public void CloseClick()
	{
		Hide();
		AudioManager.INSTANCE.Play("UI/button2");
	}

	public override void BackClick()
	{
		CloseClick();
	}

	public void Buy1Click()
	{
		IabController.INSTANCE.Purchase("gold", 1);
		AudioManager.INSTANCE.Play("UI/tab");
	}

	public void Buy2Click()
	{
		IabController.INSTANCE.Purchase("gold", 2);
		AudioManager.INSTANCE.Play("UI/tab");
	}

	void Update()
	{
		// Escape acts only when the menu is touchable, no tutorial is running and this popup is
		// the current menu; an open message box takes the back press first.
		if (Input.GetKeyDown(KeyCode.Escape) && Menu.isTouchable && !Constants.isTutorial && Menu.INSTANCE.currentMenuTag == MenuMainPromotion.MTag)
		{
			if (MessageBox.INSTANCE.rootObj.activeSelf)
			{
				MessageBox.INSTANCE.BackClick();
			}
			else
			{
				BackClick();
				AudioManager.INSTANCE.Play("UI/back");
			}
		}

		int remainSeconds = WeekendPromotionData.RemainSeconds();
		// Once the promotion has run out, close and let the main menu check the promotion again,
		// once: the countdown stops until the popup shows again.
		if (remainSeconds < 0)
		{
			Hide();
			Menu.INSTANCE.mMain.CheckPromotion();
			enabled = false;
		}
		else
		{
			timerLabel.text = "End in  " + CommonTools.FormatTime(remainSeconds);
		}
	}
}
