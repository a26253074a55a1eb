using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// In-game screen: score, mission bar, earned coins, level texts, the sheep mode's texts and the
/// run's timer. While startTime is set the run's whole seconds are counted into
/// GameManager.GamePlayTimeForCurrentSession, which the continue offer reads.
/// </summary>
public class HUD : MonoBehaviour
{
    public GoText goTextScript;

    public Text LevelNumberStatic;
    public Text LevelNumberText;
    public Image LevelNumberImage;

    public Text ScoreText;
    public Slider MissionBar;
    public Text GemsText;

    public GameObject GrassEatUI;
    public Text NoOfSheepText;
    public Text BBSScoreText;

    public GameObject TimerBlinkIcon;

    public bool startTime;
    private float secondFraction;

    /// <summary>
    /// The timer runs from when the HUD opens.
    /// </summary>
    private void OnEnable()
    {
        startTime = true;
    }

    /// <summary>
    /// Game time, so a paused game (time scale 0) does not count. Only whole seconds are added, the
    /// rest is kept here; OnReset zeroes the session time for the next run.
    /// </summary>
    private void Update()
    {
        if (startTime)
        {
            secondFraction += Time.deltaTime;
            while (secondFraction >= 1f)
            {
                secondFraction -= 1f;
                GameManager.instance.GamePlayTimeForCurrentSession++;
            }
        }
    }

    public void SetScore(int score)
    {
        ScoreText.text = score.ToString();
    }

    /// <summary>
    /// The slider's own max value bounds the bar; the count also checks the Reach missions.
    /// </summary>
    public void FillBar(int value)
    {
        MissionBar.value = value;
        ReferenceManager.instance.uiManager.PanelsRerefences["Missions"].GetComponent<MissionsScript>().CheckReachStatus(value);
    }

    public void UpdateGemsText(int gem)
    {
        GemsText.text = "+" + gem;
    }

    /// <summary>
    /// Places the grass-eat marker over the world position on screen.
    /// </summary>
    public void EnableGrassEatUI(Vector3 pos)
    {
        GrassEatUI.SetActive(true);
        GrassEatUI.transform.position = Camera.main.WorldToScreenPoint(pos);
    }

    public void DisableGrassEatUI()
    {
        GrassEatUI.SetActive(false);
    }

    public void ShowNoOfSheep(int count)
    {
        NoOfSheepText.text = count.ToString();
    }

    public void ShowBBSScore(int score)
    {
        BBSScoreText.text = score.ToString();
    }

    public void blinkTimerIcon()
    {
        TimerBlinkIcon.SetActive(true);
    }

    public void stopTimerBlink()
    {
        TimerBlinkIcon.SetActive(false);
    }

    /// <summary>
    /// Stops the timer and hands the run's time, as "mm:ss", to the lose screen.
    /// </summary>
    public void EndGame()
    {
        startTime = false;
        int time = GameManager.instance.GamePlayTimeForCurrentSession;
        ReferenceManager.instance.uiManager.ShowEndScore(string.Format("{0:00}:{1:00}", time / 60, time % 60));
    }
}
