/*
 * Shows the info header for a selected weapon: non-guns get a localized title, guns get their name
 * plus a localized power line with a score, placed just right of the title.
 */
using UnityEngine;

public class MenuFirstpageInfo : MonoBehaviour {
	public TweenUIPanel panelTweener;

	public UILabel titleLabel;
	public UILabel powerLabel;

	public GameObject changeBtnObj;
	
	private bool isGun = true;
	private string weaponName = string.Empty;
	
	public void SetInfo(string name, bool isGun) {
		gameObject.SetActive(true);
		
		weaponName = name;
		this.isGun = isGun;
		if (!isGun) {
			titleLabel.text = LocalizationResources.GetWord(name, Profile.Language).ToUpper();
			FontData.INSTANCE.SetLabel(titleLabel);
			powerLabel.text = string.Empty;
		} else {
			titleLabel.text = weaponName.ToUpper();
			powerLabel.text = LocalizationResources.GetWord("26001", Profile.Language) + " [dddd00]" + ProfileGunData.GetScore(weaponName);
			FontData.INSTANCE.SetLabel(powerLabel);
			Vector3 pos = powerLabel.transform.localPosition;
			// Example: a title at x 0 with width 5 and scale 20 puts the power label at 0 + 100 +
			// 10 = 110.
			pos.x = titleLabel.transform.localPosition.x + titleLabel.relativeSize.x * titleLabel.transform.localScale.x + 10f;
			powerLabel.transform.localPosition = pos;
		}
	}
	
	public void HideInfo() {
		gameObject.SetActive(false);
	}

	public void ShowInfo() {
		// Restarts the panel tween from its start each time the info is shown.
		panelTweener.ResetFactor();
		panelTweener.ResetStart();
		panelTweener.Play(true);
		gameObject.SetActive(true);
	}
}
