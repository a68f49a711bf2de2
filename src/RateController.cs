using UnityEngine;
using System.Collections;
using Lantevan.NativeAPKInvoker;
using Lantevan.BannerAd;
using Lantevan;

/// <summary>
/// 评分控制器
/// </summary>
public class RateController : MonoBehaviour
{
    public static RateController INSTANCE;

    private bool isRewarded;

    /// <summary>
    /// Persists across scenes like the other native bridges; a copy from a scene loaded again is
    /// destroyed.
    /// </summary>
    void Awake()
    {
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
        ShowDialog();
    }

    private void ShowDialog()
    {
        string tips = "   If you like this game, please rate us !";
        AndroidJavaClass acctivity = AndroidUtil.GetClass("com.deadset.zombiesniper.zombiekillinggame.Widget.RatingUtil");
        acctivity.CallStatic("Show", AndroidUtil.acitivity, tips, gameObject.name);
    }

    /// <summary>
    /// The reply string is ignored. The rated flag is saved right after BannerUtil.ToRate.
    /// </summary>
    public void RatingSubmit(string msg)
    {
        BannerUtil.ToRate();
        Profile.isRated = true;
        Profile.UpdateBase();
        // The reward comes once, however often a rating is submitted.
        if (!isRewarded)
        {
            isRewarded = true;
            StartCoroutine(RewardRoutine());
        }
    }

    IEnumerator RewardRoutine()
    {
        Menu.INSTANCE.mLoadController.AddLoader();
        yield return new WaitForSeconds(5.0f);
        Menu.INSTANCE.mLoadController.RemoveLoader();
        MessageBox.INSTANCE.ShowWithMsg(MessageBoxType.RewardTip, 0, 0, 0, "gold,20;cash,1000");
    }
}
