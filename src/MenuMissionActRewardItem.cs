/*
 * SetReward shows a reward as its type and then its count, so "Gold" and 50 give "Gold x50".
 */
using UnityEngine;

public class MenuMissionActRewardItem : MonoBehaviour
{
	public UILabel label;

	public void SetReward(string type, int info)
	{
		label.text = type + " x" + info;
	}
}
