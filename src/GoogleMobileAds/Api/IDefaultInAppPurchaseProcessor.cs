namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Processor for in-app purchases handled by the default flow.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {

        /// <summary>
        /// Processes a completed in-app purchase.
        /// </summary>
        /// <param name="result">A platform specific in-app purchase result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether a purchase is valid.
        /// </summary>
        /// <returns>Whether or not the purchase is valid.</returns>
        /// <param name="sku">The SKU supplied with a purchase.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// The Android IAP public key.
        /// </summary>
        /// <value>The Android public key.</value>
        string AndroidPublicKey { get; }
    }
}
