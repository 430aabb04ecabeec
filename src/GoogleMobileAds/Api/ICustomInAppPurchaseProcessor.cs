namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Processor for custom in-app purchases.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes an in-app purchase with a custom processor.
        /// </summary>
        /// <param name="purchase">The custom in-app purchase object.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
