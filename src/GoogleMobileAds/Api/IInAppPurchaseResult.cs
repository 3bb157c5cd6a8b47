namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the result of a purchage.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// When Finish is called, Play Store and Billing Service is informed 
        /// that a purchase was finished.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Gets the product id of this purchase.
        /// </summary>
        string ProductId { get; } 
    }
}
