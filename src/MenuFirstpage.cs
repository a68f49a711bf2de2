public class MenuFirstpage : MenuPart
{
	public MenuFirstpageGun[] guns;
	public MenuFirstpageInfo info;

	/// <summary>
	/// Checks that gun's slot, unchecks the others and shows its info.
	/// </summary>
	public void SetGun(MenuFirstpageGun gun)
	{
		for (int i = 0; i < guns.Length; i++)
		{
			guns[i].SetChecked(guns[i] == gun);
		}
		info.SetInfo(gun.weaponName, true);
	}
}
