/*
 * Runs the main menu. Start marks the scene, makes the placement and banner calls and signs in
 * through Social.localUser; every enable starts CheckAdLoad, which waits for TapdaqManager's
 * main-menu ad before hiding the waiting background and showing it. The play, leaderboard and
 * achievements buttons hide that ad before opening their screens.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {

	public GameObject StorePrefab;
	public GameObject SigIn_Btn;
	public GameObject LevelSelectScreen;
	public GameObject waitingBG;

	void Start () {
		Constants.Current_Scene = Constants.Android_Scene.MENU;
        AdManager.ShowPHContent(AdManager.PH_MAINMENU);
		AdManager.ShowAdmobBanner();
		OnLoginPressed();
		// OnLoginPressed has already started one Authenticate call; with a stored login a second
		// follows with OnAuthCB, whose success path does the same work.
		if(PreferenceManager.HasLogIn){
			Social.localUser.Authenticate(OnAuthCB);
		}

		if(Constants.backToMainMenu){
		}else{
			Debug.Log("false");
		}
	}

	void Update () {

	}



	public void hideTapdaqAd(){

		FindObjectOfType<TapdaqManager>().HideMainMenuAd();

	}

	void showTapdaqAd(){
		
		FindObjectOfType<TapdaqManager>().showMainMenu();
	}
	IEnumerator CheckAdLoad(){

		// Polls once a second while the ad is not loaded and still available, for at most 7 waits:
		// an available ad that never loads is shown after about 7 seconds, and an unavailable one
		// skips the wait. Each check calls FindObjectOfType, so a TapdaqManager has to be in the
		// scene.
		int count = 0;
		while(!(FindObjectOfType<TapdaqManager>().getIsMainMenuAdLoaded()) && count < 7 && FindObjectOfType<TapdaqManager>().isAdAvailable){


			yield return new WaitForSeconds(1);
			count++;
		}
		waitingBG.SetActive(false);

        showTapdaqAd();
	}

	public void OnPlayButtonPressed(){

		
		hideTapdaqAd();
		Constants.LevelSwitchFromMenu = true;
		LevelSelectScreen.SetActive(true);
	}

	public void OnStoreButtonPressed(){
		Constants.StoreFromMenu = true;
		Constants.Current_Scene = Constants.Android_Scene.STORE;
		StorePrefab.SetActive(true);
	}

	public void OnLoginPressed(){

		Social.localUser.Authenticate ((bool success) => {
			if (success){
				Debug.Log ("Log In successfull with google play games");
				PreferenceManager.HasLogIn=true;
				Social.LoadAchievements(OnLoadAC);
				SigIn_Btn.SetActive(false);
			}
			else{
				Debug.Log ("Failed to sign in with Google Play Games.");
			}
		});
	}

//当Login 触发时调用此方法
	private void OnAuthCB(bool result) {
		Debug.Log ("GPGUI: Got Login Response: " + result);
		if(result){
			PreferenceManager.HasLogIn=true;
			Social.LoadAchievements(OnLoadAC);
			SigIn_Btn.SetActive(false);
		}

	}
	public void OnLoadAC(UnityEngine.SocialPlatforms.IAchievement[] achievements) {
		Debug.Log("GPGUI: Loaded Achievements: " + achievements.Length);
	}
	public void OnLeaderBoardPressed(){

		hideTapdaqAd();
		PlayServicesManager.ShowLeaderboard();
	}
	public void OnAchievementsPressed(){

		hideTapdaqAd();
		PlayServicesManager.ShowAchievement();
	}
	void OnEnable(){
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		StartCoroutine(CheckAdLoad());
	}
}
