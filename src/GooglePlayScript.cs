/*
 * Activates the Play Games platform and authenticates the local user in Start, keeping the result
 * in a static flag. SubmitScore silently drops scores until that has succeeded. ShowLeaderBoard
 * casts Social.Active, so Activate must have run first.
 */
using UnityEngine;
using System;
using GooglePlayGames;

public class GooglePlayScript : MonoBehaviour {

	public static GooglePlayScript instance;
	private static string leaderBoardId = "YOUR_LEADERBOARD_ID";

	// Use this for initialization

	void Awake()
	{
		instance = this;
		
	}
	void Start () {
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => {
			isPlayerAuthenticated = success;
		});
	}
	internal static void SubmitScore (int score) {
		if(!isPlayerAuthenticated)
			return;
		Social.ReportScore (score, leaderBoardId, (bool success) => {
		});
	}
	internal static void ShowLeaderBoard () {
		((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderBoardId);
	}
	
	static System.Action<bool> cy;
	private static bool isPlayerAuthenticated;
}
