/*
 * Declares two internal contracts: a banner client covering a banner from creation with unit id,
 * size and position through loading, showing, hiding and destruction, and a listener that forwards
 * purchase completion and checks a SKU.
 */
#region

using GoogleMobileAds.Api;
using UnityEngine;

#endregion

namespace GoogleMobileAds.Common
{
    #region Delegates

    internal interface IGoogleMobileAdsBannerClient
    {
        #region Methods

        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void LoadAd(AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();

        #endregion
    }

    internal interface IInAppPurchaseListener
    {
        #region Methods

        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool FireIsValidPurchase (string sku);

        #endregion
    }

    #endregion
}
