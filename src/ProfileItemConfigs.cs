/*
 * Keeps the fixed list of item names and, on the first GetItemData call, one ProfileItemData per
 * name. Later calls return those same objects, so counts added through them persist for
 * Profile.UpdateItemAll to save. GetItemIndex gives a name's position in the list, or -1.
 */
using System;
using System.Collections.Generic;

public class ProfileItemConfigs
{
	private static string[] itemNames = new string[] { "energypackS", "energypackB", "boxcopper", "boxsilver", "boxgold", "grenade", "bloodbox", "ammobox", "inject", "bullet", "socks", "mooncake" };

	private static Dictionary<string, ProfileItemData> datas;

	/// <summary>
	/// Null for a name that is not an item.
	/// </summary>
	public static ProfileItemData GetItemData(string name)
	{
		if (datas == null)
		{
			datas = new Dictionary<string, ProfileItemData>();
			foreach (string itemName in itemNames)
			{
				datas.Add(itemName, new ProfileItemData(itemName));
			}
		}
		ProfileItemData data;
		datas.TryGetValue(name, out data);
		return data;
	}

	public static string[] GetItemNameArray()
	{
		return itemNames;
	}

	public static int GetItemIndex(string name)
	{
		return Array.IndexOf(itemNames, name);
	}
}
