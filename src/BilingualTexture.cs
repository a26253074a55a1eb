/*
 * Puts the English or Arabic texture on a MeshRenderer's material. This happens a moment after
 * each enable and again on every OnLanguageChanged while the component is enabled.
 */
using UnityEngine;

public class BilingualTexture : MonoBehaviour
{
    [Header("Lingual Textures")]
    public Texture englishSprite, arabicSprite;
    public MeshRenderer screenMesh;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        Invoke("SwapLanguage", 0.001f);

        GameManager.OnLanguageChanged += SwapLanguage;
    }

    void OnDisable()
    {
        GameManager.OnLanguageChanged -= SwapLanguage;
    }

    public void SwapLanguage()
    {
        // With no renderer assigned, the swap returns without doing anything.
        if (screenMesh == null)
            return;

        if (GameManager.instance.isEnglish)
        {
            screenMesh.material.mainTexture = englishSprite;
        }
        else
        {
            screenMesh.material.mainTexture = arabicSprite;
        }
    }
}
