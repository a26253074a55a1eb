/*
 * Keeps this object following the player at the offset it had when enabled. It eases toward that
 * point each LateUpdate while the game is running.
 */
using UnityEngine;

public class PlayerCloneManager : MonoBehaviour
{
    Transform Player;

    public float Smoothness;
    Vector3 offset;

    private void OnEnable()
    {
        Player = ReferenceManager.instance.playerScript.transform;

        offset = transform.position - Player.position;
        transform.position = offset + Player.position;
    }
    private void LateUpdate()
    {
        if (GameManager.instance.isGameRunning)
        {
            Vector3 newPosition = ReferenceManager.instance.playerScript.gameObject.transform.position + offset;
            // Smoothness is the fraction of the gap closed per frame, so 0.1 closes 10 percent
            // each frame.
            Vector3 smoothPosition = Vector3.Lerp(transform.position, newPosition, Smoothness);
            transform.position = smoothPosition;
        }
    }

    
    /// <summary>
    /// Sets the player's Run trigger and resets the game speed.
    /// </summary>
    public void PlayRunAnimation()
    {
        ReferenceManager.instance.playerScript.animator.SetTrigger("Run");
        ReferenceManager.instance.playerScript.ResetGameSpeed();
    }

    public void PlayFootSfx()
    {
    }

    public void OnScore()
    {
    }
}
