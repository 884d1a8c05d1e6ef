using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Shared helpers: names, network state, unix time, server replies and the tournament timer.
/// </summary>
public static class cUtils
{
	private static readonly DateTime kEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>
	/// Cuts a name longer than maxLength and marks the cut with "..".
	/// </summary>
	public static string GetTruncatedName(string name, int maxLength)
	{
		if (name.Length <= maxLength)
			return name;
		return name.Substring(0, maxLength) + "..";
	}

	public static bool IsNetWorkAvailable()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// Seconds from 1970-01-01 to the given clock time, taken as it reads.
	/// </summary>
	public static int ConvertFromTimeToUnix(DateTime time)
	{
		return (int)(DateTime.SpecifyKind(time, DateTimeKind.Utc) - kEpoch).TotalSeconds;
	}

	/// <summary>
	/// Seconds from 1970-01-01 UTC to the given time, converted to UTC first.
	/// </summary>
	public static int ConvertFromTimeToUnixInUTC(DateTime time)
	{
		return (int)(time.ToUniversalTime() - kEpoch).TotalSeconds;
	}

	/// <summary>
	/// The current UTC time by the game server's clock (the Date header of its answer), waited for
	/// as the callers need it at once. With no answer it is 1970-01-01, before any stored time.
	/// </summary>
	public static DateTime GetInternetTime()
	{
		WWW www = new WWW(cServerController.serverURL);
		while (!www.isDone) { }
		string date;
		if (!www.responseHeaders.TryGetValue("DATE", out date))
			return kEpoch;
		return DateTime.Parse(date, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
	}

	/// <summary>
	/// Highest score first.
	/// </summary>
	public static List<mTournamentLBPlayer> SortOnScore(List<mTournamentLBPlayer> players)
	{
		return players.OrderByDescending(x => x.score).ToList();
	}

	/// <summary>
	/// Time left in the tournament by the synced clock, as "hh:mm:ss", with days in front when
	/// there are any.
	/// </summary>
	public static string GetTournamentEndingTimer()
	{
		long secondsLeft = Singleton<cTournamentSettings>.Instance.Settings.endTime - cMasterPrefs.Instance.TournamentSyncTimeStamp;
		if (secondsLeft < 0)
			secondsLeft = 0;
		TimeSpan left = TimeSpan.FromSeconds(secondsLeft);
		string timer = string.Format("{0:00}:{1:00}:{2:00}", left.Hours, left.Minutes, left.Seconds);
		if (left.Days > 0)
			timer = left.Days + "d " + timer;
		return timer;
	}

	/// <summary>
	/// Parses a JSON object reply into dictionaries, lists and plain values; null when the text
	/// is not a JSON object.
	/// </summary>
	public static Dictionary<string, object> GetResponseDict(string response)
	{
		try
		{
			return ToPlain(JObject.Parse(response)) as Dictionary<string, object>;
		}
		catch (Exception)
		{
			return null;
		}
	}

	private static object ToPlain(JToken token)
	{
		if (token is JObject)
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			foreach (JProperty property in ((JObject)token).Properties())
				dict[property.Name] = ToPlain(property.Value);
			return dict;
		}
		if (token is JArray)
			return token.Select(ToPlain).ToList();
		return ((JValue)token).Value;
	}
}
