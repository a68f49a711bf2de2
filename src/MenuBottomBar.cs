/// <summary>
/// Holds the five parts of the bottom bar that Scene builds under it, and adds no behaviour of its
/// own to MenuPart.
/// </summary>
public class MenuBottomBar : MenuPart
{
	public MenuBottomWeaponTypeBar bWeaponTypeBar;
	public MenuPart bFirstpage;
	public MenuBottomArsenalWeapon bArsenalWeapon;
	public MenuPart bMain;
	public MenuBottomArsenalItem bArsenalItem;
}
