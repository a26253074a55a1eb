/*
 * Shows the item just unlocked: on each activation it indexes headItems or bodyItems with the
 * stored current head or body mesh, according to flags Shop sets beforehand; perks keep the
 * previous sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItemAnimator : MonoBehaviour
{
    public Image BaseItemImage;
    

    public Sprite[] headItems;
    public Sprite[] bodyItems;
    public Sprite[] perkItems;
    public bool isHead, isBody, isPerk;

    private void OnEnable()
    {
        if (isHead)
        {
            BaseItemImage.sprite = headItems[PreferenceManager.GetCurrentHead];
        }
        else if (isBody)
        {
            BaseItemImage.sprite = bodyItems[PreferenceManager.GetCurrentBodyMesh];
        }
        else if(isPerk)
        {
        }
    }

    void DeactivateObject()
    {
        gameObject.SetActive(false);
    }
}
