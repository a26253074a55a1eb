using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One item of a ShopScrollPanel: a head, or a body when isBody is set. Its state is stored under
/// the panel's name plus myIndex, as Shop reads it: PreferenceManager.GetHeadState for a head,
/// GetBodyMeshState for a body. An unlocked tile shows the panel's Unlocked sprite.
/// </summary>
public class ShopTile : MonoBehaviour
{
    public int myIndex;
    public int isUnlocked;
    public bool IsColorMesh;
    public bool isBody;
    public Image StateImage;

    /// <summary>
    /// Reads the stored state each time the shop shows the tile.
    /// </summary>
    private void OnEnable()
    {
        GameManager.instance.currentItemString = GetComponentInParent<ShopScrollPanel>().name + myIndex.ToString();
        isUnlocked = isBody ? PreferenceManager.GetBodyMeshState : PreferenceManager.GetHeadState;
        if (isUnlocked == Constants.Unlocked)
        {
            StateImage.sprite = GetComponentInParent<ShopScrollPanel>().Unlocked;
        }
    }

    public void unlockThisItem()
    {
        GameManager.instance.currentItemString = GetComponentInParent<ShopScrollPanel>().name + myIndex.ToString();
        if (isBody)
        {
            PreferenceManager.GetBodyMeshState = Constants.Unlocked;
        }
        else
        {
            PreferenceManager.GetHeadState = Constants.Unlocked;
        }
        isUnlocked = Constants.Unlocked;
        StateImage.sprite = GetComponentInParent<ShopScrollPanel>().Unlocked;
    }

    /// <summary>
    /// The tile's button: the panel's direct buy takes this tile from now on, and the shop's
    /// direct-buy button shows only while the tile is locked.
    /// </summary>
    public void OnTileButton()
    {
        ShopScrollPanel panel = GetComponentInParent<ShopScrollPanel>();
        panel.currentIndex = panel.Tiles.IndexOf(this);
        GetComponentInParent<Shop>().BuyCoinsButton.SetActive(isUnlocked != Constants.Unlocked);
    }

    /// <summary>
    /// Makes this item the player's current head or body.
    /// </summary>
    public void SetThisAsCurrent()
    {
        if (isBody)
        {
            GameManager.instance.SetNewBodyMesh(myIndex);
        }
        else
        {
            GameManager.instance.SetNewShuriken(myIndex);
        }
    }
}
