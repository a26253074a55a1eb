using UnityEngine;

/// <summary>
/// The script for interstial reference for the GUI tutorial.
/// </summary>
public class AdDemo : MonoBehaviour
{
    /// <summary>
    /// Gets or sets AdsManager.
    /// </summary>
    public AdsManager adsManager;

    /// <summary>
    /// Gets or sets Reward Panel.
    /// </summary>
    public GameObject rewardPanel;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// start interstitial
    /// </summary>
    public void showInterstitial()
    {
        // The numbers passed to AdsManager here are 0, 1 and 2. Gameplay uses Constants indices
        // instead, so these calls may use different placements.
        adsManager.ShowVideoInterstitial(0);
    }

    /// <summary>
    /// show static interstitial
    /// </summary>
    public void showStaticInterstitial()
    {
        adsManager.ShowStaticInterstitial(1);
    }

    /// <summary>
    /// Show Rewarded Adss
    /// </summary>
    public void ShowRewardedVideo()
    {
        adsManager.ShowRewardedVideoInterstitial(2);
    }

    /// <summary>
    /// Shows the banner.
    /// </summary>
    public void ShowBanner()
    {
        adsManager.ShowBanner();
    }

    /// <summary>
    /// Loads more apps.
    /// </summary>
    public void LoadMoreApps()
    {
        adsManager.LoadMoreApps();
    }

    /// <summary>
    /// Shows more apps.
    /// </summary>
    public void ShowMoreApps()
    {
        adsManager.ShowMoreApps();
    }

    /// <summary>
    /// Show reward.
    /// </summary>
    public void OnRewardedVideo()
    {
        // Shows the reward panel. Nothing in this class calls this method.
        rewardPanel.SetActive(true);
    }
}
