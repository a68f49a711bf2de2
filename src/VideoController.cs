/*
 * Keeps one rewarded-video controller across scenes. ShowForEnergy and ShowForGems set the reward
 * type, play an ad and register VideoCallback, which grants the reward through VideoWatchEnd.
 * VideoWatchEnd clamps the amount, shows an energy or gold message and counts the view toward
 * daily tasks. ShowForCashes registers a callback that credits CashCount, and pausing mutes the
 * audio.
 */
using System;
using UnityEngine;

public class VideoController : MonoBehaviour
{
	public static VideoController INSTANCE;

	public int CashCount;

	/// <summary>
	/// 0 means an energy reward and any other value means gold. It is set before Show because the
	/// callback reads it later.
	/// </summary>
	private int type = 1;

	void Awake(){
		// A copy from a scene loaded again gives way to the one kept alive.
		if (INSTANCE != null)
		{
			Destroy(gameObject);
			return;
		}
		INSTANCE = this;
		DontDestroyOnLoad(gameObject);
	}

	public void ShowForEnergy()
	{
		type = 0;
		Show ();
	}

	public void ShowForGems()
	{
		Debug.Log ("+++ show for gems");
		type = 1;
		Show ();
	}

	private void Show()
	{
		Adunion4Unity.Instance.ShowVideoAd("21");
		// The callback is registered after the ad is requested, and it replaces any callback set
		// earlier by ShowForCashes.
		AdVedioCallBack.Instance.SetCallback(new Action(VideoCallback));
	}



	public bool IsVideoAvailable()
	{
		return Mediation.INSTANCE.IsVideoAvailable();
	}

	public void VideoWatchEnd(int count)
	{
		AudioManager.INSTANCE.audioMgr.volume = 1;

		// Together with the Min below, this clamps count to 2 through 5: 0 becomes 2 and 7 becomes
		// 5.
		count = Mathf.Max(2,count);

		MenuDailyReward.VideoAvailableTimes--;

		count = Mathf.Min(5,count);

		Debug.Log("Watch End " + count);

		if (type == 0)
		{
			MessageBox.INSTANCE.ShowWithMsg(100, 0, 0, 0, "energypackS,1");
		}
		else
		{
			MessageBox.INSTANCE.ShowWithMsg(100, 0, 0, 0, "gold," + count);
		}

		Profile.dailyVideoCount+=1;
		Profile.UpdateDailyTask();
		
		Menu.INSTANCE.mDailyTask.ResetTasks();
	}

	public void OnApplicationPause (bool isPause)
	{
		if (AudioManager.INSTANCE == null || AudioManager.INSTANCE.audioMgr == null)
			return;

		if (isPause)
		{
			// Muted while paused; VideoWatchEnd also restores volume after a video.
			AudioManager.INSTANCE.audioMgr.volume =0;
		}else
		{
			AudioManager.INSTANCE.audioMgr.volume =1;
		}
	}


	public void VideoCallback()
	{
		VideoWatchEnd (2);
	}




	public void ShowForCashes()
	{
		Debug.Log("+++ show for cashes");
		// This only registers the cash callback and does not play a video itself.
		AdVedioCallBack.Instance.SetCallback(new Action(VideoCashCallback));
	}

	public void VideoCashCallback()
	{
		Profile.UpdateCash (CashCount);
		Adunion4Unity.Instance.Toast("Congratulations on the double reward!");
		Adunion4Unity.Instance.HiddenVideoIcon();
	}
}
