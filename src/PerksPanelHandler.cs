using UnityEngine;

/// <summary>
/// The shop's perks panel; only referenced, nothing is called on it.
/// </summary>
public class PerksPanelHandler : MonoBehaviour
{
}
