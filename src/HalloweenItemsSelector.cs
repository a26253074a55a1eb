/*
 * Activates one randomly chosen entry of Items when the object wakes.
 */
using UnityEngine;

public class HalloweenItemsSelector : MonoBehaviour {

    public GameObject[] Items;

    int randomSelected;

    // Use this for initialization
    void Awake () {
        randomSelected = Random.Range(0, Items.Length);

        Items[randomSelected].SetActive(true);
	}
	
}
