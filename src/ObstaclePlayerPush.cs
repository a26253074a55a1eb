/*
 * Stores a pushForce vector and checks each collision for the player tag.
 */
using UnityEngine;

public class ObstaclePlayerPush : MonoBehaviour
{
    public Vector3 pushForce;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag.Equals(Constants.Player_Tag))
        {
        }
    }
}
