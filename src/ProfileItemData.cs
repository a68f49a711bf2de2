/// <summary>
/// An item's name and held count, which starts at zero.
/// </summary>
public class ProfileItemData
{
	public string name;
	public int count;

	public ProfileItemData(string name)
	{
		this.name = name;
	}
}
