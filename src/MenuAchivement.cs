using UnityEngine;

public class MenuAchivement : MenuAbs 
{
    /// <summary>
    /// Identifies this menu, and Update compares it with the current menu tag.
    /// </summary>
    public const int MTag = 1001;

    public UIPanel panel;
    public TweenUIPanel panelTweener;
    public TweenScale scaleTweener;

    public UILabel descLabel;
    public UILabel progLabel;
    public UISprite fillSprite;

    public MenuMissionActRewardItem rewardItem1;
    public MenuMissionActRewardItem rewardItem2;
    public MenuMissionActRewardItem rewardItem3;

    public GameObject rewardButtonObj;
    public GameObject googleAchievementObj;

    public MenuAchivementItem[] items;

    [HideInInspector]
    public bool canReward;

    private MenuAchivementItem checkedItem;

    public override int TAG
    {
        get
        {
            return MTag;
        }
    }

    /// <summary>
    /// Handlers are added once here, not in Show, so reopening the menu adds no duplicate
    /// subscriptions.
    /// </summary>
    void Awake()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].checkItemDelegate += SetCheck;
        }
    }

    private void ResetItems()
    {
        ResetItems(0);
    }

    /// <summary>
    /// Selects the first item that is reached but unclaimed. Otherwise it selects defaultCheck,
    /// which must be a valid index into a non-empty items array.
    /// </summary>
    private void ResetItems(int defaultCheck)
    {
        int currentCheck = defaultCheck;
        bool isCurrentCheckSetted = false;
        for (int i = 0; i < items.Length; i++)
        {
            items[i].Refresh();
            if (!isCurrentCheckSetted && items[i].isReached && Profile.achivRewardState[items[i].achiveIndex, items[i].achiveType] != 1)
            {
                currentCheck = i;
                isCurrentCheckSetted = true;
            }
        }

        SetCheck(items[currentCheck]);
    }

    /// <summary>
    /// canReward is true when any reached item is still unclaimed.
    /// </summary>
    public void ResetItemsWithoutCheck()
    {
        canReward = false;
        for (int i = 0; i < items.Length; i++)
        {
            items[i].Refresh();
            if (items[i].isReached && Profile.achivRewardState[items[i].achiveIndex, items[i].achiveType] != 1)
            {
                canReward = true;
            }
        }
    }

    /// <summary>
    /// All items are cleared first, so exactly one shows as checked.
    /// </summary>
    private void SetCheck(MenuAchivementItem item)
    {
        this.checkedItem = item;
        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetChecked(false);
        }
        item.SetChecked(true);
        // A state of 1 or more counts as claimed.
        bool isRewarded = Profile.achivRewardState[item.achiveIndex, item.achiveType] >= 1;

        if (isRewarded)
        {
            progLabel.text = "Rewarded";
            fillSprite.fillAmount = 1;
        }
        else
        {
            // Percent 0.375 displays as "37.5%".
            progLabel.text = (item.percent * 100).ToString("#0.0") + "%";
            fillSprite.fillAmount = item.percent;
        }

        ProfileAchiveRewardData data = ProfileAchiveRewardDatas.GetRewardData(item.achiveIndex, item.achiveType);
        rewardItem1.SetReward(data.rwd1Type, data.rwd1Info);
        rewardItem2.SetReward(data.rwd2Type, data.rwd2Info);
        rewardItem3.SetReward(data.rwd3Type, data.rwd3Info);

        // The claim button shows only for a reached, unclaimed item.
        if (!isRewarded && item.isReached)
        {
            rewardButtonObj.SetActive(true);
        }
        else
        {
            rewardButtonObj.SetActive(false);
        }

        // Types outside 0 to 10 leave the previous description. Type 10 ignores the count.
        switch (item.achiveType)
        {
            case 0:
                descLabel.text = "Kill " + item.achiveCount + " Zombies";
                break;
            case 1:
                descLabel.text = "Got " + item.achiveCount + " Headshots";
                break;
            case 2:
                descLabel.text = "Got " + item.achiveCount + " Treble Kills";
                break;
            case 3:
                descLabel.text = "Got " + item.achiveCount + " Quintuple Kills";
                break;
            case 4:
                descLabel.text = "Got " + item.achiveCount + " Merciless Kills";
                break;
            case 5:
                descLabel.text = "Finish " + item.achiveCount + " Sniper Missions";
                break;
            case 6:
                descLabel.text = "Finish " + item.achiveCount + " Tounament Missions";
                break;
            case 7:
                descLabel.text = "Finish " + item.achiveCount + " Missions with full HP";
                break;
            case 8:
                descLabel.text = "Got " + item.achiveCount + " Headshots With Pistol Or Shotgun";
                break;
            case 9:
                descLabel.text = "Use " + item.achiveCount + " Items";
                break;
            case 10:
                descLabel.text = "Got All Rewards Previous";
                break;
        }
    }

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
        // ShowEnd and HideEnd are called by name when the tween finishes, so renaming them breaks
        // the callback.
        panelTweener.callWhenFinished = "ShowEnd";
        panelTweener.eventReceiver = gameObject;
        panelTweener.Play(true);

        scaleTweener.ResetStart();
        scaleTweener.ResetFactor();
        scaleTweener.dampShakTimes = 1.5f;
        scaleTweener.Play(true);

        ResetItems();

        if (GoogleAchievement.INSTANCE.IsConnected())
        {
            UpdateGoogleAchivement();
            googleAchievementObj.SetActive(true);
        }
        else
        {
            googleAchievementObj.SetActive(false);
        }
    }

    public override void Hide()
    {
        Adunion4Unity.Instance.CloseBanner();

        // The fade starts from the current alpha, so hiding during the show fade does not jump.
        panelTweener.from = panel.alpha;
        panelTweener.to = 0;
        panelTweener.ResetStart();
        panelTweener.ResetFactor();
        panelTweener.duration = 0.15f;
        panelTweener.callWhenFinished = "HideEnd";
        panelTweener.eventReceiver = gameObject;
        panelTweener.Play(true);

        AudioManager.INSTANCE.Play("UI/button2");

        Menu.INSTANCE.ReverseTag();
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

    /// <summary>
    /// Order: show the reward, mark it claimed, save, refresh the items and canReward, then
    /// reselect. Reselecting turns the label to "Rewarded" and hides the button.
    /// </summary>
    public void RewardClick()
    {
        ProfileAchiveRewardData data = ProfileAchiveRewardDatas.GetRewardData(checkedItem.achiveIndex, checkedItem.achiveType);
        MessageBox.INSTANCE.ShowWithMsg(MessageBoxType.RewardTip, 0, 0, 0, data.ToString());

        Profile.achivRewardState[checkedItem.achiveIndex, checkedItem.achiveType] = 1;
        Profile.UpdateAchivStateAll();

        for (int i = 0; i < items.Length; i++)
        {
            items[i].Refresh();
        }
        ResetItemsWithoutCheck();

        SetCheck(checkedItem);

        //更新GooglePlay achievement状态
        if (GoogleAchievement.INSTANCE.IsConnected())
        {
            UpdateGoogleAchivement(checkedItem.achiveID);
        }

        AudioManager.INSTANCE.Play("UI/button1");
    }

    public override void BackClick()
    {
        Hide();
    }

    void Update()
    {
        // Escape works only when this menu is current, touch is enabled and no tutorial is
        // running. An open message box closes before the menu does.
        if (Input.GetKeyDown(KeyCode.Escape)
            && Menu.isTouchable
            && !Constants.isTutorial
            && Menu.INSTANCE.currentMenuTag == MTag)
        {
            if (MessageBox.INSTANCE.rootObj.activeSelf)
            {
                MessageBox.INSTANCE.BackClick();
            }
            else
            {
                BackClick();
            }
        }
    }

    /// <summary>
    /// GooglePlay achivement 分数定义：
    /// 每一个成就奖励(宝箱)都需要相应的积分
    /// </summary>
    public void UpdateGoogleAchivement()
    {
        // The total is recomputed from every claimed item rather than incremented. For example,
        // claimed scores of 10 and 20 submit 30 each time.
        int totalScore = 0;
        for (int i = 0; i < items.Length; i++)
        {
            bool isRewarded = Profile.achivRewardState[items[i].achiveIndex, items[i].achiveType] >= 1;
            if (isRewarded)
            {
                totalScore += items[i].achiveScore;
                GoogleAchievement.INSTANCE.UnlockAchieve(items[i].achiveID);
            }
        }

        GoogleAchievement.INSTANCE.SubmitScore(totalScore);
    }

    /// <summary>
    /// Unlocks only the given achievement, but still submits the full total.
    /// </summary>
    public void UpdateGoogleAchivement(string ID)
    {
        GoogleAchievement.INSTANCE.UnlockAchieve(ID);
        int totalScore = 0;
        for (int i = 0; i < items.Length; i++)
        {
            bool isRewarded = Profile.achivRewardState[items[i].achiveIndex, items[i].achiveType] >= 1;
            if (isRewarded)
            {
                totalScore += items[i].achiveScore;
            }
        }

        GoogleAchievement.INSTANCE.SubmitScore(totalScore);
    }

    public void AchivementClick()
    {
        if (!GoogleAchievement.INSTANCE.IsConnected())
        {
            // Assignment replaces any pending action, so only the last click's action runs after
            // connecting.
            GoogleAchievement.INSTANCE.connectedAction = delegate
            {
                UpdateGoogleAchivement();
                GoogleAchievement.INSTANCE.ShowAchievements();
            };
            GoogleAchievement.INSTANCE.Connect();
        }
        else
        {
            GoogleAchievement.INSTANCE.ShowAchievements();
        }
    }

    public void LearderBoardClick()
    {
        if (!GoogleAchievement.INSTANCE.IsConnected())
        {
            GoogleAchievement.INSTANCE.connectedAction = delegate
            {
                UpdateGoogleAchivement();
                GoogleAchievement.INSTANCE.ShowLeaderBoard();
            };
            GoogleAchievement.INSTANCE.Connect();
        }
        else
        {
            GoogleAchievement.INSTANCE.ShowLeaderBoard();
        }
    }
}
