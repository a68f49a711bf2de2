/*
 * Drives a gun slot on the first page: ShowWeapon picks equipped or unequipped, loads the gun
 * image through its loader and sets isLoadOK once the slot is settled. A checked slot passes
 * itself to the first page through SetGun when loading ends or on click; an unequipped slot's
 * click opens the arsenal on pistols.
 */
using UnityEngine;

public class MenuFirstpageGun : MonoBehaviour {
	public UILabel titleLabel;
	public UITexture gunTexture;
	public GameObject addInfoObj;
	public GameObject normalSpriteObj;
	public GameObject selectedSpriteObj;
	public MenuFirstpageCircle loadingCircle;
	
	[HideInInspector]
	public MenuWeaponLoader weaponLoader;
	[HideInInspector]
	public string weaponName = string.Empty;
	public bool isLoadOK = false;
	[HideInInspector]
	public bool isEquiped = false;
	[HideInInspector]
	public bool isChecked = false;
	
	public void ShowWeapon(string name) {
		// Stays false while a load is running; set true at once for an unequipped slot or in
		// InstantiateEnd.
		isLoadOK = false;
		gunTexture.gameObject.SetActive(false);
		weaponName = name;
		
		if (weaponName == null || weaponName.Equals(string.Empty)) {
			isEquiped = false;
		} else {
			weaponLoader = MenuWeaponLoader.GetLoader(weaponName);
			if (weaponLoader.shouldDownload) {
				// A gun still needing a download is also removed from the profile, not just shown
				// as empty.
				UnequipWeapon(weaponName);
				isEquiped = false;
			} else {
				isEquiped = true;
			}
		}
		
		if (!isEquiped) {
			titleLabel.text = string.Empty;
			addInfoObj.SetActive(true);
			loadingCircle.SetVisible(false);
			isLoadOK = true;
		} else {
			titleLabel.text = weaponName.ToUpper();
			addInfoObj.SetActive(false);
			loadingCircle.Show();
			
			
			weaponLoader.loadFailedDelegate = LoadFailed;
			weaponLoader.loadEndDelegate = LoadEnd;
			weaponLoader.instantiateEndDelegate = InstantiateEnd;
			weaponLoader.Load();
		}
	}
	
	private void UnequipWeapon(string name) {
		// Only the first matching slot is cleared; Gun2Name is left alone when Gun1Name matches.
		if (Profile.Gun1Name.Equals(name)) {
			Profile.Gun1Name = string.Empty;
		} else if (Profile.Gun2Name.Equals(name)) {
			Profile.Gun2Name = string.Empty;
		}
	}
	
	public void SetChecked(bool isChecked) {
		this.isChecked = isChecked;
		if (isChecked) {
			normalSpriteObj.SetActive(false);
			selectedSpriteObj.SetActive(true);
			titleLabel.color = Color.white;
		} else {
			normalSpriteObj.SetActive(true);
			selectedSpriteObj.SetActive(false);
			titleLabel.color = new Color(0.65f, 0.65f, 0.65f);
		}
	}
	
	public void Hide() {
		if (weaponLoader != null) {
			weaponLoader.DestroyWeapon();
		}
	}
	
	private void LoadFailed(MenuWeaponLoader loader) {
		Debug.Log(loader.failedError);
		
		loader.ReleaseAndDestroyWeapon();
		ShowWeapon(string.Empty);
	}
	private void LoadEnd(MenuWeaponLoader loader) {
		loader.StartInstantiateDelay();
	}

	private void InstantiateEnd(MenuWeaponLoader loader) {
		loadingCircle.Hide();
		gunTexture.gameObject.SetActive(true);
		gunTexture.mainTexture = loader.uit;
		gunTexture.MakePixelPerfect();
		// A slot checked before loading finished registers itself now that the texture exists.
		if (isEquiped && isChecked) {
			Menu.INSTANCE.mFirstpage.SetGun(this);
		}
		isLoadOK = true;
	}
	
	public void Click() {
		if (isEquiped) {
			// Requires a loaded instance, so only a gun whose instance exists is passed to the
			// first page.
			if (!isChecked && weaponLoader != null && weaponLoader.weaponInstance != null) {
				Menu.INSTANCE.mFirstpage.SetGun(this);
			}
		} else {
			// Opens the arsenal with the pistol list and weapon type index 0, swapping the first
			// page and bottom bar views.
			Menu.INSTANCE.mArsenalWeapon.SetWeaponArray(ProfileGunConfigs.PistolArray);
			Menu.INSTANCE.mBottomBar.bWeaponTypeBar.SetCheck(0);
			Menu.INSTANCE.mBottomBar.bWeaponTypeBar.Show();
			
			Menu.INSTANCE.mFirstpage.Hide();
			Menu.INSTANCE.mArsenalWeapon.Show();
			Menu.INSTANCE.mBg.Show();
			Menu.INSTANCE.mBottomBar.bFirstpage.Hide();
			Menu.INSTANCE.mBottomBar.bArsenalWeapon.Show();
		}
		
		AudioManager.INSTANCE.Play("UI/tab");
	}
}
