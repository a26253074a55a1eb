/*
 * Spawns one gem as a child on enable. When a coin multiplier perk is active, it adds a floating
 * X2 or X4 label and hands it to the gem; with the magnet perk, it turns on homing.
 */
using UnityEngine;

public class GemSpawner : MonoBehaviour
{
	public GameObject gemPrefab;
	
	public GameObject CoinstextPrefab;
	private GameObject go;
	public GameObject doubleCoinsText;

	private void OnEnable()
	{
		if(PreferenceManager.GetPerksState == Constants.DoubleCoins)
		{
			// The label is written into the prefab before Instantiate, so the new copy shows it.
			CoinstextPrefab.GetComponent<TextMesh>().text = "X2";
			doubleCoinsText = Instantiate(CoinstextPrefab, transform);
			doubleCoinsText.transform.Rotate(0,0,0);
		}
		if(PreferenceManager.GetPerksState == Constants.CoinsX)
		{
            CoinstextPrefab.GetComponent<TextMesh>().text = "X4";
            doubleCoinsText = Instantiate(CoinstextPrefab, transform);
            doubleCoinsText.transform.Rotate(0, 0, 0);
        }
		
		go = Instantiate(gemPrefab, transform);
		go.transform.Rotate(0,0,0);
		go.transform.localScale = new Vector3(1, 1, 1);
		go.GetComponent<GemController>().moveTowardsPlayer = false;
		// When no multiplier perk is active, doubleCoinsText keeps whatever it already held.
		go.GetComponent<GemController>().coinsText = doubleCoinsText;
		if (PreferenceManager.GetPerksState == Constants.CoinsMegnet)
		{
			go.GetComponent<GemController>().moveTowardsPlayer = true;
		}
	}
	void DisbaleMegnet()
	{
		PreferenceManager.GetPerksState = -1;
		PreferenceManager.CanPurchasePerk = 0;
	}
}
