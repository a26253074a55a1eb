/*
 * Scales a target up with LeanTween and can fade an Image alongside it. After delay seconds,
 * MakeTweenHappen starts the scale and sets the Image's alpha to 0 or 1, and setReady lets
 * FixedUpdate move the alpha by 0.05 up or 0.07 down each physics step. When the scale ends, a
 * pause panel sets timeScale to 0, and the object may repeat, disable or destroy itself. slideOut
 * scales down and switches the fade to decreasing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ScaleSizeAlpha : MonoBehaviour {
	public RectTransform targetTransform;
	public bool playOnActive = true;
	public bool isAttachedWithTarget;
	public float timeToScale = 0.5f;
	public Vector3 scaleVectorUp;
	public Vector3 scaleVectorDown;
	public LeanTweenType tweenType = LeanTweenType.linear;
	public float delay = 0.1f;
	public bool shouldRepeat;
	public bool playOnPause;
	Vector3 orignalScale;
	public bool shouldDisable;
	public bool shoulDestroy;
	
	public bool shouldChangeAPlha;
	public bool shouldIncrease;
	public Image sprite;
	Color newColor;
	bool isReady;
	public bool isPausePanel;

	void Start () {			

	}
	void OnEnable () {			
		if(isPausePanel)
		{
			// Sets timeScale to 1 so the entry runs, and onComplete sets it to 0 again.
			Time.timeScale = 1;
		}
		// FixedUpdate leaves the colour alone until setReady runs after delay.
		isReady = false;
		Invoke("MakeTweenHappen",delay);
		Invoke("setReady",delay);
		

	}
	
	void MakeTweenHappen () {			

		if(isAttachedWithTarget)
			targetTransform= GetComponent<RectTransform>();
		playTween ();
			
		if(shouldChangeAPlha)
		{
			newColor = sprite.color;
			if(shouldIncrease)
			{
				newColor.a = 0;
			}else
			{
				newColor.a = 1;
			}
			sprite.color = newColor;
		}
		
	}
	
	void playTween()
	{
		// With playOnPause, setUseEstimatedTime lets the scale run while timeScale is 0.
		LeanTween.scale(targetTransform,scaleVectorUp,timeToScale).setOnComplete(onComplete).setUseEstimatedTime(playOnPause).setEase(tweenType);	
	}
	public void slideOut()
	{		
		shouldIncrease = false;
		LeanTween.scale(targetTransform,scaleVectorDown,timeToScale).setUseEstimatedTime(playOnPause).setEase(tweenType);	
	}

	void setReady()
	{
		isReady = true;
	}
	void onComplete()
	{
		if(isPausePanel)
		{
			Time.timeScale = 0;
		}
		if (shouldRepeat) 
		{
			// Scales down, then calls playTween again, so the pulse repeats.
			LeanTween.scale (targetTransform, scaleVectorDown, timeToScale).setOnComplete (playTween).setUseEstimatedTime (playOnPause);
		}
		if (shouldDisable) 
		{
			gameObject.SetActive (false);
		}
		if (shoulDestroy) {
			Destroy(gameObject);
		}
	}
	
	void FixedUpdate () {
		if(!isReady)
		{
			return;
		}
		if(shouldChangeAPlha)
		{
			if(shouldIncrease)
			{
				// Example: from 0 in steps of 0.05, the fade stops near 0.9.
				if(sprite.color.a <0.9f)
				{
					newColor.a += 0.05f;
				}
			}		
			if(!shouldIncrease)
			{
				if(sprite.color.a >0f)
				{
					// Example: from 1 in steps of 0.07, the alpha passes 0.02 and then -0.05
					// before this check stops it.
					newColor.a -= 0.07f;
				}
			
			}
			
			sprite.color = newColor;
		}
	}
	
	IEnumerator alphaRoutine () {	
		float timeToGo = timeToScale;
		while(timeToGo > 0)
		{
			yield return new WaitForSeconds(0.1f);
			// Each step waits 0.1 seconds but subtracts only one frame's deltaTime from timeToGo.
			timeToGo-=Time.deltaTime;
			newColor.a -= 0.1f;
			sprite.color = newColor;
		}
	}
}
