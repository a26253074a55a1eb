/*
 * Drives a level's hazards once StartSpawningHurdles is called: flashing warning signs followed by
 * boulders, periodic knives, and lava pools. Their rate and variety are set from
 * LevelManager.instance.level in Start. Boulders and knives come from chained coroutines that loop
 * while CanSpawnHurdles stays true. Lava uses a repeating Invoke that checks a lava count kept in
 * GameManager. Every spawned hazard is parented to this object, so destroying it on a reset click
 * also removes them. PlayableItems calls back into it to play a sound when an item hits a wall.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class HurdleSpawner : MonoBehaviour {

    /// <summary>
    /// Clearing this ends the boulder and knife loops at their next check and makes SpawnLava
    /// cancel itself.
    /// </summary>
    public bool CanSpawnHurdles=true;

    /// <summary>
    /// Read by PlayableItems to decide whether wall hits still score.
    /// </summary>
    public bool IsActive = true;

    public Transform forwardVerticalBoulder;
    public Transform backwardVerticalBoulder;

    public List<GameObject> VerticalWarningSigns = new List<GameObject>();

    [Space]
    public Transform forwardHorizontalalBoulder;
    public Transform backwardHorizontalalBoulder;

    public List<GameObject> HorizontalWarningSigns = new List<GameObject>();

    [Space]
    public Transform Knife;
    public List<GameObject> Knives = new List<GameObject>();

    public Transform lava;

    public AudioSource PlayableItemSound;

    /// <summary>
    /// Feature switches; AssignLevelValues only ever sets them to true, so any left on in the
    /// Inspector stay on.
    /// </summary>
    public bool CanSpawnMultipleBoulders;
    public bool CanSpawnMultipleKnives;
    public bool CanSpawnMultipleLavas;

    public bool CanSpawnKnives;
    public bool CanSpawnLavas;

    /// <summary>
    /// Seconds between boulder waves and before the first knife; overwritten per level in
    /// AssignLevelValues.
    /// </summary>
    public float delayTime;

    /// <summary>
    /// Per-level lava limit; SpawnLava also caps it at maxLavaAtSameTime, so a limit of 5 still
    /// allows only 4.
    /// </summary>
    private int lavaCounterPerLevel;

    private int maxLavaAtSameTime = 4;

    

    void Start () {
        AssignLevelValues();
        // Resets the shared lava count so a new level starts with none counted.
        GameManager.instance.countForLava = 0;
        }

    public void StartSpawningHurdles()
    {
        StartCoroutine(StartSpawning());
        if (CanSpawnLavas)
        {
            // The first attempt is immediate, then one every 10 s.
            InvokeRepeating("SpawnLava", 0,10);
        }
    }

    private void SpawnLava()
    {
        if (!CanSpawnHurdles)
        {
            CancelInvoke("SpawnLava");
            return;
        }
        else
        {
            // Both limits apply; at level 12 the limit is 3, so no lava spawns while countForLava
            // is 3 or more.
            if (GameManager.instance.countForLava < lavaCounterPerLevel && GameManager.instance.countForLava<maxLavaAtSameTime)
            {
                LevelManager.instance.FindRandPosValues();
                GameObject newLava = Instantiate(lava, new Vector3(LevelManager.instance.FindRandValueX(), 0, LevelManager.instance.FindRandValueZ()), lava.rotation).gameObject;
                newLava.transform.parent = this.transform;
                // Copies the world x and z into the local position and pins height to 1 in this
                // object's space.
                newLava.transform.localPosition = new Vector3(newLava.transform.position.x, 1, newLava.transform.position.z);
                GameManager.instance.countForLava += 1;
				if(CanSpawnMultipleLavas)
				{
                    // Chains another attempt a second later; the chain stops as soon as a limit is
                    // reached.
                    Invoke("SpawnLava", 1);
				}
            }
        }
    }


    IEnumerator StartSpawning()
    {
        yield return new WaitForSeconds(2);

        // Knives start 2 s in, though their own loop first waits delayTime; boulder waves start 2
        // s after that.
        if (CanSpawnHurdles && CanSpawnKnives)
        {
            StartCoroutine(SpawnKnife());
        }
        
        yield return new WaitForSeconds(2);

        while (CanSpawnHurdles)
        {
            // With multiple boulders, a second warning starts 1 s after the first, then the wave
            // waits delayTime; at level 6 that is two warnings every 1 + 4 = 5 s.
            if (CanSpawnMultipleBoulders)
            {
                StartCoroutine(ShowWarningSign());
                yield return new WaitForSeconds(1);
            }
            StartCoroutine(ShowWarningSign());
            yield return new WaitForSeconds(delayTime);
        }

    }



    private void OnEnable()
    {
        UIManager.OnResetClicked += OnReset;
    }

    private void OnDisable()
    {
        UIManager.OnResetClicked -= OnReset;
    }

    /// <summary>
    /// Destroying the spawner also removes its parented hazards and stops its coroutines and
    /// invokes.
    /// </summary>
    private void OnReset()
    {
        Destroy(gameObject);
    }



    IEnumerator ShowWarningSign()
    {
        if (CanSpawnHurdles)
        {

            // Integer range 0 to 9; values 0 to 4 pick a vertical sign, so each direction has even
            // odds.
            int vertical = Random.Range(0, 10);
            if (vertical < 5)
            {

                int forward = Random.Range(0, 10);
                GameObject WarningSign = null;
                if (VerticalWarningSigns.Count != 0)
                { WarningSign = VerticalWarningSigns[Random.Range(0, VerticalWarningSigns.Count)]; }
                SoundManager.instance.PlaySound("Alert");

                // With an empty list the alert still sounds but no boulder spawns.
                if (WarningSign != null)
                {
                    // Blinks on, off, on, off, on in 0.2 s steps, leaving the sign visible while
                    // SpawnBoulder waits 2 s more.
                    WarningSign.SetActive(true);
                    yield return new WaitForSeconds(.2f);
                    WarningSign.SetActive(false);
                    yield return new WaitForSeconds(.2f);
                    WarningSign.SetActive(true);
                    yield return new WaitForSeconds(.2f);
                    WarningSign.SetActive(false);
                    yield return new WaitForSeconds(.2f);
                    WarningSign.SetActive(true);
                    StartCoroutine(SpawnBoulder(WarningSign.transform, true));
                }
            }
            else
            {
                int forward = Random.Range(0, 10);
                GameObject WarningSign = null;
                SoundManager.instance.PlaySound("Alert");
                if (HorizontalWarningSigns.Count != 0)
                { WarningSign = HorizontalWarningSigns[Random.Range(0, HorizontalWarningSigns.Count)]; }

                if (WarningSign != null)
                {
                    WarningSign.SetActive(true);
                    yield return new WaitForSeconds(.2f);
                    WarningSign.SetActive(false);
                    yield return new WaitForSeconds(.2f);
                    WarningSign.SetActive(true);
                    yield return new WaitForSeconds(.2f);
                    WarningSign.SetActive(false);
                    yield return new WaitForSeconds(.2f);
                    WarningSign.SetActive(true);
                    StartCoroutine(SpawnBoulder(WarningSign.transform, false));
                }
            }
        }
        
    }

    IEnumerator SpawnBoulder(Transform spawnPosition,bool vertical)
    {
        yield return new WaitForSeconds(2);
		spawnPosition.gameObject.SetActive (false);
        // The sign's name picks the prefab: names containing FWD get the forward boulder and all
        // others the backward one, while the vertical flag picks the pair. Each boulder spawns 1.2
        // units above the sign with the sign's rotation.
        if (spawnPosition.name.Contains("FWD"))
        {
           
            GameObject newBoulder = Instantiate(vertical?forwardVerticalBoulder:forwardHorizontalalBoulder, new Vector3(spawnPosition.position.x, spawnPosition.position.y + 1.2f, spawnPosition.position.z), spawnPosition.rotation).gameObject;
            newBoulder.transform.parent= this.transform;
        }
        else
        {
            GameObject newBoulder = Instantiate(vertical ? backwardVerticalBoulder : backwardHorizontalalBoulder, new Vector3(spawnPosition.position.x, spawnPosition.position.y + 1.2f, spawnPosition.position.z), spawnPosition.rotation).gameObject;
            newBoulder.transform.parent = this.transform;
        }
    }

    IEnumerator SpawnKnife()
    {
        yield return new WaitForSeconds(delayTime);
        while (CanSpawnHurdles)
        {
            // The extra knife appears 1 s after this one and also lives 7 s.
            if (CanSpawnMultipleKnives)
            {
                StartCoroutine(SpawnAnotherKnife());
            }

            // Knives holds spawn points, and each knife copies a random entry's position and
            // rotation; the list must not be empty, or the index is out of range.
            int KnifeIndex = Random.Range(0, Knives.Count); 
            GameObject newKnife = Instantiate(Knife, Knives[KnifeIndex].transform.position, Knives[KnifeIndex].transform.rotation).gameObject;
            newKnife.transform.parent = this.transform;
            // One knife every 7 s, each destroyed as the next appears.
            yield return new WaitForSeconds(7);
            Destroy(newKnife);

		}
        yield return new WaitForSeconds(3);
    }

    IEnumerator SpawnAnotherKnife()
    {
        yield return new WaitForSeconds(1);
        int KnifeIndex = Random.Range(0, Knives.Count);
        GameObject newKnife = Instantiate(Knife, Knives[KnifeIndex].transform.position, Knives[KnifeIndex].transform.rotation).gameObject;
        newKnife.transform.parent = this.transform;
        yield return new WaitForSeconds(7);
        Destroy(newKnife);

        yield return new WaitForSeconds(3);
    }

    /// <summary>
    /// Delay by level: level 1 gives 15 s, 2-3 give 5, 4-7 give 4, 8-11 give 3, and 12 and above
    /// give 2.5. Levels below 1 fall into the 5 s case.
    /// </summary>
    void AssignLevelValues()
    {
        if (LevelManager.instance.level==1)
        {
            delayTime = 15;
        }
        else if (LevelManager.instance.level<4)
        {
            delayTime = 5;
        }
        else if (LevelManager.instance.level>=4 && LevelManager.instance.level<8)
        {
            delayTime = 4;
        }
        else if (LevelManager.instance.level >= 8 && LevelManager.instance.level < 12)
        {
            delayTime = 3;
        }
        else
        {
            delayTime = 2.5f;
        }

        // Unlocks: knives from level 2, double boulders from 6, lava from 8, double knives from
        // 10, chained lava from 16.
        if(LevelManager.instance.level > 1)
        {
            CanSpawnKnives = true;
        }

        if (LevelManager.instance.level > 5)
        {
            CanSpawnMultipleBoulders = true;
        }

        if (LevelManager.instance.level > 7)
        {
            CanSpawnLavas = true;
        }

        if (LevelManager.instance.level > 9)
        {
            CanSpawnMultipleKnives = true;
        }

        if (LevelManager.instance.level > 15)
        {
            CanSpawnMultipleLavas = true;
        }

        // Later checks override earlier ones: levels 8-11 allow 2 lavas, 12-16 allow 3, 17-25
        // allow 4, and 26 and up allow 5. Below level 8 the limit stays 0, and lava is off there
        // anyway.
        if (LevelManager.instance.level > 7)
        {
            lavaCounterPerLevel = 2;
        }

        if (LevelManager.instance.level > 11)
        {
            lavaCounterPerLevel = 3;
        }
        if (LevelManager.instance.level > 16)
        {
            lavaCounterPerLevel = 4;
        }
        if (LevelManager.instance.level > 20)
        {
            lavaCounterPerLevel = 4;
        }
        if (LevelManager.instance.level > 25)
        {
            lavaCounterPerLevel = 5;
        }
    }

    public void PlaySfxForPlayable()
    {
        // Plays only when the saved sound state is 1.
        if (PreferenceManager.GetSoundState==1)
        {
            PlayableItemSound.Play();
        }
       
    }
}
