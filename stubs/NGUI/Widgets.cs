// Stand-in for the NGUI widget kit: UIWidget, UILabel, UISprite, UITexture, UIPanel, UIFont and
// SpringPanel, with only what the game's scripts call. Nothing is drawn.
using System.Text.RegularExpressions;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
	public UIFont font;

	/// <summary>
	/// The text's size in characters: its widest line by its line count, colour codes such as
	/// [dddd00] left out.
	/// </summary>
	public Vector2 relativeSize
	{
		get
		{
			string[] lines = Regex.Replace(text, @"\[([0-9a-fA-F]{6}|-)\]", string.Empty).Split('\n');
			int widest = 0;
			foreach (string line in lines)
			{
				widest = Mathf.Max(widest, line.Length);
			}
			return new Vector2(widest, lines.Length);
		}
	}
}

public class UISprite : UIWidget
{
	public float fillAmount = 1;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;

	/// <summary>
	/// Scales the widget to the texture's size in pixels.
	/// </summary>
	public void MakePixelPerfect()
	{
		if (mainTexture != null)
		{
			transform.localScale = new Vector3(mainTexture.width, mainTexture.height, 1);
		}
	}
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
	public Vector4 clipRange;
}

public class UIFont : MonoBehaviour
{
}

/// <summary>
/// Eases its object towards target, faster with more strength, and turns itself off there.
/// </summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10;

	void Update()
	{
		Vector3 pos = Vector3.Lerp(transform.localPosition, target, 1 - Mathf.Exp(-strength * Time.unscaledDeltaTime));
		Vector3 left = target - pos;
		if (left.x * left.x + left.y * left.y + left.z * left.z < 0.0001f)
		{
			pos = target;
			enabled = false;
		}
		transform.localPosition = pos;
	}
}
