/*
 * Fills a UILabel with the text for its key in Profile.Language, uppercased if isUpper is set. It
 * picks a font depending on whether the language is Korean. It then shrinks the label relative to
 * the scale it had when first seen.
 */
using UnityEngine;

public class LocalizeSelf : MonoBehaviour {

	public string key = string.Empty;
	public UILabel normalLabel;
	public bool isUpper = false;

	/// <summary>
	/// The original scale is captured only once, so repeated ResetLanguage calls scale from it
	/// instead of compounding the shrink.
	/// </summary>
	private bool isScaleSeted = false;
	private Vector3 oScales = Vector3.one;

	public bool specScale = true;

	void Awake()
	{
		if (isScaleSeted == false){
			oScales = normalLabel.transform.localScale;
			isScaleSeted = true;
		}
		ResetLanguage();
	}

	public void ResetLanguage()
	{
		if (isScaleSeted == false){
			oScales = normalLabel.transform.localScale;
			isScaleSeted = true;
		}
		if (isUpper){
			normalLabel.text = LocalizationResources.GetWord(key,Profile.Language).ToUpper();
		}
		else{
			normalLabel.text = LocalizationResources.GetWord(key,Profile.Language);
		}

		if(Profile.Language.Equals("Korean"))
		{
			normalLabel.font = FontData.INSTANCE.font3;
		}
		else
		{
			normalLabel.font = FontData.INSTANCE.font4;
		}


		// With specScale off, Russian gets the same factors as every other language.
		if (specScale)
		{
			if (Profile.Language.Equals("Russian"))
			{
				// An original scale of (100,50,1) becomes (70,42.5,1) here and (85,45,1) in the
				// other branches; z is always reset to 1.
				normalLabel.transform.localScale =new Vector3(oScales.x * 0.7f,oScales.y * 0.85f,1);
			}
			else
			{
				normalLabel.transform.localScale =new Vector3(oScales.x * 0.85f,oScales.y * 0.9f,1);
			}
		}
		else
		{
			normalLabel.transform.localScale =new Vector3(oScales.x * 0.85f,oScales.y * 0.9f,1);
		}
	}
}
