using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This represents the common client interface for Banner ads.
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates the banner for the given ad unit, size and screen position.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad.
        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
