/*
 * Shows fireball progress toward an extra life. On enable, a full set of fireballs is traded for
 * one heart, with the surplus kept and a "+1" heart animation shown. The counter is then updated
 * and both sliders restart from zero, and Update fills them toward the fireball total over speed
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireRubyBarHandler : MonoBehaviour {
	public Slider RubyBar;
	public Slider RubyBarGlow;
	public Text CounterText;
	public Text HeartText;
	public HeartHandler HeartAnimation;		
	public bool shouldMoveTheBar;			
	public float speed = 5;
	float t;
	public int testValue = 30;

	void Start () {
	}

	void OnEnable () {
		// Example: with MaximumFireballsPerLife 10 and 12 stored, 10 are removed, 2 remain and one
		// heart is added.
		if(PreferenceManager.GetTotalFireballs >= Constants.MaximumFireballsPerLife)
		{
			PreferenceManager.GetTotalFireballs -= Constants.MaximumFireballsPerLife;
			HeartAnimation.HeartCount.text = "+1";
			HeartAnimation.gameObject.SetActive(true);
			ReferenceManager.instance.heartsManager.AddToHearts(1);
		}else
		{
			HeartText.text = string.Empty;
		}		
		CounterText.text = PreferenceManager.GetTotalFireballs+"/"+Constants.MaximumFireballsPerLife;
		RubyBar.value = 0;
		RubyBarGlow.value = 0;
		t = 0;
		shouldMoveTheBar = true;
	}
	void Update () {
		if(gameObject.activeInHierarchy&&shouldMoveTheBar)
		{
			t +=Time.deltaTime;
			
			// t/speed reaches 1 after speed seconds, and Lerp clamps, so the bars then stay at the
			// total.
			RubyBar.value=Mathf.Lerp(0,PreferenceManager.GetTotalFireballs,t/speed);	
			RubyBarGlow.value=Mathf.Lerp(0,PreferenceManager.GetTotalFireballs,t/speed);	
			// The fill stops only when the bar value equals testValue exactly.
			if(RubyBar.value == testValue)
			{
				shouldMoveTheBar = false;
			}
		}			
	}
}
