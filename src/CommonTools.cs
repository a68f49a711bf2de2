using System;

public class CommonTools
{
	/// <summary>
	/// 3725 seconds gives "01:02:05".
	/// </summary>
	public static string FormatTime(int seconds)
	{
		return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
	}

	/// <summary>
	/// Milliseconds since 1970-01-01 UTC, as Java counts them, in local time.
	/// </summary>
	public static DateTime FromJavaMillis(long millis)
	{
		return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(millis).ToLocalTime();
	}
}
