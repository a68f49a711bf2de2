/*
 * Sets the local scale once at Awake from Constants.Platform. Platforms 0 and 2 use ip5, 1 uses
 * ip4 and 3 uses ipad. Other values keep the current scale.
 */
using UnityEngine;

public class PlatformScale : MonoBehaviour {
	
	public Vector3 ip4 = Vector3.one;
	public Vector3 ip5 = Vector3.one;
	public Vector3 ipad = Vector3.one;	
	
	void Awake () {	
		switch(Constants.Platform)
		{
		case 0:
			transform.localScale = ip5;
			break;
		case 1:
			transform.localScale = ip4;
			break;
		case 2:
			transform.localScale = ip5;
			break;
		case 3:
			transform.localScale = ipad;
			break;
		}
	}
}
