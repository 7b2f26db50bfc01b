// Stand-ins for the ad services, which are not rebuilt here: Unity Ads (Advertisement) and the
// AdMob interstitials and Chartboost behind AdsHandler. They show no ad; they print what they would
// show.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static string gameId;

        public static void Initialize(string appId) { gameId = appId; }

        public static void Show() { Debug.Log("Unity ad shown"); }
    }
}

public class AdsHandler
{
    static AdsHandler instance;

    bool interstitialLoaded;

    public static AdsHandler Instance
    {
        get
        {
            if (instance == null) instance = new AdsHandler();
            return instance;
        }
    }

    public void InitializeAdmobInterstitial()
    {
        interstitialLoaded = true;
        Debug.Log("AdMob interstitial requested and loaded");
    }

    public void ShowAdmobInterstitial()
    {
        if (!interstitialLoaded)
        {
            Debug.Log("AdMob interstitial not loaded, none shown");
            return;
        }
        interstitialLoaded = false;
        GameManager.Instance.isAdReady = false;
        Debug.Log("AdMob interstitial shown");
    }

    public void ShowChartboost() { Debug.Log("Chartboost ad requested"); }
}
