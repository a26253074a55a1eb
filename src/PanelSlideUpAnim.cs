/*
 * Slides a panel up into place. On enable it snaps the panel to resetPointY, then after
 * delayToAnimate plays popUPSound and tweens it to targetPointY. SlideOut tweens it back to
 * resetPointY, disables or destroys it, and also scales out a linked ScaleSizeAlpha.
 */
using UnityEngine;
using UnityEngine.UI;


public class PanelSlideUpAnim : MonoBehaviour {
	public RectTransform targetTransform;
	
	public float timeToAnimate = 0.5f;
	public float delayToAnimate;
	public float targetPointY;
	public LeanTweenType tweenType = LeanTweenType.easeSpring;
	public AudioClip popUPSound;
	public bool shouldDisable;
	public bool shouldDestroy;
	public bool shouldPlayOnPause;
	
	public bool shouldResetOnLaunch = true;
	public float resetPointY = -600;
	public ScaleSizeAlpha scaleAnim;
	public bool isPausePanel;
	public bool isAttachedWithTarget = true;

	void OnEnable () {					
		Debug.Log(transform.position.y);
		if(isPausePanel)
		{
			// A pause panel sets timeScale to 1 so its entry can run. ScaleSizeAlpha sets it back
			// to 0 when its own pause-panel tween ends.
			Time.timeScale = 1;
		}
		// Always replaces targetTransform with this object's RectTransform, whatever was assigned.
		targetTransform = GetComponent<RectTransform>(); 
		if(shouldResetOnLaunch)
		{
			targetTransform.localPosition = new Vector3(targetTransform.localPosition.x,resetPointY,targetTransform.localPosition.z);
		}
		Invoke("PlayTween",delayToAnimate);
	}
	
	public void PlayTween()
	{				
		if(popUPSound != null)
		{
			PlaySound();
		}
		LeanTween.moveLocalY(targetTransform.gameObject,targetPointY,timeToAnimate).setEase(tweenType).setUseEstimatedTime(shouldPlayOnPause).setOnComplete(TweenDone);
	}
	
	void TweenDone()
	{
	}
	public void PlaySound()
	{
		ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(popUPSound);
	}
	void OnComplete()
	{
		if(shouldDisable)
		{
			gameObject.SetActive(false);
		}else if(shouldDestroy)
		{
			Destroy(gameObject);
		}
	}
	public void SlideOut()
	{		
		LeanTween.moveLocalY(targetTransform.gameObject,resetPointY,timeToAnimate).setEase(tweenType).setUseEstimatedTime(shouldPlayOnPause).setOnComplete(OnComplete);
		if(scaleAnim!=null)
		{
			scaleAnim.slideOut();
		}
	}
}
