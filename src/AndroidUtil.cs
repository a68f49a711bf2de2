/*
 * Wraps Unity's Java bridge. The activity and message box properties each make their Java handle
 * on first use and keep it in a static field for later calls, and RunOnUiThread hands a runnable
 * to the cached activity's runOnUiThread method. GetClass makes a new handle on each call and
 * keeps none.
 */
using UnityEngine;

public class AndroidUtil
{
	private static AndroidJavaObject _acitivity;
	private static AndroidJavaClass _messagebox;

	/// <summary>
	/// The current activity, from Unity's player class.
	/// </summary>
	public static AndroidJavaObject acitivity
	{
		get
		{
			if (_acitivity == null)
			{
				_acitivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
			}
			return _acitivity;
		}
	}

	public static AndroidJavaClass messagebox
	{
		get
		{
			if (_messagebox == null)
			{
				_messagebox = new AndroidJavaClass("com.deadset.zombiesniper.zombiekillinggame.Widget.MessageBox");
			}
			return _messagebox;
		}
	}

	public static AndroidJavaClass GetClass(string name)
	{
		return new AndroidJavaClass(name);
	}

	public static void RunOnUiThread(AndroidJavaRunnable action)
	{
		acitivity.Call("runOnUiThread", action);
	}
}
