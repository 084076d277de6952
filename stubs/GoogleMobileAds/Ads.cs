/*
 * Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api): no ad is fetched. A banner and
 * an interstitial are blank placeholders; whether the banner is shown and when an interstitial
 * shows is written to the host's output.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        bool loaded, shown = true;

        public BannerView(string adUnitId, AdSize size) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            if (shown) Host.Output("[ad] banner shown");
        }

        public void Show()
        {
            if (loaded && !shown) Host.Output("[ad] banner shown");
            shown = true;
        }

        public void Hide()
        {
            if (loaded && shown) Host.Output("[ad] banner hidden");
            shown = false;
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            Host.Output("[ad] interstitial shown");
            loaded = false;
        }
    }
}
