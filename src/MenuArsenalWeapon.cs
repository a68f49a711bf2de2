public class MenuArsenalWeapon : MenuPart
{
	public UILabel weaponLabel;

	private string[] weaponArray = new string[0];

	public void SetWeaponArray(string[] weaponArray)
	{
		this.weaponArray = weaponArray;
	}

	/// <summary>
	/// Shows the first weapon of the array.
	/// </summary>
	public override void Show()
	{
		Show(weaponArray[0]);
	}

	public void Show(string weaponName)
	{
		base.Show();
		weaponLabel.text = weaponName;
	}
}
