// Stands in for Amazon GameCircle (AGSClient, AGSLeaderboardsClient, AGSAchievementsClient). No
// Amazon account and no network: Init signs in the local player and reports the service ready;
// scores (the best per leaderboard) and achievement progress are kept in memory, and only for
// the features Init enabled, as GameCircle refuses calls to a feature that was not enabled. The
// overlays are written to the log. Results arrive as events on the next frame.
using System;
using System.Collections.Generic;
using SdkStandIns;
using UnityEngine;

public static class AGSClient
{
	public static event Action ServiceReadyEvent;
	public static event Action<string> ServiceNotReadyEvent;

	static bool ready;
	internal static bool leaderboardsEnabled;
	internal static bool achievementsEnabled;

	static AGSClient()
	{
		SdkCallbacks.OnReset(() =>
		{
			ready = false;
			leaderboardsEnabled = false;
			achievementsEnabled = false;
			ServiceReadyEvent = null;
			ServiceNotReadyEvent = null;
		});
	}

	public static void Init(bool enableLogging, bool enableLeaderboards, bool enableAchievements)
	{
		leaderboardsEnabled = enableLeaderboards;
		achievementsEnabled = enableAchievements;
		ready = true;
		SdkCallbacks.Post(() => { if (ServiceReadyEvent != null) ServiceReadyEvent(); });
	}

	public static bool IsServiceReady()
	{
		return ready;
	}
}

public static class AGSLeaderboardsClient
{
	public static event Action<string> SubmitScoreSucceededEvent;
	public static event Action<string, string> SubmitScoreFailedEvent;

	/// <summary>Best score submitted, by leaderboard id.</summary>
	public static readonly Dictionary<string, long> SubmittedScores = new Dictionary<string, long>();

	static AGSLeaderboardsClient()
	{
		SdkCallbacks.OnReset(() =>
		{
			SubmittedScores.Clear();
			SubmitScoreSucceededEvent = null;
			SubmitScoreFailedEvent = null;
		});
	}

	public static void SubmitScore(string leaderboardId, long score)
	{
		if (!AGSClient.IsServiceReady() || !AGSClient.leaderboardsEnabled)
		{
			SdkCallbacks.Post(() => { if (SubmitScoreFailedEvent != null) SubmitScoreFailedEvent(leaderboardId, "leaderboards are not available"); });
			return;
		}
		long best;
		if (!SubmittedScores.TryGetValue(leaderboardId, out best) || score > best)
		{
			SubmittedScores[leaderboardId] = score;
		}
		SdkCallbacks.Post(() => { if (SubmitScoreSucceededEvent != null) SubmitScoreSucceededEvent(leaderboardId); });
	}

	public static void ShowLeaderboardsOverlay()
	{
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, long> entry in SubmittedScores)
		{
			lines.Add(entry.Key + ": " + entry.Value);
		}
		Debug.Log("GameCircle leaderboards: " + (lines.Count == 0 ? "no scores" : string.Join(", ", lines)));
	}
}

public static class AGSAchievementsClient
{
	public static event Action<string, string> UpdateAchievementFailedEvent;
	public static event Action<string> UpdateAchievementSucceededEvent;

	/// <summary>Progress reported (0 to 100), by achievement id; 100 is unlocked.</summary>
	public static readonly Dictionary<string, float> AchievementProgress = new Dictionary<string, float>();

	static AGSAchievementsClient()
	{
		SdkCallbacks.OnReset(() =>
		{
			AchievementProgress.Clear();
			UpdateAchievementFailedEvent = null;
			UpdateAchievementSucceededEvent = null;
		});
	}

	public static void UpdateAchievementProgress(string achievementId, float progress)
	{
		if (!AGSClient.IsServiceReady() || !AGSClient.achievementsEnabled)
		{
			SdkCallbacks.Post(() => { if (UpdateAchievementFailedEvent != null) UpdateAchievementFailedEvent(achievementId, "achievements are not available"); });
			return;
		}
		float before;
		if (!AchievementProgress.TryGetValue(achievementId, out before) || progress > before)
		{
			AchievementProgress[achievementId] = Math.Min(progress, 100f);
		}
		SdkCallbacks.Post(() => { if (UpdateAchievementSucceededEvent != null) UpdateAchievementSucceededEvent(achievementId); });
	}

	public static void ShowAchievementsOverlay()
	{
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, float> entry in AchievementProgress)
		{
			lines.Add(entry.Key + ": " + entry.Value + "%");
		}
		Debug.Log("GameCircle achievements: " + (lines.Count == 0 ? "none" : string.Join(", ", lines)));
	}
}
