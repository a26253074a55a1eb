/*
 * Runs the item shop. A ScrollSnap pages through the item panels, and each page change calls
 * ActivatePanelButtons to set currentStoreInFocus and show the titles, counter and buy buttons for
 * that page. The purchase handlers spend coins to unlock either a random tile or the selected tile
 * of the focused panel, then notify the missions screen. They also enable ShopItemAnimator with
 * flags that tell it which sprite to show. Unlock counts are recomputed when the shop opens, on
 * page changes, and whenever GameManager raises its head or body update events, which are
 * subscribed in OnEnable and removed in OnDisable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    public ShopItemAnimator ItemTweener;
    public ScrollRect ShopScroller;
    public AudioClip ItemUnlockedSfx;

    public ScrollSnap ItemScroller;

    public GameObject BuyRandomButton;
    public GameObject BuyRandomButttonPerk;
    public GameObject WatchVideoButton, BuyCoinsButton;
    public Text totalUnlockedItemsText;
    /// <summary>
    /// Index into PanelInList of the page whose tiles the buy, direct-buy and state checks act on;
    /// only ActivatePanelButtons sets it.
    /// </summary>
    public int currentStoreInFocus;
    public Image shopTitleText;

    public GameObject headsTitle,bodiesTitle,PerksTitle,UnlockTextPlate;

    /// <summary>
    /// Order matters: the head counter reads every panel except the last two, and the body counter
    /// reads the second-to-last one.
    /// </summary>
    public List<ShopScrollPanel> PanelInList = new List<ShopScrollPanel>();
    /// <summary>
    /// Scratch counters that the check methods reset and refill on each call, so they hold only the
    /// most recent count.
    /// </summary>
    int totalUnlockedItems, totalItems, totalBodies;

    public Text WatchAdButtonText, BuyRandomButtonText, BuyItemCoinsButtonText;
    public PerksPanelHandler PerksPanel;
    public GameObject PerkDirectBuyButton, PowerUpDescriptionText;

    /// <summary>
    /// Sets up the first page directly, then lets each panel change reported by ItemScroller set up
    /// the new page the same way.
    /// </summary>
    void Start()
    {
        ActivatePanelButtons(0);
        ItemScroller.onPanelChanged.AddListener(p =>
        {
            ActivatePanelButtons(p);
        });
        checkRandomButtonState();
    }

    /// <summary>
    /// The three price labels are refreshed from Constants each time the shop opens.
    /// </summary>
    private void OnEnable()
    {
        BuyCoinsButton.SetActive(false);
        PerkDirectBuyButton.SetActive(false);
        checkTotalHeadsUnlock(1);
        
        WatchAdButtonText.text = Constants.CoinRewardForAds.ToString();
        BuyRandomButtonText.text = Constants.CoinPriceForRandomBuy.ToString();
        BuyItemCoinsButtonText.text = Constants.CoinPriceForDirectBuy.ToString();
        // Subscribed here and removed in OnDisable, so a hidden shop does not recount when a head
        // or body changes.
        GameManager.OnHeadUpdated += checkTotalHeadsUnlock;
        GameManager.OnBodyMeshUpdated += checkTotalMeshesUnlock;
    }

    private void OnDisable()
    {
        GameManager.OnHeadUpdated -= checkTotalHeadsUnlock;
        GameManager.OnBodyMeshUpdated -= checkTotalMeshesUnlock;
        BuyCoinsButton.SetActive(false);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackButton();
        }
    }
    /// <summary>
    /// Branches on ItemScroller.CurrentIndex rather than on cel. Pages 0 and 1 show the heads
    /// title, page 2 shows bodies and page 3 shows perks; any other index only records the focus
    /// and hides the two direct-buy buttons.
    /// </summary>
    void ActivatePanelButtons(int cel)
    {
        currentStoreInFocus = cel;
        if (ItemScroller.CurrentIndex == 0)
        {
            PowerUpDescriptionText.SetActive(false);
            headsTitle.SetActive(true);
            bodiesTitle.SetActive(false);
            PerksTitle.SetActive(false);
            BuyRandomButttonPerk.SetActive(false);
            // checkRandomButtonState sets BuyRandomButton first, the next line overwrites it with
            // the per-store check, and checkTotalHeadsUnlock can still hide it once the count
            // reaches 18; the last writer wins.
            checkRandomButtonState();
            BuyRandomButton.SetActive(checkIfAllUnlockedForStore(currentStoreInFocus));
            WatchVideoButton.SetActive(true);
            PanelInList[1].watchAdButton.SetActive(false);
            UnlockTextPlate.SetActive(true);
            checkTotalHeadsUnlock(1);
        }
        else if (ItemScroller.CurrentIndex == 1)
        {
            PowerUpDescriptionText.SetActive(false);
            headsTitle.SetActive(true);
            bodiesTitle.SetActive(false);
            PerksTitle.SetActive(false);
            BuyRandomButttonPerk.SetActive(false);
            checkRandomButtonState();
            BuyRandomButton.SetActive(checkIfAllUnlockedForStore(currentStoreInFocus));
            WatchVideoButton.SetActive(true);
            UnlockTextPlate.SetActive(true);
            checkTotalHeadsUnlock(0);
            PanelInList[1].watchAdButton.SetActive(false);
        }
        else if (ItemScroller.CurrentIndex == 2)
        {
            PowerUpDescriptionText.SetActive(false);
            headsTitle.SetActive(false);
            bodiesTitle.SetActive(true);
            BuyRandomButttonPerk.SetActive(false);
            PerksTitle.SetActive(false);
            checkRandomButtonState();
            UnlockTextPlate.SetActive(true);
            WatchVideoButton.SetActive(true);
            PanelInList[1].watchAdButton.SetActive(false);
            // On the body page, BuyRandomButton keeps the value checkRandomButtonState gave it
            // unless every body tile counts as unlocked.
            checkTotalMeshesUnlock(0);
        }
        else if (ItemScroller.CurrentIndex == 3)
        {
            headsTitle.SetActive(false);
            bodiesTitle.SetActive(false);
            PerksTitle.SetActive(true);

            PowerUpDescriptionText.SetActive(true);

            checkTotalPerksUnlock();
            // Perks use their own random-buy button and show no unlock counter.
            BuyRandomButttonPerk.SetActive(true);
            BuyRandomButton.SetActive(false);
            UnlockTextPlate.SetActive(false);
            WatchVideoButton.SetActive(true);
        }

        Debug.Log(checkIfAllUnlockedForStore(currentStoreInFocus) + "unlocked");

        // Both direct-buy buttons are hidden after any page change, so a selection from the
        // previous page cannot be bought on the new one.
        BuyCoinsButton.SetActive(false);
        PerkDirectBuyButton.SetActive(false);
    }

    /// <summary>
    /// Only swaps the tile's state image to its panel's Unlocked sprite; the stored unlock state is
    /// left unchanged here.
    /// </summary>
    void SetTileUnlocked(int panelIndex, int tileIndex)
    {
        PanelInList[panelIndex].Tiles[tileIndex].StateImage.sprite = PanelInList[panelIndex].Unlocked;
    }

 

    public void OnCoinsIcon()
    {
        ReferenceManager.instance.uiManager.ActivatePanel("Store");
    }

    public void OnBackButton()
    {
        // When the shop was opened over the lose screen, that screen's timer flag, continue music
        // and audio source are resumed before leaving.
        if(ReferenceManager.instance.uiManager.PanelsRerefences["LooseScreen"].activeInHierarchy)
        {
            ReferenceManager.instance.uiManager.PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().isTimeRunning = true;
            ReferenceManager.instance.uiManager.PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().continuePanel.UnPauseContinueMusic();
            ReferenceManager.instance.uiManager.PanelsRerefences["LooseScreen"].GetComponent<LooseScreen>().continuePanel.UnPauseContinueMusic();
            ReferenceManager.instance.uiManager.PanelsRerefences["LooseScreen"].gameObject.GetComponent<AudioSource>().UnPause();
        }

        // Hides the unlock popup so it does not linger, and so the next purchase runs its OnEnable
        // again.
        ItemTweener.gameObject.SetActive(false);
        ReferenceManager.instance.uiManager.OnBackButton(this.gameObject);
    }
    /// <summary>
    /// The reroll loop needs at least one locked tile in the focused panel, and the random-buy
    /// button is shown through checks that look for a locked tile. For example, with tiles 0 to 5
    /// where only tile 4 is locked, indices are drawn until 4 comes up.
    /// </summary>
    public void OnBuyRandom(GameObject notEnoughMessage)
    {

        if (ReferenceManager.instance.currencyManager.GetCurrentCurrency() >= Constants.CoinPriceForRandomBuy)
        {
            int index = UnityEngine.Random.Range(0, PanelInList[currentStoreInFocus].Tiles.Count);


            while (PanelInList[currentStoreInFocus].Tiles[index].isUnlocked == Constants.Unlocked)
            {
                index = UnityEngine.Random.Range(0, PanelInList[currentStoreInFocus].Tiles.Count);
            }
            PanelInList[currentStoreInFocus].Tiles[index].unlockThisItem();
            PanelInList[currentStoreInFocus].Tiles[index].SetThisAsCurrent();
            ReferenceManager.instance.currencyManager.RemoveFromCurrency(Constants.CoinPriceForRandomBuy);
            ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(ItemUnlockedSfx);
            // Missions receive true for a tile that is not a color mesh, treated as a head, and
            // false for a color-mesh body tile.
            MissionsScript tempMS = ReferenceManager.instance.uiManager.PanelsRerefences["Missions"].GetComponent<MissionsScript>();
            if (!PanelInList[currentStoreInFocus].Tiles[index].IsColorMesh)
            {
                tempMS.OnItem.Invoke(true);
                ItemTweener.isHead = true;
                ItemTweener.isBody = false;
                ItemTweener.isPerk = false;
            }
            else if (PanelInList[currentStoreInFocus].Tiles[index].IsColorMesh)
            {
                tempMS.OnItem.Invoke(false);
                ItemTweener.isBody = true;
                ItemTweener.isHead = false;
                ItemTweener.isPerk = false;
            }
            // The flags are set before activation because ShopItemAnimator picks its sprite in
            // OnEnable from them and from the item just made current.
            ItemTweener.gameObject.SetActive(true);
            BuyCoinsButton.SetActive(false);
            checkRandomButtonState();
        }
        else
        {
            notEnoughMessage.SetActive(true);
        }
    }
    /// <summary>
    /// Unlocks the tile marked as currentIndex on the focused panel, at the direct-buy price.
    /// </summary>
    public void OnDirectBuy(GameObject notEnoughMessage)
    {

        if (ReferenceManager.instance.currencyManager.GetCurrentCurrency() >= Constants.CoinPriceForDirectBuy)
        {
            PanelInList[currentStoreInFocus].Tiles[PanelInList[currentStoreInFocus].currentIndex].unlockThisItem();
            PanelInList[currentStoreInFocus].Tiles[PanelInList[currentStoreInFocus].currentIndex].SetThisAsCurrent();
            ReferenceManager.instance.currencyManager.RemoveFromCurrency(Constants.CoinPriceForDirectBuy);
            ReferenceManager.instance.audioHandler.PlaySingleSoundEffect(ItemUnlockedSfx);
            MissionsScript tempMS = ReferenceManager.instance.uiManager.PanelsRerefences["Missions"].GetComponent<MissionsScript>();
            if (currentStoreInFocus == 0 || currentStoreInFocus == 1)
            {
                Debug.Log("inside head");
                tempMS.OnItem.Invoke(true);
                ItemTweener.isHead = true;
                ItemTweener.isBody = false;
                ItemTweener.isPerk = false;
            }
            // This check is a separate if rather than an else, so a body tile on store 0 or 1 ends
            // up flagged as a body.
            if (PanelInList[currentStoreInFocus].Tiles[PanelInList[currentStoreInFocus].currentIndex].isBody)
            {
                tempMS.OnItem.Invoke(false);
                ItemTweener.isBody = true;
                ItemTweener.isHead = false;
                ItemTweener.isPerk = false;
            }
            ItemTweener.gameObject.SetActive(true);
            BuyCoinsButton.SetActive(false);
            checkRandomButtonState();
        }
        else
        {
            notEnoughMessage.SetActive(true);
        }
    }

    public void OnWatchAdForCoins()
    {
        // Clearing listeners first leaves exactly one reward handler on the shared rewarded
        // placement, so handlers wired earlier by other screens or taps do not also fire.
        ReferenceManager.instance.adManager.AdPlacements[Constants.adRewardedVideoPlacementIndex].CallbackEvent.RemoveAllListeners();
        ReferenceManager.instance.adManager.AdPlacements[Constants.adRewardedVideoPlacementIndex].CallbackEvent.AddListener(OnAdWatchedForCoins);
        ReferenceManager.instance.adManager.ShowRewardedVideoInterstitial(Constants.adRewardedVideoPlacementIndex);
    }

    /// <summary>
    /// Adds Constants.AdsCounter to the watched-ads total and credits the reward. For a reward of
    /// 50, it writes +50 into the Reward panel before opening it.
    /// </summary>
    public void OnAdWatchedForCoins()
    {
        PreferenceManager.GetTotalAdsWatched += Constants.AdsCounter;
        ReferenceManager.instance.currencyManager.AddToCurrency(Constants.CoinRewardForAds);
        ReferenceManager.instance.uiManager.PanelsRerefences["Reward"].GetComponent<RewardScreen>().CoinsPlaceHolder.text = "+" + Constants.CoinRewardForAds;
        ReferenceManager.instance.uiManager.ActivatePanel("Reward");
    }

    /// <summary>
    /// Each tile's GetHeadState is read right after currentItemString is set to the panel name plus
    /// myIndex; a panel named Heads with index 3 gives Heads3. The total is fixed at 18, so the
    /// label reads, for example, 7/18, and the random button is hidden when the count reaches 18.
    /// </summary>
    void checkTotalHeadsUnlock(int index)
    {
        totalUnlockedItems = 0;
        totalItems = 18;
        for (int i = 0; i < PanelInList.Count - 2; i++)
        {
            for (int j = 0; j < PanelInList[i].Tiles.Count; j++)
            {
                GameManager.instance.currentItemString = PanelInList[i].name + PanelInList[i].Tiles[j].myIndex.ToString();
                if (PreferenceManager.GetHeadState == Constants.Unlocked)
                {
                    totalUnlockedItems++;
                }
            }
        }
        if (totalUnlockedItems == totalItems)
        {
            BuyRandomButton.SetActive(false);
        }
        totalUnlockedItemsText.text = totalUnlockedItems + "/" + totalItems;
        UnlockTextPlate.SetActive(true);
    }

    /// <summary>
    /// Counts tiles of the second-to-last panel the same way through GetBodyMeshState, but the
    /// total is the tile count: 3 unlocked of 10 tiles shows 3/10.
    /// </summary>
    void checkTotalMeshesUnlock(int index)
    {
        totalUnlockedItems = 0;
        totalBodies = 0;
        for (int i = 0; i < PanelInList[PanelInList.Count - 2].Tiles.Count; i++)
        {
            totalBodies++;
            GameManager.instance.currentItemString = PanelInList[PanelInList.Count - 2].name + PanelInList[PanelInList.Count - 2].Tiles[i].myIndex.ToString();
            if (PreferenceManager.GetBodyMeshState == Constants.Unlocked)
            {
                totalUnlockedItems++;
            }
        }
        totalUnlockedItemsText.text = totalUnlockedItems + "/" + totalBodies;
        if (totalUnlockedItems == totalBodies)
        {
            BuyRandomButton.SetActive(false);
        }
        UnlockTextPlate.SetActive(true);
    }
    /// <summary>
    /// Perks keep no count; this only hides the counter plate.
    /// </summary>
    void checkTotalPerksUnlock()
    {
        UnlockTextPlate.SetActive(false);
    }
    /// <summary>
    /// CheckAllUnlocked returns true when the focused panel still has a locked tile, so the random
    /// button is shown exactly while something is left to buy there.
    /// </summary>
    void checkRandomButtonState()
    {
        bool state = CheckAllUnlocked();
        Debug.Log(state + "state");
        BuyRandomButton.SetActive(state);
    }
    /// <summary>
    /// Returns true when any tile in the given panel reads Locked through GetHeadState, using the
    /// same currentItemString step as checkTotalHeadsUnlock; an empty panel returns false.
    /// </summary>
    bool checkIfAllUnlockedForStore(int index)
    {
        bool state = false;
        for (int j = 0; j < PanelInList[index].Tiles.Count; j++)
        {
            GameManager.instance.currentItemString = PanelInList[index].name + PanelInList[index].Tiles[j].myIndex.ToString();

            if (PreferenceManager.GetHeadState == Constants.Locked)
            {
                state = true;
            }
        }
        return state;
    }
    /// <summary>
    /// Reads each tile's isUnlocked field rather than stored preferences; it returns true if at
    /// least one tile is Locked, and false for an empty or fully unlocked panel.
    /// </summary>
    bool CheckAllUnlocked()
    {
        bool state = false;
        for (int i = 0; i < PanelInList[currentStoreInFocus].Tiles.Count; i++)
        {
            if (PanelInList[currentStoreInFocus].Tiles[i].isUnlocked == Constants.Locked)
                state = true;
        }
        return state;
    }
}
