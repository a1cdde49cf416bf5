// Stand-in for the Google Mobile Ads plug-in's API: the ad views forward to an ad client
// (GoogleMobileAds.Common.AdClient), which has no ad network behind it.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	/// <summary>
	/// With no ad network to send it to, a request keeps nothing of what the builder is given.
	/// </summary>
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice (string deviceId)
			{
				return this;
			}

			public Builder AddKeyword (string keyword)
			{
				return this;
			}

			public Builder SetGender (Gender gender)
			{
				return this;
			}

			public Builder SetBirthday (DateTime birthday)
			{
				return this;
			}

			public Builder TagForChildDirectedTreatment (bool tag)
			{
				return this;
			}

			public Builder AddExtra (string key, string value)
			{
				return this;
			}

			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	/// <summary>
	/// The events an ad view raises; only AdFailedToLoad is ever raised here.
	/// </summary>
	public class AdView
	{
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		internal AdClient client;

		internal AdView ()
		{
			client = new AdClient (message => AdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = message }));
		}

		public void LoadAd (AdRequest request)
		{
			client.LoadAd (request);
		}
	}

	public class BannerView : AdView
	{
		IGoogleMobileAdsBannerClient banner;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			banner = client;
			banner.CreateBannerView (adUnitId, adSize, position);
		}

		public void Show ()
		{
			banner.ShowBannerView ();
		}

		public void Hide ()
		{
			banner.HideBannerView ();
		}

		public void Destroy ()
		{
			banner.DestroyBannerView ();
		}
	}

	public class InterstitialAd : AdView
	{
		IGoogleMobileAdsInterstitialClient interstitial;

		public InterstitialAd (string adUnitId)
		{
			interstitial = client;
			interstitial.CreateInterstitialAd (adUnitId);
		}

		public bool IsLoaded ()
		{
			return interstitial.IsLoaded ();
		}

		public void Show ()
		{
			interstitial.ShowInterstitial ();
		}

		public void Destroy ()
		{
			interstitial.DestroyInterstitial ();
		}
	}
}
