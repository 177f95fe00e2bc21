// Stand-in for the ConsoliAds ad SDK: there is no ad network here. Whether an ad is available is
// one public setting (available by default); showing one prints what would be shown.
using UnityEngine;

public enum AdType
{
    ExitScreenRewarded
}

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public bool adsAvailable = true;

    public bool IsInterstitialAvailable(int sceneIndex) => adsAvailable;

    public void ShowInterstitial(int sceneIndex) => Debug.Log("Ad: interstitial " + sceneIndex);

    public bool IsRewardedVideoAvailable(AdType adType) => adsAvailable;

    public void ShowRewardedVideo(AdType adType) => Debug.Log("Ad: rewarded video " + adType);
}
