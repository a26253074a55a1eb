/*
 * Slides a panel along X, or along Y when type2 is set. PlayTween can snap the panel to
 * resetPointX on the chosen axis, plays popUPSound through the shared audio handler, and moves the
 * panel to targetPointX. SlideOut moves it to the negated reset point, then disables or destroys
 * it. Enabling the object starts no tween.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelSlideInAnim : MonoBehaviour {

	public RectTransform targetTransform;
	public float timeToAnimate = 0.5f;
	public float delayToAnimate;
	public float targetPointX;
	public LeanTweenType tweenType = LeanTweenType.easeSpring;
	public AudioClip popUPSound;
	public bool shouldDisable;
	public bool shouldDestroy;
	public bool shouldPlayOnPause;
	public bool shouldPauseAtFinish;
	
	public bool shouldResetOnLaunch = true;
	public float resetPointX = -500;
	
	public bool isAttachedWithTarget = true;
	[Header("ADDED")]
	public bool type2;
	
	public LeanTweenType outTweenType;

	void Start () {		
		// Both Start and OnEnable fill in a missing target from this object, whichever runs first.
		if(isAttachedWithTarget && targetTransform == null )
			targetTransform = GetComponent<RectTransform>();
	}
	
	void OnEnable () {	

		if(targetTransform == null && isAttachedWithTarget)
			targetTransform = GetComponent<RectTransform>();
	}
	void onDisable()
	{
	}
	public void PlayTween()
	{
		if(shouldResetOnLaunch)
		{
			if(type2)
			{
				// In type2 mode the X-named reset and target fields hold Y coordinates.
				targetTransform.localPosition = new Vector3(targetTransform.localPosition.x,resetPointX,targetTransform.localPosition.z);
			}
			else
			{
				targetTransform.localPosition = new Vector3(resetPointX,targetTransform.localPosition.y,targetTransform.localPosition.z);
			}
		}
		if(popUPSound != null)
		{
			PlaySound();
		}
		if (type2) {
			// With shouldPlayOnPause, setUseEstimatedTime lets the slide run while Time.timeScale
			// is 0.
			LeanTween.moveLocalY(targetTransform.gameObject, targetPointX, timeToAnimate).setEase(tweenType).setUseEstimatedTime(shouldPlayOnPause).setOnComplete(ReachedFront);
		} else {
			LeanTween.moveLocalX(targetTransform.gameObject, targetPointX, timeToAnimate).setEase(tweenType).setUseEstimatedTime(shouldPlayOnPause).setOnComplete(ReachedFront);
		}
	}
	
	void ReachedFront()
	{
	}
	
	void playMeTween()
	{
	}

	void stopMyTween()
	{
	}
	
	public void PlaySound()
	{
		ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(popUPSound);
	}
	public void OnComplete()
	{
		// Only one branch runs, so disabling wins when both flags are set.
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
		if (type2) {
			// Example: with resetPointX -500, the panel leaves toward +500, opposite the side it
			// entered from.
			LeanTween.moveLocalY(targetTransform.gameObject, resetPointX*-1, timeToAnimate).setEase(outTweenType).setUseEstimatedTime(shouldPlayOnPause).setOnComplete(OnComplete);

		} else {
			// The X slide-out eases with tweenType, while the Y slide-out uses outTweenType.
			LeanTween.moveLocalX(targetTransform.gameObject, resetPointX*-1, timeToAnimate).setEase(tweenType).setUseEstimatedTime(shouldPlayOnPause).setOnComplete(OnComplete);

		}
	}

	void Reinitialize()
	{
		// Acts only on objects whose name contains Tut_Panel, cancelling their tweens and hiding
		// them.
		if (gameObject.name.Contains("Tut_Panel")) {
			Debug.Log("GOTTTTTTTTT");
			LeanTween.cancel(gameObject);
			gameObject.SetActive(false);
		}
	}
}
