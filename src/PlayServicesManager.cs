/*
 * Wraps Unity's Social API so that game code can post scores, unlock achievements and open the
 * platform's leaderboard and achievement screens through static calls. Score and achievement
 * reports return silently unless the local user is already authenticated, so sign-in must happen
 * elsewhere before these calls have any effect. Each report passes a callback that only logs
 * whether the platform accepted it.
 */
using UnityEngine;

public class PlayServicesManager  {

	/// <summary>
	/// Leaderboard identifiers, passed as leaderboardId to SubmitScore.
	/// </summary>
	public const string LEADERBOARD_ID_MISSIONS = "YOUR_LEADERBOARD_ID_MISSIONS";
	public const string LEADERBOARD_ID_XP = "YOUR_LEADERBOARD_ID_XP";

	/// <summary>
	/// Achievement identifiers, passed to UnlockAchievement.
	/// </summary>
	public const string ACHIEVEMENT_FIRST_DEATH = "YOUR_ACHIEVEMENT_ID_FIRST_DEATH";
	public const string ACHIEVEMENT_TUTORIAL_DONE = "YOUR_ACHIEVEMENT_ID_TUTORIAL_DONE";
	public const string ACHIEVEMENT_FIRST_KILL = "YOUR_ACHIEVEMENT_ID_FIRST_KILL";
	public const string ACHIEVEMENT_FIVE_KILL = "YOUR_ACHIEVEMENT_ID_FIVE_KILL";
	public const string ACHIEVEMENT_TEN_KILL = "YOUR_ACHIEVEMENT_ID_TEN_KILL";
	public const string ACHIEVEMENT_TWENTY_KILL = "YOUR_ACHIEVEMENT_ID_TWENTY_KILL";
	public const string ACHIEVEMENT_FIFTY_KILL = "YOUR_ACHIEVEMENT_ID_FIFTY_KILL";
	public const string ACHIEVEMENT_100_KILL = "YOUR_ACHIEVEMENT_ID_100_KILL";
	public const string ACHIEVEMENT_500_KILL = "YOUR_ACHIEVEMENT_ID_500_KILL";

	public const string A_MISSION_1 = "YOUR_ACHIEVEMENT_ID_MISSION_1";
	public const string A_MISSION_15 = "YOUR_ACHIEVEMENT_ID_MISSION_15";
	public const string A_MISSION_30 = "YOUR_ACHIEVEMENT_ID_MISSION_30";

	public const string A_HEAD_SHOT1 = "YOUR_ACHIEVEMENT_ID_HEAD_SHOT1";
	public const string A_HEAD_SHOT5 = "YOUR_ACHIEVEMENT_ID_HEAD_SHOT5";
	public const string A_HEAD_SHOT10 = "YOUR_ACHIEVEMENT_ID_HEAD_SHOT10";
	public const string A_HEAD_SHOT50 = "YOUR_ACHIEVEMENT_ID_HEAD_SHOT50";
	public const string A_UNTOUCHABLE1 = "YOUR_ACHIEVEMENT_ID_UNTOUCHABLE1";
	public const string A_UNTOUCHABLE5 = "YOUR_ACHIEVEMENT_ID_UNTOUCHABLE5";
	public const string A_UNTOUCHABLE10 = "YOUR_ACHIEVEMENT_ID_UNTOUCHABLE10";
	public const string A_UNTOUCHABLE50 = "YOUR_ACHIEVEMENT_ID_UNTOUCHABLE50";

	public const string ACHIEVEMENT_FIRST_UPGRADE = "YOUR_ACHIEVEMENT_ID_FIRST_UPGRADE";
	public const string ACHIEVEMENT_BOUGHT_ALL_GUNS = "YOUR_ACHIEVEMENT_ID_BOUGHT_ALL_GUNS";
	public const string ACHIEVEMENT_UPGRADE_FIRST_GUNS = "YOUR_ACHIEVEMENT_ID_UPGRADE_FIRST_GUNS";


	public const string ACHIEVEMENT_FIRST_BOSSES = "YOUR_ACHIEVEMENT_ID_FIRST_BOSSES";
	public const string ACHIEVEMENT_TEN_BOSSES = "YOUR_ACHIEVEMENT_ID_TEN_BOSSES";
	public const string ACHIEVEMENT_FIFTEEN_BOSSES = "YOUR_ACHIEVEMENT_ID_FIFTEEN_BOSSES";


	/// <summary>
	/// Reports score to the given leaderboard. With no authenticated user, nothing is sent and
	/// OnSubmitScore is never called.
	/// </summary>
	public static void SubmitScore(int score, string leaderboardId) {
		if (Social.localUser.authenticated == false) {
			return;
		}
		Social.ReportScore(score, leaderboardId, OnSubmitScore);
	}

	static void OnSubmitScore(bool result) {
		Debug.Log("GPGUI: OnSubmitScore: " + result);
	}
	
	/// <summary>
	/// Opens the leaderboard screen without the authentication check that the report methods make.
	/// </summary>
	public static void ShowLeaderboard() {
		Social.ShowLeaderboardUI();
	}
	
	public static void UnlockAchievement(string achievementId) {
		if (Social.localUser.authenticated == false) {
			return;
		}
		// Progress of 100 marks the achievement fully complete, so a single call unlocks it.
		Social.ReportProgress(achievementId, 100.0f, OnUnlockAC);
	}

	/// <summary>
	/// Callback for ReportProgress; it only logs the success flag.
	/// </summary>
	public static void OnUnlockAC(bool result) {
		Debug.Log("OnUnlockAC " +  result.ToString());
	}

	public static void ShowAchievement() {
		Social.ShowAchievementsUI();

	}

}
