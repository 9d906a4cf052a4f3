/*
 * Runs the end-of-level results screen for both wins and failures, with Constants.isGameOver
 * selecting the failure branch. Enabling the object does the work: it hides the HUD, stops enemy
 * audio, starts a tween chain that slides in the stats panel and pulses each counter in turn,
 * fixes the medal and XP, fills the labels, credits coins and cash in setValues and may open the
 * rate-us prompt. The shared enemy counters in Constants are read by the medal, XP and score steps
 * and only then zeroed. The four buttons reset state, show an ad, and either load another scene
 * after a delay or, for Next, raise OnContinuePressed and hide the screen.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class LevelCompleteFailScript : MonoBehaviour {

	/// <summary>
	/// Raised by OnNext only when a handler is attached; LevelSwitchHandler subscribes while
	/// enabled and restarts the player from it.
	/// </summary>
	public static event System.Action OnContinuePressed;

    public RateUsScript rateUs;
	public HudScript hud;
	public PlayerScript player;
	
	public AudioSource failSound;
	public AudioSource completeSound;

	bool IslevelFail = true;
	private EnemySpawnManager spawnManager;

	int Cash = 200;
	int Coins = 3;
	int PlayerHealth = 100;
	int EnemyScore = 20;
	int TankScore =3;
	int HelicopterScore=2;

	public TextMesh CashText;
	public TextMesh CoinsText;
	public TextMesh PlayerHealthText;
	public TextMesh Plane1KillCount;
	public TextMesh Plane2KillCount;
	public TextMesh Plane3KillCount;
	public TextMesh Plane4KillCount;
	public TextMesh Plane5KillCount;
	public TextMesh Plane6KillCount;

	public GameObject WinText;
	public GameObject FailText;
	public GameObject btnRetry;
	public GameObject btnContinue;
	public GameObject MedalsRoot;
	public GameObject GoldMedal;
	public GameObject SilverMedal;
	public GameObject BrawnsMedal;
	Constants.Medals MEDAL;
	
	int counter;
	
	public tk2dCamera CameraLevelWinFail;
	public GameObject medalParent;
	public GameObject LevelSelectionPanel;
	public GameObject OtherRoot;
	public GameObject[] DestroySections;
	public GameObject[] DestroyText;
	public GameObject Home_Btn;
	public GameObject Continue_Btn;
	public GameObject Retry_Button;

	public GameObject MissionCount;
	public GameObject HeadshotCount;
	public GameObject ScoreCount;

	public GameObject CoinImage;
	public GameObject CashImage;
	public GameObject CoinValueText;
	public GameObject CashValueText;

	public GameObject StatsPanel;
	public GameObject RewardsPanel;

	public TextMesh txtLevel;
	public TextMesh txtHeadshots;
	public TextMesh txtScore;
	
	
	public float tweenTime = 0.5f;
	
	public float CountsAnimDuration = 0.2f;
	public float ObjectsAnimDuration = 0.2f;
    TopBarScript bar;
	void Start(){

	}

	void OnEnable(){
		hud.gameObject.SetActive(false);

		Constants.Current_Scene = Constants.Android_Scene.LEVELFAILCOMPLETE;
		stopAllEnemySounds();
		counter = 0;
		animateStats();
		// The medal is fixed here, before setValues reads MEDAL and before Constants.totalEnemies
		// is zeroed below.
		MEDAL = calculateMedals(player.timer.stopTime());
		// XP counts kills: 12 enemies with 2 remaining earns XP for 10.
		STATCONSTANTS.calculateAndSaveXp(Constants.totalEnemies - LMC.g_enemyUnitsRemaining,0);
		STATCONSTANTS.updateXpLevel();
        bar = GameObject.Find("TopBar").GetComponent<TopBarScript>();
        bar.updateBars();
        // On a win the level number has already been advanced, so the level just played is the
        // stored number minus one; a fail leaves it as it was.
        txtLevel.text = (PreferenceManager.getLevelNumber()-(Constants.isGameOver? 0 : 1)).ToString();
		txtScore.text = getScore().ToString();
		txtHeadshots.text = "0";
		// Zeroed only after the medal, XP and score have used the counters; moving the reset up
		// would make the kill count 0 or less and, with both allotted times then 0, give bronze
		// for any finishing time above 0.
		Constants.totalEnemies = 0;
		Constants.totalSpawn = 0;
		if(Constants.isGotHit == false){

			PreferenceManager.upgradeUntouchable(1);

			int untouchable = PreferenceManager.getUntouchable();
			Debug.Log("===================Untouchable================="+untouchable);
		}
		AdManager.ShowPHContent(AdManager.PH_LEVELCOMPLETE);
		
		setValues();
		
		Debug.Log ("Has rated us: " + PreferenceManager.HasRatedUs);
		
		
		// Until the player has rated, every result screen advances the shared counter and the
		// prompt opens on each multiple of SHOW_RATEUS_VALUE; with a value of 3 it would appear on
		// the 3rd, 6th and 9th screen.
		if(!PreferenceManager.HasRatedUs){
			Constants.RATEUS_COUNTER++;
			if(Constants.RATEUS_COUNTER%Constants.SHOW_RATEUS_VALUE == 0){
				rateUs.gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Thresholds scale with the enemy count: gold needs at most half of enemies times
	/// TIME_PER_KILL and silver at most 80%, each rounded up. Example: 7 enemies at 3 seconds give
	/// 21, so gold up to 11 (10.5 rounded up), silver up to 17 (16.8), bronze above.
	/// </summary>
	Constants.Medals calculateMedals(float levelTime){
		float totalTime = Constants.totalEnemies * Constants.TIME_PER_KILL;
		float allotedTime1 = Mathf.Ceil(totalTime*0.5f);
		float allotedTime2 = Mathf.Ceil(totalTime*0.8f);
		
		if(levelTime <= allotedTime1){
			return Constants.Medals.GOLD;
		}else if(levelTime <= allotedTime2){
			return Constants.Medals.SILVER;
		}else{
			return Constants.Medals.BRONZE;
		}
		
	}

	/// <summary>
	/// Each killed enemy is worth 50 points: 12 total with 2 remaining scores 500. It has to run
	/// before OnEnable zeroes totalEnemies.
	/// </summary>
	int getScore(){
		Debug.Log("Total : "+Constants.totalEnemies);
		Debug.Log("Remaining : "+LMC.g_enemyUnitsRemaining);
		return (Constants.totalEnemies - LMC.g_enemyUnitsRemaining) * 50;

	}

	/// <summary>
	/// The panel's arrival at y -470 starts the pulse chain MissionCount, HeadshotCount,
	/// ScoreCount, then coin and cash. Every tween here uses estimated time, so it advances on real
	/// time rather than scaled time and keeps moving even if Time.timeScale is 0.
	/// </summary>
	void animateStats(){
		
		//animate the whole panel
		LeanTween.moveLocalY(StatsPanel,-470,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true).setOnComplete(MissionCountAnim);
		LeanTween.moveLocalX(Continue_Btn,45,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Retry_Button,45,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Home_Btn,-130,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
	}

	void MissionCountAnim(){
		// Grows to twice its size for CountsAnimDuration, then shrinks back for the same time;
		// only the shrink's completion hands on to the next counter, so with 0.2 each pulse takes
		// 0.4 seconds and they run one after another.
		LeanTween.scale(MissionCount,Vector3.one*2,CountsAnimDuration).setOnComplete(()=>{
			LeanTween.scale(MissionCount,Vector3.one,CountsAnimDuration).setOnComplete(HeadshotCountAnim).setUseEstimatedTime(true);
	}).setUseEstimatedTime(true);
	}

	void HeadshotCountAnim(){
		LeanTween.scale(HeadshotCount,Vector3.one*2,CountsAnimDuration).setOnComplete(()=>{
			LeanTween.scale(HeadshotCount,Vector3.one,CountsAnimDuration).setOnComplete(ScoreCountAnim).setUseEstimatedTime(true);
		}).setUseEstimatedTime(true);
	}

	void ScoreCountAnim(){
		LeanTween.scale(ScoreCount,Vector3.one*2,CountsAnimDuration).setOnComplete(()=>{
			LeanTween.scale(ScoreCount,Vector3.one,CountsAnimDuration).setOnComplete(CoinAnim).setUseEstimatedTime(true);
		}).setUseEstimatedTime(true);
	}

	void CashAnim(){


		LeanTween.scale(CashImage,Vector3.one*2,ObjectsAnimDuration).setOnComplete(()=>{LeanTween.scale(CashImage,Vector3.one,ObjectsAnimDuration).setUseEstimatedTime(true);}).setUseEstimatedTime(true);
		LeanTween.scale(CashValueText,Vector3.one*2,ObjectsAnimDuration).setOnComplete(()=>{LeanTween.scale(CashValueText,Vector3.one,ObjectsAnimDuration).setUseEstimatedTime(true);}).setUseEstimatedTime(true);
	}

	void CoinAnim(){


		// Only the coin image's shrink carries the CashAnim callback; the value text pulses
		// alongside without chaining, and CashAnim ends the chain.
		LeanTween.scale(CoinImage,Vector3.one*2,ObjectsAnimDuration).setOnComplete(()=>{LeanTween.scale(CoinImage,Vector3.one,ObjectsAnimDuration).setUseEstimatedTime(true).setOnComplete(CashAnim).setUseEstimatedTime(true);}).setUseEstimatedTime(true);
		LeanTween.scale(CoinValueText,Vector3.one*2,ObjectsAnimDuration).setOnComplete(()=>{LeanTween.scale(CoinValueText,Vector3.one,ObjectsAnimDuration).setUseEstimatedTime(true);}).setUseEstimatedTime(true);
	}

	/// <summary>
	/// Each call reveals one more entry, so DestroyText and DestroySections need at least as many
	/// entries as calls made since OnEnable reset counter to 0.
	/// </summary>
	void animDone(){
		

		DestroyText[counter].SetActive(true);
		LeanTween.scale(DestroySections[counter], new Vector3(1,1,1),.1f).setUseEstimatedTime(true);
		counter++;
	} 

	void ShowMopub(){
		Debug.Log ("****************Mopub");
		AdManager.ShowMopubInterstitial();
	}
	
	void setValues(){
		float playerHealthLeft = player.getHealth();
		spawnManager = GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();
		// Cash is the kill bonus plus, on a win only, the level manager's stage completion cash; a
		// 300 bonus with 500 completion cash credits 800 on a win and 300 on a fail.
		int cash = Constants.killBonus + (Constants.isGameOver? 0 : spawnManager.getLevelManager().calculateStageCompletionCash());
		int coins = spawnManager.getLevelManager().calculateStagebonus(playerHealthLeft);
		
		CashText.text = cash.ToString();
		CoinsText.text = coins.ToString();
		
		if(playerHealthLeft < 0)
			playerHealthLeft = 0;
		
		// On failure the coins already computed are dropped and the label rewritten to 0, so only
		// the kill bonus cash is credited below.
		if(Constants.isGameOver){

			// A fail leaves the stored level number unchanged, so it already names the level just
			// played.
			GameAnalytics.NewDesignEvent("Level"+PreferenceManager.getLevelNumber().ToString()+":Failure");
			coins = 0;
			WinText.SetActive(false);
			btnRetry.SetActive(true);
			btnContinue.SetActive(false);
			FailText.SetActive(true);
			WinText.SetActive(false);
			MedalsRoot.SetActive(false);
			CoinsText.text = coins.ToString();
		}else{

			// On a win after a weapon try-out, the previous gun is selected again and the try-out
			// count advanced; the fail branch leaves the try-out flag set.
			if (Constants.isWeaponTryOut){
				Constants.isWeaponTryOut = false;
				PreferenceManager.setSelectedGun(Constants.PrevWeaponId);
				PreferenceManager.CurrentWeaponTryout++;
			}

			// LevelSwitchHandler.OnLevelComplete has already advanced the stored level, so one is
			// subtracted here: winning level 5 stores 6 and logs Level5:Success, while the
			// leaderboard submission receives 6.
			GameAnalytics.NewDesignEvent("Level"+(PreferenceManager.getLevelNumber()-1).ToString()+":Success");
			PlayServicesManager.SubmitScore(PreferenceManager.getLevelNumber(),"YOUR_LEADERBOARD_ID");
			WinText.SetActive(true);

			FailText.SetActive(false);
			btnRetry.SetActive(false);
			btnContinue.SetActive(true);
			MedalsRoot.SetActive(true);
			if(MEDAL == Constants.Medals.BRONZE){

				BrawnsMedal.SetActive(true);
				GoldMedal.SetActive(false);
				SilverMedal.SetActive(false);
			}else if(MEDAL == Constants.Medals.GOLD){

				GoldMedal.SetActive(true);
				BrawnsMedal.SetActive(false);
				SilverMedal.SetActive(false);
			}else if(MEDAL == Constants.Medals.SILVER){

				SilverMedal.SetActive(true);
				GoldMedal.SetActive(false);
				BrawnsMedal.SetActive(false);
			}
		}
			
		PreferenceManager.incrementPlayerCoins(coins);
		PreferenceManager.incrementPlayerCash(cash);
		
	}

	/// <summary>
	/// Retry spends the level's energy, slides the buttons back out from the positions animateStats
	/// gave them, resets shared game state and resumes play before the ad calls; the scene switch
	/// waits 2 seconds, longer than the 0.5-second button tweens.
	/// </summary>
	public void OnRetry(){
		GameEnergyManager.GetInstance().ConsumeLevelEquivalentEnergy();
        LeanTween.moveLocalX(Continue_Btn,525,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Retry_Button,525,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Home_Btn,-570,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveY(medalParent,240.0f,0.1f).setEase(LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		Constants.isGotHit = false;
		Constants.reset();
		Methods.resumeGame();
		Constants.Current_Scene = Constants.Android_Scene.LOADING;
		AdManager.LoadMopubInterstitial();
		AdManager.ShowAdmobInterstitial();
		Invoke("switchScene",2);
	}

	void switchScene(){
		Application.LoadLevel("LoadingScene");
	}

	public void OnHome(){
		LeanTween.moveY(medalParent,240.0f,0.1f).setEase(LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		Constants.isGotHit = false;
		Constants.reset();
		Methods.resumeGame();
        AdManager.ShowAdmobInterstitial();
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		Invoke("loadMenu",2);
	}

	void loadMenu(){
		Application.LoadLevel ("Menus");
	}

	/// <summary>
	/// Clearing LevelSwitchFromMenu tells LevelSelection it was opened from this screen, which
	/// decides where its onBack moves it; OtherRoot is hidden 2 seconds later.
	/// </summary>
	public void onLevelSelection(){

        bar.gameObject.SetActive(true);
        LeanTween.moveLocalX(Continue_Btn,525,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Retry_Button,525,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Home_Btn,-570,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		Constants.LevelSwitchFromMenu = false;
		LevelSelectionPanel.SetActive(true);
        AdManager.ShowAdmobInterstitial();
        Invoke("enableRoot",2);
	}

	void enableRoot(){
		OtherRoot.SetActive(false);
	}

	/// <summary>
	/// The scene is set to GAMEPLAY only when a handler is attached. Disabling this object at the
	/// end means the next result screen runs OnEnable again from the start.
	/// </summary>
	public void OnNext(){
		LeanTween.moveY(medalParent,240.0f,0.1f).setEase(LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		Constants.isGotHit = false;
		if(OnContinuePressed!=null){
			Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
			OnContinuePressed();
		}
        AdManager.ShowAdmobInterstitial();
		Methods.stopSound(completeSound);
		gameObject.SetActive(false);
	}

	void animateText(TextMesh txt,float val){
		
		// Counts the label up from 0 to val over 2 seconds after a 1-second delay; valueChanged
		// truncates each step, so 250.7 ends as 250.
		LeanTween.value(gameObject,valueChanged,0,val,2).setUseEstimatedTime(true).setOnUpdateParam(txt).setDelay(1);
	}
	
	void valueChanged(float val,object obj){
		
		TextMesh txt = (TextMesh)obj;
		txt.text = ((int)val).ToString();
	}

	/// <summary>
	/// Only AudioSources on the tagged objects themselves are stopped; GetComponents does not
	/// search their children.
	/// </summary>
	void stopAllEnemySounds(){
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
		for(int i = 0;i<enemies.Length;i++){
			AudioSource[] soundsAttached = enemies[i].GetComponents<AudioSource>();
			for(int j = 0;j<soundsAttached.Length;j++){
				Methods.stopSound(soundsAttached[j]);
			}
		}
	}
	
}
