/*
 * Collapses a RectTransform's height to zero on enable, then after delay seconds grows it toward
 * TargetHeight over timeToAnimate seconds, frame by frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HeightAnimation : MonoBehaviour {
	public float delay, TargetHeight;
	public float timeToAnimate = 2;
	public bool isAttached;
	public RectTransform _target;
	public AudioClip _soundClip;
	private bool canPlay;

	void OnEnable () {
		// When attached, the target is this object's own RectTransform, and any assigned target is
		// replaced.
		if(isAttached)
			_target = GetComponent<RectTransform>();

		_target.sizeDelta = new Vector2(_target.sizeDelta.x, 0);
		StartCoroutine("StartEffect");
	}

	IEnumerator StartEffect()
	{
		float time = 0;
		yield return new WaitForSeconds(delay);

		while (time < timeToAnimate)
		{
			// Lerp starts from the current height each frame, so the growth is fast at first and
			// slows as it nears TargetHeight.
			_target.sizeDelta = new Vector2(_target.sizeDelta.x, Mathf.Lerp(_target.sizeDelta.y, TargetHeight, time / timeToAnimate));
			yield return null;
			time += Time.deltaTime;
		}
	}

}
