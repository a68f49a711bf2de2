public class Constants
{
	/// <summary>
	/// 0 Android, 1 iPhone 4, 2 iPhone 5, 3 iPad.
	/// </summary>
	public static int Platform = 0;

	public static bool isTutorial = false;
}
