using System.Globalization;

/// <summary>
/// Shortens large numbers for display: 999 stays "999", 1500 becomes "1.5K" and 2000000 "2M".
/// </summary>
public static class AbbrevationUtility
{
    public static string AbbreviateNumber(int number)
    {
        // One decimal at most, rounded, with a dot whatever the device's language.
        if (number >= 1000000)
        {
            return (number / 1000000f).ToString("0.#", CultureInfo.InvariantCulture) + "M";
        }
        if (number >= 1000)
        {
            return (number / 1000f).ToString("0.#", CultureInfo.InvariantCulture) + "K";
        }
        return number.ToString();
    }
}
