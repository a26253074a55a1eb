using UnityEngine;
using UnityEngine.UI;


public class FireballStoreHandler : MonoBehaviour {
	public ScrollRect Scroller;
	public GameObject HeartImage;
	public Text FireballsCounter;


	void OnEnable () {
		Scroller.verticalNormalizedPosition =1;
		// Displays progress as "owned/max", e.g. "3/10".
		FireballsCounter.text = PreferenceManager.GetTotalFireballs+"/"+Constants.MaximumFireballsPerLife;
		CheckFireballsState();
	}

	/// <summary>
	/// Before going back over the lose screen, restart its timer and resume its paused audio.
	/// </summary>
	public void OnBackButton () {
		if(ReferenceManager.instance.uiManager.PanelsRerefences["LooseScreen"].activeInHierarchy)
		{
			ReferenceManager.instance.uiManager.PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().isTimeRunning = true;
			ReferenceManager.instance.uiManager.PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().continuePanel.UnPauseContinueMusic();
			ReferenceManager.instance.uiManager.PanelsRerefences["LooseScreen"].gameObject.GetComponent<AudioSource>().UnPause();
		}
		ReferenceManager.instance.uiManager.OnBackButton(gameObject);
	}

	/// <summary>
	/// The heart shows when the count reaches the maximum or goes above it.
	/// </summary>
	void CheckFireballsState()
	{
		if(PreferenceManager.GetTotalFireballs >= Constants.MaximumFireballsPerLife)
		{
			HeartImage.SetActive(true);
		}else	
		{
			HeartImage.SetActive(false);
		}
	}

	/// <summary>
	/// Trades a full set of fireballs for one life; any surplus above the set is kept.
	/// </summary>
	public void OnHeartButton()
	{
		PreferenceManager.GetTotalLifes++;
		PreferenceManager.GetTotalFireballs -= Constants.MaximumFireballsPerLife;
		HeartImage.SetActive(false);
	}
}
