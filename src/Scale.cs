/*
 * Scales a RectTransform from its current scale to a target over animationTime seconds with a
 * per-frame coroutine. Half a second after the animation should end, it snaps the scale back to 1.
 * WinOrLose picks the win or loss scale and duration, then plays.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class Scale : MonoBehaviour {
	public RectTransform targetTransform;
	public Vector3 targetScale = new Vector3(2,2,2);
	public float animationTime = 1;
	Vector3 localScale ;
	[Header("Used for scaling entire game panel")]
	public bool useWithGamePanel;
	public Vector3 targetScaleLoss;
	public Vector3 targetScaleWin;
	public float animationTimeWin;
	public float animationTimeLose;
	
	void Awake () {
		localScale = targetScale;
		
		if(targetTransform==null && !useWithGamePanel)
			targetTransform = GetComponent<RectTransform>();
	}

	public void PlayTween()
	{
		// With useWithGamePanel, localScale keeps what WinOrLose set instead of being reset to
		// targetScale.
		if(!useWithGamePanel)
			localScale = targetScale;
		
		StartCoroutine(StartEffect());
		// Example: with animationTime 1, the scale returns to 1 at 1.5 seconds.
		Invoke("reset",animationTime+.5f);
	}

	IEnumerator StartEffect()
	{
		Vector3 originalScale = targetTransform.localScale;
		float time = 0;

		while (time < animationTime)
		{
			targetTransform.localScale = Vector3.Lerp(originalScale,localScale , time / animationTime);
			yield return null;
			time += Time.deltaTime;
		}
		// Sets the exact end scale, since the last Lerp factor inside the loop is below 1.
		targetTransform.localScale = localScale;
	}

	void reset()
	{
		targetTransform.localScale = new Vector3(1,1,1);
	}
	public void WinOrLose(bool wasWin)
	{
		if(wasWin)
		{
			localScale = targetScaleWin;
			animationTime = animationTimeWin;

		}else
		{
			localScale = targetScaleLoss;
			animationTime = animationTimeLose;
		}
		PlayTween();
	}
}
