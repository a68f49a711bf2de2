/*
 * Spins and fades a loading ring: Show activates it, spins fast and fades in; Hide spins slowly
 * and fades out, then HideEnd deactivates it.
 */
using UnityEngine;

public class MenuFirstpageCircle : MonoBehaviour {
	
	private const float fastSpeed = 600f;
	private const float slowSpeed = 150f;

	public UISprite sprite;
	public TweenUIAlpha alphaTweener;
	private float speed = slowSpeed;
	
	void Update () {
		// Unscaled time keeps it turning when timeScale is 0; at 600 degrees per second a 1/60 s
		// frame adds 10 degrees.
		transform.localEulerAngles += new Vector3(0, 0, speed * Time.unscaledDeltaTime);	
	}
	
	public void Show() {
		gameObject.SetActive(true);
		speed = fastSpeed;

		alphaTweener.from = 0;
		alphaTweener.to = 0.392f;
		// Clears a HideEnd callback left by Hide so the fade-in does not deactivate the ring.
		alphaTweener.callWhenFinished = string.Empty;
		alphaTweener.ResetFactor();
		alphaTweener.ResetStart();
		alphaTweener.Play(true);
	}
	public void Hide() {
		speed = slowSpeed;
		// Starting from the current alpha avoids a jump when Hide interrupts a fade-in.
		alphaTweener.from = sprite.alpha;
		alphaTweener.to = 0;
		alphaTweener.delay = 0;
		alphaTweener.ResetFactor();
		alphaTweener.ResetStart();
		alphaTweener.eventReceiver = gameObject;
		alphaTweener.callWhenFinished = "HideEnd";
		alphaTweener.Play(true);
	}
	
	public void SetVisible(bool isVisible) {
		gameObject.SetActive(isVisible);
	}
	public void HideEnd() {
		gameObject.SetActive(false);
	}
}
