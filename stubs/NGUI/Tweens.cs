// Stand-in for the NGUI tweens: UITweener and TweenScale, TweenUIPanel (panel alpha) and
// TweenUIAlpha (sprite alpha). A tween waits for Play, runs over its duration after its delay, and
// when it ends sends callWhenFinished to eventReceiver by name.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public float delay;
	/// <summary>
	/// How many times the value swings past its end while it settles; 0 for none.
	/// </summary>
	public float dampShakTimes;
	public GameObject eventReceiver;
	public string callWhenFinished = string.Empty;

	float factor;
	float delayLeft;
	bool forward = true;

	protected UITweener()
	{
		enabled = false;
	}

	public void ResetStart()
	{
		delayLeft = delay;
	}

	public void ResetFactor()
	{
		factor = forward ? 0 : 1;
	}

	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	void Update()
	{
		if (delayLeft > 0)
		{
			delayLeft -= Time.unscaledDeltaTime;
			return;
		}
		float step = duration > 0 ? Time.unscaledDeltaTime / duration : 1;
		factor = Mathf.Clamp01(factor + (forward ? step : -step));
		float f = factor;
		if (dampShakTimes > 0)
		{
			f = 1 - (1 - f) * Mathf.Cos(2 * Mathf.PI * dampShakTimes * f);
		}
		Sample(f);
		if (factor == (forward ? 1 : 0))
		{
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			{
				eventReceiver.SendMessage(callWhenFinished);
			}
		}
	}

	protected abstract void Sample(float f);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float f)
	{
		transform.localScale = from + (to - from) * f;
	}
}

public class TweenUIPanel : UITweener
{
	public float from;
	public float to = 1;

	protected override void Sample(float f)
	{
		GetComponent<UIPanel>().alpha = from + (to - from) * f;
	}
}

public class TweenUIAlpha : UITweener
{
	public float from;
	public float to = 1;

	protected override void Sample(float f)
	{
		GetComponent<UIWidget>().alpha = from + (to - from) * f;
	}
}
