// Stand-in for the TapticPlugin iOS haptics plugin: there is no device to vibrate, so each impact is
// recorded and printed ("Vibrate: Heavy").
using UnityEngine;

namespace TapticPlugin
{
    public enum ImpactFeedback
    {
        Heavy
    }

    /// <summary>
    /// Plays a haptic impact. ImpactCount and LastImpact tell what was played.
    /// </summary>
    public static class TapticManager
    {
        public static int ImpactCount;
        public static ImpactFeedback LastImpact;

        static TapticManager()
        {
            Host.Resetting += () => { ImpactCount = 0; };
        }

        public static void Impact(ImpactFeedback feedback)
        {
            ImpactCount++;
            LastImpact = feedback;
            Host.Print("Vibrate: " + feedback);
        }
    }
}
