/*
 * Drives the runner. It registers itself with ReferenceManager in Awake. On enable it applies the
 * stored perk, head and body colour. In FixedUpdate, while canRun is set and the game is running,
 * it accelerates toward maxSpeed and writes the rigidbody velocity. Death paths stop running, play
 * sound and haptics, fling the detached head, spawn blood and turn child rigidbodies into a
 * ragdoll. OnDeath also ends the run and shows the score, while an invincibility hit only pauses
 * running until ResetPlayerProperties resumes it. Speed perks score on a repeating timer instead
 * of through OnScore.
 */
using TapticPlugin;
using UnityEngine;
using Debug=UnityEngine.Debug;

public class PlayerScript : MonoBehaviour
{
    public float accelration = 0.5f;
    private int deathsCounter = 1;

    [Header("Player Settings")] public Material currentBody;

    public Color[] avaialbleBodies;
    public GameObject[] availableHeads;
    public float baseSpeed;
    public float maxSpeed;
    public Animator animator;
    public GameObject cameraComponent;
    public GameObject currentHead;
    public Transform playeBodyMesh;
    public AudioSource PlayerAudioSource;
    public AudioClip FootstepsSound;
    public AudioClip DeathSound;
    public AudioClip GroundFallSfx;
    public AudioClip invincibilitysfx;
    private Rigidbody rb;
    private Vector3 movementVector;
    public GameObject bloodPrefab;
    public GameObject bloodPrefab2;
    public GameObject bloodBurst;
    public Transform bloodParent;
    public GameObject FireGem;
    public SkinnedMeshRenderer playerBody;
    public GameObject HeadStartParticles;

    private float TimePlayed = 0f;
    public bool isMainPlayer;
    public Material currenHead;
    public Material InvincibilityBody;
    public Material deafualtMaterial;
    public InvincibilityTimer invincibilityTimer;

    [Header("Runtime")] public float currentSpeed;
    public bool isUsingSpeedPerk;
    public bool canRun;
    public bool isRunningBackward;
    private bool isSlowing = false;
    private float timer;
    private Vector3 posRecord;
    public float currentAnimSpeed = 0.5f;
    private GameObject bloodObject;
    private GameObject bloodObject2;
    private GameObject bloodBurstObject;

    void Awake()
    {
        // Registering in Awake makes the reference available before this object's own OnEnable and
        // Start.
        ReferenceManager.instance.playerScript = this;
    }

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // Child colliders stay off and child bodies kinematic until PlayDeathAnimations switches
        // both for the ragdoll.
        SetColliders(false);
        SetKinematic(true);
    }


    void OnEnable()
    {
        ResetGameSpeed();
        // Invincibility swaps the body and the currently chosen head to the glowing material.
        // ResetPlayerFromInvincibility swaps them back.
        if (PreferenceManager.GetPerksState == Constants.Invincibility)
        {
            playerBody.material = InvincibilityBody;
            availableHeads[PreferenceManager.GetCurrentHead].GetComponent<MeshRenderer>().material =
                InvincibilityBody;
        }

        if (PreferenceManager.GetPerksState == Constants.HeadStart)
        {
            HeadStartParticles.SetActive(true);
        }
        else
        {
            HeadStartParticles.SetActive(false);
        }

        if (PreferenceManager.GetPerksState == Constants.MoveFaster)
        {
            isUsingSpeedPerk = true;
            maxSpeed = Constants.MoveFasterSpeed;
            // AddScore first fires after 1 s, then every 0.4 s with the faster perk or every 2.2 s
            // with the slower one, while OnScore ignores scoring during either perk.
            InvokeRepeating("AddScore", 1, 0.4f);
        }
        else if (PreferenceManager.GetPerksState == Constants.MoveSlower)
        {
            maxSpeed = Constants.MoveSlowerSpeed;
            isUsingSpeedPerk = true;
            InvokeRepeating("AddScore", 1, 2.2f);
        }
        else
        {
            isUsingSpeedPerk = false;
        }
        ReferenceManager.instance.uiManager.hasShownAd = false;
        // These subscriptions are removed in OnDisable, so re-enabling does not add duplicates.
        UIManager.OnResetClicked += OnReset;
        GameManager.OnHeadUpdated += OnSetCurrentHead;
        // Applies the saved head at once rather than waiting for the next head-update event.
        OnSetCurrentHead(PreferenceManager.GetCurrentHead);
        Debug.Log(PreferenceManager.GetCurrentBodyMesh);
        SetCurrentBody(PreferenceManager.GetCurrentBodyMesh);
    }


    private void OnDisable()
    {
        UIManager.OnResetClicked -= OnReset;
        GameManager.OnHeadUpdated -= OnSetCurrentHead;
        // OnEnable starts the speed perk's score timer again.
        CancelInvoke("AddScore");
    }

    public void ResetInvincibilityState()
    {
        GetComponent<PlayerInvincibilityGlowHandler>().canGlow = false;
        // A perk state of -1 means no perk, which also re-enables StuckCheck in FixedUpdate.
        PreferenceManager.CanPurchasePerk = 0;
        PreferenceManager.GetPerksState = -1;
    }

    void ResetPlayerFromInvincibility()
    {
        ResetInvincibilityState();
        playerBody.material = deafualtMaterial;
        availableHeads[PreferenceManager.GetCurrentHead].GetComponent<MeshRenderer>().material = currenHead;
    }

    void SetCurrentBody(int index)
    {
        currentBody.color = avaialbleBodies[index];
    }

    void OnSetCurrentHead(int index)
    {
        // Every head is hidden first so exactly one, the indexed one, ends up visible. An index
        // outside availableHeads throws.
        for (int i = 0; i < availableHeads.Length; i++)
        {
            availableHeads[i].SetActive(false);
        }

        availableHeads[index].SetActive(true);
        currentHead = availableHeads[index].gameObject;
    }

    /// <summary>
    /// The runner counts as stuck when x and y are each within 0.1 of the last recorded position; z
    /// is ignored. For example, a record of (5, 0) and a current position of (5.05, 0.02) triggers
    /// OnObstacleHit. Any larger move records the new position and restarts the timer.
    /// </summary>
    void StuckCheck()
    {
        Vector3 vec = transform.position;
        if (posRecord.x < vec.x + 0.1 && posRecord.x > vec.x - 0.1 && posRecord.y < vec.y + 0.1 &&
            posRecord.y > vec.y - 0.1)
        {
            OnObstacleHit();
        }
        else
        {
            timer = 0f;
            posRecord = vec;
        }
    }

    private void FixedUpdate()
    {
        if (canRun && GameManager.instance.isGameRunning)
        {
            // Speed climbs by accelration each step. For example, base 5, max 10 and 0.5 take ten
            // steps. While isSlowing is set, speed drops by twice that until it reaches baseSpeed.
            if (currentSpeed < maxSpeed && !isSlowing)
            {
                currentSpeed += accelration;
            }
            else if (currentSpeed > maxSpeed)
            {
                currentSpeed = maxSpeed;
            }
            else if (isSlowing)
            {
                currentSpeed -= accelration * 2;
                if (currentSpeed <= baseSpeed)
                {
                    isSlowing = false;
                }
            }

            if (currentAnimSpeed < 1)
            {
                // The animation parameter is speed as a fraction of maxSpeed. For example, 7.5 of
                // 10 gives 0.75.
                animator.SetFloat("MovementSpeed", getAnimationSpeed());
            }

            movementVector = transform.forward * currentSpeed;
            // Falling speed is amplified by 10% every step, so the extra compounds with gravity
            // for as long as the runner falls.
            if (rb.velocity.y < 0)
            {
                movementVector.y = rb.velocity.y * 1.1f;
            }
            else
            {
                movementVector.y = rb.velocity.y;
            }


            // Horizontal velocity is overwritten along forward each step, so sideways pushes do
            // not persist.
            rb.velocity = movementVector;
            timer += Time.deltaTime;
            TimePlayed += Time.deltaTime;
            // The stuck check runs only after more than 1 s without a recorded move, and only with
            // no perk active.
            if (timer > 1f && PreferenceManager.GetPerksState == -1)
            {
                StuckCheck();
            }
        }
    }

    float getAnimationSpeed()
    {
        return currentSpeed / maxSpeed;
    }

    public void ResetGameSpeed()
    {
        currentSpeed = baseSpeed;
    }

    public void ResetGameSpeedOnRefill()
    {
        // After a refill, speed restarts at baseSpeed with isSlowing set, so FixedUpdate dips it
        // once before accelerating again.
        isSlowing = true;
        currentSpeed = baseSpeed;
    }

    public void OnStartingAnimationDone()
    {
        // Only a continued game restarts running here.
        if (GameManager.instance.isContinued)
        {
            canRun = true;
            animator.SetTrigger("Run");
            ResetGameSpeed();
            GameManager.instance.isGameRunning = true;
        }
    }

    public void StartRunning()
    {
        canRun = true;
        if (GameManager.instance.keepClone)
        {
            ReferenceManager.instance.playerClone.PlayRunAnimation();
        }

        GameManager.instance.isGameRunning = true;
    }

    public void PlayFootSfx()
    {
        ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(FootstepsSound);
    }

    public void OnScore()
    {
        // Speed perks skip this path because AddScore does their scoring.
        if (GameManager.instance.isGameRunning && !isUsingSpeedPerk)
        {
            ReferenceManager.instance.uiManager.OnScore(true);
        }
    }

    void AddScore()
    {
        if (GameManager.instance.isGameRunning)
        {
            ReferenceManager.instance.uiManager.OnScore(true);
        }
    }

    public void OnObstacleHit()
    {
        // The camera flag is set first, so PlayerCameraFollow stops following before the ragdoll
        // starts. The 5 s timer then ends the death zoom.
        SetZoomInCamera();
        OnDeath();
        ReferenceManager.instance.playerCameraFolllow.SetPlayerDeathAnimationOver();
    }

    public void OnObsatcleHitDuringInvincibility()
    {
        // The run is not ended here. The blood objects are kept in fields so ResetPlayerProperties
        // can destroy them.
        invincibilityTimer.gameObject.SetActive(true);
        canRun = false;
        ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(DeathSound);
        if (PreferenceManager.GetVibrationState == 1)
        {
            TapticManager.Impact(ImpactFeedback.Heavy);
        }

        bloodObject = Instantiate(bloodPrefab, bloodParent);
        bloodObject.transform.localPosition = Vector3.zero;
        bloodObject2 = Instantiate(bloodPrefab2, bloodParent);
        bloodObject2.transform.localPosition = Vector3.zero;
        bloodBurstObject = Instantiate(bloodBurst, transform);
        bloodBurstObject.transform.localPosition = Vector3.zero;
        bloodBurstObject.SetActive(true);
    }

    public void ResetPlayerProperties()
    {
        ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(invincibilitysfx);
        ResetPlayerFromInvincibility();
        invincibilityTimer.gameObject.SetActive(false);
        canRun = true;
        // These destroy the blood spawned by the last invincibility hit.
        Destroy(bloodObject);
        Destroy(bloodObject2);
        Destroy(bloodBurstObject);
    }

    void SetZoomInCamera()
    {
        ReferenceManager.instance.playerCameraFolllow.isPlayerHit = true;
    }

    /// <summary>
    /// Gives the same death effects as OnDeath but leaves the game state, time played and score
    /// untouched.
    /// </summary>
    void OnDeathOfFirstPlayer()
    {
        canRun = false;
        ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(DeathSound);
        if (PreferenceManager.GetVibrationState == 1)
        {
            TapticManager.Impact(ImpactFeedback.Heavy);
        }

        // The head is unparented so it flies on its own. The integer Random.Range excludes its
        // maximum, so the impulse x is 0 to 9 and y and z are 0 to 4.
        currentHead.transform.parent = null;
        currentHead.GetComponent<Rigidbody>().isKinematic = false;
        currentHead.GetComponent<Rigidbody>().useGravity = true;
        currentHead.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(0, 10), Random.Range(0, 5),
            Random.Range(0, 5)), ForceMode.Impulse);

        GameObject bloodObject = Instantiate(bloodPrefab, bloodParent);
        bloodObject.transform.localPosition = Vector3.zero;
        GameObject bloodObject2 = Instantiate(bloodPrefab2, bloodParent);
        bloodObject2.transform.localPosition = Vector3.zero;
        GameObject bloodBurstObject = Instantiate(bloodBurst, transform);
        bloodBurstObject.transform.localPosition = Vector3.zero;
        bloodBurstObject.SetActive(true);

        PlayDeathAnimations();
    }

    void OnDeath()
    {
        canRun = false;
        ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(DeathSound);
        if (PreferenceManager.GetVibrationState == 1)
        {
            TapticManager.Impact(ImpactFeedback.Heavy);
        }

        // Time accumulated in FixedUpdate is added to the stored total, and the counter is then
        // cleared for the next run.
        PreferenceManager.GetTotalTimeSpend += TimePlayed;
        TimePlayed = 0;
        GameManager.instance.isGameRunning = false;
        ReferenceManager.instance.uiManager.ShowEndScore();
        ReferenceManager.instance.uiManager.OnScore(false);
        currentHead.transform.parent = null;
        currentHead.GetComponent<Rigidbody>().isKinematic = false;
        currentHead.GetComponent<Rigidbody>().useGravity = true;
        currentHead.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(0, 10), Random.Range(0, 5),
            Random.Range(0, 5)), ForceMode.Impulse);

        GameObject bloodObject = Instantiate(bloodPrefab, bloodParent);
        bloodObject.transform.localPosition = Vector3.zero;
        GameObject bloodObject2 = Instantiate(bloodPrefab2, bloodParent);
        bloodObject2.transform.localPosition = Vector3.zero;
        GameObject bloodBurstObject = Instantiate(bloodBurst, transform);
        bloodBurstObject.transform.localPosition = Vector3.zero;
        bloodBurstObject.SetActive(true);

        PlayDeathAnimations();
    }

    void PlayDeathAnimations()
    {
        // Child colliders turn on and child bodies become non-kinematic with a random impulse. The
        // animator stops posing the bones.
        SetColliders(true);
        SetKinematic(false);
        animator.enabled = false;
    }

    void SpawnFireGem()
    {
        Instantiate(FireGem, transform.position, Quaternion.identity);
    }

    void SetKinematic(bool newValue)
    {
        // Player-tagged bodies are skipped. The loop variable rb shadows the field of the same
        // name.
        Rigidbody[] bodies = GetComponentsInChildren<Rigidbody>();

        foreach (Rigidbody rb in bodies)
        {
            if (!rb.tag.Equals(Constants.Player_Tag))
            {
                rb.isKinematic = newValue;
                rb.AddForce(new Vector3(Random.Range(0, 10), Random.Range(0, 5), Random.Range(0, 5)), ForceMode.Impulse);
            }
        }
    }

    void SetColliders(bool newValue)
    {
        Collider[] bodies = GetComponentsInChildren<Collider>();

        foreach (Collider c in bodies)
        {
            if (!c.tag.Equals(Constants.Player_Tag))
            {
                c.enabled = newValue;
            }
        }
    }

    public void OnReset()
    {
        // The head is destroyed separately because a death may have unparented it from this
        // object.
        Destroy(currentHead);
        Destroy(gameObject);
    }

    public void ChangePlayerRotation()
    {
        // Toggles facing between -90 and 90 degrees of yaw. PlayerCameraFollow reads
        // isRunningBackward to shift its offset.
        if (isRunningBackward)
        {
            isRunningBackward = false;
            transform.localRotation = Quaternion.Euler(0, -90, 0);
        }
        else
        {
            isRunningBackward = true;
            transform.localRotation = Quaternion.Euler(0, 90, 0);
        }
    }
}
