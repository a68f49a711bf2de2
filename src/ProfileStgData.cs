/// <summary>
/// Per-stage progress for twelve stages, built on the first GetStgData call, plus shared current
/// block and sniper mission. New stages start locked with every mission index zero.
/// </summary>
public class ProfileStgData
{
	public const int StageCount = 12;

	public static int currentBlock = 0;
	public static int sniperMissionIndex = 0;

	private static ProfileStgData[] stgDatas;

	public bool isLocked = true;
	public int mainMissionIndex;
	public int bossMissionIndex;
	public int moneyEasyMissionIndex;
	public int moneyHardMissionIndex;
	public int weaponLearnMissionIndex;

	public static ProfileStgData GetStgData(int index)
	{
		if (stgDatas == null)
		{
			stgDatas = new ProfileStgData[StageCount];
			for (int i = 0; i < StageCount; i++)
			{
				stgDatas[i] = new ProfileStgData();
			}
		}
		// An index outside 0 to 11 throws IndexOutOfRangeException.
		return stgDatas[index];
	}
}
