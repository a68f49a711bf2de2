/*
 * Shows one equipment slot: an empty name, or a weapon whose loader still needs a download, shows
 * the unequipped state; otherwise the slot shows the name and a loading ring while the loader
 * loads, instantiates and places the weapon. A failed load falls back to the unequipped state.
 */
using UnityEngine;

public class MenuFirstpageEquipment : MonoBehaviour {
	
	public UILabel titleLabel;
	public GameObject addSpriteObj;
	public MenuFirstpageCircle loadingCircle;
	public Vector3 targetOffset;

	private MenuWeaponLoader weaponLoader;
	private string preWeaponName = string.Empty;
	private string weaponName = string.Empty;
	private bool isEquiped = false;

	private static Color equipedColor = new Color(1, 1, 1, 0.784f);
	private static Color unequipedColor = new Color(0.588f, 0.588f, 0.588f, 0.784f);
	
	public void ShowWeapon(string name) {
		preWeaponName = weaponName;
		weaponName = name;
		
		if (weaponName == null || weaponName.Equals(string.Empty)) {
			isEquiped = false;
		} else {
			weaponLoader = MenuWeaponLoader.GetLoader(weaponName);
			if (weaponLoader.shouldDownload) {
				isEquiped = false;
			} else {
				isEquiped = true;
			}
		}
		
		if (!isEquiped) {
			titleLabel.text = "UNEQUIPED";
			titleLabel.color = unequipedColor;
			addSpriteObj.SetActive(true);
			loadingCircle.SetVisible(false);
		} else {
			titleLabel.text = weaponName.ToUpper();
			titleLabel.color = equipedColor;
			addSpriteObj.SetActive(false);
			loadingCircle.Show();
			
			
			// Plain assignment replaces any earlier handlers, so the loader reports only to
			// whichever component wired it last.
			weaponLoader.loadFailedDelegate = LoadFailed;
			weaponLoader.loadEndDelegate = LoadEnd;
			weaponLoader.instantiateEndDelegate = InstantiateEnd;
			weaponLoader.Load();
		}
	}
	
	public void Hide() {
		// weaponLoader is not cleared for an empty name, so this still destroys the last loaded
		// weapon.
		if (weaponLoader != null) {
			weaponLoader.DestroyWeapon();
		}
	}
	
	private void LoadFailed(MenuWeaponLoader loader) {
		Debug.Log(loader.failedError);
		
		loader.ReleaseAndDestroyWeapon();
		// Redraws the slot as unequipped after the weapon is released.
		ShowWeapon(string.Empty);
	}
	private void LoadEnd(MenuWeaponLoader loader) {
		loader.StartInstantiate();
	}
	private void InstantiateEnd(MenuWeaponLoader loader) {
		loader.weaponInstance.transform.localPosition = loader.originPos + targetOffset;
		loader.weaponInstance.SetActive(true);
		loadingCircle.Hide();
	}
}
