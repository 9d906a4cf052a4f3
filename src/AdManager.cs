/*
 * Holds the game's ad identifiers and placement tags as constants and exposes static wrappers that
 * screens call to load and show ads. The AdMob-named interstitial wrappers go to TapdaqManager:
 * RequestAdMobInterstitial passes through LoadMopubInterstitial to TapdaqManager.LoadVidAd, and
 * ShowAdmobInterstitial calls TapdaqManager.showVidAd. The MoPub video and interstitial show
 * methods read MoPubManager.INTERSTITIAL_AD_STATE and call MoPubAndroid only when that state
 * allows it. Every MoPub-named wrapper first checks PreferenceManager.AdsRemoved and drops any
 * exception from its SDK call. The instance Handle methods log ad events, and HandleAdLoaded also
 * calls ShowAdmobBanner.
 */
using UnityEngine;

using GoogleMobileAds.Api;

public class AdManager {
	public const string TAPJOY_APP_SECRET_KEY = "YOUR_TAPJOY_APP_SECRET_KEY";
	public const string TAPJOY_APP_ID = "YOUR_TAPJOY_APP_ID";
	public const string FB_LIKE ="https://www.facebook.com";
	public const string CB_APPID = "YOUR_CHARTBOOST_APP_ID";
	public const string CB_APPSIGNATURE = "YOUR_CHARTBOOST_APP_SIGNATURE";
	public const string HeyzapSDK_PublisherID = "YOUR_HEYZAP_PUBLISHER_ID";
	public const string AdMob_BannerAd = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
	public const string AdMob_AllInterstitial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
	
	/// <summary>
	/// Placement tags handed to ShowPHContent; the results screen passes PH_LEVELCOMPLETE and the
	/// main menu passes PH_MAINMENU.
	/// </summary>
	public const string PH_GAMELAUNCH = "game_launch";
	public const string PH_GAMERESUME = "game_resume";
	public const string PH_LEVELCOMPLETE = "level_complete";
	public const string PH_STOREOPEN = "store_open";
	public const string PH_MAINMENU = "main_menu";

	public const int P_ANDROID = 0;
	public const int P_AMAZON = 1;

	public const int PLATFORM = 0;

	public const string MP_BannerAd    = "YOUR_MOPUB_BANNER_AD_UNIT_ID";
	public const string MP_AllInterstitial = "YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID";
	public const string MP_VIDEO = "YOUR_MOPUB_VIDEO_AD_UNIT_ID";
	public static bool isRateUsShowing = false;
	public static bool TAPJOY_INIT = false;

	public static BannerView bannerView;
	public static InterstitialAd interstitial;

	public static bool isBannerLoaded;
	public static bool areAdsInitialized;
	public static bool isExitPressed;
	public static bool showInterstatialWhenLoaded; 

	public static bool Islaunched = false;

	public static void RequestAdmobBanner()
	{
		
	}
	
	public static void ShowAdmobBanner(){
		
	}
	
	public static void HideAdmobBanner(){
		
	}
	
	/// <summary>
	/// Loading is delegated to LoadMopubInterstitial, so it inherits that method's AdsRemoved check
	/// and exception swallowing.
	/// </summary>
	public static void RequestAdMobInterstitial()
	{
		LoadMopubInterstitial();
	}
	
	/// <summary>
	/// Shows through TapdaqManager.showVidAd and, unlike the MoPub-named wrappers, does not check
	/// PreferenceManager.AdsRemoved itself; the results screen calls it from each of its four
	/// buttons.
	/// </summary>
	public static void ShowAdmobInterstitial(){
		TapdaqManager.showVidAd();
	}

	public static void cacheChartBoost(){
		
	}
	
	public static void showChartBoost(){
	
	}
	


	public static void ShowPHContent(string tag){
		if(PreferenceManager.AdsRemoved == false){
		}
	}

	/// <summary>
	/// Each read searches the scene again for the object tagged UpsightManager, so nothing is
	/// cached; if no such object exists the search returns null and the GetComponent call throws a
	/// NullReferenceException.
	/// </summary>
	public static UpsightAdmanager upSightAdmanager{
		get{
			return GameObject.FindGameObjectWithTag("UpsightManager").GetComponent<UpsightAdmanager>();
		}
	}
	

	/// <summary>
	/// Reacts to a loaded banner by calling ShowAdmobBanner, so the banner is shown as soon as it
	/// arrives.
	/// </summary>
	public void HandleAdLoaded(object sender, System.EventArgs args)
	{	
		Debug.Log("HandleAdLoaded event received.");
		ShowAdmobBanner();
	}
	
	/// <summary>
	/// args.Message carries the SDK's reason for the failure; it is only logged and no new request
	/// is made.
	/// </summary>
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{	
		Debug.Log("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, System.EventArgs args)
	{
		Debug.Log("HandleAdOpened event received");
	}
	void HandleAdClosing(object sender, System.EventArgs args)
	{
		Debug.Log("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, System.EventArgs args){
		Debug.Log ("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, System.EventArgs args){
		Debug.Log ("HandleAdLeftApplication event received");
	}
	
	// Called when an InterstitialAd is received.
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{	
		Debug.Log("HandleInterstitialLoaded event received.");
		
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{	
		Debug.Log("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		Debug.Log("HandleInterstitialOpened event received");
	}
	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		Debug.Log("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args){
		Debug.Log ("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args){
		Debug.Log ("HandleInterstitialLeftApplication event received");
	}
	// MopubResources //
	
	public static void LoadMopubInterstitial(){
		if(!PreferenceManager.AdsRemoved){
			try {
				TapdaqManager.LoadVidAd();
			} catch {
				
			}
		}
	}
	
	public static void ShowMopubInterstitial(){
		if(!PreferenceManager.AdsRemoved){
			try {
				// Shows only when MoPubManager reports READY; any other state, LOADING included,
				// is logged and the call returns without requesting a new ad.
				if(MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.READY){
					Debug.Log("Interstitial is now Showing");
					MoPubAndroid.showInterstitialAd(MP_AllInterstitial);
				}
				else{
					Debug.Log("Interstitial not loaded : "+MoPubManager.INTERSTITIAL_AD_STATE);
				}
			} catch {
				
			}
		}
		
		
	}
	
	public static void LoadMopubVideo(){

		if(!PreferenceManager.AdsRemoved){
			try {
				// The video methods gate on the same INTERSTITIAL_AD_STATE as the interstitial
				// ones. READY and LOADING only log, so repeated calls while a load is in flight
				// add no extra requests; any other state requests MP_VIDEO.
				if(MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.READY){
					Debug.Log("Mopub Video is already loaded");
				}
				else if(MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADING){
					Debug.Log("Mopub Video is now loading");
				}
				else{
					MoPubAndroid.requestInterstitialAd(MP_VIDEO,string.Empty);
				}
			} catch {
				
			}
		}
	}

	public static void ShowMopubVideo(){
		if(!PreferenceManager.AdsRemoved){
			Debug.Log("Mopub video show");
			try {
				// Same READY check as ShowMopubInterstitial, but shows the MP_VIDEO unit instead
				// of MP_AllInterstitial.
				if(MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.READY){
					Debug.Log("Mopub video is now Showing");
					MoPubAndroid.showInterstitialAd(MP_VIDEO);		                  	
				}
				else{
					Debug.Log("Mopub video not loaded : "+MoPubManager.INTERSTITIAL_AD_STATE);
				}
			} catch {
				
			}
		}
	}
}
