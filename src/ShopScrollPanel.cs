using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One page of the shop. Its GameObject name, followed by a tile's myIndex, is the key under which
/// that tile's unlocked state is stored (GameManager.currentItemString).
/// </summary>
public class ShopScrollPanel : MonoBehaviour
{
    public List<ShopTile> Tiles = new List<ShopTile>();
    public Sprite Unlocked;
    public GameObject watchAdButton;
    public int currentIndex;
}
