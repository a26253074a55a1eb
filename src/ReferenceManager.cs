/*
 * Keeps one persistent hub of manager references that other scripts reach through the static
 * instance. Awake settles which copy survives, spawns the canvas prefab at most once per run, then
 * fetches the utility managers. While enabled it answers UIManager's static events: start marks
 * the game running, spawns the platform and spawns sheep half a second later; reset re-fetches the
 * utility managers; continue flags the run as continued and replays through the main menu's play
 * handler.
 */
using UnityEngine;

/// <summary>
/// Holds scene-wide references. The first one is kept across scene loads and a later copy destroys
/// its GameObject. Awake re-reads the utility references through OnReset, so they follow whichever
/// UtilityRefrences object exists at that moment.
/// </summary>
public class ReferenceManager : MonoBehaviour
{
    [Header("Static Refrences")]
    public UIManager uiManager;

    public ObstaclePool obstaclePool;

    public AdsManager adManager;

    public IAPManager iapManager;

    public CurrencyManager currencyManager;

    public HeartsManager heartsManager;

    public AudioHandler audioHandler;

    public GameCentreManager gameCenter;

    public GameObject canvasPrefab;

    public MissionsScript missionsScript;

    public UtilityRefrences utilityRefrences;

    public static ReferenceManager instance;

    public RemoteSettingManager remoteSettingsManager;

    public CameraShake cameraShake;

    public RectTransform UiTargetForSheeps;

    public LoginManager loginManager;

    public Censor censor;

    public PlayerScript playerScript;

    public PlayerCameraFollow playerCameraFolllow;

    public PlayerCloneManager playerClone;

    public EnvironmentSpawnManager environmentSpawnManager;

    /// <summary>
    /// Static, so it outlives this object and keeps a later instance that passes the singleton
    /// check from instantiating the canvas again.
    /// </summary>
    private static bool IsSpawningdone = false;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            // Destroy takes effect later, so without this return the doomed copy would still spawn
            // the canvas and rebind references.
            return;
        }

        DontDestroyOnLoad(this);

        if (!IsSpawningdone)
        {
            IsSpawningdone = true;
            Instantiate(canvasPrefab);
        }

        OnReset();
    }

    private void OnEnable()
    {
        UIManager.OnStartClicked += OnGameStartCalled;
        UIManager.OnResetClicked += OnReset;
        UIManager.OnContinueGame += OnContinue;
    }

    private void OnDisable()
    {
        UIManager.OnStartClicked -= OnGameStartCalled;
        UIManager.OnResetClicked -= OnReset;
        UIManager.OnContinueGame -= OnContinue;
    }

    #region Game_Start

    private void OnGameStartCalled()
    {
        GameManager.instance.isGameRunning = true;
        LevelManager.instance.SpawnPlatform();
        // Invoked by method name, so renaming SpawnSheep silently breaks the delayed spawn.
        Invoke("SpawnSheep", 0.5f);
    }

    private void SpawnSheep()
    {
        LevelManager.instance.SpawnSheep();
    }

    #endregion Game_Start

    private void OnReset()
    {
        // Needs a UtilityRefrences object in the scene; when none is found the lookup gives null
        // and the following lines throw.
        utilityRefrences = FindObjectOfType<UtilityRefrences>();
        adManager = utilityRefrences.AdsManager;
        gameCenter = utilityRefrences.GameCentreManager;
        iapManager = utilityRefrences.IAPManager;
        remoteSettingsManager = utilityRefrences.RemoteSettingsManager;
        cameraShake = utilityRefrences._cameraShake;
        Debug.Log("Reset");
    }

    private void OnContinue()
    {
        GameManager.instance.isContinued = true;
        uiManager.PanelsRerefences["MainMenu"].GetComponent<MainMenu>().OnPlayButton();
    }
}
