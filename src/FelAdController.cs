/*
 * Keeps one ad and permission handler alive across scenes. The first instance subscribes to
 * Android permission results and destroys any later copies. If the results show that storage read
 * or write access was denied, it shows a localized English message box on the Android UI thread.
 * On Start it begins ad loading and then loads the ad settings.
 */
using UnityEngine;
using System;
using Lantevan.BannerAd;

public class FelAdController : MonoBehaviour {	
	
	public static FelAdController INSTANCE;

	static Action gw;

	void Awake(){
		if (INSTANCE == null)
		{
			INSTANCE = this;
			DontDestroyOnLoad(gameObject);
			
			// Only the surviving instance subscribes, so each permission result is handled once.
			AndroidSystem.onRequestPermissionEnd += OnRequstPermissionEnd;
		} else{
			Destroy(gameObject);
		}
	}

	void OnRequstPermissionEnd(int code,string permissions,string grants)
	{
		// Both lists are pipe-separated and matched by index: permissions "A|B" with grants "0|-1"
		// marks B as denied. The grants list must have at least as many entries as the permissions
		// list.
		string[] permission_array= permissions.Split ('|');
		string[] grant_array= grants.Split ('|'); 
		int length = permission_array.Length;
		bool isError = false;
		DebugUI.Log ("Permission1");
		for (int i=0;i<length;i++){
			if (permission_array[i].Equals("android.permission.WRITE_EXTERNAL_STORAGE") 
			    || permission_array[i].Equals("android.permission.READ_EXTERNAL_STORAGE")){		
				if (grant_array[i].Equals("-1")){
					DebugUI.Log ("Permission2:" + permission_array[i]);
					isError = true;
				}
			}
		}
		if (isError){	
			DebugUI.Log ("Permission3");
			AndroidUtil.RunOnUiThread (() => {
				string title = LocalizationResources.GetWord("81000","English");
				string msg = LocalizationResources.GetWord("81001","English");
				string okkey = LocalizationResources.GetWord("30033","English");
				
				DebugUI.Log ("Permission4");
				AndroidUtil.messagebox.CallStatic("Show",AndroidUtil.acitivity,title,msg,okkey);
				DebugUI.Log ("Permission5");
			});
		}
	}

	void Start()
	{
		LoadAd();
	}
			
	private void LoadAd()
	{		
		FTGameAdLoader.StartLoad (3);

		FTAdGlobalSetting.LoadSetting();
	}
}
