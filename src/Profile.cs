/*
 * Callers change the static fields directly and then call an Update method to persist them;
 * MessageBox, for one, adds rewards and then calls UpdateBase and UpdateItemAll. Booleans are
 * stored as 1 or 0. Items, stages and achievement claims are gathered from ProfileItemConfigs,
 * ProfileStgData and achivRewardState, one key per entry.
 */
using UnityEngine;

/// <summary>
/// The player's state; each Update method saves the part it names to PlayerPrefs.
/// </summary>
public class Profile
{
	public static bool isUserTester = false;
	/// <summary>
	/// A fresh GUID, 32 hex digits without dashes, each time the class initializes; UpdateBase
	/// stores it under userID.
	/// </summary>
	public static string userID = System.Guid.NewGuid().ToString("N");
	/// <summary>
	/// Language is not among the values UpdateBase writes.
	/// </summary>
	public static string Language = LocalizationResources.GetSystemLanguage();

	public static string Gun1Name = "M1911";
	public static string Gun2Name = string.Empty;

	public static int cash = 0;
	public static int gold = 0;
	public static int silver = 0;

	public static int finishRightNowCount = 0;
	public static bool isUserBuy = false;
	public static bool isUserBuyGold = false;
	public static bool isRated = false;

	public static int dailyOfferwallCount = 0;
	public static int dailyVideoCount = 0;

	/// <summary>
	/// Progress for each achievement type, such as zombies killed for type 0.
	/// </summary>
	public static int[] achivCounts = new int[11];

	/// <summary>
	/// [index, type]: 1 once the reward is claimed.
	/// </summary>
	public static int[,] achivRewardState = new int[3, 11];

	public static void UpdateBase()
	{
		PlayerPrefs.SetInt("isUserTester", isUserTester ? 1 : 0);
		PlayerPrefs.SetString("userID", userID);
		PlayerPrefs.SetString("Gun1Name", Gun1Name);
		PlayerPrefs.SetString("Gun2Name", Gun2Name);
		PlayerPrefs.SetInt("cash", cash);
		PlayerPrefs.SetInt("gold", gold);
		PlayerPrefs.SetInt("silver", silver);
		PlayerPrefs.SetInt("finishRightNowCount", finishRightNowCount);
		PlayerPrefs.SetInt("isUserBuy", isUserBuy ? 1 : 0);
		PlayerPrefs.SetInt("isUserBuyGold", isUserBuyGold ? 1 : 0);
		PlayerPrefs.SetInt("isRated", isRated ? 1 : 0);
	}

	/// <summary>
	/// Adds count, so a negative count lowers cash, and saves only the cash key, unlike UpdateBase.
	/// </summary>
	public static void UpdateCash(int count)
	{
		cash += count;
		PlayerPrefs.SetInt("cash", cash);
	}

	public static void UpdateItemAll()
	{
		foreach (string name in ProfileItemConfigs.GetItemNameArray())
		{
			// One key per configured item, such as item_grenade, holding its current count.
			PlayerPrefs.SetInt("item_" + name, ProfileItemConfigs.GetItemData(name).count);
		}
	}

	/// <summary>
	/// Each stage is saved as "locked,main,boss,moneyEasy,moneyHard,weaponLearn".
	/// </summary>
	public static void UpdateStgAll()
	{
		PlayerPrefs.SetInt("currentBlock", ProfileStgData.currentBlock);
		PlayerPrefs.SetInt("sniperMissionIndex", ProfileStgData.sniperMissionIndex);
		for (int i = 0; i < ProfileStgData.StageCount; i++)
		{
			ProfileStgData data = ProfileStgData.GetStgData(i);
			// Example: an unlocked stage 2 with main mission 3 and the others 0 is saved under
			// stg2 as "0,3,0,0,0,0".
			PlayerPrefs.SetString("stg" + i, (data.isLocked ? 1 : 0) + "," + data.mainMissionIndex + "," + data.bossMissionIndex + ","
				+ data.moneyEasyMissionIndex + "," + data.moneyHardMissionIndex + "," + data.weaponLearnMissionIndex);
		}
	}

	public static void UpdateAchivStateAll()
	{
		for (int i = 0; i < achivRewardState.GetLength(0); i++)
		{
			for (int t = 0; t < achivRewardState.GetLength(1); t++)
			{
				// 33 keys for the 3 by 11 array, from achiv_0_0 to achiv_2_10.
				PlayerPrefs.SetInt("achiv_" + i + "_" + t, achivRewardState[i, t]);
			}
		}
	}

	public static void UpdateDailyTask()
	{
		PlayerPrefs.SetInt("dailyVideoCount", dailyVideoCount);
		PlayerPrefs.SetInt("dailyOfferwallCount", dailyOfferwallCount);
	}
}
