/*
 * On each enable, shows this fireball slot as unlocked with its gem visible when myIndex is at
 * most the stored fireball total, and otherwise as locked with the gem hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireBallItem : MonoBehaviour {
	public Image FireGem;
	public Image FireballPlaceHolder;
	public Sprite LockedSprite;
	public Sprite UnlockedSprite;
	public int myIndex;

	void OnEnable () {
		SetStates();
	}

	void SetStates()
	{
		// Example: with 3 fireballs stored, slots 0 to 3 show as unlocked.
		if(myIndex <= PreferenceManager.GetTotalFireballs)
		{
			FireballPlaceHolder.sprite = UnlockedSprite;
			FireGem.gameObject.SetActive(true);
		}else
		{
			FireballPlaceHolder.sprite = LockedSprite;
			FireGem.gameObject.SetActive(false);
		}
	}
}
