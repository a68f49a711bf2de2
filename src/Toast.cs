using System;
using UnityEngine;

public class Toast : MonoBehaviour         
{
    private static AndroidJavaClass _toast;

    private static AndroidJavaClass toast
    {
        get
        {
            if (_toast == null)
            {
                _toast = new AndroidJavaClass("com.deadset.zombiesniper.zombiekillinggame.Widget.ToastUtil");
            }
            return _toast;
        }
    }

    private static string t = string.Empty;

    private static int d;

    /// <summary>
    /// Text and duration sit in static fields because the UI-thread callback takes no arguments. If
    /// Show runs twice before the callback, both read the latest values.
    /// </summary>
    public static void Show(string text, int duration)
    {
        t = text;
        d = duration;
        Debug.Log("Toast:" + text);
        // Exceptions thrown while scheduling are swallowed, so a toast never interrupts the
        // caller.
        try
        {
            AndroidUtil.RunOnUiThread(ShowRoutine);
        }
        catch (Exception e)
        {            
        }
    }

    private static void ShowRoutine()
    {
        toast.CallStatic("Show", AndroidUtil.acitivity, t, d);
    }
}
