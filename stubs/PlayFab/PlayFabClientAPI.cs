// Stand-in for the PlayFab SDK's client API (the game server): a plain one that answers every call
// at once. Login gives the custom id itself as the PlayFabId. The leaderboards are read from the
// file named by the setting PLAYFAB_LEADERBOARD_FILE (no setting or no file: every board is empty),
// one entry a line:
//     PlayFabId,DisplayName,CountryCode,StatName,StatValue
// for example "P1,Sam,US,HighScore,120". An empty DisplayName means the player has set none; blank
// lines and lines starting with '#' are skipped; fields hold no commas. A board holds the entries of
// its StatName, highest StatValue first, Position counting from 0. A display name set through
// UpdateUserTitleDisplayName is kept in memory (until Host.Reset) and replaces that player's name in
// the boards.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab
{
    /// <summary>
    /// Why a call failed.
    /// </summary>
    public class PlayFabError
    {
        public string ErrorMessage;

        public string GenerateErrorReport()
        {
            return ErrorMessage;
        }
    }

    /// <summary>
    /// The client calls: sign in, read a leaderboard, set the player's display name.
    /// </summary>
    public static class PlayFabClientAPI
    {
        static string loggedInPlayFabId;
        static Dictionary<string, string> displayNames = new Dictionary<string, string>();

        static PlayFabClientAPI()
        {
            Host.Resetting += () =>
            {
                loggedInPlayFabId = null;
                displayNames.Clear();
            };
        }

        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            loggedInPlayFabId = request.CustomId;
            resultCallback(new LoginResult { PlayFabId = loggedInPlayFabId });
        }

        public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (loggedInPlayFabId == null)
            {
                errorCallback(new PlayFabError { ErrorMessage = "Must be logged in to call this method" });
                return;
            }
            List<PlayerLeaderboardEntry> board = ReadBoard(request.StatisticName);
            GetLeaderboardResult result = new GetLeaderboardResult();
            result.Leaderboard = board.Skip(request.StartPosition).Take(request.MaxResultsCount ?? 10).ToList();
            resultCallback(result);
        }

        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (loggedInPlayFabId == null)
            {
                errorCallback(new PlayFabError { ErrorMessage = "Must be logged in to call this method" });
                return;
            }
            displayNames[loggedInPlayFabId] = request.DisplayName;
            resultCallback(new UpdateUserTitleDisplayNameResult { DisplayName = request.DisplayName });
        }

        static List<PlayerLeaderboardEntry> ReadBoard(string statName)
        {
            List<PlayerLeaderboardEntry> board = new List<PlayerLeaderboardEntry>();
            string path = Environment.GetEnvironmentVariable("PLAYFAB_LEADERBOARD_FILE");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return board;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] fields = line.Split(',').Select(f => f.Trim()).ToArray();
                if (fields[3] != statName)
                {
                    continue;
                }
                PlayerLeaderboardEntry entry = new PlayerLeaderboardEntry();
                entry.PlayFabId = fields[0];
                entry.DisplayName = fields[1].Length > 0 ? fields[1] : null;
                if (displayNames.ContainsKey(entry.PlayFabId))
                {
                    entry.DisplayName = displayNames[entry.PlayFabId];
                }
                entry.Profile = new PlayerProfileModel();
                entry.Profile.Locations.Add(new LocationModel { CountryCode = fields[2] });
                entry.StatValue = int.Parse(fields[4]);
                board.Add(entry);
            }
            board = board.OrderByDescending(e => e.StatValue).ToList();
            for (int i = 0; i < board.Count; i++)
            {
                board[i].Position = i;
            }
            return board;
        }
    }
}
