/*
 * Outcomes recorded for a custom in-app purchase; Failure, the first value, is the default.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The outcome of processing an in-app purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
