using UnityEngine;

/// <summary>
/// The main menu's player-of-the-day view. While its replacement view is active, the cross-promo
/// panel is not spawned; UIManager only raises ShowCallCrossPromo for this view instead.
/// </summary>
public class PlayerOfDayUi : MonoBehaviour
{
    public bool isMeBeingReplacedActive;
    public bool ShowCallCrossPromo;
}
