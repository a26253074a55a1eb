/*
 * Grants what a purchase buys: each OnIAP_ method either writes a persisted flag through
 * PreferenceManager or adds coins or lives through managers reached via ReferenceManager, then
 * shows a native popup naming the item.
 */
using UnityEngine;


public class IapCallBakManager : MonoBehaviour
{
    static MNPopup.MNPopupAction nativePopup_ActionWithIndex;
    static MNPopup.MNPopupAction nativePopup_ActionWithoutIndex;
#region         NOOB_CURRENCY
    public void OnIAP_1()
    {
        // Setting both flags means this purchase also covers what OnIAP_2 grants.
        PreferenceManager.AdsRemoved = 1;
        PreferenceManager.AdsRemovedContinue = 1;
        ShowPopup("Remove Ads");

    }
    
    public void OnIAP_2()
    {
        PreferenceManager.AdsRemovedContinue = 1;
        ShowPopup("Remove Continue Ads");

    }

    public void OnIAP_3()
    {
        ReferenceManager.instance.currencyManager.AddToCurrency(Constants.CurrencyForIap_2);
        ShowPopup(Constants.CurrencyForIap_2 + " Coins");
    }

    public void OnIAP_4()
    {
        ReferenceManager.instance.heartsManager.AddToHearts(Constants.NumberOfLivesRewardedOneRemoveAds);
        ShowPopup(Constants.LifeCounterForStore + " Lives");
    }

    /// <summary>
    /// The popup callbacks only log, so closing it changes no game state.
    /// </summary>
    void ShowPopup(string purchasedItem)
    {
        MNPopup Popup = new MNPopup("Congratu ", "You have successfully bought " + purchasedItem);
        Popup.AddAction("OK", () => { Debug.Log("action 1 action callback"); });
        Popup.AddDismissListener(() => { Debug.Log("dismiss listener"); });
        Popup.Show();
    }
    #endregion
}
