/*
 * Puts the English or Arabic sprite on this object's Image, a moment after each enable and on
 * every OnLanguageChanged while enabled. The Image is looked up again on each call.
 */
using UnityEngine;
using UnityEngine.UI;

public class BillingualImage : MonoBehaviour
{
    public Sprite arabicSprite;
    public Sprite englishSprite;


    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        Invoke("setSprite", 0.001f);
        GameManager.OnLanguageChanged += setSprite;
    }

    void OnDisable()
    {
        GameManager.OnLanguageChanged -= setSprite;
    }

    void setSprite()
    {
        if (GameManager.instance.isEnglish)
        {
            gameObject.GetComponent<Image>().sprite = englishSprite;

        }
        else
        {
            gameObject.GetComponent<Image>().sprite = arabicSprite;
        }
    }
}
