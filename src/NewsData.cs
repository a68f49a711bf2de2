public class NewsData
{
	public string URL = string.Empty;
	public string TITLE = string.Empty;
	public string CONTENT = string.Empty;
	public string IMG = string.Empty;

	/// <summary>
	/// Only an item with a URL leads anywhere when tapped.
	/// </summary>
	public bool CanGo()
	{
		return !string.IsNullOrEmpty(URL);
	}
}
