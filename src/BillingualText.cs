/*
 * Writes the English or Arabic string into this object's Text. It does so immediately on enable,
 * again after 0.01 seconds, and on every OnLanguageChanged while enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class BillingualText : MonoBehaviour {

    public string englishText;
    public string arabicText;
    public bool isHybrid = false;

	void Start () {

    }

	void OnEnable() {

        Invoke("setText", 0.01f);
        setText();
        GameManager.OnLanguageChanged += setText;
    }

    void OnDisable()
    {
        GameManager.OnLanguageChanged -= setText;
    }

    void setText()
    {
        if (GameManager.instance.isEnglish)
        {
            gameObject.GetComponent<Text>().text = englishText;

        }
        else
        {
            // A hybrid string is shown exactly as entered; any other Arabic string goes through
            // ArabicFixer.Fix first.
            if (isHybrid)
            {
                gameObject.GetComponent<Text>().text = arabicText;
            }
            else
            {
                gameObject.GetComponent<Text>().text = ArabicSupport.ArabicFixer.Fix(arabicText, true, true);
            }
        }
    }
}
