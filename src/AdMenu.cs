/*
 * Keeps one ad object alive across scene loads. The first AdMenu to wake becomes Instance,
 * survives loads, and loads a banner and an interstitial. The banner is shown again each time
 * scene 0 loads.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class AdMenu : MonoBehaviour
{
    public static AdMenu Instance { get; private set; }

    public string bannerUnitId = "ca-app-pub-0000000000000000/0000000000";
    public string interstitialUnitId = "ca-app-pub-0000000000000000/0000000001";

    public BannerView bannerView;
    InterstitialAd interstitial;

    void Awake()
    {
        // Scene 0 makes a new AdMenu each time it loads, and this check removes the copy.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        bannerView = new BannerView(bannerUnitId, AdSize.Banner);
        bannerView.LoadAd(new AdRequest.Builder().Build());
        RequestInterstitial();
    }

    void OnLevelWasLoaded(int level)
    {
        if (level == 0)
        {
            bannerView.Show();
        }
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialUnitId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        // A new interstitial is requested whether or not one was shown.
        RequestInterstitial();
    }
}
