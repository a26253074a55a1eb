/*
 * Requests a named leaderboard through the login manager and, once the success event fires, builds
 * one prefab row per qualifying entry inside a coroutine, growing the scroll content as it goes.
 * The isDone flag records whether the last build finished. Disabling the object before then
 * destroys the partial rows, and enabling it again re-requests the board. The first entry also
 * fills the topper texts and, for the all-time board, the global high score. The local player's
 * row is highlighted and its name and score are stored in preferences.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using ArabicSupport;
using System.Collections;
using System.Collections.Generic;
using System;

public class Leaderboard : MonoBehaviour 
{
	public GameObject leaderboardListingPrefab;
	public Transform leaderboardParent;
	public Text LeaderBoardTitle;
	public RectTransform ContentHolder;
	public InputField nameField;
	public GameObject NameEntryParent;
    public string leaderboardName;
    /// <summary>
    /// Number of entries requested, passed as the count with start position 0 to GetLeaderboard.
    /// </summary>
    public int loeaderboardEntries;
    private bool isDone;
    public Text topperName;
    public Text topperScore;
    public GameObject loadingUi;
    public Button otherLeaderboardButton;
    /// <summary>
    /// Rows created by RecieveLeaderboard; ClearBoard destroys them and empties this list.
    /// </summary>
    List<GameObject> listings = new List<GameObject>();
    /// <summary>
    /// Unity calls OnEnable before Start, so the first enable only locks the button while Start
    /// issues the first request.
    /// </summary>
    private bool isFirstTime = true;
    public bool isAllTime = true;
    /// <summary>
    /// Key into the PlayerLeaderboards dictionary that the coroutine reads, so it must be set
    /// before the success callback runs.
    /// </summary>
    private string statSearchedFor = string.Empty;
	void Start () 
	{
		
		RequestLeaderboard(leaderboardName);
	}

    private void OnEnable()
    {
        if (isFirstTime)
        {
            isFirstTime = false;
            otherLeaderboardButton.interactable = false;
        }
        else if(!isFirstTime && !isDone)
        {
            // A load cut short by disabling was cleared in OnDisable, so it is requested again.
            // As on the first enable, the other-leaderboard button stays locked and the loading UI
            // shows until the list finishes.
            otherLeaderboardButton.interactable = false;
            loadingUi.SetActive(true);
            RequestLeaderboard(leaderboardName);
        }
    }

    private void OnDisable()
    {
        // A finished board is kept so that re-enabling does not rebuild it; only an unfinished one
        // is cleared.
        if(!isDone)
        ClearBoard();
    }

	public void RequestLeaderboard(string stat)
	{
		statSearchedFor = stat;
		// For example, the stat "Score" gives the title "Score Leaderboard".
		LeaderBoardTitle.text = stat +" Leaderboard";
		UnityEvent OnSuccess = new UnityEvent ();
		OnSuccess.AddListener (onLeaderBoardRevieved);
		ReferenceManager.instance.loginManager.GetLeaderboard (loeaderboardEntries,0,stat,OnSuccess);

	}
	void onLeaderBoardRevieved()
	{
		// Coroutines cannot start on an inactive object, so no rows are built then and isDone
		// stays false, which makes the next OnEnable request again.
		if (gameObject.activeSelf) {
			StartCoroutine ("RecieveLeaderboard");
		}
        loadingUi.SetActive(false);
    }

	public IEnumerator RecieveLeaderboard()
	{
			for (int i = 0; i < ReferenceManager.instance.loginManager.PlayerLeaderboards [statSearchedFor].Count; i++) {
                // Entries below 5 get no row; ranks come from Position, so skipped indices leave
                // no gap in the rank numbers shown.
                if (ReferenceManager.instance.loginManager.PlayerLeaderboards[statSearchedFor][i].StatValue < 5)
                    continue;	
				// The topper texts are filled only when the entry at index 0 passes the filter
				// above.
				if (i == 0) {
                    // A null DisplayName makes ToUpper throw, and the PlayFabId is shown instead.
                    try {
                        topperName.text = ReferenceManager.instance.loginManager.PlayerLeaderboards[statSearchedFor][i].DisplayName.ToUpper();
                    } catch(Exception exception){
                        topperName.text = ReferenceManager.instance.loginManager.PlayerLeaderboards[statSearchedFor][i].PlayFabId.ToUpper();
                    }
                topperName.text = ArabicFixer.Fix(topperName.text, false, false);
                    topperScore.text = ReferenceManager.instance.loginManager.PlayerLeaderboards[statSearchedFor][i].StatValue.ToString();
                    if(isAllTime)
                    {
                        // On the all-time board the top value becomes the global high score, and
                        // the main menu text is refreshed to show it.
                        PreferenceManager.GlobalHighScore = ReferenceManager.instance.loginManager.PlayerLeaderboards[statSearchedFor][i].StatValue;
                        ReferenceManager.instance.uiManager.PanelsRerefences["MainMenu"].GetComponent<MainMenu>().SetHighScoreText();
                    }
				}
				GameObject temp = Instantiate (leaderboardListingPrefab, ContentHolder.transform);
                listings.Add(temp);
				LeaderboardListing listing = temp.GetComponent <LeaderboardListing> ();
                listing.statValue.text = ReferenceManager.instance.loginManager.PlayerLeaderboards [statSearchedFor] [i].StatValue.ToString ();
                // Position is zero-based, so Position 0 is shown as rank "1".
                listing.statRank.text = (ReferenceManager.instance.loginManager.PlayerLeaderboards [statSearchedFor] [i].Position + 1).ToString ();
                listing.myPlayfabId = ReferenceManager.instance.loginManager.PlayerLeaderboards [statSearchedFor] [i].PlayFabId;
                // The flag sprite comes from Resources under Flags with the lowercased code, for
                // example "US" gives "Flags/us"; this reads the first profile location.
                listing.flag.sprite = Resources.Load<Sprite>("Flags/"+ReferenceManager.instance.loginManager.PlayerLeaderboards [statSearchedFor] [i].Profile.Locations[0].CountryCode.ToString().ToLower());
                listing.countryCode = ReferenceManager.instance.loginManager.PlayerLeaderboards [statSearchedFor] [i].Profile.Locations[0].CountryCode.ToString();
                try
                {
                    listing.playerName.text = ReferenceManager.instance.loginManager.PlayerLeaderboards[statSearchedFor][i].DisplayName.ToUpper();
                } catch (Exception exception) {
                    listing.playerName.text = ReferenceManager.instance.loginManager.PlayerLeaderboards[statSearchedFor][i].PlayFabId.ToUpper();
                }
				listing.playerName.text = ArabicFixer.Fix(listing.playerName.text, false, false);
				// The row matching this player's id gets the badge and green text, and its name
				// and score are saved to preferences.
				if (GameManager.instance.myPlayFabId.Equals (ReferenceManager.instance.loginManager.PlayerLeaderboards[statSearchedFor][i].PlayFabId)) {
                    listing.myBadgeObject.SetActive (true);
                    listing.playerName.color = Color.green;
                    listing.statRank.color = Color.green;
                    listing.statValue.color = Color.green;
                    PreferenceManager.GetPlayerName = listing.playerName.text;
                    PreferenceManager.GetScore = ReferenceManager.instance.loginManager.PlayerLeaderboards [statSearchedFor] [i].StatValue;
				}
				// Each row adds 205 units of height, so 10 rows make the content 2050 tall.
				ContentHolder.sizeDelta += new Vector2 (0, 205f);
                // Yielding spreads row creation over frames instead of building all rows at once.
                yield return new WaitForSeconds(0.001f);
            }
        // Set only after the loop completes, so a disable before this point clears the partial
        // rows.
        isDone = true;
        otherLeaderboardButton.interactable = true;
    }

    public void ClearBoard()
    {
        for(int i=0; i< listings.Count; i++)
        {
            Destroy(listings[i]);
        }
        listings.Clear();
        // Keeps the width and resets the height that the rows added.
        ContentHolder.sizeDelta = new Vector2(ContentHolder.sizeDelta.x, 0);
    }

	public bool IsActive()
	{
		return leaderboardParent.gameObject.activeSelf;
	}

	public void OnClose()
	{
		// Destroys the whole leaderboard parent object rather than hiding it.
		Destroy (leaderboardParent.gameObject);
	}
	public void OnSettingsButton()
	{
		ReferenceManager.instance.uiManager.ActivatePanel("Settings");
	}

	public void SetUserName()
	{

        // A name is accepted only if it is non-empty and contains no "**"; otherwise the entry
        // panel stays open.
        if (!nameField.text.Equals(string.Empty) && !nameField.text.Contains ("**"))	
		{
			ReferenceManager.instance.loginManager.setUserAccountName (nameField.text);
			NameEntryParent.SetActive (false);
		}
	}
}
