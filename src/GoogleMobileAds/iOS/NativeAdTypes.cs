/*
 * Flags naming which native ad kinds to request on iOS; all are false by default.
 */
namespace GoogleMobileAds.iOS
{
    /// <summary>
    /// Data structure that holds the list of types of Native Ad.
    /// </summary>
    public struct NativeAdTypes
    {
        public bool CustomTemplateAd;
        public bool AppInstallAd;
        public bool ContentAd;
    }
}
