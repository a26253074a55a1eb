/*
 * A trigger zone that lights myObstacle when the player enters. With sound on, it also plays an
 * activation sound from an AudioSource on that obstacle.
 */
using UnityEngine;

public class ObstacleActivator : MonoBehaviour
{
    public Obstacle myObstacle;
    AudioSource obsSource;
    AudioHandler audioHandler;

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag.Equals(Constants.Player_Tag))
        {
            // The activation sound plays on myObstacle, so an empty myObstacle plays none.
            if(PreferenceManager.GetSoundState == 1 && myObstacle != null)
            {
                PlaySoundEffectOnActivation(myObstacle);    
            }

            if (myObstacle != null)
            {
                myObstacle.SetInTarget();
            }
        }
    }

    void PlaySoundEffectOnActivation(Obstacle obstacle)
    {
        // The first activation adds a source that plays RotatorObstacleSfx, and later activations
        // reuse the source found on the obstacle.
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
            // obsSource is cached per activator, so an activator whose obstacle already had a
            // source fetches it once.
            if (obsSource == null)
            {
                obsSource = obstacle.gameObject.GetComponent<AudioSource>();
            }
            obsSource.Play();
        }
    }
}
