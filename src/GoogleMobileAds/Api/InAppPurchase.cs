namespace GoogleMobileAds.Api
{
    /// <summary>
    /// In-app purchase resolution type.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Purchase failed.
        /// </summary>
        Failure,

        /// <summary>
        /// Purchase succeeded.
        /// </summary>
        Success,

        /// <summary>
        /// Purchase cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// Invalid product.
        /// </summary>
        InvalidProduct,
    }

    /// <summary>
    /// Interface that defines an in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution.
        /// </summary>
        /// <param name="resolution">Resolution.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// Interface that defines a default in-app purchase result.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Finishes the purchase.
        /// </summary>
        void FinishPurchase();
    }
}
