using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Internal, so only code in this assembly can implement or call it.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// Requests an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        /// Loads an ad.
        void LoadAd(AdRequest request);

        /// Determines if the interstitial ad has loaded.
        bool IsLoaded();

        /// Displays an interstitial ad.
        void ShowInterstitial();

        /// Destroys an interstitial.
        void DestroyInterstitial();
    }
}
