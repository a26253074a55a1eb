/*
 * Trigger for a tutorial obstacle. When the player enters it, it may play a sound and show the
 * tutorial prompt. It then schedules the obstacle's in-target state and marks a tutorial obstacle
 * as active in GameManager.
 */
using UnityEngine;

public class TutorialObstacleActivator : MonoBehaviour
{
    public TutorialObstacle myObstacle;

    private AudioSource obsSource;
    private AudioHandler audioHandler;

    void OnTriggerEnter(Collider collision)
    {
        // Only colliders tagged with Player_Tag count, and each entry schedules another
        // SetInTarget.
        if (collision.gameObject.tag.Equals(Constants.Player_Tag))
        {
            if (PreferenceManager.GetSoundState == 1) {
                PlaySoundEffectOnActivation(myObstacle);
            }
             
            if (PreferenceManager.GetTutorialState == 1){
                ReferenceManager.instance.uiManager.InvokeTutorial();
            }
             
            myObstacle.InvokeSetInTarget();
            GameManager.instance.isTutorialObstacle = true;
        }
    }

    void PlaySoundEffectOnActivation(TutorialObstacle obstacle)
    {
        // The first call adds an AudioSource that plays AudioHandler's RotatorObstacleSfx. Later
        // calls reuse the source already on the obstacle, so an AudioSource that was there before
        // plays its own clip.
        if(obstacle.gameObject.GetComponent<AudioSource>() == null)
        {
            obsSource = obstacle.gameObject.AddComponent<AudioSource>();
            obsSource.playOnAwake = false;
            audioHandler = ReferenceManager.instance.audioHandler;
            obsSource.clip = audioHandler.RotatorObstacleSfx;
            obsSource.Play();
        }
        else
        {
            if (obsSource == null)
            {
                obsSource = obstacle.gameObject.GetComponent<AudioSource>();
            }
            obsSource.Play();
        }
    }
}
