/*
 * Plays the attached audio while this object is enabled, if sound is on, and stops it on disable.
 */
using UnityEngine;

public class HeadStartParticles : MonoBehaviour
{
    public AudioSource mySource;

    private void OnEnable()
    {
        if (PreferenceManager.GetSoundState == 1 && !mySource.isPlaying)
        {
            mySource.Play();
        }
    }

    private void OnDisable()
    {
        mySource.Stop();
    }
}
