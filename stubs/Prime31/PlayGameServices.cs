// Stands in for Prime31's Google Play Game Services plugin (PlayGameServices, GPGManager and its
// events). No Google account and no network: authenticate signs in the local player; submitted
// scores (the best per leaderboard) and unlocked achievements are kept by the "account" (a file in
// the data folder) across restarts; the leaderboard and achievement screens are written to the
// log. Results arrive as GPGManager events on the next frame.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using SdkStandIns;
using UnityEngine;

public static class PlayGameServices
{
	/// <summary>The local player that authenticate signs in.</summary>
	public const string LocalPlayerId = "local-player";

	/// <summary>Best score submitted, by leaderboard id.</summary>
	public static Dictionary<string, long> SubmittedScores => Load().scores;

	/// <summary>Achievement ids unlocked, in order.</summary>
	public static List<string> UnlockedAchievements => Load().achievements;

	class Account { public Dictionary<string, long> scores = new Dictionary<string, long>(); public List<string> achievements = new List<string>(); }

	static string AccountFile => Path.Combine(Application.persistentDataPath, "playgames.json");
	static Account Load() => File.Exists(AccountFile) ? JsonConvert.DeserializeObject<Account>(File.ReadAllText(AccountFile)) : new Account();
	static void Save(Account account) => File.WriteAllText(AccountFile, JsonConvert.SerializeObject(account));

	static bool signedIn;

	static PlayGameServices()
	{
		SdkCallbacks.OnReset(() => signedIn = false);
	}

	public static bool isSignedIn()
	{
		return signedIn;
	}

	public static void authenticate()
	{
		signedIn = true;
		SdkCallbacks.Post(() => GPGManager.RaiseAuthenticationSucceeded(LocalPlayerId));
	}

	public static void signOut()
	{
		signedIn = false;
	}

	public static void submitScore(string leaderboardId, long score, string tag)
	{
		if (!signedIn)
		{
			SdkCallbacks.Post(() => GPGManager.RaiseSubmitScoreFailed(leaderboardId, "{\"error\":\"not signed in\"}"));
			return;
		}
		Account account = Load();
		long best;
		bool newBest = !account.scores.TryGetValue(leaderboardId, out best) || score > best;
		if (newBest)
		{
			account.scores[leaderboardId] = score;
			Save(account);
		}
		Dictionary<string, object> info = new Dictionary<string, object>
		{
			{ "leaderboardId", leaderboardId },
			{ "playerId", LocalPlayerId },
			{ "score", score },
			{ "tag", tag },
			{ "newBest", newBest }
		};
		SdkCallbacks.Post(() => GPGManager.RaiseSubmitScoreSucceeded(leaderboardId, info));
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		if (!signedIn)
		{
			SdkCallbacks.Post(() => GPGManager.RaiseUnlockAchievementFailed(achievementId, "not signed in"));
			return;
		}
		Account account = Load();
		bool isNew = !account.achievements.Contains(achievementId);
		if (isNew)
		{
			account.achievements.Add(achievementId);
			Save(account);
		}
		SdkCallbacks.Post(() => GPGManager.RaiseUnlockAchievementSucceeded(achievementId, isNew));
	}

	public static void showLeaderboard(string leaderboardId)
	{
		long best;
		Debug.Log("Play Games leaderboard " + leaderboardId + ": " + LocalPlayerId + " " + (SubmittedScores.TryGetValue(leaderboardId, out best) ? best.ToString() : "no score"));
	}

	public static void showAchievements()
	{
		Debug.Log("Play Games achievements unlocked: " + (UnlockedAchievements.Count == 0 ? "none" : string.Join(", ", UnlockedAchievements)));
	}
}

public class GPGManager : MonoBehaviour
{
	public static event Action<string> authenticationSucceededEvent;
	public static event Action<string, string> submitScoreFailedEvent;
	public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;
	public static event Action<string, string> unlockAchievementFailedEvent;
	public static event Action<string, bool> unlockAchievementSucceededEvent;

	static GPGManager()
	{
		// a reset forgets the listeners of the objects that are gone
		SdkCallbacks.OnReset(() =>
		{
			authenticationSucceededEvent = null;
			submitScoreFailedEvent = null;
			submitScoreSucceededEvent = null;
			unlockAchievementFailedEvent = null;
			unlockAchievementSucceededEvent = null;
		});
	}

	internal static void RaiseAuthenticationSucceeded(string playerId) { if (authenticationSucceededEvent != null) authenticationSucceededEvent(playerId); }
	internal static void RaiseSubmitScoreFailed(string leaderboardId, string error) { if (submitScoreFailedEvent != null) submitScoreFailedEvent(leaderboardId, error); }
	internal static void RaiseSubmitScoreSucceeded(string leaderboardId, Dictionary<string, object> info) { if (submitScoreSucceededEvent != null) submitScoreSucceededEvent(leaderboardId, info); }
	internal static void RaiseUnlockAchievementFailed(string achievementId, string error) { if (unlockAchievementFailedEvent != null) unlockAchievementFailedEvent(achievementId, error); }
	internal static void RaiseUnlockAchievementSucceeded(string achievementId, bool isNew) { if (unlockAchievementSucceededEvent != null) unlockAchievementSucceededEvent(achievementId, isNew); }
}
