using UnityEngine;

/// <summary>
/// Input is read only while a game is running. useKey selects the arrow keys instead of the left
/// mouse button.
/// </summary>
public class InputController : MonoBehaviour {

    Vector2 screenDimension;
    bool isTutorialDone;
    public bool useKey = false;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
		if (GameManager.instance.isGameRunning)
        {
            // Keyboard input for testing purpose
            if (useKey)
            {
                if (Input.GetKeyDown(KeyCode.LeftArrow))
                {
                }
                else if (Input.GetKeyDown(KeyCode.RightArrow))
                {
                }
            }
            else
            {
                // Mouse input for android release
                if (Input.GetMouseButtonDown(0) && GameManager.instance.isGameRunning)
                {
                    foreach (Obstacle obstacle in FindObjectsOfType<Obstacle>())
                    {
                        if (obstacle.isInTarget)
                            obstacle.MoveObstacle();
                    }
                    foreach (TutorialObstacle obstacle in FindObjectsOfType<TutorialObstacle>())
                    {
                        if (obstacle.isInTarget)
                            obstacle.MoveObstacle();
                    }
                    // During an invincible hit's countdown the tap also resumes the run.
                    if (ReferenceManager.instance.playerScript.invincibilityTimer.isTimerRunning && !ReferenceManager.instance.playerScript.canRun)
                        ReferenceManager.instance.playerScript.ResetPlayerProperties();
                }
            }
        }
    }
}
