/*
 * Moves this object to a preset local position for the current language in Start and, if
 * useOnEnable is set, on every enable. Arabic always applies newLocalPosAr. English applies
 * newLocalPosEn only when definitionForEnglish is set, and otherwise keeps the current position.
 * It does not listen to OnLanguageChanged, so a language switch takes effect only at a later
 * enable with useOnEnable set.
 */
using UnityEngine;

public class PositionInArabic : MonoBehaviour
{
    [Header("New Position When In Arabic")]
    public Vector3 newLocalPosAr;
    [Header("New Position When In English")]
    public Vector3 newLocalPosEn;

    public bool useOnEnable;
    public bool definitionForEnglish;

    private void OnEnable()
    {
        if (useOnEnable)
        {
            if (!GameManager.instance.isEnglish)
            {
                gameObject.transform.localPosition = newLocalPosAr;
            }
            else
            {
                if (definitionForEnglish)
                {
                    gameObject.transform.localPosition = newLocalPosEn;
                }
            }
        }
    }
    // Use this for initialization
    void Start()
    {
        if (!GameManager.instance.isEnglish)
        {
            gameObject.transform.localPosition = newLocalPosAr;
        }
        else
        {
            if (definitionForEnglish)
            {
                gameObject.transform.localPosition = newLocalPosEn;
            }
        }
    }
}
