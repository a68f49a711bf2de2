using UnityEngine;

public class OfferwallController : MonoBehaviour
{
	public static OfferwallController INSTANCE;

	/// <summary>
	/// The first instance is kept across scene loads and receives calls; later copies are destroyed.
	/// </summary>
	void Awake(){
		if (INSTANCE != null) {
			Destroy(gameObject);
			return;
		}
		INSTANCE = this;
		DontDestroyOnLoad(gameObject);
	}

	public void ShowSponsor()
	{
		FyberAd.INSTANCE.ShowOfferWall();
	}

	public void Spend(float count)
	{		
		Debug.Log("Offerwall End " + count);

		// The count is rounded, so 0.4 counts as a touch with no reward and 2.6 grants 3.
		int num = Mathf.RoundToInt(count);

		if (num <= 0) {
			CountlyController.recordEvent("Offerwall_Touch");
		} else {
			CountlyController.recordEvent ("Offerwall_Finish",num);
		}

		if (num <= 0)
			return;
		
		MessageBox.INSTANCE.ShowWithMsg (100, 0, 0, 0, "gold," + num);
		
		Profile.dailyOfferwallCount+=1;
		Profile.UpdateDailyTask();
		
		Menu.INSTANCE.mDailyTask.ResetTasks();
	}
}
