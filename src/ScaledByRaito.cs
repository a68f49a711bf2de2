/*
 * Scales the object uniformly once at Awake by the screen aspect divided by 1.775; a 1.5 aspect
 * gives about 0.845.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScaledByRaito : MonoBehaviour {

	private const float startRatio = 1.775f;

	void Awake()
	{	
		ResetScale();
	}
	
	void Update () {
	}
		
	void ResetScale()
	{
		float currentRaito = (float)Screen.width/(float)Screen.height;		
		float scale = (currentRaito / startRatio);
		transform.localScale = new Vector3(scale,scale,scale);
	}
	
}
