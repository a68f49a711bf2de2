/*
 * ResetTasks writes today's video and offerwall counts from Profile into the two labels.
 */
using UnityEngine;

public class MenuDailyTask : MonoBehaviour
{
	public UILabel videoLabel;
	public UILabel offerwallLabel;

	public void ResetTasks()
	{
		videoLabel.text = "Videos watched today: " + Profile.dailyVideoCount;
		offerwallLabel.text = "Offers finished today: " + Profile.dailyOfferwallCount;
	}
}
