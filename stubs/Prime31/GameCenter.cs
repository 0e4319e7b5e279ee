// Stand-in for the Prime31 Game Center plug-in: records the achievements and scores reported and logs them;
// there is no Game Center to reach.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public enum GameCenterLeaderboardTimeScope { Today, Week, AllTime }

	public class GameCenterAchievement
	{
		public string identifier;
		public bool completed;
	}

	public static class GameCenterManager
	{
		public static event Action<List<GameCenterAchievement>> achievementsLoaded;
		public static event Action<string> reportAchievementFinished;

		internal static void RaiseReportAchievementFinished(string id) => reportAchievementFinished?.Invoke(id);
		internal static void Reset() { achievementsLoaded = null; reportAchievementFinished = null; }
	}

	public static class GameCenterBinding
	{
		/// <summary>Every achievement report, in order.</summary>
		public static readonly List<(string id, float percent)> reportedAchievements = new();
		/// <summary>Every score report, in order.</summary>
		public static readonly List<(string board, long value)> reportedScores = new();

		internal static void Reset() { reportedAchievements.Clear(); reportedScores.Clear(); }

		/// <summary>
		/// Always true here, while the plug-in checks whether Game Center is present.
		/// </summary>
		public static bool isGameCenterAvailable() => true;
		public static void authenticateLocalPlayer() => Debug.Log("GameCenter: local player signed in");
		public static void showCompletionBannerForAchievements() => Debug.Log("GameCenter: completion banners on");

		public static void reportAchievement(string identifier, float percentComplete)
		{
			reportedAchievements.Add((identifier, percentComplete));
			Debug.Log($"GameCenter: achievement {identifier} at {percentComplete}%");
			GameCenterManager.RaiseReportAchievementFinished(identifier);
		}

		public static void reportScore(long score, string leaderboardId)
		{
			reportedScores.Add((leaderboardId, score));
			Debug.Log($"GameCenter: score {score} on {leaderboardId}");
		}

		public static void showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope timeScope) =>
			Debug.Log($"GameCenter leaderboards ({timeScope}): " +
					  Listed(reportedScores.GroupBy(s => s.board).Select(g => $"{g.Key} {g.Max(s => s.value)}")));

		public static void showAchievements() =>
			Debug.Log("GameCenter achievements: " +
					  Listed(reportedAchievements.GroupBy(a => a.id).Select(g => $"{g.Key} {g.Max(a => a.percent)}%")));

		static string Listed(IEnumerable<string> items) => items.Any() ? string.Join(", ", items) : "none";
	}
}
