/*
 * Destroys its whole GameObject DeathDelay seconds after each time it is enabled.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour
{
    public float DeathDelay = 2f;

    private void OnEnable()
    {
        Destroy(gameObject, DeathDelay);
    }
}
