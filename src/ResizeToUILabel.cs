/*
 * Each frame, including in the editor, resizes this object to fit the first active label, falling
 * back to label2, with fixed offsets added.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ResizeToUILabel : MonoBehaviour {
	
	public UILabel label;
	public UILabel label2;
	public float offsetX;
	public float offsetY;
	
	void Update () {
		
		if (label == null)
			return;
		
		if (label.gameObject.activeSelf)
		{
			// Scale times relativeSize gives the shown size: scale (20,20) with relativeSize (3,1)
			// and offsets (10,4) gives (70,24,1).
			Vector3 labelSize = new Vector3(label.transform.localScale.x * label.relativeSize.x,label.transform.localScale.y * label.relativeSize.y,1);
			
			transform.localScale = labelSize + new Vector3(offsetX,offsetY,0);			
		}
		else if (label2 != null && label2.gameObject.activeSelf)
		{
			Vector3 labelSize = new Vector3(label2.transform.localScale.x * label2.relativeSize.x,label2.transform.localScale.y * label2.relativeSize.y,1);
			
			transform.localScale = labelSize + new Vector3(offsetX,offsetY,0);			
		}
	}
}
