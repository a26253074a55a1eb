/*
 * Casts a ray straight down from the object each frame to decide whether it is grounded. The
 * player's animator is frozen while the object is airborne and runs again on contact. A fall sound
 * plays once per landing.
 */
using UnityEngine;

public class PlayerGroundCheck : MonoBehaviour
{
    public float threshHoldValue;
    private float startTime;
    private bool isSoundPlayed=true;
    public float distanceToGround;
    public bool isGrounded;
    private RaycastHit hit;
    void OnEnable()
    {
        // Treating the sound as already played means no landing sound fires on the first grounded
        // frame after enabling.
        isSoundPlayed = true;
    }
    void Start()
    {
        // This is half the collider's height; with extents.y of 1, the ray in Update is 1.5 long.
        distanceToGround = GetComponent<Collider>().bounds.extents.y;
    }
    void Update()
    {
        isGrounded= Physics.Raycast(transform.position, -Vector3.up , distanceToGround + 0.5f);
        if (isGrounded)
        {
            if(!isSoundPlayed)
            { PlayFallSfx();
              isSoundPlayed=true;
            }
            ReferenceManager.instance.playerScript.
                GetComponent<Animator>().speed = 1f;

        }
        else if(!isGrounded)
        {
            // This arms the landing sound, so the next grounded frame plays it exactly once.
            isSoundPlayed = false;
            ReferenceManager.instance.playerScript.
                GetComponent<Animator>().speed = 0f;
        }
    }
    void PlayFallSfx()
    {
        ReferenceManager.instance.audioHandler.OverrideModPitch(0.01f, 0.02f);
        ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(ReferenceManager.instance.playerScript.GroundFallSfx);
    }
}
