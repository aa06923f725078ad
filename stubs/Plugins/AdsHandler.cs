// Stand-in for the ad SDK's AdsHandler: counts the banner and interstitial requests instead of showing ads.
using UnityEngine;

public class AdsHandler
{
    static AdsHandler _instance;

    /// <summary>Host side: how many times each kind of ad was asked for. Engine.Reset starts a fresh handler.</summary>
    public int BannerRequests;
    public int InterstitialRequests;

    static AdsHandler()
    {
        Engine.Resetting += () => _instance = null;
    }

    public static AdsHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AdsHandler();
            }
            return _instance;
        }
    }

    public void ShowBannerAd()
    {
        BannerRequests++;
        Debug.Log("Ads: banner requested");
    }

    // Loads (and on the device then shows) an interstitial.
    public void LoadAd()
    {
        InterstitialRequests++;
        Debug.Log("Ads: interstitial requested");
    }
}
