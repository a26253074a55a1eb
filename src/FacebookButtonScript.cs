/*
 * On enable, when the stored Facebook state is 1, dims the gem text to black and the gem icon to
 * white, both at AlphaValue opacity.
 */
using UnityEngine;
using UnityEngine.UI;

public class FacebookButtonScript : MonoBehaviour {

	public GameObject GemsText;
	public GameObject GemImage;
	public GameObject Bar;

	public int GemsValue = 50;
	/// <summary>
	/// Limits the Inspector slider to 0 through 1, the valid alpha range.
	/// </summary>
	[Range(0,1f)]
	public float AlphaValue = 0.5f;

	void OnEnable () 
	{
		if(PreferenceManager.GetFackBoookState == 1)
		{
			DeactivateGemTextAndImage();
		}
	}

	public void DeactivateGemTextAndImage()
	{
		GemsText.GetComponent<Text>().color = new Color(0f, 0f, 0f, AlphaValue);
		GemImage.GetComponent<Image>().color = new Color(1f, 1f, 1f, AlphaValue);
	}
}
