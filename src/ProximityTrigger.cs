/*
 * Checks the distance to the player every checkFreqency seconds while isRunning is set and the
 * game is running. It fires onTriggeredEvent once the player is nearer than detectionDistance, or
 * farther with isInverse. Firing clears isRunning, so the trigger stays silent until armed again;
 * the spawn manager arms one patch at a time.
 */
using UnityEngine;
using UnityEngine.Events;

public class ProximityTrigger : MonoBehaviour
{

    public UnityEvent onTriggeredEvent;
    public float detectionDistance;
    public float checkFreqency;
    public bool isInverse;
    public bool isStartingPatch = false;

    float timer;
    public bool isRunning = true;

    private void OnEnable()
    {
        if (isStartingPatch)
        {
            if (PreferenceManager.GetPerksState == Constants.HeadStart)
            {
                // HeadStart preloads the timer, so with checkFreqency 1 the first check comes
                // after 0.5 s instead of 1 s.
                timer = 0.5f;
            }
            else
            {
                timer = 0f;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (isRunning && GameManager.instance.isGameRunning)
        {
            timer += Time.deltaTime;
            if (timer > checkFreqency)
            {
                float distance = Vector3.Distance(this.transform.position, ReferenceManager.instance.playerScript.transform.position);


                if (isInverse)
                {
                    if (distance > detectionDistance)
                    {
                        isRunning = false;
                        onTriggeredEvent.Invoke();
                    }
                    else
                    {
                        // A miss restarts the wait.
                        timer = 0;
                    }
                }
                else
                {
                    if (distance < detectionDistance)
                    {
                        isRunning = false;
                        onTriggeredEvent.Invoke();
                    }
                    else
                    {
                        timer = 0;
                    }
                }
            }
        }
    }
}
