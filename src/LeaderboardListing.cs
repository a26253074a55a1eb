/*
 * Holds one leaderboard row's UI parts plus the player id and country code that Leaderboard fills
 * in; its handler methods contain no code.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
using UnityEngine.Events;
using PlayFab.ClientModels;
public class LeaderboardListing : MonoBehaviour 
{
	public Text playerName;
	public Text statValue;
	public Text statName;
	public Text statRank;
	public Image flag;
	public string countryCode;
	public GameObject myBadgeObject;
	public string myPlayfabId;
	public void onClickListing()
	{
	
	}
	public void callForDp(float time)
	{
	}
    void OnEnable()
    {
    }

}
