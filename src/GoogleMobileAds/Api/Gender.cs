/*
 * Ad-targeting gender values with fixed integers; Unknown is zero, the default.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender options for ad targeting.
    /// </summary>
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
