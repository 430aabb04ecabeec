namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A custom in-app purchase handled by the app's own processor.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// The product identifier of this purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the specified resolution for this product.
        /// </summary>
        /// <param name="resolution">The <see cref="GoogleMobileAds.Api.PurchaseResolutionType"/> of this product's in-app purchase.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
