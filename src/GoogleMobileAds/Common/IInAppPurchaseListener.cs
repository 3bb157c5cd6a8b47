using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // InAppPurchaseListener defines the event handlers necessary to implement
    // the AdMob In-App Purchase API.
    internal interface IInAppPurchaseListener
    {
        // Called when Google Play Store processed an in-app purchase.
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        // Called when billing service get a purchase state change event.
        bool FireIsValidPurchase(string sku);
    }
}
