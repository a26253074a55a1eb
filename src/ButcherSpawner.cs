using UnityEngine;

/// <summary>
/// The sheep mode's butcher spawner; CancelButcherSpawn cancels every spawn it has scheduled.
/// </summary>
public class ButcherSpawner : MonoBehaviour
{
    public static ButcherSpawner instance;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void CancelButcherSpawn()
    {
        CancelInvoke();
    }
}
