/*
 * Central game state and coordinator, reached through the static instance. Awake loads the saved
 * body mesh, head and language from PreferenceManager and re-applies them, which raises the
 * matching events for any listener already subscribed. During play, SpawnSheep adds and counts
 * sheep, and ShowNumberOfSheep checks that count half a second later. When the count reaches zero,
 * the spawners stop, the sheep are removed and EndGame runs a second after that. The class also
 * maps perk actions to Constants IDs, keeps a static turn counter and spawns rising point pop-ups
 * with LeanTween.
 */
using UnityEngine;
using GameAnalyticsSDK;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public delegate void HeadAction(int n);
    public static event HeadAction OnHeadUpdated;

    public delegate void BodyMeshAction(int n);
    public static event BodyMeshAction OnBodyMeshUpdated;


    // Localization
    public delegate void LanguageAction();
    /// <summary>
    /// Raised by setEnglishLanguage and setArabicLanguage after isEnglish changes; the bilingual
    /// components read isEnglish in their handlers.
    /// </summary>
    public static event LanguageAction OnLanguageChanged;
    public bool isPlaying;

    public bool isEnglish = true;//  this defines what font the player will start with (Eng or Arabic)

    /// <summary>
    /// Set by the first GameManager to run Awake; any later one leaves it unchanged.
    /// </summary>
    public static GameManager instance = null;

    [Header("RunTime")]
    public Texture defaultTextureForObstacles;
    public Texture activatorTextureForObstacles;
    public Material ObstacleMaterial;
    public bool ShouldPlayGamePlayMusic = false;

    public bool isGameRunning = false;
    public static bool isPlayAgain = false;

    public string currentItemString = "";

    public int currentShuriken;
    public int currentBodyMesh;

    /// <summary>
    /// Static, so every instance shares the count and it survives scene loads for the session.
    /// </summary>
    public static int currentTurn;

    public bool hasUsedContinue;
    public Vector3 cameraLastPosition;

    public bool keepClone;
    public bool isTutorialObstacle;
    public bool canPurchasePerk;
    public bool isContinued;

    public int GamePlayTimeForCurrentSession = 0;

    public bool isTutorialActive;

    public GameObject sheepSpawnParticles;
    public GameObject allSheep;
    public GameObject ptsEffect;
    public Text noOfSheep;
    public int bbsScore;
    public int CurrentSheepsCount;
    public Transform SheepParent;

    [Header("RunTime")]
    public string myPlayFabId;
    public TopPlayer topPlayer;
    public bool isMeATopPlayer;
    public int countForLava;
    public int NoThanksCount = 0;
    public bool isHalloween;

    void Awake()
    {
        // Caps rendering at 30 frames per second.
        Application.targetFrameRate = 30;

        if (instance == null)
            instance = this;

        SetSceneType();

        // Re-applying the saved choices also stores them again and fires OnBodyMeshUpdated and
        // OnHeadUpdated.
        SetNewBodyMesh(PreferenceManager.GetCurrentBodyMesh);
        SetNewShuriken(PreferenceManager.GetCurrentHead);
        GameAnalytics.Initialize();

        // Localization Management
        if (PreferenceManager.getIsEnglish == 1)
        {
            setEnglishLanguage();
        }
        else
        {
            // Any stored language value other than 1 leads here.
            setArabicLanguage();
        }
    }

    public void setEnglishLanguage()
    {
        isEnglish = true;
        // English is stored as 1 and Arabic as 0, the encoding Awake reads back.
        PreferenceManager.getIsEnglish = 1;
        if (OnLanguageChanged != null)
        {
            // The null check skips raising the event when no component has subscribed.
            OnLanguageChanged();
        }
    }

    public void setArabicLanguage()
    {
        isEnglish = false;
        PreferenceManager.getIsEnglish = 0;

        if (OnLanguageChanged != null)
        {
            OnLanguageChanged();
        }
    }
    private void SetSceneType() {
        // Uses an exact, case-sensitive match on the active scene's name.
        if (SceneManager.GetActiveScene().name.Equals("Main_Halloween"))
        {
            isHalloween = true;
        }
        else
        {
            isHalloween = false;
        }
    }

    private void Start()
    {
        // The score and sheep count start at zero each time a GameManager starts.
        bbsScore = 0;
        CurrentSheepsCount = 0;
    }

    public void AddToBBSScore(int value)
    {
        bbsScore += value;
        ReferenceManager.instance.uiManager.ShowBBSScore(bbsScore);
    }

    public void AddBBSScore()
    {
        // Adds one point per sheep currently counted: with 4 sheep and a score of 10, the score
        // becomes 14.
        bbsScore += CurrentSheepsCount;
        ReferenceManager.instance.uiManager.ShowBBSScore(bbsScore);
    }

    public void ShowNumberOfSheep()
    {
        // The count is read half a second later, so it reflects spawns or losses in between.
        Invoke("ShowNumberOfSheepToText", 0.5f);
    }

    void ShowNumberOfSheepToText()
    {
        ReferenceManager.instance.uiManager.ShowNoOFSheep(CurrentSheepsCount);
        // Zero or fewer sheep ends the round. The world is cleared now and EndGame follows a
        // second later, about 1.5 seconds after ShowNumberOfSheep was called.
        if (CurrentSheepsCount <= 0)
        {
            ResetAllGame();
            Invoke("EndGameAfterTime", 1f); 
        }
    }

    public void ResetAllGame()
    {
        // These objects are found by name, so the scene must contain objects named Managers and
        // ButcherSpawner carrying these components.
        GameObject.Find("Managers").GetComponent<HurdleSpawner>().enabled = false;
        GameObject.Find("ButcherSpawner").GetComponent<ButcherSpawner>().enabled = false;
        ButcherSpawner.instance.CancelButcherSpawn();

        // Only one object named Sheeps(Clone), the default name of an instantiated Sheeps prefab,
        // is found and destroyed.
        allSheep = GameObject.Find("Sheeps(Clone)");

        if (allSheep)
            Destroy(allSheep);
    }

    public void DestroyAllAssets()
    {
        UIManager.instance.DisableGrassEatUI();
        string environmentTag = Constants.IsArMode ? "AR_Environment" : "Enviroment";
        // Unity's Destroy takes effect at the end of the frame, so destroying children while
        // looping over the transform does not disturb the loop.
        Transform environment = GameObject.FindWithTag(environmentTag).transform;
        foreach (Transform child in environment)
        {
         Destroy(child.gameObject);   
        }
        
        ButcherSpawner.instance.CancelButcherSpawn();
    }

    void EndGameAfterTime()
    {
        EndGame();
    }

    void EndGame()
    {
        // The isGameRunning guard makes repeated calls end the game only once.
        if (instance.isGameRunning)
        {
            instance.isGameRunning = false;
            SoundManager.instance.PlaySound("CryingSheepGameOver");
            LevelManager.instance.EndGame();
            ReferenceManager.instance.uiManager.ShowEndScore();
            ReferenceManager.instance.uiManager.OnScore(false);
        }
    }
    public void SpawnPTSEffect(Vector3 pos, int pointsCount) {
        // The pop-up starts 0.7 units above pos and rises one unit over one second before it is
        // destroyed. For example, from y = 2 it spawns at 2.7 and stops at 3.7.
        GameObject pts = Instantiate(ptsEffect, new Vector3(pos.x, pos.y + 0.7f, pos.z), ptsEffect.transform.rotation);
        if (pts)
        {
            float pos_y = pts.transform.position.y;
            LeanTween.value(pts, (float val) =>
            {
                pts.transform.position = new Vector3(pts.transform.position.x, val, pts.transform.position.z);
            }, pos_y, pos_y + 1f, 1f).setOnComplete(() =>
            {
                Destroy(pts);
            });
            pts.GetComponent<TextMesh>().text = "+" + pointsCount;
        }
    }

    public void SpawnSheep(float x, float z)
    {

        // Nothing is spawned until SheepParent is assigned.
        if (instance.SheepParent != null)
        {
            string environmentTag = Constants.IsArMode ? "AR_Environment" : "Enviroment";
            GameObject effect = Instantiate(sheepSpawnParticles, new Vector3(x,instance.SheepParent.position.y,z), Quaternion.identity);
            effect.transform.parent = GameObject.FindWithTag(environmentTag).transform;
            // Random.Range with int arguments excludes the upper bound, so any entry in
            // LevelManager.instance.sheeps can be picked. The sheep is placed 0.1 below the
            // parent's height.
            GameObject sheep = Instantiate(LevelManager.instance.sheeps[UnityEngine.Random.Range(0, LevelManager.instance.sheeps.Count)], new Vector3(x, instance.SheepParent.position.y-0.1f, z), Quaternion.identity);
            sheep.transform.parent = instance.SheepParent;
            // Each spawn schedules another delayed count check through ShowNumberOfSheep.
            instance.CurrentSheepsCount++;
            instance.ShowNumberOfSheep();
        }
    }

    public void SetNewShuriken(int index)
    {
        PreferenceManager.GetCurrentHead = index;
        currentShuriken = index;
        if (OnHeadUpdated != null)
        {
            OnHeadUpdated(index);
        }
    }

    public void SetNewBodyMesh(int index)
    {
        PreferenceManager.GetCurrentBodyMesh = index;
        currentBodyMesh = index;
        if (OnBodyMeshUpdated != null)
        {
            OnBodyMeshUpdated(index);
        }
    }

    public void DoubleYourCoins()
    {
        // Adds twice the session's coins to the total: with 30 session coins, the panel shows +60
        // and 60 is added.
        int CoinsToAdd = ReferenceManager.instance.currencyManager.currencyInOneSession * 2;
        ReferenceManager.instance.uiManager.ActivatePanel("Reward");
        ReferenceManager.instance.uiManager.PanelsRerefences["Reward"].GetComponent<RewardScreen>().CoinsPlaceHolder.text = "+"
                                                                                                                            + CoinsToAdd;
        ReferenceManager.instance.currencyManager.AddToCurrency(CoinsToAdd);
    }

    /// <summary>
    /// These wrappers only store a perk ID from Constants in PreferenceManager; nothing here
    /// applies the perk's effect.
    /// </summary>
    public void ChangeInvisibilityAndSpeed()
    {
        SetGameMode(Constants.Invincibility);
    }

    public void GetHeadStart()
    {
        SetGameMode(Constants.HeadStart);
    }

    public void MoveFaster()
    {
        SetGameMode(Constants.MoveFaster);
    }

    public void MoveSlower()
    {
        SetGameMode(Constants.MoveSlower);
    }

    public void CoinsMegnet()
    {
        SetGameMode(Constants.CoinsMegnet);
    }

    public void MoreFireballs(int rubies)
    {
        PreferenceManager.GetTotalFireballs += rubies;
    }

    public void ResetPerks()
    {
        // -1 lies outside the perk IDs 0 to 8 in Constants, so it matches none of them.
        PreferenceManager.GetPerksState = -1;
        PreferenceManager.CanPurchasePerk = 0;
    }

    public void SetGameMode(int perksNumber)
    {
        PreferenceManager.GetPerksState = perksNumber;
    }

    /// <summary>
    /// The turn counter has no bounds, so RemoveOneTurnPlayed can take it below zero.
    /// </summary>
    public static void AdOneMoreTurnPlayed()
    {
        currentTurn++;
    }

    public static void RemoveOneTurnPlayed()
    {
        currentTurn--;
    }

    public static int currentTurnCount()
    {
        return currentTurn;
    }

    public static void ResetTurn()
    {
        currentTurn = 0;
    }

    public bool IsConnectionAvailable()
    {
        // Only Unity's reachability flag is checked. It tells whether a network is available, not
        // whether a request will succeed.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        return true;
    }
}
