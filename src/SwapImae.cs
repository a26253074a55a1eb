/*
 * Sets this Image's sprite from GameManager's Halloween flag. When hasBillingual is set, it also
 * checks the language flag and uses the Ar sprite variants when isEnglish is false. The choice is
 * made in Start and, for bilingual images, again whenever GameManager raises OnLanguageChanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwapImae : MonoBehaviour {

    public Sprite halloweenSprite;
    public Sprite normalSprite;

    Image myImage;

    public bool hasBillingual;
    public Sprite halloweenSpriteAr;
    public Sprite normalSpriteAr;

    // Use this for initialization
    void Start () {
        myImage = GetComponent<Image>();
        ChangeImage();
	}

    private void OnEnable()
    {
        // Only bilingual images listen, since the others show the same sprite whatever the
        // language.
        if (hasBillingual)
        {
            GameManager.OnLanguageChanged += ChangeImage;
        }
    }
    private void OnDisable()
    {
        if (hasBillingual)
        {
            GameManager.OnLanguageChanged -= ChangeImage;
        }
    }

    /// <summary>
    /// Without hasBillingual the Ar sprites are ignored and only the theme decides.
    /// </summary>
    void ChangeImage()
    {
        if (GameManager.instance.isHalloween)
        {
            if (hasBillingual)
            {
                if (GameManager.instance.isEnglish)
                {
                    myImage.sprite = halloweenSprite;
                }
                else
                {
                    myImage.sprite = halloweenSpriteAr;
                }
            }
            else
            {
                myImage.sprite = halloweenSprite;
            }
        }
        else
        {
            if (hasBillingual)
            {
                if (GameManager.instance.isEnglish)
                {
                    myImage.sprite = normalSprite;
                }
                else
                {
                    myImage.sprite = normalSpriteAr;
                }
            }
            else
            {
                myImage.sprite = normalSprite;
            }
        }
    }


}
