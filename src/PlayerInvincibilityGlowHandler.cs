/*
 * If the invincibility perk is active when the object is enabled, it pulses a Fresnel strength
 * value each frame. The value is applied to both the player's body material and the current head's
 * material.
 */
using UnityEngine;

public class PlayerInvincibilityGlowHandler : MonoBehaviour
{
    private float t;
    public float Delay = 1f;
    public float minVal = 0f;
    public float maxVal = 1.5f;
    public bool canGlow;
    public SkinnedMeshRenderer myBodyMaterial;
    private float currentVal;
      void OnEnable()
      {
        // The perk is only checked on enable, so a perk change while the object is enabled does
        // not start or stop the glow.
        if(PreferenceManager.GetPerksState== Constants.Invincibility)
        {
            canGlow = true;
        }
        else
        {
            canGlow = false;
        }
      }

    void Update()
    {
        if (canGlow)
        {
            // The glow sweeps between minVal and maxVal; with Delay 1, minVal 0 and maxVal 1.5 one
            // full rise and fall takes 3 seconds.
            currentVal = minVal + Mathf.PingPong(Time.time * Delay, maxVal - minVal);

            // Reading .material gives each renderer its own material instance, so the glow changes
            // only this player's body and head.
            ReferenceManager.instance.playerScript.playerBody.material
                .SetFloat("_FresnelStrength", currentVal);
            ReferenceManager.instance.playerScript.currentHead
                .GetComponent<MeshRenderer>().material
                .SetFloat("_FresnelStrength", currentVal);
        }
    }
}
