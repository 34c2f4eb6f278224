namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface defining what must be implemented for a plugin to process
    /// inapp purchases that are no handled in any specific way.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Process a purchase not handled by the plugin in any specific way
        /// </summary>
        /// <param name="purchase">The purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// Interface defining what must be implemented for a plugin to default process inapp purchases.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Process a completed purchase
        /// </summary>
        /// <param name="result">The result of the purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Verify whether a certain IAP is valid
        /// </summary>
        /// <param name="sku">SKU to ve verified</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Retrieves the Android app's public key in base64 encoded form
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
