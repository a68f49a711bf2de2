using UnityEngine;

/// <summary>
/// A part of the menu that Show and Hide turn on and off.
/// </summary>
public class MenuPart : MonoBehaviour
{
	public virtual void Show()
	{
		gameObject.SetActive(true);
	}

	public virtual void Hide()
	{
		gameObject.SetActive(false);
	}
}
