// Stand-in for the ad service: there is no ad network here, so every load fails and nothing is ever
// loaded or shown.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		Action<string> failedToLoad;
		string adUnitId;

		/// <summary>
		/// failedToLoad gets the message that the owner raises with AdFailedToLoad.
		/// </summary>
		public AdClient (Action<string> failedToLoad)
		{
			this.failedToLoad = failedToLoad;
		}

		public void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public void CreateInterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			failedToLoad ("no ad network here, ad unit " + adUnitId + " got no ad");
		}

		public bool IsLoaded ()
		{
			return false;
		}

		public void ShowBannerView ()
		{
		}

		public void HideBannerView ()
		{
		}

		public void DestroyBannerView ()
		{
		}

		public void ShowInterstitial ()
		{
		}

		public void DestroyInterstitial ()
		{
		}
	}
}
