using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sheep mode's sounds: a clip picked by its name, or a random sheep clip, played only while
/// the sound state is 1.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    public AudioSource source;

    public List<AudioClip> sounds = new List<AudioClip>();

    public List<AudioClip> sheepSounds = new List<AudioClip>();

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Plays the first clip in sounds named name; a name with no clip plays nothing.
    /// </summary>
    public void PlaySound(string name)
    {
        if (PreferenceManager.GetSoundState == 1)
        {
            foreach (AudioClip clip in sounds)
            {
                if (clip.name == name)
                {
                    source.PlayOneShot(clip);
                    return;
                }
            }
        }
    }

    public void PlaySheepSound()
    {
        if (PreferenceManager.GetSoundState == 1)
        {
            source.PlayOneShot(sheepSounds[Random.Range(0, sheepSounds.Count)]);
        }
    }
}
