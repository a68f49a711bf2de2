/// <summary>
/// Tabs for pistols, rifles and shotguns; the checked one is lit.
/// </summary>
public class MenuBottomWeaponTypeBar : MenuPart
{
	public UISprite[] tabs;

	public void SetCheck(int index)
	{
		for (int i = 0; i < tabs.Length; i++)
		{
			tabs[i].alpha = i == index ? 1 : 0.4f;
		}
	}
}
