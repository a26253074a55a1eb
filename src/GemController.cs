/*
 * A collectible gem that credits currency and coin-mission progress when the player touches it.
 * Without the magnet perk (moveTowardsPlayer false), the first touch hides the gem, launches it
 * with a force and grows it back in ScaleUp. After postScaleDelay, SetActive credits it and
 * destroys it. With the magnet, Update homes the gem onto the player's body mesh once it has been
 * on screen for 0.75 s; the touch then credits it at once and destroys it 0.25 s later. The credit
 * is 2 with DoubleCoins, 4 with CoinsX, and gemAmount otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GemController : MonoBehaviour
{
    public GameObject coinsText;
    public Vector3 targetObjectpos;
    public float gemTravelSpeed;
    public float scaleSpeed;
    public float postScaleDelay;
    public float MoveSpeed;

    public float maxRandomForce;
    public float minRandomForce;
    public float rotationSpeed;
    public AudioClip gemClip;
    public AudioClip GemsBurstClip;
   
    float journeyLength,startTime;
    bool isMovingToTarg, isRotating, isScaleDown;
    Vector3 launchVector;
    public bool moveTowardsPlayer=false;
    public bool isVisible;

    AudioSource gemSource;
    bool isCurrencyAdded = false;

    /// <summary>
    /// Base credit of 1 for a gem when no multiplier perk is active.
    /// </summary>
    int gemAmount = 1;
    // Start is called before the first frame update
    void Start()
    {
        gemSource = GetComponent<AudioSource>();
    }
    private void OnEnable()
    {
        
    }
    /// <summary>
    /// Runs when a camera starts rendering the gem.
    /// </summary>
    private void OnBecameVisible()
    {
        // The delay keeps a gem that has just come into view from homing at once.
        Invoke("SetGemVisible",0.75f);
    }
    void SetGemVisible()
    {
        isVisible = true;
    }
    private void OnBecameInvisible()
    {
        // A coin that leaves the view before its 0.75 s does not start homing.
        CancelInvoke("SetGemVisible");
        isVisible = false;
    }

    /// <summary>
    /// Launches the gem with a fixed force and throws away the multiplier label if there is one. It
    /// also starts the scale-up that leads to SetActive.
    /// </summary>
    public void StartToMove(Vector3 target)
    {
        ReferenceManager.instance.audioHandler.PlaySoundEffect(gemSource,gemClip);
        isMovingToTarg = false;
        isRotating = true;
       
        isScaleDown = false;

        // A fixed launch vector, which also sets the spin axis in Update.
        launchVector = new Vector3(-10, 6.5f, 0);
        // (-10, 6.5, 0) * 45 gives a force of (-450, 292.5, 0) on the gem's Rigidbody.
        GetComponent<Rigidbody>().AddForce(launchVector * 45f);
        // The label exists only when GemSpawner saw one of these perks, so the same test guards
        // the access to coinsText.
        if (PreferenceManager.GetPerksState == Constants.DoubleCoins || PreferenceManager.GetPerksState == Constants.CoinsX)
        {
            
            coinsText.GetComponent<Rigidbody>().AddForce(launchVector * 45f);
            Destroy(coinsText, 0.1f);
        }
        targetObjectpos = target;    
        StartCoroutine("ScaleUp");
    }

    /// <summary>
    /// counter grows by deltaTime / scaleSpeed each frame, so scaleSpeed is the number of seconds
    /// to reach full size. A value of 0.5 takes about 30 frames at 60 fps, and the last step can
    /// leave the scale slightly above 1.
    /// </summary>
    IEnumerator ScaleUp()
    {
        float counter = 0;

        while (counter < 1.0f)
        {
            counter += 1 * Time.deltaTime / scaleSpeed;
            transform.localScale = new Vector3(counter, counter, counter);

            yield return new WaitForEndOfFrame();
        }
        isRotating = false;
        // SetActive runs postScaleDelay seconds after the gem reaches full size.
        Invoke("SetActive", postScaleDelay);
    }

    /// <summary>
    /// Credits a thrown gem with the amount chosen by perk, as in the magnet path. The amount is
    /// added to the currency, shown through OnEarnGem and counted in currencyInOneSession.
    /// </summary>
    void SetActive()
    {
        if (PreferenceManager.GetPerksState == Constants.DoubleCoins)
        {
            ReferenceManager.instance.currencyManager.AddToCurrency( 2);
            ReferenceManager.instance.uiManager.OnEarnGem(2);
            ReferenceManager.instance.currencyManager.currencyInOneSession  += 2;
        }
        else if(PreferenceManager.GetPerksState == Constants.CoinsX)
        {
            ReferenceManager.instance.currencyManager.AddToCurrency(4);
            ReferenceManager.instance.uiManager.OnEarnGem(4);
            ReferenceManager.instance.currencyManager.currencyInOneSession += 4;
        }
        else
        {
            ReferenceManager.instance.currencyManager.AddToCurrency(gemAmount);
            ReferenceManager.instance.uiManager.OnEarnGem(gemAmount);
            ReferenceManager.instance.currencyManager.currencyInOneSession += gemAmount;
        }

        // Whichever coin mission is current gets a CollectCoinsStatus call with its target count.
        MissionsScript missions = ReferenceManager.instance.uiManager.PanelsRerefences["Missions"].GetComponent<MissionsScript>();
        if(PreferenceManager.GetCurrentMission== Constants.CollectTenCoins)
        {
            missions.CollectCoinsStatus(10, Constants.CollectTenCoins);
        }
        if (PreferenceManager.GetCurrentMission == Constants.CollectTwentyCoins)
        {
            missions.CollectCoinsStatus(20, Constants.CollectTwentyCoins);
        }
        if (PreferenceManager.GetCurrentMission == Constants.CollectFourtyCoins)
        {
            missions.CollectCoinsStatus(40, Constants.CollectFourtyCoins);
        }
        if (PreferenceManager.GetCurrentMission == Constants.CollectSixtyCoins)
        {
            missions.CollectCoinsStatus(60, Constants.CollectSixtyCoins);
        }
        if (PreferenceManager.GetCurrentMission == Constants.CollectHundredCoins)
        {
            missions.CollectCoinsStatus(100, Constants.CollectHundredCoins);
        }
        if (PreferenceManager.GetCurrentMission == Constants.CollectOneFiftyCoins)
        {
            missions.CollectCoinsStatus(150, Constants.CollectOneFiftyCoins);
        }
        // The lose screen counts gems at one per gem, whatever the multiplier.
        ReferenceManager.instance.uiManager.PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().CoinsInSession++;
        Destroy(gameObject);
    }

    void Update()
    {
        
        // Homing moves MoveSpeed units per second toward the player's body mesh. It runs only
        // while the game is running and after the 0.75 s visibility delay.
        if (moveTowardsPlayer && GameManager.instance.isGameRunning && isVisible)
        {
            transform.position = Vector3.MoveTowards(transform.position, ReferenceManager.instance.playerScript.playeBodyMesh.position, MoveSpeed * Time.deltaTime);
        }
        if (isMovingToTarg)
        {
           
            // Distance moved = time * speed.
            float distCovered = (Time.time - startTime)*gemTravelSpeed;

            // Fraction of journey completed = current distance divided by total distance.
            float fracJourney =distCovered / (journeyLength);

            // Set our position as a fraction of the distance between the markers
            transform.position =Vector3.Lerp(transform.position, targetObjectpos, fracJourney);

            // With journeyLength 10, the gem is destroyed once distCovered passes 9, which is 90
            // percent of the way.
            if (distCovered > journeyLength / 100f * 90f)
            {
                Destroy(gameObject);
            }
           
        }
        // Spins every frame about launchVector; the rate is frame-dependent because it is not scaled
        // by deltaTime.
        transform.Rotate(launchVector * rotationSpeed);
    }

    IEnumerator ScaleDown()
    {
        float counter = 1;
        while (counter > 0)
        {
            counter -= (1 * Time.deltaTime )/scaleSpeed;
            transform.localScale = new Vector3(counter, counter, counter);
            yield return new WaitForEndOfFrame();
                        
        }
        
        
        
    }

 
    
    /// <summary>
    /// Only the player's tag reacts. The branch taken depends on whether the spawner set
    /// moveTowardsPlayer for the magnet perk.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == Constants.Player_Tag)
        {
            if (!moveTowardsPlayer)
            {
                GetComponent<Animator>().enabled = false;
                Vector3 targetObjectPosition = transform.position;
                // The launch target is one unit above the point where the gem was touched.
                targetObjectPosition.y = targetObjectPosition.y + 1f;
                // Zero scale hides the gem until ScaleUp grows it back from nothing.
                transform.localScale = Vector3.zero;
                if (!isCurrencyAdded)
                {
                    // Marks the gem as credited now, though the credit itself comes from SetActive
                    // after the scale-up.
                    isCurrencyAdded = true;
                }
                StartToMove(targetObjectPosition);
                
            }
            else
            {
                GetComponent<Animator>().enabled = false;
                // The pickup sound plays only when the sound setting is 1.
                if (PreferenceManager.GetSoundState == 1)
                {
                    gemSource.Play();
                }
                
                // A second trigger before the 0.25 s destroy credits nothing more.
                if (!isCurrencyAdded)
                {
                    ReferenceManager.instance.uiManager.OnEarnGem(gemAmount);
                    if (PreferenceManager.GetPerksState == Constants.DoubleCoins)
                    {
                        ReferenceManager.instance.currencyManager.AddToCurrency(2);
                        ReferenceManager.instance.uiManager.OnEarnGem(2);
                        ReferenceManager.instance.currencyManager.currencyInOneSession += 2;
                    }
                    else if (PreferenceManager.GetPerksState == Constants.CoinsX)
                    {
                        ReferenceManager.instance.currencyManager.AddToCurrency(4);
                        ReferenceManager.instance.uiManager.OnEarnGem(4);
                        ReferenceManager.instance.currencyManager.currencyInOneSession += 4;
                    }
                    else
                    {
                        ReferenceManager.instance.currencyManager.AddToCurrency(gemAmount);
                        ReferenceManager.instance.uiManager.OnEarnGem(gemAmount);
                        ReferenceManager.instance.currencyManager.currencyInOneSession += gemAmount;
                    }
                    

                    MissionsScript missions = ReferenceManager.instance.uiManager.PanelsRerefences["Missions"].GetComponent<MissionsScript>();
                    if (PreferenceManager.GetCurrentMission == Constants.CollectTenCoins)
                    {
                        missions.CollectCoinsStatus(10, Constants.CollectTenCoins);
                    }
                    if (PreferenceManager.GetCurrentMission == Constants.CollectTwentyCoins)
                    {
                        missions.CollectCoinsStatus(20, Constants.CollectTwentyCoins);
                    }
                    if (PreferenceManager.GetCurrentMission == Constants.CollectFourtyCoins)
                    {
                        missions.CollectCoinsStatus(40, Constants.CollectFourtyCoins);
                    }
                    if (PreferenceManager.GetCurrentMission == Constants.CollectSixtyCoins)
                    {
                        missions.CollectCoinsStatus(60, Constants.CollectSixtyCoins);
                    }
                    if (PreferenceManager.GetCurrentMission == Constants.CollectHundredCoins)
                    {
                        missions.CollectCoinsStatus(100, Constants.CollectHundredCoins);
                    }
                    if (PreferenceManager.GetCurrentMission == Constants.CollectOneFiftyCoins)
                    {
                        missions.CollectCoinsStatus(150, Constants.CollectOneFiftyCoins);
                    }
                    ReferenceManager.instance.uiManager.PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().CoinsInSession++;
                    isCurrencyAdded = true;
                }

                // The gem, and gemSource on it, are removed 0.25 s after the touch.
                Destroy(gameObject,0.25f);
            }

        }

       
    }
}
