/*
 * One achievement row. Refresh compares the Profile counter for achiveType with achiveCount to set
 * isReached and percent, SetChecked shows or hides the check mark, and Click passes the item to
 * checkItemDelegate when one is set.
 */
using System;
using UnityEngine;

public class MenuAchivementItem : MonoBehaviour
{
	public int achiveIndex;
	public int achiveType;
	public int achiveCount;
	public int achiveScore;
	public string achiveID = string.Empty;

	public GameObject checkedObj;

	[HideInInspector]
	public bool isReached;
	[HideInInspector]
	public float percent;

	public Action<MenuAchivementItem> checkItemDelegate;

	/// <summary>
	/// Progress is the profile's counter for this type against achiveCount: 30 of 80 gives 0.375.
	/// </summary>
	public void Refresh()
	{
		// achiveType has to be a valid index into Profile.achivCounts.
		int progress = Profile.achivCounts[achiveType];
		isReached = progress >= achiveCount;
		// The float cast keeps the fraction, so 30 of 80 gives 0.375 rather than 0, and Min caps
		// it, so 120 of 100 gives 1.
		percent = Mathf.Min(1f, (float)progress / achiveCount);
	}

	public void SetChecked(bool isChecked)
	{
		checkedObj.SetActive(isChecked);
	}

	public void Click()
	{
		if (checkItemDelegate != null)
		{
			checkItemDelegate(this);
		}
	}
}
