/*
 * Connects the game to the Tapdaq SDK. Awake attaches the handlers before Init and the
 * interstitial load, so callbacks raised during those calls reach this object, and OnDestroy
 * detaches them. The callbacks set the flags the game polls, and the show and video methods pass
 * straight to the SDK.
 */
using Tapdaq;
using UnityEngine;

/// <summary>
/// The game's side of Tapdaq: the main menu's interstitial and the video ad.
/// </summary>
public class TapdaqManager : MonoBehaviour
{
	const string VIDEO_TAG = "video";

	public bool isAdAvailable;

	bool isMainMenuAdLoaded;

	void Awake()
	{
		TDCallbacks.TapdaqConfigLoaded += OnConfigLoaded;
		TDCallbacks.AdAvailable += OnAdAvailable;
		Tapdaq.AdManager.Init();
		Tapdaq.AdManager.LoadInterstitial();
	}

	void OnDestroy()
	{
		TDCallbacks.TapdaqConfigLoaded -= OnConfigLoaded;
		TDCallbacks.AdAvailable -= OnAdAvailable;
	}

	void OnConfigLoaded(string config)
	{
		isAdAvailable = true;
	}

	void OnAdAvailable(TDAdEvent e)
	{
		// Nothing in this class clears the flag, so it stays true after the interstitial is shown.
		if (e.adType.Equals("INTERSTITIAL"))
			isMainMenuAdLoaded = true;
	}

	public bool getIsMainMenuAdLoaded()
	{
		return isMainMenuAdLoaded;
	}

	public void showMainMenu()
	{
		Tapdaq.AdManager.ShowInterstitial();
	}

	public void HideMainMenuAd()
	{
		Debug.Log("Main menu ad hidden");
	}

	public static void LoadVidAd()
	{
		Tapdaq.AdManager.LoadVideoWithTag(VIDEO_TAG);
	}

	public static void showVidAd()
	{
		Tapdaq.AdManager.ShowVideo(VIDEO_TAG);
	}
}
