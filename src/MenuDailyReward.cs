public class MenuDailyReward
{
	/// <summary>
	/// Rewarded videos left today; each one watched takes one.
	/// </summary>
	public static int VideoAvailableTimes = 5;
}
