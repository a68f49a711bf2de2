/*
 * Scales x and y by Screen.width over startWidth, recomputed whenever the width changes; a
 * 568-pixel width gives 0.5.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScaledByWidth : MonoBehaviour {
	
	public float startWidth = 1136f;
	public float nowWidth;

	void OnEnable ()
	{
		nowWidth = Screen.width;
		transform.localScale = new Vector3(nowWidth / startWidth,nowWidth/startWidth,1);
	}

	void Update () {
		if (Screen.width != nowWidth)
		{
			nowWidth = Screen.width;
			transform.localScale = new Vector3(nowWidth/startWidth,nowWidth/startWidth,1);
		}
	}
}
