public class MenuBottomArsenalItem : MenuPart
{
	public UILabel label;

	public void SetItems(string[] itemNames, int index)
	{
		label.text = Mark(itemNames, index);
	}

	/// <summary>
	/// Joins the names with the one at index in brackets: "a [b] c".
	/// </summary>
	public static string Mark(string[] names, int index)
	{
		string[] marked = (string[])names.Clone();
		marked[index] = "[" + marked[index] + "]";
		return string.Join(" ", marked);
	}
}
