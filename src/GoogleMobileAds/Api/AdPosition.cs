/*
 * Declares a two-value enum, Top and Bottom, passed as the position when a banner view is created.
 */
namespace GoogleMobileAds.Api {
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1,
    }
}
