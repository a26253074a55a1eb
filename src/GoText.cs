using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD's "SURVIVE!" message: sets its Text and scales it in from nothing.
/// </summary>
public class GoText : MonoBehaviour
{
    public float timeToScale = 0.5f;

    public void TweenInGoText(string text)
    {
        GetComponent<Text>().text = text;
        LeanTween.cancel(gameObject);
        transform.localScale = Vector3.zero;
        LeanTween.scale(gameObject, Vector3.one, timeToScale).setEase(LeanTweenType.easeSpring);
    }
}
