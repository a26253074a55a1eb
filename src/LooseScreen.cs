using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lose screen: the continue offer with its countdown, or the replay buttons, plus the run's
/// score, coins and time, the native ad slot and the remove-ads popup. The ContinuePanel plays its
/// own music when shown; this screen only shows or hides it and counts down while isTimeRunning.
/// </summary>
public class LooseScreen : MonoBehaviour
{
    public DailyRewardManager dailyRewardLooseScreen;
    public ContinuePanel continuePanel;
    public GameObject ReplayButtons;
    public GameObject RemoveAdsPopup;

    public Text ScoreText;
    public Text CoinsText;
    public Text TimeText;
    public Text CountdownText;

    public Transform NativeAdParent;
    public Image NativeAdImage;

    public int CoinsInSession;
    public bool isTimeRunning;
    public float ContinueTime = 5f;
    private float timeLeft;

    private void OnEnable()
    {
        CoinsText.text = ReferenceManager.instance.currencyManager.currencyInOneSession.ToString();
    }

    /// <summary>
    /// Counts the continue offer down while isTimeRunning (the shop and the fireball store stop it
    /// and set it again on their back button); at zero the replay buttons take its place.
    /// </summary>
    private void Update()
    {
        if (isTimeRunning)
        {
            timeLeft -= Time.deltaTime;
            CountdownText.text = Mathf.CeilToInt(Mathf.Max(timeLeft, 0f)).ToString();
            if (timeLeft <= 0f)
            {
                ActivateReplayScreen();
            }
        }
    }

    public void ActivateContinueScreen()
    {
        ReplayButtons.SetActive(false);
        continuePanel.gameObject.SetActive(true);
        timeLeft = ContinueTime;
        CountdownText.text = Mathf.CeilToInt(timeLeft).ToString();
        isTimeRunning = true;
    }

    public void ActivateReplayScreen()
    {
        isTimeRunning = false;
        continuePanel.PauseContinueMusic();
        continuePanel.gameObject.SetActive(false);
        ReplayButtons.SetActive(true);
    }

    /// <summary>
    /// UIManager calls this once a loss, after counting the game: the Play missions are checked
    /// against the games played, and the popup shows every Constants.RemoveAdAlertCount losses (the
    /// turns GameManager counts on each loss), while ads are not removed.
    /// </summary>
    public void CheckConditionsForRemoveAdsPopup()
    {
        ReferenceManager.instance.uiManager.PanelsRerefences["Missions"].GetComponent<MissionsScript>().CheckPlayStatus();
        if (PreferenceManager.AdsRemoved == 0 && GameManager.currentTurnCount() % Constants.RemoveAdAlertCount == 0)
        {
            RemoveAdsPopup.SetActive(true);
        }
    }

    public void SetScore(int score)
    {
        ScoreText.text = score.ToString();
    }

    public void EndGame(string time)
    {
        TimeText.text = time;
    }

    /// <summary>
    /// Replay button: straight into a new run (UIManager.OnReset reads isPlayAgain).
    /// </summary>
    public void OnPlayAgainButton()
    {
        GameManager.isPlayAgain = true;
        ReferenceManager.instance.uiManager.OnReset();
    }

    /// <summary>
    /// Home button: back to the main menu.
    /// </summary>
    public void OnHomeButton()
    {
        GameManager.isPlayAgain = false;
        ReferenceManager.instance.uiManager.OnReset();
    }
}
