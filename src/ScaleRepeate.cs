/*
 * Pulses the object's scale between scaleVectorUp and scaleVectorDown with LeanTween. When
 * repeating, each up-scale is followed by a down-scale. A counterForRepeate of 0 loops without
 * end, while a positive one limits the extra cycles. Disabling cancels the tweens and leaves the
 * object at scaleVectorDown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScaleRepeate : MonoBehaviour {
	public float timeToScale = 0.5f;
	public Vector3 scaleVectorUp;
	public Vector3 scaleVectorDown;
	public LeanTweenType tweenType = LeanTweenType.linear;
	public float delay;
	public bool shouldRepeat;
	public bool shouldDisable;
	public bool shouldPlayOnEnable;
	public int counterForRepeate;
	int count;

	void OnEnable () 
	{
		count = 0;
			if(shouldPlayOnEnable)
				Invoke("playAnimation",delay);
	}
	void OnDisable () 
	{
		LeanTween.cancel(gameObject);
		transform.localScale = scaleVectorDown;
	}
	public void playAnimation()
	{		
		LeanTween.scale (gameObject, scaleVectorUp, timeToScale).setOnComplete (onComplete).setEase (tweenType);	
	}

	public void StopAnimation()
	{
		LeanTween.cancel (gameObject);
		count = 0;
	}

	void onComplete()
	{
		if (shouldRepeat) 
		{	

			if(counterForRepeate == 0){
				LeanTween.scale (gameObject, scaleVectorDown, timeToScale).setOnComplete (playAnimation).setEase (tweenType);
			}

			if (counterForRepeate > 0) 
			{
				// Example: with counterForRepeate 2 there are three up-scales, and the third is
				// followed by one final down-scale with no further call.
				if(counterForRepeate>count)
				{
					count++;
					LeanTween.scale (gameObject, scaleVectorDown, timeToScale).setOnComplete (playAnimation).setEase (tweenType);	
				}else
				{
					LeanTween.scale (gameObject, scaleVectorDown, timeToScale).setEase (tweenType);	
				}

			}
			
		}
		if (shouldDisable) 
		{
			// Runs right after any down tween starts, and OnDisable then cancels that tween and
			// snaps to scaleVectorDown.
			gameObject.SetActive (false);
		}
	}
}
