// Stand-in for the Google Mobile Ads SDK (ad service): the types the game names; no ad is requested
// or shown.
using System;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
	}

	public class InterstitialAd
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}
}
