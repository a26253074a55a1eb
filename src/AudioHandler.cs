using UnityEngine;

/// <summary>
/// Plays the game's music and sound effects, only while the sound state is 1. OverrideModPitch
/// shifts the pitch of the next effect only.
/// </summary>
public class AudioHandler : MonoBehaviour
{
    [Header("Sources")]
    public AudioSource MusicSource;
    public AudioSource EffectsSource;

    [Header("Clips")]
    public AudioClip BgGamePlayMusic;
    public AudioClip BgGamePlayMusicHalloween;
    public AudioClip FallInLavaSfx;
    public AudioClip RotatorObstacleSfx;

    private float pitchOffset;

    private void OnEnable()
    {
        SettingsScript.OnSoundSettingsChanged += OnSoundSettingsChanged;
        PauseScreen.OnSoundSettingsChanged += OnSoundSettingsChanged;
    }

    private void OnDisable()
    {
        SettingsScript.OnSoundSettingsChanged -= OnSoundSettingsChanged;
        PauseScreen.OnSoundSettingsChanged -= OnSoundSettingsChanged;
    }

    /// <summary>
    /// Sound off stops the music; sound on during a run plays the run's music again, as
    /// UIManager.StartGame picks it.
    /// </summary>
    private void OnSoundSettingsChanged()
    {
        if (PreferenceManager.GetSoundState != 1)
        {
            StopSound();
        }
        else if (GameManager.instance.isGameRunning && GameManager.instance.ShouldPlayGamePlayMusic)
        {
            PlayMusic(GameManager.instance.isHalloween ? BgGamePlayMusicHalloween : BgGamePlayMusic);
        }
    }

    public void PlayMusic(AudioClip clip)
    {
        if (PreferenceManager.GetSoundState == 1)
        {
            MusicSource.clip = clip;
            MusicSource.Play();
        }
    }

    public void StopSound()
    {
        MusicSource.Stop();
    }

    /// <summary>
    /// Plays the clip on the shared effects source without cutting off the effect already playing.
    /// </summary>
    public void PlaySingleSoundEffect(AudioClip clip)
    {
        if (PreferenceManager.GetSoundState == 1)
        {
            EffectsSource.pitch = TakePitch();
            EffectsSource.PlayOneShot(clip);
        }
    }

    /// <summary>
    /// Plays the clip on the caller's own source.
    /// </summary>
    public void PlaySoundEffect(AudioSource source, AudioClip clip)
    {
        if (PreferenceManager.GetSoundState == 1)
        {
            source.pitch = TakePitch();
            source.clip = clip;
            source.Play();
        }
    }

    /// <summary>
    /// The next effect plays at a pitch raised by a random amount between min and max, e.g. 1.015
    /// for 0.01 and 0.02; the effect after it is back at 1.
    /// </summary>
    public void OverrideModPitch(float min, float max)
    {
        pitchOffset = Random.Range(min, max);
    }

    private float TakePitch()
    {
        float pitch = 1 + pitchOffset;
        pitchOffset = 0;
        return pitch;
    }
}
