/*
 * Plays the panel's AudioSource on enable when the stored sound state is 1, and lets other code
 * pause or resume it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinuePanel : MonoBehaviour {

	public AudioSource mySource;
	public bool CanPlayOnEnable;
	private void OnEnable()
	{
		if(PreferenceManager.GetSoundState == 1)
		mySource.Play();
	}
	public void PauseContinueMusic()
	{	
		mySource.Pause();
	}
	public void UnPauseContinueMusic()
	{
		// Resumes only when sound is on and the source is not already playing.
		if(PreferenceManager.GetSoundState == 1 && !mySource.isPlaying){
			UnityEngine.Debug.Log("unpaused");
			mySource.UnPause();
		}
	}
}
