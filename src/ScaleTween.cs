/*
 * On every enable, can scale target from SizeDown to SizeUp with LeanTween after delayAtStart. It
 * can then disable target and return it to SizeDown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScaleTween : MonoBehaviour {
	public float timeToScale;
	public GameObject target;
	public float delayAtStart;
	public Vector3 SizeUp;
	public Vector3 SizeDown;
	public LeanTweenType tweenType = LeanTweenType.linear;
	public bool shouldResetOnDone; 
	public bool shouldPlayOnStart;
	public bool shouldDisableOnDone;
	Vector3 startPosition;

	void OnEnable () {
		PlayTween();
	}

	public void PlayTween()
	{
		// The reset happens before the tween starts, so each run grows from the same size.
		if(shouldResetOnDone)
			target.transform.localScale = SizeDown;
		if(shouldPlayOnStart)			
			StartTween();
	}

	public void StartTween()
	{
		// Public, so other code can start the scale without the reset step in PlayTween.
		LeanTween.scale(target.gameObject,SizeUp,timeToScale).setEase(tweenType).setDelay(delayAtStart).setOnComplete(onTweenDone);
	}

	void onTweenDone()
	{		
		if(shouldDisableOnDone)
		{
			target.gameObject.SetActive(false);
		}
		if(shouldResetOnDone)
		{
			target.transform.localScale = SizeDown;
		}
	}
}
