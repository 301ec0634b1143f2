/*
 * Sends stoppie scores to the platform's social leaderboard and opens its built-in leaderboard
 * view.
 */
using UnityEngine;

/// <summary>
/// The longest-stoppie leaderboard.
/// </summary>
public static class LeaderBoard
{
	public static void ReportScore(int score)
	{
		// The success flag is discarded, so callers never learn whether the report went through.
		Social.ReportScore(score, LeaderBoardResourses.leaderboard_longeststoppie, success => { });
	}

	public static void ShowLeaderboard()
	{
		Social.ShowLeaderboardUI();
	}
}
