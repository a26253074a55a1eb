using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Signs in to PlayFab with the device's id when it starts, fetches leaderboards into
/// PlayerLeaderboards by statistic name, and sets the player's display name.
/// </summary>
public class LoginManager : MonoBehaviour
{
    public Dictionary<string, List<PlayerLeaderboardEntry>> PlayerLeaderboards = new Dictionary<string, List<PlayerLeaderboardEntry>>();

    void Start()
    {
        // CreateAccount makes the first sign-in on a device create its account.
        LoginWithCustomIDRequest request = new LoginWithCustomIDRequest { CustomId = SystemInfo.deviceUniqueIdentifier, CreateAccount = true };
        PlayFabClientAPI.LoginWithCustomID(request, OnLoginSuccess, OnPlayFabError);
    }

    private void OnLoginSuccess(LoginResult result)
    {
        GameManager.instance.myPlayFabId = result.PlayFabId;
    }

    private void OnPlayFabError(PlayFabError error)
    {
        Debug.Log(error.GenerateErrorReport());
    }

    /// <summary>
    /// Fetches count entries of the stat board from position start, stores them under stat, then
    /// invokes onSuccess. A failed request only logs, so onSuccess is not invoked.
    /// </summary>
    public void GetLeaderboard(int count, int start, string stat, UnityEvent onSuccess)
    {
        GetLeaderboardRequest request = new GetLeaderboardRequest { StatisticName = stat, StartPosition = start, MaxResultsCount = count };
        PlayFabClientAPI.GetLeaderboard(request, result =>
        {
            PlayerLeaderboards[stat] = result.Leaderboard;
            onSuccess.Invoke();
        }, OnPlayFabError);
    }

    public void setUserAccountName(string name)
    {
        UpdateUserTitleDisplayNameRequest request = new UpdateUserTitleDisplayNameRequest { DisplayName = name };
        PlayFabClientAPI.UpdateUserTitleDisplayName(request, result => { Debug.Log("Display name: " + name); }, OnPlayFabError);
    }
}
