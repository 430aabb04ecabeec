/*
 * Native ad kinds a loader can request; only custom templates exist.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    ///  List of native ad types.
    /// </summary>
    public enum NativeAdType
    {
        CustomTemplate
    }
}
