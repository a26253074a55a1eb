/*
 * Runs the pause panel: each settings button flips a 0/1 value in PreferenceManager and swaps the
 * matching image between two sprites, and OnEnable re-syncs all three images from stored values
 * each time the panel is shown. Sound changes are announced through a static event, and language
 * changes are forwarded to GameManager. The back and home buttons set Time.timeScale back to 1
 * before handing navigation to the UI manager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseScreen : MonoBehaviour
{
    public delegate void SoundSettingAction ();

    /// <summary>
    /// Static, so subscribers stay attached across PauseScreen instances; only OnSoundButton raises
    /// it, after the new value is stored.
    /// </summary>
    public static event SoundSettingAction OnSoundSettingsChanged;

    [SerializeField] Image VibrateImageBG;

    [SerializeField] Image LanguageImageBg;
    [SerializeField] Image SoundImageBG;
    [SerializeField] Sprite On;
    [SerializeField] Sprite OFF;
    [SerializeField] Sprite Eng;
    [SerializeField] Sprite Ar;

    /// <summary>
    /// Any stored value other than 1 is shown as off, or as Arabic for language.
    /// </summary>
    void OnEnable ()
    {
        if (PreferenceManager.GetSoundState == 1) {
            SetSoundButton (true);
        } else {
            SetSoundButton (false);
        }
        if (PreferenceManager.GetVibrationState == 1) {
            SetVibrationButton (true);
        } else {
            SetVibrationButton (false);
        }
        if (PreferenceManager.getIsEnglish == 1) {
            SetLanguageButton (true);
        } else {
            SetLanguageButton (false);
        }
    }

    public void OnBackButton ()
    {
        Time.timeScale = 1;
        ReferenceManager.instance.uiManager.OnBackButton (gameObject);
    }

    public void OnHomeButton ()
    {
        // Stops the HUD blink and the sound and clears the playing and play-again flags before
        // OnReset runs.
        ReferenceManager.instance.uiManager.PanelsRerefences ["HUD"].GetComponent<HUD> ().stopTimerBlink ();
        GameManager.instance.isPlaying = false;
        ReferenceManager.instance.audioHandler.StopSound ();
        Time.timeScale = 1;
        GameManager.isPlayAgain = false;

        ReferenceManager.instance.uiManager.OnReset();

    }

    public void OnSoundButton ()
    {
        if (PreferenceManager.GetSoundState == 1) {
            PreferenceManager.GetSoundState = 0;
            SetSoundButton (false);
        } else {
            PreferenceManager.GetSoundState = 1;
            SetSoundButton (true);
        }

        // The null check skips the call when nobody is subscribed.
        if (OnSoundSettingsChanged != null) {
            OnSoundSettingsChanged.Invoke ();
        }
        // Also refreshes the language image from its stored value.
        if (PreferenceManager.getIsEnglish == 1) {
            SetLanguageButton (true);
        } else {
            SetLanguageButton (false);
        }
    }

    public void OnVibrateButton ()
    {
        if (PreferenceManager.GetVibrationState == 1) {
            PreferenceManager.GetVibrationState = 0;
            SetVibrationButton (false);
        } else {
            PreferenceManager.GetVibrationState = 1;
            SetVibrationButton (true);
        }
    }

    public void OnLanguageButton ()
    {
        // The stored value changes first, then the sprite, then GameManager switches the language.
        if (PreferenceManager.getIsEnglish == 1) {
            PreferenceManager.getIsEnglish = 0;
            SetLanguageButton (false);
            GameManager.instance.setArabicLanguage ();
        } else {
            PreferenceManager.getIsEnglish = 1;
            SetLanguageButton (true);
            GameManager.instance.setEnglishLanguage ();
        }
    }

    /// <summary>
    /// Only swaps the sprite; callers keep the stored value in step with it.
    /// </summary>
    void SetSoundButton (bool state)
    {
        if (state) {
            SoundImageBG.sprite = On;
        } else {
            SoundImageBG.sprite = OFF;
        }
    }

    void SetVibrationButton (bool state)
    {
        if (state) {
            VibrateImageBG.sprite = On;
        } else {
            VibrateImageBG.sprite = OFF;
        }
    }

    void SetLanguageButton (bool state)
    {
        if (state) {
            LanguageImageBg.sprite = Eng;
        } else {
            LanguageImageBg.sprite = Ar;
        }
    }
}
