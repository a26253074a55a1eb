/*
 * Keeps the player's currency total in PreferenceManager and raises the static OnCurrencyUpdated
 * event with the new total after each change.
 */
using UnityEngine;

public class CurrencyManager : MonoBehaviour
{
    public delegate void CurrencyAction(int n);
    public static event CurrencyAction OnCurrencyUpdated;

    public int currentCurrency;
    public int currencyInOneSession;

    public void AddToCurrency(int amount)
    {
        PreferenceManager.GetCurrency = PreferenceManager.GetCurrency + amount;
        currentCurrency = PreferenceManager.GetCurrency;
        if (OnCurrencyUpdated != null)
        {
            OnCurrencyUpdated(currentCurrency);
        }
    }

    public void RemoveFromCurrency(int amount)
    {
        // No lower bound is applied: removing 150 from a total of 100 stores -50 and raises that
        // value.
        PreferenceManager.GetCurrency = PreferenceManager.GetCurrency - amount;
        currentCurrency = PreferenceManager.GetCurrency;
        if (OnCurrencyUpdated != null)
        {
            OnCurrencyUpdated(currentCurrency);
        }
    }

    /// <summary>
    /// Reads the stored total directly instead of the cached currentCurrency field, which changes
    /// only through the two methods above.
    /// </summary>
    public int GetCurrentCurrency()
    {
        Debug.Log("Currency: " + PreferenceManager.GetCurrency);
        return PreferenceManager.GetCurrency;
    }
}
