/// <summary>
/// Gun names grouped by class; each is a key in ProfileGunData's score table.
/// </summary>
public class ProfileGunConfigs
{
	public static string[] PistolArray = new string[] { "M1911", "Revolver", "Desert" };
	public static string[] ARifleArray = new string[] { "AK47", "M4", "Ghost" };
	public static string[] ShotgunArray = new string[] { "Pump", "Xmas1300" };
}
