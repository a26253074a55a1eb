/*
 * Runs a five-second countdown each time the object is enabled, shows it in a text mesh and plays
 * the attached sound when sound is on. When the countdown ends, it stops the sound, clears the
 * perk state and purchase flag, and reports an obstacle hit to the player.
 */
using UnityEngine;

public class InvincibilityTimer : MonoBehaviour
{
    public float TotalTime = 5f;
    public bool isTimerRunning;
    public TextMesh myText;
    private bool StartTimer;
    public AudioSource mySource;
    void Awake()
    {
        mySource = GetComponent<AudioSource>();
    }
    void OnEnable()
    {
        if(PreferenceManager.GetSoundState==1 && !mySource.isPlaying)
        {
            mySource.Play();
        }
        // The timer resets on every enable, so a reused object starts again from 5 rather than
        // from the value left by its last run.
        TotalTime = 5f;
        myText.text = Mathf.Round(TotalTime).ToString();
        StartTimer = true;


    }
    void Update()
    {

        if (StartTimer)
        {
            if (TotalTime > 0f)
            {
                isTimerRunning = true;
                TotalTime -= Time.deltaTime;
                // The display is rounded, so at 4.6 seconds left it shows 5.
                myText.text = Mathf.Round(TotalTime).ToString();

            }
            else
            {
                if (PreferenceManager.GetSoundState == 1)
                {
                    mySource.Stop();
                }
                

                isTimerRunning = false;
                PreferenceManager.GetPerksState = -1;
                PreferenceManager.CanPurchasePerk = 0;
                ReferenceManager.instance.playerScript.OnObstacleHit();
                // Clearing this last means the expiry branch runs once per enable; without it, the
                // obstacle hit would repeat every frame.
                StartTimer = false;

            }
        }
    }
}
