public class MenuBottomArsenalWeapon : MenuPart
{
	public UILabel label;

	/// <summary>
	/// Shows the list with the selected weapon marked.
	/// </summary>
	public void SetWeapons(string[] weaponNames, int index)
	{
		label.text = MenuBottomArsenalItem.Mark(weaponNames, index);
	}
}
