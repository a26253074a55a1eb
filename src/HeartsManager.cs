/*
 * Keeps the player's life count in PreferenceManager and raises OnHeartsUpdated with the new total
 * after each change.
 */
using UnityEngine;

public class HeartsManager : MonoBehaviour
{
    public int CurrentHearts;

    public delegate void HeartAction(int n);
    public static event HeartAction OnHeartsUpdated;

    public void AddToHearts(int amount)
    {
        PreferenceManager.GetTotalLifes = PreferenceManager.GetTotalLifes + amount;
        CurrentHearts = PreferenceManager.GetTotalLifes;
        if (OnHeartsUpdated != null)
        {
            OnHeartsUpdated(CurrentHearts);
        }
    }

    public void RemoveHeart(int amount)
    {
        // No floor is applied, so removing more lives than are stored gives a negative total.
        PreferenceManager.GetTotalLifes = PreferenceManager.GetTotalLifes - amount;
        CurrentHearts = PreferenceManager.GetTotalLifes;
        if (OnHeartsUpdated != null)
        {
            OnHeartsUpdated(CurrentHearts);
        }
    }

    public int GetCurrentHeart()
    {
        return PreferenceManager.GetTotalLifes;
    }
}
