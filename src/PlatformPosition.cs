/*
 * Sets the local position once at Awake from Constants.Platform. Platforms 0 and 2 share ip5, 1
 * uses ip4 and 3 uses ipad; any other value leaves the position as it is.
 */
using UnityEngine;

public class PlatformPosition : MonoBehaviour {
	
	public Vector3 ip4;
	public Vector3 ip5;
	public Vector3 ipad;
	
	void Awake () {	
		switch(Constants.Platform)
		{
		case 0:
			transform.localPosition = ip5;
			break;
		case 1:
			transform.localPosition = ip4;
			break;
		case 2:
			transform.localPosition = ip5;
			break;
		case 3:
			transform.localPosition = ipad;
			break;
		}
	}
}
