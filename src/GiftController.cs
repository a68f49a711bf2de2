using UnityEngine;
using System.Collections;
using Lantevan.Transport;
using Lantevan;

/// <summary>
/// Kept alive across scene loads through DontDestroyOnLoad, so the request coroutine and the native
/// input box can still reach this object after the menu scene changes.
/// </summary>
public class GiftController : MonoBehaviour
{
    public static GiftController INSTANCE = null;

    private AndroidJavaClass _inputbox;

    private AndroidJavaClass inputbox
    {
        get
        {
            if (_inputbox == null)
            {
                _inputbox = new AndroidJavaClass("com.deadset.zombiesniper.zombiekillinggame.Widget.InputBox");
            }
            return _inputbox;
        }
    }

    private Gift gift;

    void Awake()
    {
        // A copy from the menu scene loaded again gives way to the one kept alive.
        if (INSTANCE != null)
        {
            Destroy(gameObject);
            return;
        }
        INSTANCE = this;
        DontDestroyOnLoad(gameObject);
    }

    public void Show()
    {
        // The native input box is built on the Android UI thread, not on Unity's thread.
        AndroidUtil.RunOnUiThread(ShowInputBox);
    }

    private void ShowInputBox()
    {
        // The box is given this object's name. InputBoxSubmit and InputBoxCancel below must keep
        // their names and their single string parameter.
        inputbox.CallStatic("Show", AndroidUtil.acitivity, "Gift Code", "Input your gift code : ", gameObject.name);
    }

    public void RequestGift(string code)
    {
        // The request carries the package id and Profile.userID along with the typed code.
        StartCoroutine(RoutineLoad(GiftRemote.Create("com.deadset.zombiesniper.zombiekillinggame", Profile.userID, code)));
    }

    /// <summary>
    /// Shows a loader while the gift is fetched, then grants it. The loader is removed before the
    /// null check, so it is cleared on both success and failure.
    /// </summary>
    IEnumerator RoutineLoad(GiftRemote remote)
    {
        Menu.INSTANCE.mLoadController.AddLoader();
        yield return AdsTransport.StartGetGift(remote);
        // The result is copied, then the shared slot is reset, so a later request that fails
        // cannot pick up this gift again.
        gift = AdsTransport.gift;
        AdsTransport.gift = null;
        Menu.INSTANCE.mLoadController.RemoveLoader();
        if (gift == null)
        {
            Toast.Show("can't get gift card from server", 5);
            yield break;
        }
        UseGift();
    }

    /// <summary>
    /// Count must be positive for every type, including the unlock and flag types that never read
    /// it. Types not listed here do nothing.
    /// </summary>
    void UseGift()
    {
        if (gift.count <= 0) { return; }
        // The reward text is "name,count", for example type 1 with count 50 gives "gold,50".
        if (gift.type == 0) { MessageBox.INSTANCE.ShowWithMsg(MessageBoxType.RewardTip, 0, 0, 0, "cash," + gift.count); }
        else if (gift.type == 1) { MessageBox.INSTANCE.ShowWithMsg(MessageBoxType.RewardTip, 0, 0, 0, "gold," + gift.count); }
        else if (gift.type == 2) { MessageBox.INSTANCE.ShowWithMsg(MessageBoxType.RewardTip, 0, 0, 0, "silver," + gift.count); }
        else if (gift.type == 3) { MessageBox.INSTANCE.ShowWithMsg(MessageBoxType.RewardTip, 0, 0, 0, "energypackS," + gift.count); }
        else if (gift.type == 4) { MessageBox.INSTANCE.ShowWithMsg(MessageBoxType.RewardTip, 0, 0, 0, "energypackB," + gift.count); }
        else if (gift.type == 5) { MessageBox.INSTANCE.ShowWithMsg(MessageBoxType.RewardTip, 0, 0, 0, "boxcopper," + gift.count); }
        else if (gift.type == 6) { MessageBox.INSTANCE.ShowWithMsg(MessageBoxType.RewardTip, 0, 0, 0, "boxsilver," + gift.count); }
        else if (gift.type == 7) { MessageBox.INSTANCE.ShowWithMsg(MessageBoxType.RewardTip, 0, 0, 0, "boxgold," + gift.count); }
        else if (gift.type == 8) { MessageBox.INSTANCE.ShowWithMsg(MessageBoxType.RewardTip, 0, 0, 0, "grenade," + gift.count); }
        else if (gift.type == 9) { MessageBox.INSTANCE.ShowWithMsg(MessageBoxType.RewardTip, 0, 0, 0, "bloodbox," + gift.count); }
        else if (gift.type == 10) { MessageBox.INSTANCE.ShowWithMsg(MessageBoxType.RewardTip, 0, 0, 0, "ammobox," + gift.count); }
        else if (gift.type == 11) { MessageBox.INSTANCE.ShowWithMsg(MessageBoxType.RewardTip, 0, 0, 0, "inject," + gift.count); }
        else if (gift.type == 12) { MessageBox.INSTANCE.ShowWithMsg(MessageBoxType.RewardTip, 0, 0, 0, "bullet," + gift.count); }
        else if (gift.type == 13) 
        { 
            // Types 13 and 100 behave the same.
            Toast.Show("已经解锁所有关卡！",2);
            UnlockAllLevel();
        }
        else if (gift.type == 100) 
        { 
            Toast.Show("已经解锁所有关卡！",2);
            UnlockAllLevel();
        }
        else if (gift.type == 101)
        {
            Profile.isUserTester = true;
            Profile.UpdateBase();
        }
        else if (gift.type == 105)
        {
            // Sets the count to 200 rather than adding to it.
            Profile.finishRightNowCount = 200;
            Profile.UpdateBase();
        }
    }

    /// <summary>
    /// Unlock all the level and missions.
    /// </summary>
    public static void UnlockAllLevel()
    {
        // currentBlock is set before the loop and copied into i, so stages 0 to 4 are unlocked.
        ProfileStgData.currentBlock = 5;
        for (int i = ProfileStgData.currentBlock, n = 0; n < i; n++)
        {
            ProfileStgData stgData = ProfileStgData.GetStgData(n);
            stgData.isLocked = false;
            // Stage 0 gets main mission index 20, and the others get 30.
            if (n == 0) { stgData.mainMissionIndex = 20; }
            else { stgData.mainMissionIndex = 30; }
            stgData.bossMissionIndex = 1;
            stgData.moneyEasyMissionIndex = 0;
            stgData.moneyHardMissionIndex = 0;
            stgData.weaponLearnMissionIndex = 1;
        }

        // Also unlocks stages 10 and 11.
        for (int i = 0; i < 2; i++)
        {
            ProfileStgData stgData = ProfileStgData.GetStgData(i + 10);
            stgData.isLocked = false;
            stgData.mainMissionIndex = 20;
        }
        ProfileStgData.sniperMissionIndex = 40;
        // Stage data is saved first, then the purchase flags are saved with the base profile.
        Profile.UpdateStgAll();

        Profile.isUserBuy = true;
        Profile.isUserBuyGold = true;
        Profile.UpdateBase();
    }

    /// <summary>
    /// Unlock the first level only.
    /// </summary>
    public static void UnlockSomeLevel()
    {
        // Unlocks stage 0 only, with main mission index 12 and boss index 0.
        ProfileStgData.currentBlock = 0;
        for (int i = 0, n = 1; i < n; i++)
        {
            ProfileStgData stgData = ProfileStgData.GetStgData(i);
            stgData.isLocked = false;
            if (i == 0) { stgData.mainMissionIndex = 12; }
            else { stgData.mainMissionIndex = 30; }
            stgData.bossMissionIndex = 0;
            stgData.moneyEasyMissionIndex = 0;
            stgData.moneyHardMissionIndex = 0;
            stgData.weaponLearnMissionIndex = 1;
        }

        Profile.UpdateStgAll();
        Profile.UpdateBase();
    }

    /// <summary>
    /// Unlock the levels up to the given index.
    /// </summary>
    public static void UnlockSpecificLevel(int index)
    {
        // Negative input becomes 0. Index 2 unlocks stages 0, 1 and 2.
        index = Mathf.Max(0, index);
        ProfileStgData.currentBlock = index;
        for (int i = 0, n = ProfileStgData.currentBlock + 1; i < n; i++)
        {
            ProfileStgData stgData = ProfileStgData.GetStgData(i);
            stgData.isLocked = false;
            if (i == 0) { stgData.mainMissionIndex = 12; }
            else { stgData.mainMissionIndex = 30; }
            stgData.bossMissionIndex = 0;
            stgData.moneyEasyMissionIndex = 0;
            stgData.moneyHardMissionIndex = 0;
            stgData.weaponLearnMissionIndex = 1;
        }

        Profile.UpdateStgAll();
        Profile.UpdateBase();
    }

    /// <summary>
    /// Entry point used by the native input box. It receives the typed code.
    /// </summary>
    public void InputBoxSubmit(string code)
    {
        RequestGift(code);
    }

    public void InputBoxCancel(string code)
    {
        
    }
}
