using System.Collections.Generic;
using UnityEngine;

public class Menu : MonoBehaviour
{
	public static Menu INSTANCE;

	public static bool isTouchable = true;

	public const int MainTag = 1000;

	[HideInInspector]
	public int currentMenuTag = MainTag;
	private Stack<int> preMenuTags = new Stack<int>();

	public MenuAbs[] popups;

	public MenuLoadController mLoadController;
	public MenuFirstpage mFirstpage;
	public MenuArsenalWeapon mArsenalWeapon;
	public MenuBottomBar mBottomBar;
	public MenuPart mBg;
	public MenuMain mMain;
	public MenuArsenalItem mArsenalItem;
	public MenuDailyTask mDailyTask;

	void Awake()
	{
		INSTANCE = this;
		for (int i = 0; i < popups.Length; i++)
		{
			popups[i].showEndDelegate = ShowEnd;
		}
	}

	public static void SetTouchable(bool touchable)
	{
		isTouchable = touchable;
	}

	/// <summary>
	/// The popup becomes the current menu; the tag before it is kept for ReverseTag, so that popups
	/// over popups go back one by one.
	/// </summary>
	private void ShowEnd(MenuAbs menu)
	{
		preMenuTags.Push(currentMenuTag);
		currentMenuTag = menu.TAG;
		SetTouchable(true);
	}

	public void ReverseTag()
	{
		currentMenuTag = preMenuTags.Count > 0 ? preMenuTags.Pop() : MainTag;
	}
}
