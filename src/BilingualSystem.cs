/*
 * Swaps one UI element between English and Arabic content a moment after each enable and on every
 * OnLanguageChanged while enabled. Start finds whether the object has an Image or a Text and
 * caches it. For a Text, Start also records the English font, size and alignment so that
 * SwapLanguage can restore them. SwapLanguage reads GameManager.instance.isEnglish and writes
 * either the sprite, or the text and its styling, for that language. Arabic strings go through
 * ArabicFixer.Fix before they are shown.
 */
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows either an Image sprite or a Text string for the language in
/// GameManager.instance.isEnglish. In Arabic, a Text can also get its own size, the built-in Arial
/// font and right alignment; English brings back the Text's own.
/// </summary>
public class BilingualSystem : MonoBehaviour
{
    [Header("Lingual Sprites")]
    public Sprite englishSprite, arabicSprite;
    public string englishText, arabiText;
    /// <summary>
    /// Start replaces zero with the Text's own size, so Arabic then uses the English size.
    /// </summary>
    [Header("Leave Zero if same as English")]
    public int arabicFontSize = 0;

    public Font ArabicFont;
    private bool isCurrentlyEnglish;
    private bool isImage;
    private Image imgComponent;
    private Text txtComponent;
    private bool hasEnglishStyle;
    private Font englishFont;
    private int englishFontSize;
    private TextAnchor englishAlignment;

    /// <summary>
    /// Both flags affect only the Arabic branch; English always restores the recorded font and
    /// alignment.
    /// </summary>
    public bool shouldChangeToAerial = false;
    public bool shouldChangeAlignment = false;

    // Use this for initialization
    void Start()
    {
        // The Image check wins: an object with both an Image and a Text only ever gets the sprite
        // path.
        if (gameObject.GetComponent<Image>() != null)
        {
            isImage = true;
            imgComponent = gameObject.GetComponent<Image>();
        }
        else
        {
            isImage = false;
            txtComponent = gameObject.GetComponent<Text>();
            // The English look is kept once, before any swap to Arabic changes it.
            if (!hasEnglishStyle)
            {
                hasEnglishStyle = true;
                englishFont = txtComponent.font;
                englishFontSize = txtComponent.fontSize;
                englishAlignment = txtComponent.alignment;
            }
            if (arabicFontSize == 0)
            {
                arabicFontSize = txtComponent.fontSize;
            }
        }
    }

    void OnEnable(){
			
        // The first swap is deferred by a short Invoke. The subscription covers later changes, and
        // because OnDisable drops it, a hidden object catches up here when it is enabled again.
        Invoke("SwapLanguage",0.001f);
		GameManager.OnLanguageChanged += SwapLanguage;
    }

    void OnDisable(){
        GameManager.OnLanguageChanged -= SwapLanguage;
    }

    public void SwapLanguage()
    {
        // Only one of the two references is ever filled, so this check passes on every call and
        // Start runs again. The hasEnglishStyle guard and the zero-size check stop that rerun from
        // overwriting the recorded English style.
        if (imgComponent == null || txtComponent == null)
        {
            Start();
        }

        if (GameManager.instance.isEnglish)
        {
            if (isImage)
            {
                imgComponent.sprite = englishSprite;
            }
            else
            {
                txtComponent.text = englishText;
                txtComponent.font = englishFont;
                txtComponent.fontSize = englishFontSize;
                txtComponent.alignment = englishAlignment;
            }
        }
        else
        {
            if (isImage)
            {
                imgComponent.sprite = arabicSprite;
            }
            else
            {
                txtComponent.text = ArabicFixer.Fix(arabiText,true,true);
                if (shouldChangeToAerial){
                    txtComponent.font = Resources.GetBuiltinResource<Font>("Arial.ttf");
                }
                txtComponent.fontSize = arabicFontSize;
                if (shouldChangeAlignment){
                    txtComponent.alignment = TextAnchor.MiddleRight;
                }
            }
        }
    }
}
