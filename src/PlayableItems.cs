/*
 * Scores one point, with a sound and a points effect, whenever this item touches a
 * PlayableWall-tagged collider while its HurdleSpawner is active.
 */
using UnityEngine;

public class PlayableItems : MonoBehaviour {

    public HurdleSpawner plateform;
    
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals("PlayableWall")&& plateform.IsActive)
        {
            plateform.PlaySfxForPlayable();
            GameManager.instance.AddToBBSScore(1);
            GameManager.instance.SpawnPTSEffect(transform.position, 1);
        }
    }
}
