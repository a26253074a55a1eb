/*
 * Shows one of two Text components for the current language: the Text on this object in English
 * and the assigned arabicText otherwise, with the other one disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class BilingualTextSwitch : MonoBehaviour
{
    public Text arabicText;
    private Text engText;


    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {

        engText = gameObject.GetComponent<Text>();


        // The first update is deferred slightly after enable; later ones come from
        // OnLanguageChanged until the component is disabled.
        Invoke("setObject", 0.001f);
        GameManager.OnLanguageChanged += setObject;
    }

    void OnDisable()
    {
        GameManager.OnLanguageChanged -= setObject;
    }

    void setObject()
    {
        if (GameManager.instance.isEnglish)
        {
            engText.enabled = true;
            arabicText.enabled = false;

        }
        else
        {
            engText.enabled = false;
            arabicText.enabled = true;
        }
    }
}
