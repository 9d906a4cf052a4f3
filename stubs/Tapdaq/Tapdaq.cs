// Stand-in for the Tapdaq ad SDK (ad service): it shows nothing and earns nothing. It logs what it is
// asked, keeps which ads are loaded, and answers through TDCallbacks as the SDK would.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tapdaq
{
	public enum TDNativeAdType
	{
		TDNativeAdType1x1Large
	}

	public class TDAdEvent
	{
		public string adType;
		public string tag;

		public TDAdEvent(string adType, string tag) { this.adType = adType; this.tag = tag; }
	}

	public static class TDCallbacks
	{
		public static event Action<string> TapdaqConfigLoaded;
		public static event Action<TDAdEvent> AdAvailable;

		internal static void RaiseConfigLoaded() { if (TapdaqConfigLoaded != null) TapdaqConfigLoaded("{}"); }
		internal static void RaiseAdAvailable(TDAdEvent e) { if (AdAvailable != null) AdAvailable(e); }
	}

	public class TDNativeAd
	{
		public Texture2D texture = new Texture2D(64, 64);
		public string tag;

		/// <summary>
		/// The blank texture is there at once, so the callback runs straight away.
		/// </summary>
		public void LoadTexture(Action<TDNativeAd> onLoaded) { onLoaded(this); }
	}

	public static class AdManager
	{
		const string DEFAULT_TAG = "default";
		static readonly HashSet<string> loaded = new HashSet<string>();

		public static readonly List<string> Shown = new List<string>();
		public static int NativeImpressions;
		public static int NativeClicks;

		public static void Init()
		{
			Debug.Log("Tapdaq: initialised");
			TDCallbacks.RaiseConfigLoaded();
		}

		public static void LoadInterstitial() { load("INTERSTITIAL", DEFAULT_TAG); }
		public static void LoadVideoWithTag(string tag) { load("VIDEO", tag); }
		public static void LoadRewardedVideo() { load("REWARD_AD", DEFAULT_TAG); }
		public static void LoadNativeAdvertForTag(string tag, TDNativeAdType nativeType) { load("NATIVE_AD", tag); }

		public static void ShowInterstitial() { show("INTERSTITIAL", DEFAULT_TAG); }
		public static void ShowVideo(string tag) { show("VIDEO", tag); }
		public static void ShowRewardVideo() { show("REWARD_AD", DEFAULT_TAG); }

		public static TDNativeAd GetNativeAd(TDNativeAdType nativeType, string tag)
		{
			return loaded.Contains("NATIVE_AD:" + tag) ? new TDNativeAd { tag = tag } : null;
		}

		public static void SendNativeImpression(TDNativeAd ad)
		{
			NativeImpressions++;
			Debug.Log("Tapdaq: native ad impression");
		}

		public static void SendNativeClick(TDNativeAd ad)
		{
			NativeClicks++;
			Debug.Log("Tapdaq: native ad click");
		}

		static void load(string adType, string tag)
		{
			loaded.Add(adType + ":" + tag);
			Debug.Log("Tapdaq: " + adType + " " + tag + " loaded");
			TDCallbacks.RaiseAdAvailable(new TDAdEvent(adType, tag));
		}

		/// <summary>
		/// A loaded ad is shown once and used up; otherwise it is logged as not ready.
		/// </summary>
		static void show(string adType, string tag)
		{
			if (loaded.Remove(adType + ":" + tag))
			{
				Shown.Add(adType + ":" + tag);
				Debug.Log("Tapdaq: showing " + adType + " " + tag);
			}
			else
			{
				Debug.Log("Tapdaq: " + adType + " " + tag + " not ready");
			}
		}
	}
}
