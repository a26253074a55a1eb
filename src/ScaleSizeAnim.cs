/*
 * Drives a LeanTween scale animation on a RectTransform: it grows to scaleVectorUp and, if
 * repeating, shrinks back to scaleVectorDown. The loop runs because each tween's completion
 * callback starts the next one. OnEnable starts the cycle, and onComplete decides whether to loop,
 * hide, destroy or reset the object. stopTween and startTween flip isRunning, which both tween
 * paths check before scheduling more. An optional fade lowers an Image's alpha on every physics
 * step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class ScaleSizeAnim : MonoBehaviour
{
    public RectTransform targetTransform;
    public bool isAttachedWithTarget = false;
    public Vector3 scaleVectorUp;
    public Vector3 scaleVectorDown;
    public bool shouldRepeat = false;
    public bool playOnPause = false;
    private Vector3 orignalScale;
    public bool shouldDisable = false;
	public bool shoulDestroy= false;
	public float timeToScale = 0.5f;
	public LeanTweenType tweenType = LeanTweenType.linear;
	public bool isRunning =true;
	public bool playOnstart=true;
	public bool playOnActive=true;
	public bool shouldChangeAPlha = false;
	public Image sprite;
	private Color newColor; 
	public float delayForReset;
	public bool ResetScaleOnDone;
	public bool ResetScaleOnStart;
	public Color gameIntroColor;
	// Use this for initialization
	void Start () {
		
		
	}
    void OnEnable()
    {
        if(isAttachedWithTarget)
        {
            // Uses this object's own RectTransform as the tween target, replacing any assigned
            // one.
            targetTransform = GetComponent<RectTransform>();
        }
		if(ResetScaleOnStart)
		{
			this.transform.localScale = scaleVectorDown;
		}
        if (playOnstart)
        {
            playTween();
        }
		if(shouldChangeAPlha)
		{
			// Color is a struct, so the copy is edited and written back; FixedUpdate keeps fading
			// from this stored copy.
			newColor = sprite.color ;
			newColor.a = 1;
			sprite.color = newColor;
		}
    }
	

    public void playTween()
    {
		if(isRunning)
		{
			LeanTween.scale(targetTransform, scaleVectorUp, timeToScale).setOnComplete(onComplete).setUseEstimatedTime(playOnPause).setEase(tweenType);
		}
    }
    void onComplete()
    {
		if (shouldRepeat && isRunning)	
        {
		   // When this finishes it calls playTween, which starts the up tween again only while
		   // isRunning is still true.
		   LeanTween.scale(targetTransform, scaleVectorDown, timeToScale).setOnComplete(playTween).setUseEstimatedTime(playOnPause);
        }
        if (shouldDisable)
        {
			Invoke("Disable",delayForReset);
        }
		if(shoulDestroy)
		{
			Destroy (this.gameObject);
		}
		if(ResetScaleOnDone)
		{
			Invoke("ResetScale",delayForReset);
		}
    }
	void ResetScale()
	{
		this.transform.localScale = scaleVectorDown;
	}
	void Disable()
	{
		gameObject.SetActive (false);
	}
	void FixedUpdate()
	{
		if(shouldChangeAPlha)
		{
			if(sprite.color.a > 0)
			{
				// Starting from alpha 1, fourteen steps leave 0.02 and the fifteenth gives -0.05,
				// after which the fade stops.
				newColor.a -= 0.07f;
				sprite.color = newColor;
			}
		}
	}
	public void stopTween()
	{
		isRunning = false;
		LeanTween.cancel(gameObject);
		// Sets the scale directly, so the object ends at the down size even when a tween was
		// stopped partway.
		this.transform.localScale = scaleVectorDown;
	}
	public void startTween()
	{
		isRunning = true;
		playTween();
	}
	IEnumerator alphaRoutine()
	{
		float timeToGo = timeToScale;
		while(timeToGo > 0)
		{
			yield return new WaitForSeconds(0.1f);
			timeToGo-= Time.deltaTime;
			newColor.a -= 0.1f;
			sprite.color = newColor;
		}
	}

}
