/*
 * Holds two fonts and gives a label font3 when Profile.Language is "Korean" and font4 otherwise;
 * Awake keeps the instance in INSTANCE.
 */
using UnityEngine;

public class FontData : MonoBehaviour
{
	public static FontData INSTANCE;

	public UIFont font3;
	public UIFont font4;

	void Awake()
	{
		INSTANCE = this;
	}

	public void SetLabel(UILabel label)
	{
		if (Profile.Language.Equals("Korean"))
		{
			label.font = font3;
		}
		else
		{
			label.font = font4;
		}
	}
}
