/*
 * Reports player contact, by collision or by trigger, to the player script. Under the
 * Invincibility perk, CanEffectPlayer true calls the invincibility hit handler. CanEffectPlayer
 * false counts as a normal hit and also resets the invincibility state. Without the perk, every
 * contact is a normal hit. Both handlers run the same checks, so either collider setup behaves
 * alike.
 */
using UnityEngine;

public class ObstacleHit : MonoBehaviour
{
    public bool CanEffectPlayer = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag.Equals(Constants.Player_Tag))
        {
            // The perk state is read at contact time, so a change of perk takes effect on the next
            // hit.
            if(PreferenceManager.GetPerksState == Constants.Invincibility)
            {
                if (!CanEffectPlayer)
                {
                    ReferenceManager.instance.playerScript.OnObstacleHit();
                    ReferenceManager.instance.playerScript.ResetInvincibilityState();
                }
                else
                {
                    ReferenceManager.instance.playerScript.OnObsatcleHitDuringInvincibility();
                }
            }
            else
            {
                ReferenceManager.instance.playerScript.OnObstacleHit();
            }
            
        }
    }

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag.Equals(Constants.Player_Tag))
        {
            if (PreferenceManager.GetPerksState == Constants.Invincibility)
            {
                if (!CanEffectPlayer)
                {
                    ReferenceManager.instance.playerScript.OnObstacleHit();
                    ReferenceManager.instance.playerScript.ResetInvincibilityState();
                }
                else
                {
                    ReferenceManager.instance.playerScript.OnObsatcleHitDuringInvincibility();
                }
            }
            else
            {
                ReferenceManager.instance.playerScript.OnObstacleHit();
            }
        }
    }
}
