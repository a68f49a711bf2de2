using System;

/// <summary>
/// The bundles that ship with the game, in Resources/Bundles.
/// </summary>
public class LocalBundleConfigs
{
	private static string[] localBundles = new string[] { "M1911", "AK47", "Pump", "mission0" };

	public static bool IsLocalBundle(string name)
	{
		return Array.IndexOf(localBundles, name) >= 0;
	}
}
