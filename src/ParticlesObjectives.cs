/*
 * Plays an audio source while this effect object is enabled, if sound is on. It can also show one
 * randomly chosen entry from Texts.
 */
using UnityEngine;

public class ParticlesObjectives : MonoBehaviour {


    public AudioSource mySource;
	public float Delay = 3.5f;
    public GameObject[] Texts;

    void OnEnable()
    {
        if (PreferenceManager.GetSoundState == 1 && !mySource.isPlaying)
        {
            mySource.Play();
        }
    }

    void OnDisable()
    {
        mySource.Stop();
    }

    void OnStart()
	{
        for (int i = 0; i < Texts.Length; i++)
        {
            Texts[i].SetActive(false);
        }

        // The int overload of Random.Range excludes the upper bound, so every index of Texts can
        // be chosen.
        Texts[Random.Range(0, Texts.Length)].SetActive(true);
    }

	void Deactivate()
	{
        for (int i = 0; i < Texts.Length; i++)
        {
            Texts[i].SetActive(false);
        }

        gameObject.SetActive(false);
	}
}
