using UnityEngine;

/// <summary>
/// The daily reward of the main menu and the loss screen; only referenced, nothing is called on it.
/// </summary>
public class DailyRewardManager : MonoBehaviour
{
}
