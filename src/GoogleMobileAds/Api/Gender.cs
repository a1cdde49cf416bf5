/*
 * Declares a three-value enum with Unknown as zero, so a field that is never set reads as Unknown.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
