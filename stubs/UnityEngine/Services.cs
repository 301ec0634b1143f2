// Stand-ins for the platform services the game calls: the leaderboard service (Social) and the ad service
// (Advertisement). Plain: they record what was asked of them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>Best score reported per leaderboard id.</summary>
		public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public static int leaderboardShown;

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			scores[board] = score;
			callback(true);
		}

		public static void ShowLeaderboardUI() { leaderboardShown++; }
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static int shown;
		public static bool IsReady() { return true; }
		public static void Show() { shown++; }
	}
}
