namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The result of an in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>The product identifier associated with this result.</value>
        string ProductId { get; }

        /// <summary>
        /// Finishes the in-app purchase result.
        /// </summary>
        void FinishPurchase();
    }
}
