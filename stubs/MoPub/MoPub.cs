// Stand-in for the MoPub ad SDK (ad service): it shows nothing and earns nothing. A requested
// interstitial is LOADING, READY one second of game time later, and idle again once shown.
using System.Collections.Generic;
using UnityEngine;

public class MoPubManager : MonoBehaviour
{
	public enum INTERSTITIAL_STATES
	{
		IDLE,
		LOADING,
		READY
	}

	const float LOAD_TIME = 1f;
	static INTERSTITIAL_STATES state;
	static float readyAt;

	public static INTERSTITIAL_STATES INTERSTITIAL_AD_STATE
	{
		get
		{
			if (state == INTERSTITIAL_STATES.LOADING && Time.time >= readyAt)
				state = INTERSTITIAL_STATES.READY;
			return state;
		}
	}

	internal static void Request()
	{
		state = INTERSTITIAL_STATES.LOADING;
		readyAt = Time.time + LOAD_TIME;
	}

	internal static void BackToIdle() { state = INTERSTITIAL_STATES.IDLE; }
}

public class MoPubAndroid
{
	public static readonly List<string> Shown = new List<string>();

	public static void requestInterstitialAd(string adUnitId, string keywords)
	{
		Debug.Log("MoPub: requesting " + adUnitId);
		MoPubManager.Request();
	}

	public static void showInterstitialAd(string adUnitId)
	{
		Debug.Log("MoPub: showing " + adUnitId);
		Shown.Add(adUnitId);
		MoPubManager.BackToIdle();
	}
}
