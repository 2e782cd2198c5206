// Stand-in for the ConsoliAds ad SDK: no ads are fetched; each call prints what it would show.
using System;
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
    public static ConsoliAds Instance;
    public static event Action onRewardedVideoAdShownEvent;
    public string moreFunURL, rateUsURL;

    void Awake()
    {
        Instance = this;
    }

    public string MoreFunURL() => moreFunURL;

    public string RateUsURL() => rateUsURL;

    internal static void RewardedVideoShown() => onRewardedVideoAdShownEvent?.Invoke();
}

public static class ConsoliPELDERIXUtills
{
    internal static bool adsRemoved;

    public static void showBanner() => Show("banner");

    public static void hideBanner() => Debug.Log("ad: banner hidden");

    public static void showExitAd() => Debug.Log("ad: exit ad");

    public static void showAd(int sceneIndex) => Show("interstitial " + sceneIndex);

    public static void showRewardedVideo()
    {
        Debug.Log("ad: rewarded video played to its end");
        ConsoliAds.RewardedVideoShown();
    }

    public static void removeAds()
    {
        adsRemoved = true;
        Debug.Log("ad: ads removed");
    }

    public static void logScreen(string screen) => Debug.Log("log: " + screen);

    static void Show(string ad)
    {
        if (!adsRemoved) Debug.Log("ad: " + ad);
    }
}
