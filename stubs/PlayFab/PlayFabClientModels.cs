// Stand-in for the PlayFab SDK's client models (PlayFab.ClientModels): the requests, results and
// leaderboard entries that the game's client calls use, with the fields those calls read or set.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class LoginWithCustomIDRequest
    {
        public string CustomId;
        public bool? CreateAccount;
    }

    public class LoginResult
    {
        public string PlayFabId;
    }

    public class GetLeaderboardRequest
    {
        public string StatisticName;
        public int StartPosition;
        public int? MaxResultsCount;
    }

    public class GetLeaderboardResult
    {
        public List<PlayerLeaderboardEntry> Leaderboard = new List<PlayerLeaderboardEntry>();
    }

    /// <summary>
    /// One row of a leaderboard; Position counts from 0 for the highest StatValue.
    /// </summary>
    public class PlayerLeaderboardEntry
    {
        public string DisplayName;
        public string PlayFabId;
        public int Position;
        public PlayerProfileModel Profile;
        public int StatValue;
    }

    public class PlayerProfileModel
    {
        public List<LocationModel> Locations = new List<LocationModel>();
    }

    /// <summary>
    /// Where a player was seen; CountryCode is the two-letter code, e.g. "US".
    /// </summary>
    public class LocationModel
    {
        public string CountryCode;
    }

    public class UpdateUserTitleDisplayNameRequest
    {
        public string DisplayName;
    }

    public class UpdateUserTitleDisplayNameResult
    {
        public string DisplayName;
    }
}
