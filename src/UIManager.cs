/*
 * Drives the game's panel UI: Start instantiates every prefab in Panels under the canvas, indexes
 * the copies by tag in PanelsRerefences and shows the main menu, and nearly every other method
 * reaches a panel through that dictionary, so Init must run before any lookup. It raises the
 * static start, reset and continue events that ReferenceManager handles, and turns scoring, losing
 * and resetting into panel switches, ads and mission progress. Remote settings arriving lead,
 * after timed delays, to an optional cross-promo panel while the play button is blocked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Set only by the first Awake; a later UIManager is neither destroyed nor made the instance,
    /// yet its Start still overwrites ReferenceManager.instance.uiManager, so the two references
    /// can point at different objects.
    /// </summary>
    public static UIManager instance;

    [Header("SCREENS")]
    public List<GameObject> Panels = new List<GameObject>();

    /// <summary>
    /// Filled by Init from each instantiated panel's tag. Two panels sharing a tag make Add throw,
    /// and a lookup by a tag no panel carries, such as "HUD" or "Missions", throws
    /// KeyNotFoundException, so panel tags must match the strings used here.
    /// </summary>
    public Dictionary<string, GameObject> PanelsRerefences = new Dictionary<string, GameObject>();

    [Header("REFERENCES")]
    public Canvas UICanvas;

    public GameObject splash;

    public DailyRewardManager rewardMainMenu;

    public DailyRewardManager rewardLooseScreen;

    public GameObject AdPanelFull;

    public GameObject LeaderBoardPanel;

    public GameObject tutorialPanel;

    /// <summary>
    /// Latch that lets GotRemoteSettings schedule the cross-promo check only once per UIManager,
    /// however often remote settings arrive.
    /// </summary>
    public bool hasShownAd;

    public string grassPatchName;

    /// <summary>
    /// Changed only by ActivatePanel for its listed tags; showing "HUD" leaves the previous value,
    /// and DeactivatePanel or DeactivateAllPanel never clear it.
    /// </summary>
    private string currentActivePanel;

    public int scoreCount;

    public int missionCount;

    private Text scoreText;

    /// <summary>
    /// Phrase index 0 to 3 picked in ShowLevelNumber and reused by OnLanguageChanged, so a language
    /// switch redraws the same phrase; it stays 0 until a level above 1 is shown.
    /// </summary>
    private int randomText;

    private int levelNumber;

    [Header("LOOSE SCREEN SETTINGS")]
    public float LooseScreenDelayTime = 0.5f;

    private bool isCalled = false;

    private Vector3 savedVel;

    /// <summary>
    /// Static events shared by every UIManager, each raised with a null check because an event
    /// without subscribers is null.
    /// </summary>
    public static event GameStartAction OnStartClicked;

    public static event GameResetAction OnResetClicked;

    public static event GameContinueAction OnContinueGame;

    #region Main_Methods

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Relies on ReferenceManager.instance already existing, which holds when that object's Awake
    /// has run before this Start.
    /// </summary>
    private void Start()
    {
        DontDestroyOnLoad(this);
        ReferenceManager.instance.uiManager = this;
        // Requests fresh remote settings; the result reaches GotRemoteSettings through
        // RemoteSettingManager.OnRemoteSettings, which OnEnable subscribed before Start.
        RemoteSettings.ForceUpdate();
        IntiliazeScreens();
    }

    private void OnEnable()
    {
        GameManager.OnLanguageChanged += OnLanguageChanged;
        RemoteSettingManager.OnRemoteSettings += GotRemoteSettings;
    }

    private void checkRemoteSettingsState()
    {
        if (ReferenceManager.instance.remoteSettingsManager.HasRecievedRemoteSettings)
            GotRemoteSettings();
    }

    private void OnDisable()
    {
        GameManager.OnLanguageChanged -= OnLanguageChanged;
        RemoteSettingManager.OnRemoteSettings -= GotRemoteSettings;
    }

    private void IntiliazeScreens()
    {
        Init();
        scoreCount = 0;
    }

    #endregion Main_Methods

    #region UI_Settings

    private void Init()
    {
        // Each copy is hidden at once, so only panels later passed to ActivatePanel become
        // visible.
        foreach (GameObject obj in Panels)
        {
            GameObject tempObj = Instantiate(obj, UICanvas.transform);
            tempObj.SetActive(false);
            PanelsRerefences.Add(tempObj.tag, tempObj);
        }
        // Requires panels tagged "MainMenu" and "LooseScreen"; without them Init throws here and
        // the main menu never appears.
        rewardMainMenu = PanelsRerefences["MainMenu"].GetComponent<MainMenu>().dailyRewardMainMenu;
        rewardLooseScreen = PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().dailyRewardLooseScreen;
        SetMainMenu();
        CheckIfAnyHeadsUnlock();
    }

    private void SetMainMenu()
    {
        ActivatePanel("MainMenu");
        splash.SetActive(false);
    }

    #endregion UI_Settings

    #region MOREGAMES_TAP
    private void GotRemoteSettings()
    {
        if (!hasShownAd)
        {
            hasShownAd = true;
            print("HH: Inside UIManager" + ReferenceManager.instance.remoteSettingsManager.HasRecievedRemoteSettings);
            // Name-based delayed call: the check runs one second after the first remote settings
            // arrive.
            Invoke("CheckIfCrossPromoAvailable", 1);
        }
    }

    private void CheckIfCrossPromoAvailable()
    {
        // All five must hold: the first remote setting's first value is exactly "True"
        // (case-sensitive), the launch count exceeds the ads threshold, AdsRemoved is 0, the
        // availability check reports false and a connection is up. The indexing throws if either
        // list is empty.
        if (ReferenceManager.instance.remoteSettingsManager._RemoteSettings[0].value[0].Equals("True") && PreferenceManager.CurrentGameLaunch > Constants.RequiredLaunchesForAds && PreferenceManager.AdsRemoved == 0 && !AppAvailabilityCheck.CheckIfAppIsAvailable() && GameManager.instance.IsConnectionAvailable())
        {
            print("Conditions Pass");
            // Play is blocked now, the panel is tried after two seconds and play is re-enabled
            // after five whatever that attempt did; spawnCrossAdPanel may re-enable it sooner.
            PanelsRerefences["MainMenu"].GetComponent<MainMenu>().PlayButton.interactable = false;
            Invoke("spawnCrossAdPanel", 2f);
            Invoke("SetPlayButtonEnable", 5f);
        }
    }

    private void PlayTitleMusic()
    {
    }

    public void spawnCrossAdPanel()
    {
        // While the player-of-the-day view is being replaced, only a flag is set for that script,
        // no panel spawns and the high score is not refreshed; play waits for the five-second
        // re-enable.
        if (ReferenceManager.instance.uiManager.PanelsRerefences["MainMenu"].GetComponent<MainMenu>().playerOfDayUiScript.isMeBeingReplacedActive)
        {
            ReferenceManager.instance.uiManager.PanelsRerefences["MainMenu"].GetComponent<MainMenu>().playerOfDayUiScript.ShowCallCrossPromo = true;
        }
        else
        {
            // The panels appear only while the main menu is in the active hierarchy; otherwise
            // play is re-enabled at once.
            if (ReferenceManager.instance.uiManager.PanelsRerefences["MainMenu"].gameObject.activeInHierarchy)
            {
                Instantiate(AdPanelFull, UICanvas.transform);
                ReferenceManager.instance.uiManager.PanelsRerefences["MainMenu"].GetComponent<MainMenu>().ShowSmallCrossPromo();
            }
            else
            {
                SetPlayButtonEnable();
            }

            PanelsRerefences["MainMenu"].GetComponent<MainMenu>().SetHighScoreText();
        }
    }

    private void SetPlayButtonEnable()
    {
        PanelsRerefences["MainMenu"].GetComponent<MainMenu>().PlayButton.interactable = true;
    }

    private void CheckIfAnyHeadsUnlock()
    {
        MissionsScript missions = ReferenceManager.instance.uiManager.PanelsRerefences["Missions"].GetComponent<MissionsScript>();
        // Added each time Init runs. The flag picks head or body, and that counter is incremented
        // before the checks so they see the new total. Each mission constant is compared on its
        // own and the count passed is the mission's target, e.g. current mission UnlockSixBodies
        // calls CheckUnlockBodiesStatus(6, UnlockSixBodies) whatever the counter holds.
        missions.OnItem.AddListener(delegate (bool ishead)
        {
            if (ishead)
            {
                Debug.Log("heads" + PreferenceManager.GetUnlockedHeads + "bodies" + PreferenceManager.GetUnlockedBodies);
                PreferenceManager.GetUnlockedHeads++;
                Debug.Log("heads" + PreferenceManager.GetUnlockedHeads + "bodies" + PreferenceManager.GetUnlockedBodies);
                if (PreferenceManager.GetCurrentMission == Constants.UnlockThreeHeads)
                {
                    Debug.Log("mission");
                    missions.CheckUnlockHeadsStatus(3, Constants.UnlockThreeHeads);
                }
                if (PreferenceManager.GetCurrentMission == Constants.UnlockNineHeads)
                    missions.CheckUnlockHeadsStatus(9, Constants.UnlockNineHeads);
                if (PreferenceManager.GetCurrentMission == Constants.UnlockEighteenHeads)
                    missions.CheckUnlockHeadsStatus(18, Constants.UnlockEighteenHeads);
            }
            else
            {
                PreferenceManager.GetUnlockedBodies++;
                if (PreferenceManager.GetCurrentMission == Constants.UnlockThreeBodies)
                    missions.CheckUnlockBodiesStatus(3, Constants.UnlockThreeBodies);
                if (PreferenceManager.GetCurrentMission == Constants.UnlockSixBodies)
                    missions.CheckUnlockBodiesStatus(6, Constants.UnlockSixBodies);
                if (PreferenceManager.GetCurrentMission == Constants.UnlockNineBodies)
                    missions.CheckUnlockBodiesStatus(9, Constants.UnlockNineBodies);
            }
        });
    }

    public void OnLeaderBoard()
    {
        if (GameManager.instance.IsConnectionAvailable())
            Instantiate(LeaderBoardPanel, UICanvas.transform);
    }

    public void OnTutorial()
    {
        Instantiate(tutorialPanel, UICanvas.transform);
    }

    #endregion MOREGAMES_TAP

    #region INGAME_BEHAVIOUR

    /// <summary>
    /// A positive result adds one to scoreCount and missionCount and pushes them out: scoreCount 4
    /// becomes 5, shown on the HUD and loss screen, and the fill bar gets the new missionCount,
    /// which OnReset does not clear.
    /// </summary>
    public void OnScore(bool isPositive)
    {
        if (isPositive)
        {
            scoreCount++;
            missionCount++;
            PanelsRerefences["HUD"].GetComponent<HUD>().SetScore(scoreCount);
            PanelsRerefences["HUD"].GetComponent<HUD>().FillBar(missionCount);
            PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().SetScore(scoreCount);
        }
        else
        {
            DeactivatePanel("HUD");
            GameManager.instance.MoreFireballs(Constants.FireBallsPerGame);
            
            // A negative score ends the run: the HUD is hidden at once, the run's fire rubies are
            // earned, and the loss screen follows after LooseScreenDelayTime.
            Invoke("ShowLooseScreen", LooseScreenDelayTime);
        }
    }

    public void InvokeGemCallBack()
    {
        Invoke("GetGemCallback", 0.1f);
    }

    public void GetGemCallback()
    {
        ReferenceManager.instance.currencyManager.AddToCurrency(0);
    }

    public void OnEarnGem(int gem)
    {
        PanelsRerefences["HUD"].GetComponent<HUD>().UpdateGemsText(gem);
    }

    /// <summary>
    /// Three paths. Session play time at or above TimeRequiredForContinue with no continue used
    /// offers a continue and marks it used. A used continue shows replay and clears the flag with
    /// no ad, so the loss right after a continue never gets a forced ad. Otherwise replay is shown
    /// plus a forced ad once CurrentGameLaunch exceeds RequiredLaunchesForAds.
    /// </summary>
    private void ShowLooseScreen()
    {
        ActivatePanel("LooseScreen");
        // Incremented on every loss before the threshold test, so with a threshold of 3 the count
        // moving from 3 to 4 here already allows the ad.
        PreferenceManager.CurrentGameLaunch++;
        GameManager.AdOneMoreTurnPlayed();
        if (GameManager.instance.GamePlayTimeForCurrentSession >= Constants.TimeRequiredForContinue && !GameManager.instance.hasUsedContinue)
        {
            GameManager.instance.hasUsedContinue = true;
            PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().ActivateContinueScreen();
        }
        else if (GameManager.instance.hasUsedContinue)
        {
            GameManager.instance.hasUsedContinue = false;
            PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().ActivateReplayScreen();
        }
        else
        {
            PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().ActivateReplayScreen();
            if (PreferenceManager.CurrentGameLaunch > Constants.RequiredLaunchesForAds)
            {
                SelectAdType();
            }
        }
        PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().CheckConditionsForRemoveAdsPopup();
    }

    #endregion INGAME_BEHAVIOUR

    #region Ads

    /// <summary>
    /// Last video with last cross-promo gives a static interstitial; last video without cross-promo
    /// gives a native ad; otherwise a video interstitial. The else-if is the plain negation, so
    /// exactly one ad request is made per call.
    /// </summary>
    private void SelectAdType()
    {
        Debug.Log("Showing forced ad");
        if (ReferenceManager.instance.adManager.lastWasVideo)
        {
            if (ReferenceManager.instance.adManager.lastWasCrossPromo)
            {
                ReferenceManager.instance.adManager.ShowStaticInterstitial(Constants.AdStaticPlacementIndex);
            }
            else
            {
                print("HH: Cross Promo Ad");
                ReferenceManager.instance.adManager.ShowNativeAd(ReferenceManager.instance.adManager.NativeAdPlacement);
            }
        }
        else if (!ReferenceManager.instance.adManager.lastWasVideo)
        {
            print("HH: Video Ad");
            ReferenceManager.instance.adManager.ShowVideoInterstitial(Constants.AdVideoPlacementIndex);
        }
    }

    #endregion Ads

    #region GENERALFUNCTIONS

    /// <summary>
    /// Shows the panel but hides no other, so callers hide the previous one themselves. An unknown
    /// tag throws on lookup, and "HUD" is shown without being recorded.
    /// </summary>
    public void ActivatePanel(string panelTag)
    {
        PanelsRerefences[panelTag].SetActive(true);
        if (panelTag == "MainMenu")
        {
            currentActivePanel = "MainMenu";
        }
        else if (panelTag == "LooseScreen")
        {
            currentActivePanel = "LooseScreen";
        }
        else if (panelTag == "Missions")
        {
            currentActivePanel = "Missions";
        }
        else if (panelTag == "Settings")
        {
            currentActivePanel = "Settings";
        }
        else if (panelTag == "Shop")
        {
            currentActivePanel = "Shop";
        }
        else if (panelTag == "Store")
        {
            currentActivePanel = "Store";
        }
        else if (panelTag == "Tutorial")
        {
            currentActivePanel = "Tutorial";
        }
        else if (panelTag == "Reward")
        {
            currentActivePanel = "Reward";
        }
        else if (panelTag == "Pause")
        {
            currentActivePanel = "Pause";
        }
    }

    public void DeactivatePanel(string panelTag)
    {
        PanelsRerefences[panelTag].SetActive(false);
    }

    public void DeactivateAllPanel()
    {
        foreach (KeyValuePair<string, GameObject> obj in PanelsRerefences)
        {
            obj.Value.SetActive(false);
        }
    }

    public void StartGame()
    {
        // The start event fires first, so ReferenceManager has set the game running and spawned
        // the platform before isPlaying is set and the HUD appears; the go text follows two
        // seconds later.
        if (OnStartClicked != null)
            OnStartClicked();
        GameManager.instance.isPlaying = true;
        Invoke("ShowGoAfterTime", 2);
        ActivatePanel("HUD");
        ReferenceManager.instance.uiManager.PanelsRerefences["HUD"].GetComponent<HUD>().stopTimerBlink();
        if (GameManager.instance.ShouldPlayGamePlayMusic)
        {
            if (GameManager.instance.isHalloween)
            {
                ReferenceManager.instance.audioHandler.PlayMusic(ReferenceManager.instance.audioHandler.BgGamePlayMusicHalloween);
            }
            else
            {
                ReferenceManager.instance.audioHandler.PlayMusic(ReferenceManager.instance.audioHandler.BgGamePlayMusic);
            }
        }
        else
        {
            ReferenceManager.instance.audioHandler.StopSound();
        }
    }

    public void ShowGoAfterTime()
    {
        PanelsRerefences["HUD"].GetComponent<HUD>().goTextScript.gameObject.SetActive(true);
        PanelsRerefences["HUD"].GetComponent<HUD>().goTextScript.TweenInGoText(GameManager.instance.isEnglish ? "SURVIVE!" : ArabicSupport.ArabicFixer.Fix(" إنجو! "));
    }

    /// <summary>
    /// Redraws HUD texts in the new language from LevelManager.instance.level and the stored
    /// randomText, even when level 1 showed no phrase.
    /// </summary>
    private void OnLanguageChanged()
    {
        PanelsRerefences["HUD"].GetComponent<HUD>().goTextScript.GetComponent<Text>().text = GameManager.instance.isEnglish ? "SURVIVE!" : ArabicSupport.ArabicFixer.Fix(" إنجو! ");
        PanelsRerefences["HUD"].GetComponent<HUD>().LevelNumberStatic.text = (GameManager.instance.isEnglish ? "LEVEL " : ArabicSupport.ArabicFixer.Fix(" مستوى ")) + LevelManager.instance.level.ToString();
        string randomOptions = string.Empty;
        switch (randomText)
        {
            case 0:
                if (GameManager.instance.isEnglish)
                {
                    randomOptions = "awesome";
                }
                else
                {
                    randomOptions = ArabicSupport.ArabicFixer.Fix("كشخة");
                }
                break;

            case 1:
                if (GameManager.instance.isEnglish)
                {
                    randomOptions = "well done";
                }
                else
                {
                    randomOptions = ArabicSupport.ArabicFixer.Fix("أحسنت");
                }
                break;

            case 2:
                if (GameManager.instance.isEnglish)
                {
                    randomOptions = "excellent";
                }
                else
                {
                    randomOptions = ArabicSupport.ArabicFixer.Fix("ممتاز");
                }
                break;

            case 3:
                if (GameManager.instance.isEnglish)
                {
                    randomOptions = "baa - mazing!";
                }
                else
                {
                    randomOptions = ArabicSupport.ArabicFixer.Fix("مدهش");
                }
                break;
        }

        PanelsRerefences["HUD"].GetComponent<HUD>().LevelNumberText.text = randomOptions;
    }

    public void ShowLevelNumber(int levelNumber)
    {
        // Stored, but the label is built from LevelManager.instance.level; the parameter only
        // decides the phrase, e.g. 1 updates the label alone while 2 also shows the image and a
        // random phrase.
        this.levelNumber = levelNumber;
        PanelsRerefences["HUD"].GetComponent<HUD>().LevelNumberStatic.text = (GameManager.instance.isEnglish ? "LEVEL " : ArabicSupport.ArabicFixer.Fix(" مستوى ")) + LevelManager.instance.level.ToString();
        if (levelNumber>1)
        {
            // Turning the image off then on within one call makes Unity call OnDisable then
            // OnEnable on its components.
            PanelsRerefences["HUD"].GetComponent<HUD>().LevelNumberImage.gameObject.SetActive(false);
            PanelsRerefences["HUD"].GetComponent<HUD>().LevelNumberStatic.text = (GameManager.instance.isEnglish ? "LEVEL " : ArabicSupport.ArabicFixer.Fix(" مستوى ")) + LevelManager.instance.level.ToString();
            PanelsRerefences["HUD"].GetComponent<HUD>().LevelNumberImage.gameObject.SetActive(true);
            // Integer Range excludes the maximum, giving 0 to 3, one per case.
            randomText = UnityEngine.Random.Range(0, 4);
            string randomOptions = string.Empty;
            switch (randomText)
            {
                case 0:
                    if (GameManager.instance.isEnglish)
                    {
                        randomOptions = "awesome";
                    }
                    else
                    {
                        randomOptions = ArabicSupport.ArabicFixer.Fix("كشخة");
                    }
                    break;

                case 1:
                    if (GameManager.instance.isEnglish)
                    {
                        randomOptions = "well done";
                    }
                    else
                    {
                        randomOptions = ArabicSupport.ArabicFixer.Fix("أحسنت");
                    }
                    break;

                case 2:
                    if (GameManager.instance.isEnglish)
                    {
                        randomOptions = "excellent";
                    }
                    else
                    {
                        randomOptions = ArabicSupport.ArabicFixer.Fix("ممتاز");
                    }
                    break;

                case 3:
                    if (GameManager.instance.isEnglish)
                    {
                        randomOptions = "baa - mazing!";
                    }
                    else
                    {
                        randomOptions = ArabicSupport.ArabicFixer.Fix("مدهش");
                    }
                    break;
            }

             PanelsRerefences["HUD"].GetComponent<HUD>().LevelNumberText.text = randomOptions;
        }
       
    }

    #endregion GENERALFUNCTIONS

    #region Tutorial

    public void InvokeTutorial()
    {
        EnableTutorial();
    }

    public void EnableTutorial()
    {
        ActivatePanel("Tutorial");
    }

    #endregion Tutorial

    public void DisableTutorial()
    {
        DeactivatePanel("Tutorial");
        GameManager.instance.isTutorialActive = false;
    }

    #region UI_FUNTIONS

    public void OnBackButton(GameObject PanelToDeactivate)
    {
        PanelToDeactivate.SetActive(false);
    }

    public void ContinueGame()
    {
        // The continue event goes first, so ReferenceManager flags the run as continued and
        // replays through MainMenu.OnPlayButton before music is chosen and the HUD shown.
        if (OnContinueGame != null)
            OnContinueGame();
       
        if (GameManager.instance.ShouldPlayGamePlayMusic)
        {
            if (GameManager.instance.isHalloween)
            {
                ReferenceManager.instance.audioHandler.PlayMusic(ReferenceManager.instance.audioHandler.BgGamePlayMusicHalloween);
            }
            else
            {
                ReferenceManager.instance.audioHandler.PlayMusic(ReferenceManager.instance.audioHandler.BgGamePlayMusic);
            }
        }
        else
        {
            ReferenceManager.instance.audioHandler.StopSound();
        }
        ActivatePanel("HUD");
    }

    public void OnReset()
    {
        // Clears session state and cancels a pending level-up before hiding all panels. Then the
        // main menu opens or, with isPlayAgain set, play restarts through OnPlayButton; that runs
        // before assets are destroyed, before the reset event lets ReferenceManager re-fetch
        // utility managers and before isContinued is cleared, so it still sees the old
        // isContinued.
        scoreCount = 0;
        ReferenceManager.instance.currencyManager.currencyInOneSession = 0;
        GameManager.instance.ResetPerks();
        GameManager.instance.CurrentSheepsCount = 0;
        GameManager.instance.bbsScore = 0;
        LevelManager.instance.level = 1;
        GameManager.instance.GamePlayTimeForCurrentSession = 0;
        LevelManager.instance.CancelLevelUpInvoke();
        PanelsRerefences["HUD"].GetComponent<HUD>().LevelNumberStatic.text = (GameManager.instance.isEnglish ? "LEVEL " : ArabicSupport.ArabicFixer.Fix(" مستوى ")) + LevelManager.instance.level.ToString();

        DeactivateAllPanel();

        if (!GameManager.isPlayAgain)
        {
            ActivatePanel("MainMenu");
        }
        else
        {
            PanelsRerefences["MainMenu"].GetComponent<MainMenu>().OnPlayButton();
        }

        GameManager.instance.DestroyAllAssets();
        if (OnResetClicked != null)
            OnResetClicked();
        GameManager.instance.isContinued = false;
    }

    public void SetGrassPatchName(string name)
    {
        grassPatchName = name;
    }

    public string CurrentActivePanel()
    {
        return currentActivePanel;
    }

    #endregion UI_FUNTIONS

    #region Native_Ads

    /// <summary>
    /// Fetching the image also makes the native ad holder visible.
    /// </summary>
    public Image GetNativeAdImage()
    {
        PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().NativeAdParent.gameObject.SetActive(true);

        return PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().NativeAdImage;
    }

    /// <summary>
    /// Clearing the sprite means a later native ad starts from an empty image.
    /// </summary>
    public void OnNativeAdClicked()
    {
        PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().NativeAdParent.gameObject.SetActive(false);
        PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().NativeAdImage.sprite = null;
        ReferenceManager.instance.adManager.ShowBanner();
    }

    #endregion Native_Ads

    #region GrassRigidBody

    public void EnableGrassEatUI(Vector3 pos)
    {
        PanelsRerefences["HUD"].GetComponent<HUD>().EnableGrassEatUI(pos);
    }

    public void DisableGrassEatUI()
    {
        PanelsRerefences["HUD"].GetComponent<HUD>().DisableGrassEatUI();
    }

    /// <summary>
    /// Hides the grass-eat UI only when name equals the patch last passed to SetGrassPatchName; a
    /// null grassPatchName hides nothing.
    /// </summary>
    public void DisableGrassEatUI(string name)
    {
        if (grassPatchName != null)
        {
            if (name == grassPatchName)
            {
                PanelsRerefences["HUD"].GetComponent<HUD>().DisableGrassEatUI();
            }
        }
    }

    #endregion GrassRigidBody

    #region show found sheep and score
    public void ShowNoOFSheep(int count)
    {
        PanelsRerefences["HUD"].GetComponent<HUD>().ShowNoOfSheep(count);
    }

    public void ShowEndScore()
    {
        PanelsRerefences["HUD"].GetComponent<HUD>().EndGame();
    }

    public void ShowEndScore(string time)
    {
        PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().EndGame(time);
    }

    public void StartOrStopTime(bool value)
    {
        PanelsRerefences["HUD"].GetComponent<HUD>().startTime = value;
    }

    public void StartOrStopTimerBlink(bool val)
    {
        if (val)
        {
            PanelsRerefences["HUD"].GetComponent<HUD>().blinkTimerIcon();
        }
        else
            PanelsRerefences["HUD"].GetComponent<HUD>().stopTimerBlink();
    }

    public void ShowBBSScore(int score)
    {
        PanelsRerefences["HUD"].GetComponent<HUD>().ShowBBSScore(score);
    }


    #endregion show found sheep and score

    #region Delegates

    public delegate void GameStartAction();

    public delegate void GameResetAction();

    public delegate void GameContinueAction();

    #endregion Delegates
}
