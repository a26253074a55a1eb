/*
 * Loops a slide: moves targetObject along X to X_axis over timeToAnimate, snaps it back to
 * targetPosition's local position, and starts again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlidingAnimation : MonoBehaviour {
	
	public RectTransform targetObject;
	public RectTransform targetPosition;
	public float timeToAnimate;
	public float X_axis;
	Vector3 orignalPosition;
	
	void OnEnable()
	{
		PlayTween();

	}
	public void PlayTween()
	{	
		LeanTween.moveX (targetObject,X_axis, timeToAnimate).setEase (LeanTweenType.linear).setOnComplete (onComplete);
	}
	void onComplete()
	{
		LeanTween.cancel (gameObject);
		targetObject.localPosition = targetPosition.localPosition;
		// Calling PlayTween from the completion callback repeats the slide without end.
		PlayTween();

}
}
