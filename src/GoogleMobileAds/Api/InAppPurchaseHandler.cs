/*
 * Declares the public purchase contracts: a handler that receives finished purchases, answers
 * whether a SKU is valid and supplies an Android public key, and a result that exposes the product
 * id and lets the caller finish the purchase.
 */
#region

using GoogleMobileAds.Common;

#endregion


namespace GoogleMobileAds.Api
{
    // Receives callbacks when purchase events happen.
    public interface IInAppPurchaseHandler
    {
        #region Methods

        void OnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool IsValidPurchase (string sku);

        string AndroidPublicKey { get; }

        #endregion
    }

    // IInAppPurchaseResult contains the details of the product, including its ProductId.
    // Call .FinishPurchase() to indicate that the purchase was completed and consumed properly.
    public interface IInAppPurchaseResult
    {
        #region Properties

        string ProductId { get; }

        #endregion

        #region Methods

        void FinishPurchase();

        #endregion
    }
}
