/*
 * Rotates the object to angleToRotate with LeanTween after a delay, starting from resetAngle on
 * every enable. While it flips, a tutorial button is made non-interactable. When the rotation
 * ends, onComplete unlocks that button again, can chain another rotation, disable or destroy the
 * object, and sends myEvent to EventReciver.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FlipAnimation : MonoBehaviour {		
	public bool playOnActive = true;
	public float timeToScale = 0.5f;
	public Vector3 angleToRotate;
	public Vector3 resetAngle;
	public LeanTweenType tweenType = LeanTweenType.linear;
	public float delay = 0.5f;
	public bool shouldRepeat;
	public bool playOnPause;
	Vector3 orignalScale;
	public bool shouldDisable;
	public bool shoulDestroy;
	public GameObject EventReciver;
	public string myEvent = "playMeTween";
	public bool isTutButton;
	
	void Start () {
	
	}
	void OnEnable () {	
		// The reset comes before the tween, so each enable flips from the same angle.
		transform.localRotation = Quaternion.Euler(resetAngle);
		StartCoroutine (setTween());
		if (isTutButton) {			
			if (gameObject.GetComponent<Button>() != null)
			{
				if (gameObject.GetComponent<Button>().interactable) {
					gameObject.GetComponent<Button>().interactable = false;
				}
			}
		}
	}
	
	IEnumerator setTween()
	{
		// Waits delay seconds through CustomRoutineHandler before the rotation starts.
		yield return StartCoroutine(CustomRoutineHandler.WaitForRealSeconds(delay));
		playTween ();		
	}
	
	void playTween ()
	{
		// setIgnoreTimeScale(true) keeps the rotation running while Time.timeScale is 0.
		LeanTween.rotateLocal (gameObject, angleToRotate, timeToScale).setOnComplete (onComplete).setUseEstimatedTime (playOnPause).setEase (tweenType).setIgnoreTimeScale (true);
	}	
	void onComplete()
	{
		if (isTutButton) {
			if (gameObject.GetComponent<Button>() != null)
			{
				if (!gameObject.GetComponent<Button>().interactable) {
					gameObject.GetComponent<Button>().interactable = true;
				}
			}
		}
		if (shouldRepeat) {
			// Chains a rotation to the same angle whose completion calls playTween, so onComplete
			// runs again each cycle.
			LeanTween.rotateLocal (gameObject, angleToRotate, timeToScale).setOnComplete (playTween).setUseEstimatedTime (playOnPause);
		}
		if (shouldDisable) {
			gameObject.SetActive (false);
		}
		if (shoulDestroy) {
			Destroy(gameObject);
		}
		if (EventReciver != null) {
			// DontRequireReceiver keeps SendMessage from raising an error when nothing handles
			// myEvent.
			EventReciver.SendMessage (myEvent, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
}
