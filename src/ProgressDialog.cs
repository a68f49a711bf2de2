using UnityEngine;


public class ProgressDialog
{
    private static AndroidJavaClass _pdUtil;

    /// <summary>
    /// The Java class handle is created on first use and then reused.
    /// </summary>
    private static AndroidJavaClass pdUtil
    {
        get
        {
            if (_pdUtil == null)
            {
                _pdUtil = new AndroidJavaClass("com.deadset.zombiesniper.zombiekillinggame.Widget.ProgressBar");
            }
            return _pdUtil;
        }
    }

    public static void Show(string title, string message)
    {
        pdUtil.CallStatic("Show", AndroidUtil.acitivity, title, message);
    }

    /// <summary>
    /// Hide passes no activity. It is meant to follow an earlier Show.
    /// </summary>
    public static void Hide()
    {
        pdUtil.CallStatic("Hide");
    }
}
