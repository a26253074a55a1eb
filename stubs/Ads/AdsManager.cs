// Stand-in for the ad network SDK's AdsManager (a scene component): there is no ad network here, so
// an ad is shown at once by printing it ("Ad: rewarded video (placement 2)"). A rewarded video
// counts as watched to the end and invokes its placement's CallbackEvent. lastWasVideo and
// lastWasCrossPromo follow what was shown: a video sets lastWasVideo, the native ad is the
// cross-promo, a static interstitial is neither.
using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// One ad placement; CallbackEvent is invoked when its rewarded video has been watched.
/// </summary>
[Serializable]
public class AdPlacement
{
    public UnityEvent CallbackEvent = new UnityEvent();
}

/// <summary>
/// Shows interstitials, rewarded videos, the native ad, the banner and the more-apps page by
/// placement index.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public AdPlacement[] AdPlacements;
    public int NativeAdPlacement;
    public bool lastWasVideo;
    public bool lastWasCrossPromo;

    public void ShowVideoInterstitial(int placement)
    {
        Host.Print("Ad: video interstitial (placement " + placement + ")");
        lastWasVideo = true;
    }

    public void ShowStaticInterstitial(int placement)
    {
        Host.Print("Ad: static interstitial (placement " + placement + ")");
        lastWasVideo = false;
        lastWasCrossPromo = false;
    }

    public void ShowRewardedVideoInterstitial(int placement)
    {
        Host.Print("Ad: rewarded video (placement " + placement + ")");
        lastWasVideo = true;
        AdPlacements[placement].CallbackEvent.Invoke();
    }

    public void ShowNativeAd(int placement)
    {
        Host.Print("Ad: native ad (placement " + placement + ")");
        lastWasVideo = false;
        lastWasCrossPromo = true;
    }

    public void ShowBanner()
    {
        Host.Print("Ad: banner");
    }

    public void LoadMoreApps()
    {
        Host.Print("Ad: more apps loaded");
    }

    public void ShowMoreApps()
    {
        Host.Print("Ad: more apps");
    }
}
