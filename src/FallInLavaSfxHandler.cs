/*
 * Plays the lava-fall sound when a Player-tagged object collides with this one, or when any
 * collider enters its trigger.
 */
using UnityEngine;

public class FallInLavaSfxHandler : MonoBehaviour
{
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag.Equals(Constants.Player_Tag))
        {
            ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(ReferenceManager.instance.audioHandler.FallInLavaSfx);
        }
    }
    
    void OnTriggerEnter(Collider collision)
    {
        // Triggers play the sound without the tag check.
        ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(ReferenceManager.instance.audioHandler.FallInLavaSfx);
    }
}
