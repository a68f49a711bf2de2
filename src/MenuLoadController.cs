using UnityEngine;

/// <summary>
/// The loading ring shows while any load is pending.
/// </summary>
public class MenuLoadController : MonoBehaviour
{
	public MenuFirstpageCircle loadingCircle;

	private int loaderCount = 0;

	public void AddLoader()
	{
		loaderCount++;
		loadingCircle.Show();
	}

	public void RemoveLoader()
	{
		loaderCount = Mathf.Max(0, loaderCount - 1);
		if (loaderCount == 0)
		{
			loadingCircle.Hide();
		}
	}
}
