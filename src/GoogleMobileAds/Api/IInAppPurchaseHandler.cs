using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// All In-App Purchase events are routed to the external property called 
    /// IInAppPurchaseHandler.  The same plugin will deliver all types of events 
    /// to this handler, not just those that were requested to be delivered.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// This event fires when Google Play Store finishes a transaction.
        /// </summary>
        /// <param name="result">Contains information about the finished purchase.
        /// </param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// This event fires right before processing a transaction.  Sending
        /// RequestFailed from this event will cause the BillingService to
        /// retry the purchase request later, and the automatic purchase
        /// verification functionality will no longer occur.  Sending
        /// ReportSuccess will finish the request without sending the parent a
        /// message.
        /// </summary>
        /// <param name="sku">The Product Id for the purchased item.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the android public key from your Google Play Developer Console.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
