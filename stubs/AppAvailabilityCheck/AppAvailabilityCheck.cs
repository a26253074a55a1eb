// Stand-in for the device's installed-apps check (a native plugin): no other app is installed
// here, so the answer is always false.

/// <summary>
/// Tells whether the promoted app is installed on the device.
/// </summary>
public class AppAvailabilityCheck
{
    public static bool CheckIfAppIsAvailable()
    {
        return false;
    }
}
