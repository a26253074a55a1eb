/*
 * Drives the settings screen. When enabled, it shows the settings page rather than credits and
 * paints five toggle images from stored preference values, where 1 means on or English. Each
 * toggle handler flips its stored value between 1 and 0 and repaints the matching image through a
 * private Set...Button helper. The sound toggle also raises a static event, and the language
 * toggle also switches the game's language. The social and rate buttons open a page or prompt,
 * then grant gems once, tracked by a stored 0/1 flag, through a delayed Invoke of a private
 * method.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SettingsScript : MonoBehaviour
{
    public FacebookButtonScript facebookButtonScript;
    public FacebookButtonScript instagramButtonScript;
    public FacebookButtonScript rateUsButtonScript;

    public GameObject SettingsBackButton;
    public GameObject CreditsBackButton;
    public GameObject CreditsPanel;
    public GameObject SettingsPanel;


    public delegate void SoundSettingAction();
    /// <summary>
    /// Static, so listeners can subscribe without a reference to this screen; it is raised only
    /// from OnSoundButton, after the new value has been stored.
    /// </summary>
    public static event SoundSettingAction OnSoundSettingsChanged;


    /// <summary>
    /// On and OFF are shared by the sound, vibration, tutorial and gore toggles; Eng and Ar are
    /// used only by the language toggle.
    /// </summary>
    [SerializeField]
    Sprite On, OFF, Eng, Ar;
    [SerializeField]
    Image VibrateImageBG, LanguageImageBg, SoundImageBG, TutorialImageBG, GoreImageBg;

    /// <summary>
    /// Resets the view to the settings page each time the panel opens, so reopening after visiting
    /// credits starts on the settings page.
    /// </summary>
    private void OnEnable()
    {
        SettingsPanel.SetActive(true);
        SettingsBackButton.SetActive(true);
        CreditsBackButton.SetActive(false);
        CreditsPanel.SetActive(false);

        // Any stored value other than 1, such as 0 or an unexpected 2, paints the off sprite.
        if (PreferenceManager.GetSoundState == 1)
            SetSoundButton(true);
        else
            SetSoundButton(false);

        if (PreferenceManager.GetVibrationState == 1)
            SetVibrationButton(true);
        else
            SetVibrationButton(false);

        if (PreferenceManager.getIsEnglish == 1)
            SetLanguageButton(true);
        else
            SetLanguageButton(false);

        if (PreferenceManager.GetTutorialState == 1)
            SetTutorialButton(true);
        else
            SetTutorialButton(false);

        if (PreferenceManager.GetGoreState == 1)
            SetGoreButton(true);
        else
            SetGoreButton(false);

        // Refreshes the gem display through the UI manager whenever the screen opens.
        ReferenceManager.instance.uiManager.InvokeGemCallBack();
    }

    private void Update()
    {
        // In Unity, Escape also reports the Android back key, so both lead to the same path as the
        // on-screen back button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackButton();
        }
    }
    public void OnCoinsIcon()
    {
        ReferenceManager.instance.uiManager.ActivatePanel("Store");
    }

    public void OnBackButton()
    {
        ReferenceManager.instance.uiManager.OnBackButton(this.gameObject);
    }
    /// <summary>
    /// Undoes the credits view by hiding its page and back button and showing the settings ones
    /// again.
    /// </summary>
    public void OnCreditsBackButton()
    {
        CreditsPanel.SetActive(false);
        CreditsBackButton.SetActive(false);
        SettingsPanel.SetActive(true);
        SettingsBackButton.SetActive(true);
    }
   

    /// <summary>
    /// Writes the flipped value before raising OnSoundSettingsChanged, so subscribers reading
    /// PreferenceManager see the new state; the null check covers the case where nothing has
    /// subscribed.
    /// </summary>
    public void OnSoundButton()
    {
        if (PreferenceManager.GetSoundState == 1)
        {
            PreferenceManager.GetSoundState = 0;
            SetSoundButton(false);
        }
        else
        {
            PreferenceManager.GetSoundState = 1;
            SetSoundButton(true);
        }

        if (OnSoundSettingsChanged != null)
            OnSoundSettingsChanged();
    }
    public void OnVibrateButton()
    {
        if (PreferenceManager.GetVibrationState == 1)
        {
            PreferenceManager.GetVibrationState = 0;
            SetVibrationButton(false);
        }
        else
        {
            PreferenceManager.GetVibrationState = 1;
            SetVibrationButton(true);
        }
    }
    /// <summary>
    /// Besides flipping the stored flag, each branch tells GameManager to switch language, so the
    /// stored value, the button sprite and the active language change together.
    /// </summary>
    public void OnLanguageButton()
    {
        if (PreferenceManager.getIsEnglish == 1)
        {
            PreferenceManager.getIsEnglish = 0;
            SetLanguageButton(false);
            GameManager.instance.setArabicLanguage();
        }
        else
        {
            PreferenceManager.getIsEnglish = 1;
            SetLanguageButton(true);
            GameManager.instance.setEnglishLanguage();
        }
    }
    public void OnTutorialButton()
    {
        if (PreferenceManager.GetTutorialState == 1)
        {
            PreferenceManager.GetTutorialState = 0;
            SetTutorialButton(false);
        }
        else
        {
            PreferenceManager.GetTutorialState = 1;
            SetTutorialButton(true);
        }
    }
    public void OnGoreButton()
    {
        if (PreferenceManager.GetGoreState == 1)
        {
            PreferenceManager.GetGoreState = 0;
            SetGoreButton(false);
        }
        else
        {
            PreferenceManager.GetGoreState = 1;
            SetGoreButton(true);
        }
    }

    /// <summary>
    /// The Set...Button helpers only change a sprite and never write preferences, which lets
    /// OnEnable repaint from stored values without altering them.
    /// </summary>
    void SetSoundButton(bool state)
    {
        if (state)
        {
            SoundImageBG.sprite = On;
        }
        else
        {
            SoundImageBG.sprite = OFF;
        }
    }
    void SetVibrationButton(bool state)
    {
        if (state)
        {
            VibrateImageBG.sprite = On;
        }
        else
        {
            VibrateImageBG.sprite = OFF;
        }
    }
    void SetLanguageButton(bool state)
    {
        if (state)
        {
            LanguageImageBg.sprite = Eng;
        }
        else
        {
            LanguageImageBg.sprite = Ar;
        }
    }
    void SetTutorialButton(bool state)
    {
        if (state)
        {
            TutorialImageBG.sprite = On;
        }
        else
        {
            TutorialImageBG.sprite = OFF;
        }
    }
    void SetGoreButton(bool state)
    {
        if (state)
        {
            GoreImageBg.sprite = On;
        }
        else
        {
            GoreImageBg.sprite = OFF;
        }
    }
  

    /// <summary>
    /// Stores the analytics flow string on GAManager before sending it as a design event, then
    /// opens the developer's store page.
    /// </summary>
    public void OnMoreGames()
    {
        GAManager.instance.gameFlowString = "PlayerSelectionMenu:Settings:MoreGames";
        GAManager.instance.DesignEvent(GAManager.instance.gameFlowString);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void OnPrivacyPolicy()
    {
        Application.OpenURL("http://examplestudio.example/privacy-policy/");
        GAManager.instance.gameFlowString = "PlayerSelectionMenu:Settings:Privacy";
        GAManager.instance.DesignEvent(GAManager.instance.gameFlowString);
    }
    public void OnCreditsButton()
    {
        ReferenceManager.instance.uiManager.ActivatePanel("Credits");
    }

    /// <summary>
    /// The page opens on every tap, but the gem reward is granted only while the stored flag is 0.
    /// Because the flag is set to 1 before the delayed grant, a second tap within 0.1 s adds no
    /// second reward.
    /// </summary>
    public void OnFacebookButton()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio/");
        if (PreferenceManager.GetFackBoookState == 0)
        {
            PreferenceManager.GetFackBoookState = 1;
            // Invoke finds the method by this name string, so renaming OnFacebook without updating
            // the string would skip the reward with no compile error.
            Invoke("OnFacebook", 0.1f);
        }
    }

    /// <summary>
    /// Hides the button's gem label and image, then credits that button's GemsValue to the
    /// currency.
    /// </summary>
    private void OnFacebook()
    {
        facebookButtonScript.DeactivateGemTextAndImage();
        ReferenceManager.instance.currencyManager.AddToCurrency(facebookButtonScript.GemsValue);
    }

    /// <summary>
    /// Shows the rating prompt through RateUS rather than opening a page; the one-time gem grant
    /// follows the same flag-then-Invoke pattern as the Facebook button.
    /// </summary>
    public void OnRateButton()
    {
        RateUS.AskForRateUs();
        if (PreferenceManager.GetRateUSState == 0)
        {
            PreferenceManager.GetRateUSState = 1;
            Invoke("OnRateUs", 0.1f);
        }
    }

    private void OnRateUs()
    {
        rateUsButtonScript.DeactivateGemTextAndImage();
        ReferenceManager.instance.currencyManager.AddToCurrency(rateUsButtonScript.GemsValue);
    }

    /// <summary>
    /// Uses the same one-time reward pattern as OnFacebookButton, keyed on the Instagram flag and
    /// paid out by OnInstagram.
    /// </summary>
    public void OnInstagramButton()
    {
        Application.OpenURL("https://www.instagram.com/examplestudio/");
        if (PreferenceManager.GetInstagramState == 0)
        {
            PreferenceManager.GetInstagramState = 1;
            Invoke("OnInstagram", 0.1f);
        }
    }

    private void OnInstagram()
    {
        instagramButtonScript.DeactivateGemTextAndImage();
        ReferenceManager.instance.currencyManager.AddToCurrency(instagramButtonScript.GemsValue);
    }
}
