/*
 * Keeps a Text showing the player's currency. It writes the stored value on enable, then follows
 * CurrencyManager updates, optionally abbreviated, until disabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class CurrenyUi : MonoBehaviour
{

    public Text currencyText;
    public bool shouldUseAbbrevation = true;

    void OnEnable()
    {
        // register currency update event
        CurrencyManager.OnCurrencyUpdated += onCurrencyUpdated;
        
        // The first value is written unabbreviated, and only later updates use the abbreviation.
        currencyText.text = PreferenceManager.GetCurrency.ToString();
    }
    void OnDisable()
    {
        // Pairs with the subscription in OnEnable, so a disabled object stops receiving updates.
        CurrencyManager.OnCurrencyUpdated -= onCurrencyUpdated;
    }
    void onCurrencyUpdated(int amount)
    {
        if (shouldUseAbbrevation)
        {
            currencyText.text = AbbrevationUtility.AbbreviateNumber(amount);
        }else{
            currencyText.text = amount.ToString();
        }
    }
}
