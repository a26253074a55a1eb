/*
 * On enable, can start a LeanTween move of target to positionToMove in local space after
 * delayAtStart. When the move finishes, it can disable target and put it back where it started.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveTween : MonoBehaviour {
	public float timeToMove;
	public GameObject target;
	public float delayAtStart;
	public Vector3 positionToMove;
	public LeanTweenType tweenType = LeanTweenType.linear;
	public bool shouldRestOnDone; 
	public bool shouldPlayOnStart;
	public bool shouldDisableOnDone;
	Vector3 startPosition;

	void OnEnable () {
		if(shouldRestOnDone)
			startPosition = target.transform.position;
		if(shouldPlayOnStart)
			StartTween();
	}
	void StartTween()
	{
		LeanTween.moveLocal(target.gameObject,positionToMove,timeToMove).setEase(tweenType).setDelay(delayAtStart).setOnComplete(onTweenDone);
	}

	void onTweenDone()
	{		
		if(shouldDisableOnDone)
		{
			target.gameObject.SetActive(false);
		}
		if(shouldRestOnDone)
		{
			target.transform.position = startPosition;
		}
	}
}
