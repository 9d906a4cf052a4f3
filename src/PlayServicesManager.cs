/*
 * Wraps Unity's Social API to post scores, unlock achievements and open the platform's leaderboard
 * and achievement screens. Score and achievement reports return silently unless the local user is
 * authenticated, and their results are only written to the log. The string constants name the
 * leaderboards and achievements to pass as IDs.
 */
using System;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine;
using UnityEngine.Networking.Types;
using UnityEngine.Networking.Match;
using UnityEngine.Networking;

public class PlayServicesManager
{
	public const string LEADERBOARD_ID_LEVEL = "YOUR_LEADERBOARD_ID_LEVEL";
	 
	public const string LEADERBOARD_ID_XP = "YOUR_LEADERBOARD_ID_XP";

	public const string ACHIEVEMENT_FIRST_KILL_SHARK = "YOUR_ACHIEVEMENT_ID_FIRST_KILL_SHARK";
	public const string ACHIEVEMENT_FIVE_KILL_SHARK = "YOUR_ACHIEVEMENT_ID_FIVE_KILL_SHARK";
	public const string ACHIEVEMENT_TEN_KILL_SHARK = "YOUR_ACHIEVEMENT_ID_TEN_KILL_SHARK";
	public const string ACHIEVEMENT_FIFTY_KILL_SHARK = "YOUR_ACHIEVEMENT_ID_FIFTY_KILL_SHARK";

	public const string ACHIEVEMENT_FIRST_KILL_CROC = "YOUR_ACHIEVEMENT_ID_FIRST_KILL_CROC";
	public const string ACHIEVEMENT_FIVE_KILL_CROC = "YOUR_ACHIEVEMENT_ID_FIVE_KILL_CROC";
	public const string ACHIEVEMENT_TEN_KILL_CROC = "YOUR_ACHIEVEMENT_ID_TEN_KILL_CROC";
	public const string ACHIEVEMENT_FIFTY_KILL_CROC = "YOUR_ACHIEVEMENT_ID_FIFTY_KILL_CROC";

	public const string ACHIEVEMENT_FIRST_UPGRADE = "YOUR_ACHIEVEMENT_ID_FIRST_UPGRADE";

	public const string ACHIEVEMENT_FULLY_UPGRADE_FIRST_GUN = "YOUR_ACHIEVEMENT_ID_FULLY_UPGRADE_FIRST_GUN";

	public const string ACHIEVEMENT_BOUGHT_ALL_GUNS = "YOUR_ACHIEVEMENT_ID_BOUGHT_ALL_GUNS";

	public const string ACHIEVEMENT_FULLY_UPGRADE_ALL_GUNS = "YOUR_ACHIEVEMENT_ID_FULLY_UPGRADE_ALL_GUNS";

	public const string ACHIEVEMENT_ONE_BOSSES = "YOUR_ACHIEVEMENT_ID_ONE_BOSSES";
	public const string ACHIEVEMENT_TWO_BOSSES = "YOUR_ACHIEVEMENT_ID_TWO_BOSSES";
	public const string ACHIEVEMENT_FIVE_BOSSES = "YOUR_ACHIEVEMENT_ID_FIVE_BOSSES";
	public const string ACHIEVEMENT_TEN_BOSSES = "YOUR_ACHIEVEMENT_ID_TEN_BOSSES";
	public const string ACHIEVEMENT_TWENTY_BOSSES = "YOUR_ACHIEVEMENT_ID_TWENTY_BOSSES";

	public PlayServicesManager() {

	}

	public static void SubmitScore(int score, string leaderboardId) {
		// Without an authenticated user nothing is sent and no callback fires, so the caller gets
		// no signal.
		if (!Social.localUser.authenticated) {
			return;
		}
		Social.ReportScore (score, leaderboardId, OnSubmitScore);
	}

	/// <summary>
	/// Logs whether the platform accepted the score; a failure is not retried.
	/// </summary>
	private static void OnSubmitScore (Boolean result) {
		Debug.Log ("GPGUI: OnSubmitScore: " + result);
	}

	/// <summary>
	/// Opens the UI without checking authentication, unlike the reporting methods.
	/// </summary>
	public static void ShowLeaderboard() {
		Social.ShowLeaderboardUI ();
	}

	public static void UnlockAchievement(string achievementId) {
		if (!Social.localUser.authenticated) {
			return;
		}
		// This method always reports progress of 100, which marks the achievement complete.
		Social.ReportProgress (achievementId, 100.0f, OnUnlockAC);
	}

	public static void OnUnlockAC (bool result) {
		Debug.Log ("OnUnlockAC " + result);	
	}

	/// <summary>
	/// Like ShowLeaderboard, shows the UI without checking authentication.
	/// </summary>
	public static void ShowAchievement() {
		Social.ShowAchievementsUI ();
	}
}
