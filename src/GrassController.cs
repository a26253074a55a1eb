/*
 * Runs one grass patch that fades over its lifetime and turns into a sheep when a Sheep-tagged
 * collider stays on it. The trigger callbacks set sheepStartedEating. Entering the trigger starts
 * eating: particles, a looping eating sound, UI and a once-per-second counter. A half-second poll
 * undoes all of that once the flag drops. Three counter ticks spawn a sheep and add score, then
 * the patch plays its death animation and is destroyed half a second later. The same teardown runs
 * when the lifetime Invoke fires or LevelManager raises a level update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GrassController : MonoBehaviour {

    private GameObject grassParticles;

    public float totalLifeTime=5;
    
    public Transform centerPoint;

    private bool sheepStartedEating;

    private bool invokeStarted;

    private int timer;

    private Animator _animator;

    public MeshRenderer _mesh;

    private float timeLeft;

    public Color ColorStart;
    public Color ColorEnd;

    private IEnumerator eatSoundCoroutine;

    

    void Start () {

        _mesh.material.color = ColorStart;
        timeLeft = totalLifeTime;
        eatSoundCoroutine = PlayEatSounds();
        _animator = gameObject.GetComponent<Animator>();
        grassParticles = gameObject.transform.Find("GrassParticles").gameObject;
        // Fires after totalLifeTime even if a sheep is in the middle of eating.
        Invoke("DestroyPatch", totalLifeTime);
        // Polled every 0.5 s for the patch's whole life; this poll is what resets eating after a
        // sheep leaves, since OnTriggerExit only clears the flag.
        InvokeRepeating("CheckForSheepExit",.5f,.5f);
    }


    private void OnEnable()
    {
        LevelManager.OnLevelUpdate += DestroyPatch;
    }
    private void OnDisable()
    {
        LevelManager.OnLevelUpdate -= DestroyPatch;
    }

    private void DestroyPatch()
    {
        _animator.SetTrigger("death");
        Invoke("DestroyObject", .5f);
    }

    private void DestroyObject()
    {
        SoundManager.instance.PlaySound("GrassGoes");
        UIManager.instance.DisableGrassEatUI(transform.name);
        Destroy(gameObject);
    }

    private void OnTriggerStay(Collider other)
    {
        // Re-asserts the flag every physics step a sheep stays, so one sheep leaving while another
        // remains only clears it briefly.
        if (other.CompareTag("Sheep")) {
            sheepStartedEating = true;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Sheep"))
        {
            sheepStartedEating = true;

            SheepStartedEating();
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Sheep"))
        {
            sheepStartedEating = false;
        }


    }
    private void SheepStartedEating()
    {
        // invokeStarted makes this a no-op while eating is already running; CheckForSheepExit
        // clears it so a later entry can start again.
        if (sheepStartedEating && !invokeStarted)
        {
            UIManager.instance.SetGrassPatchName(transform.name);

            // Restores full opacity, because Update stops fading while a sheep is on the patch.
            _mesh.material.color = new Color(ColorStart.r,ColorStart.g,ColorStart.b, 1);

            if (grassParticles != null)
            {
                grassParticles.SetActive(true);
            }

            if (eatSoundCoroutine!=null)
            {
                StartCoroutine(eatSoundCoroutine);
            }
            // The first tick is immediate, so timer reaches 3 on the third call, about two seconds
            // after the sheep entered.
            InvokeRepeating("CheckForSecs",0,1);
            UIManager.instance.EnableGrassEatUI(centerPoint.position);
            invokeStarted = true;
        }
    }

    IEnumerator PlayEatSounds()
    {
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(0f,1f));
            SoundManager.instance.PlaySound("EatingGrass");
        }
    }

    private void CheckForSecs()
    {
        timer++;
        if (timer>=3)
        {
            StopCoroutine(eatSoundCoroutine);
            CancelInvoke("CheckForSecs");
            if (transform!=null)
            {
                GameManager.instance.SpawnSheep(transform.position.x, transform.position.z);
                GameManager.instance.AddBBSScore();
                GameManager.instance.SpawnPTSEffect(transform.position, GameManager.instance.CurrentSheepsCount);
            }

            SoundManager.instance.PlaySheepSound();
            SoundManager.instance.PlaySound("SheepSpawn");
            DestroyPatch();

        }
    }

    private void CheckForSheepExit()
    {
        if (!sheepStartedEating)
        {
            CancelInvoke("CheckForSecs");
            invokeStarted = false;
            grassParticles.SetActive(false);
            StopCoroutine(eatSoundCoroutine);
            UIManager.instance.DisableGrassEatUI(transform.name);
            // Resets progress, so an interrupted meal starts again from zero.
            timer = 0;
        }
    }

    // Update is called once per frame
    void Update () {
        timeLeft -= Time.deltaTime;
        if (!sheepStartedEating)
        {
            // temp ends up as timeLeft / totalLifeTime; with a 5 s life, after 2 s it is 3 / 5 =
            // 0.6. At 0.1 or below the alpha is left as is, so the patch never fades fully out.
            float temp = (totalLifeTime - timeLeft) / totalLifeTime;
            temp = 1 - temp;
           
            if (temp > .1f)
            {
                _mesh.material.color = new Color(ColorStart.r, ColorStart.g, ColorStart.b, temp);
            }
        }
        else
        {
           
        }

    }
}
