/// <summary>
/// Shows one item as its name and its count from ProfileItemConfigs, so a count of 3 gives "name
/// x3".
/// </summary>
public class MenuArsenalItem : MenuPart
{
	public UILabel itemLabel;

	public void ShowItem(string itemName)
	{
		itemLabel.text = itemName + " x" + ProfileItemConfigs.GetItemData(itemName).count;
	}
}
