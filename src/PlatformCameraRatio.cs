/*
 * Sets the camera aspect from Constants.Platform: 1, 2 and 3 give 1.5, 1.775 and 4:3, and any
 * other value leaves it unchanged.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class PlatformCameraRatio : MonoBehaviour {

	void Awake () {
		switch(Constants.Platform)
		{
		case 3:
			GetComponent<Camera>().aspect = 1.3333334f;
			break;
		case 1:
			GetComponent<Camera>().aspect = 1.5f;
			break;
		case 2:
			GetComponent<Camera>().aspect = 1.775f;
			break;
		}
	}
}
