/*
 * On collision or trigger with the player, takes the PlayerScript from the touching object and
 * asks it to change rotation. It then plays this obstacle's HitAnim state.
 */
using UnityEngine;

public class ObstacleToChangeRotation : MonoBehaviour
{
    private Animator animtaor;
    private bool canChangeRotation;
    PlayerScript playerScript;
    // Start is called before the first frame update
    void Start()
    {
        animtaor = GetComponent<Animator>();
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag.Equals(Constants.Player_Tag))
        {
            playerScript = collision.gameObject.GetComponent<PlayerScript>();
            ChanePlayerRotation();
        }
    }
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag.Equals(Constants.Player_Tag))
        {
            playerScript = collision.gameObject.GetComponent<PlayerScript>();
            ChanePlayerRotation();
        }
    }

    /// <summary>
    /// playerScript holds the last player touched, and both handlers set it before calling here.
    /// </summary>
    void ChanePlayerRotation()
    {

        playerScript.ChangePlayerRotation();
        animtaor.Play("HitAnim");
    }
}
