/*
 * Start button is enabled or disabled by SurfaceDetected; starting the game hides this panel, and
 * closing shows the main menu and hides the surface-detection panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaneDetectionScript : MonoBehaviour
{
    #region Variables
    public Button StartGameButton;
    #endregion Variables

    void Start()
    {
    }
    private void OnEnable()
    {
    }
    private void OnDisable()
    {
    }

    void SurfaceDetected(bool val)
    {
        StartGameButton.interactable = val;
    }
    public void StartGame()
    {
        ReferenceManager.instance.uiManager.StartGame();
        gameObject.SetActive(false);
    }

    public void ClosePanel()
    {
        ReferenceManager.instance.uiManager.ActivatePanel("MainMenu");
        ReferenceManager.instance.uiManager.DeactivatePanel("DetectSurface");
    }
}
