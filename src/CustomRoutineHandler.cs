using System.Collections;
using UnityEngine;

/// <summary>
/// Coroutine helpers that run in real time, whatever Time.timeScale is.
/// </summary>
public static class CustomRoutineHandler
{
    /// <summary>
    /// Waits for seconds of real time, so it also ends while the game is paused at a time scale of
    /// 0.
    /// </summary>
    public static IEnumerator WaitForRealSeconds(float seconds)
    {
        float endTime = Time.realtimeSinceStartup + seconds;
        while (Time.realtimeSinceStartup < endTime)
        {
            yield return null;
        }
    }
}
