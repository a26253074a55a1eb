/*
 * Drives the intro camera. Enabling it hides the player camera. ActivatePlayerCamera resets,
 * rotates and shows the player camera, triggers the run animation and resets speed. It then either
 * starts running at once or, with the head-start perk, tweens the runner to a random spawn point
 * on the last spawned patch. When the tween completes, collider and body come back, the score is
 * set to 100, the perk is cleared and running starts. This object destroys itself on both paths.
 */
using UnityEngine;

public class StartCameraScript : MonoBehaviour
{
    private Vector3 offset;
    public LeanTweenType EaseType = LeanTweenType.linear;
    public float HeadStartSpeed = 1f;


    private void OnEnable()
    {
        ReferenceManager.instance.playerCameraFolllow.gameObject.SetActive(false);
    }

    void OnStart()
    {
        
    }
    public void ActivatePlayerCamera()
    {
        // Position and rotation are reset before activation, so PlayerCameraFollow's OnEnable
        // measures its offset from the default pose.
        ReferenceManager.instance.playerCameraFolllow.ResetCamera();
        ReferenceManager.instance.playerCameraFolllow.SetCameraRotation();
        ReferenceManager.instance.playerCameraFolllow.gameObject.SetActive(true);
        if (PreferenceManager.GetPerksState == Constants.HeadStart)
        {
            // The collider and body renderer are off during the head-start flight.
            ReferenceManager.instance.playerScript.gameObject.GetComponent<CapsuleCollider>().enabled =
                false;
            ReferenceManager.instance.playerScript.playerBody.enabled = false;
            ReferenceManager.instance.playerScript.animator.SetTrigger("Run");
            ReferenceManager.instance.playerScript.ResetGameSpeed();
            HeadStartSpawnPointsHandler script = ReferenceManager.instance.environmentSpawnManager
                .lastSpawnedPatch.gameObject.GetComponent<HeadStartSpawnPointsHandler>();
            // The integer Random.Range excludes its maximum, so the index always falls inside
            // SpawnPoints.
            int spawnIndex = Random.Range(0, script.SpawnPoints.Length);
            LeanTween.move(ReferenceManager.instance.playerScript.gameObject,
                    script.SpawnPoints[spawnIndex], HeadStartSpeed)
                .setOnComplete(OnComplete)
                .setEase(EaseType);
        }
        else
        {
            ReferenceManager.instance.playerScript.animator.SetTrigger("Run");
            ReferenceManager.instance.playerScript.ResetGameSpeed();
            ReferenceManager.instance.playerScript.StartRunning();
            Destroy(gameObject);
        }
    }

    void OnComplete()
    {
        ReferenceManager.instance.playerScript.HeadStartParticles.SetActive(false);
        ReferenceManager.instance.uiManager.scoreCount = 100;
        ReferenceManager.instance.uiManager.PanelsRerefences["HUD"].GetComponent<HUD>().SetScore(ReferenceManager.instance
            .uiManager.scoreCount);
        // The head start is used up, so the perk state returns to none and another perk may be
        // bought.
        PreferenceManager.GetPerksState = -1;
        PreferenceManager.CanPurchasePerk = 0;
        ReferenceManager.instance.playerScript.gameObject.GetComponent<CapsuleCollider>().enabled =
            true;
        ReferenceManager.instance.playerScript.playerBody.enabled = true;
        ReferenceManager.instance.playerScript.StartRunning();
        Destroy(gameObject);
    }
}
