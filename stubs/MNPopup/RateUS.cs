// Stand-in for the native rate-us dialog (from the same native popup plugin): printed to the
// output the way MNPopup shows itself.

/// <summary>
/// Asks the player to rate the game in the store.
/// </summary>
public class RateUS
{
    public static void AskForRateUs()
    {
        new MNPopup("Rate Us", "Enjoying the game? Please rate it.").Show();
    }
}
