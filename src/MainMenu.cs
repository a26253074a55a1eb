using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main menu screen: the Play button, the stored high scores and the small cross-promo object.
/// </summary>
public class MainMenu : MonoBehaviour
{
    public Button PlayButton;
    public DailyRewardManager dailyRewardMainMenu;
    public PlayerOfDayUi playerOfDayUiScript;

    public Text HighScoreText;
    public Text GlobalHighScoreText;
    public GameObject SmallCrossPromo;
    public float MenuExitTime = 0.1f;

    private void OnEnable()
    {
        SetHighScoreText();
    }

    /// <summary>
    /// Hides the screens and starts the run once the menu has gone (MenuExitTime). A continue and
    /// Play Again come here too, so every panel is hidden, the lose screen included; Play Again
    /// comes from UIManager.OnReset, whose clearing of the old run must come first. StartGame then
    /// opens the HUD. In AR mode the DetectSurface panel opens instead and its
    /// PlaneDetectionScript starts the run.
    /// </summary>
    public void OnPlayButton()
    {
        ReferenceManager.instance.uiManager.DeactivateAllPanel();
        if (Constants.IsArMode)
        {
            ReferenceManager.instance.uiManager.ActivatePanel("DetectSurface");
        }
        else
        {
            ReferenceManager.instance.uiManager.Invoke("StartGame", MenuExitTime);
        }
    }

    /// <summary>
    /// Shows the player's stored best score and the stored global high score.
    /// </summary>
    public void SetHighScoreText()
    {
        HighScoreText.text = PreferenceManager.GetScore.ToString();
        GlobalHighScoreText.text = PreferenceManager.GlobalHighScore.ToString();
    }

    public void ShowSmallCrossPromo()
    {
        SmallCrossPromo.SetActive(true);
    }
}
