/// <summary>
/// Fixed reward table for achievements, searched by achievement index and type.
/// </summary>
public class ProfileAchiveRewardDatas
{
	/// <summary>
	/// Six entries: type 0 has indices 0 to 2, type 1 has 0 and 1, and type 9 has only 0. Any other
	/// pair, such as index 0 of type 2, yields null.
	/// </summary>
	private static ProfileAchiveRewardData[] datas = new ProfileAchiveRewardData[]
	{
		new ProfileAchiveRewardData(0, 0, "gold", 5, "cash", 1000, "grenade", 2),
		new ProfileAchiveRewardData(1, 0, "gold", 10, "cash", 3000, "boxsilver", 1),
		new ProfileAchiveRewardData(2, 0, "gold", 20, "cash", 8000, "boxgold", 1),
		new ProfileAchiveRewardData(0, 1, "gold", 5, "silver", 50, "ammobox", 2),
		new ProfileAchiveRewardData(1, 1, "gold", 10, "silver", 150, "inject", 2),
		new ProfileAchiveRewardData(0, 9, "gold", 5, "cash", 2000, "bloodbox", 2)
	};

	/// <summary>
	/// Null when the achievement has no reward.
	/// </summary>
	public static ProfileAchiveRewardData GetRewardData(int index, int type)
	{
		// Linear scan; a duplicated pair would only ever return its first entry.
		foreach (ProfileAchiveRewardData data in datas)
		{
			if (data.achiveIndex == index && data.achiveType == type)
			{
				return data;
			}
		}
		return null;
	}
}
