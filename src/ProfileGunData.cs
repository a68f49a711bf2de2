using System.Collections.Generic;

public class ProfileGunData
{
	private static Dictionary<string, int> scores = new Dictionary<string, int>()
	{
		{ "M1911", 120 }, { "Revolver", 180 }, { "Desert", 240 },
		{ "AK47", 320 }, { "M4", 360 }, { "Ghost", 480 },
		{ "Pump", 300 }, { "Xmas1300", 520 }
	};

	/// <summary>
	/// The gun's power; 0 for a name that is not a gun.
	/// </summary>
	public static int GetScore(string name)
	{
		int score;
		scores.TryGetValue(name, out score);
		return score;
	}
}
