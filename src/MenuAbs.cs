using System;
using UnityEngine;

/// <summary>
/// A popup menu. Menu hands on showEndDelegate, which the popup runs when its show ends.
/// </summary>
public abstract class MenuAbs : MonoBehaviour
{
	public Action<MenuAbs> showEndDelegate;

	public abstract int TAG { get; }

	public abstract void Show();

	public abstract void Hide();

	public abstract void BackClick();
}
