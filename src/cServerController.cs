using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Talks to the game server over HTTP: the player's saved state and XP, the tournament settings
/// and leaderboard, purchases and bad-data reports. Requests are form posts to serverURL + the
/// call's name; answers are JSON.
/// </summary>
public class cServerController : Singleton<cServerController>
{
	/// <summary>
	/// Address of the game server, ending in "/".
	/// </summary>
	public static string serverURL = "http://127.0.0.1:8095/";

	delegate void ResponseHandler(WWW www);

	void Post(string call, WWWForm form, ResponseHandler handler)
	{
		StartCoroutine(ExecuteRequest(new WWW(serverURL + call, form), handler));
	}

	IEnumerator ExecuteRequest(WWW www, ResponseHandler handler)
	{
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log("Server error: " + www.error);
		}
		handler(www);
	}

	static WWWForm NewForm(string fbId)
	{
		WWWForm form = new WWWForm();
		form.AddField("fb_id", fbId ?? string.Empty);
		return form;
	}

	/// <summary>
	/// The XP and level the server holds go to cFBStateManager; a user the server does not know
	/// is created from the local state.
	/// </summary>
	public void GetServerXp(string fbId)
	{
		Post("get_xp", NewForm(fbId), delegate (WWW www) {
			if (!string.IsNullOrEmpty(www.error))
			{
				return;
			}
			Dictionary<string, object> response = JsonConvert.DeserializeObject<Dictionary<string, object>>(www.text);
			if (System.Convert.ToBoolean(response["found"]))
			{
				cFBStateManager.getServerXpCallback(System.Convert.ToInt32(response["xp"]), System.Convert.ToInt32(response["level"]));
			}
			else
			{
				cFBStateManager.CreateUserOnServer();
			}
		});
	}

	/// <summary>
	/// Saves the local state with its XP, level and tournament score on the server; isUpdate is 0
	/// when the user is created. Once saved, the server copy matches the local one.
	/// </summary>
	public void SetCurrentStateOnServer(string fbId, string fbName, string fbEmail, int isUpdate, string fbUserName, int tournamentScore)
	{
		WWWForm form = NewForm(fbId);
		form.AddField("name", fbName ?? string.Empty);
		form.AddField("email", fbEmail ?? string.Empty);
		form.AddField("update", isUpdate);
		form.AddField("user_name", fbUserName ?? string.Empty);
		form.AddField("xp", cMasterPrefs.Instance.XP);
		form.AddField("level", cMasterPrefs.Instance.Level);
		form.AddField("tournament_id", Singleton<cTournamentSettings>.Instance.Settings.tournamentId);
		form.AddField("tournament_score", tournamentScore);
		form.AddField("state", JsonConvert.SerializeObject(cMasterPrefs.Instance));
		Post("set_state", form, delegate (WWW www) {
			if (string.IsNullOrEmpty(www.error))
			{
				cFBStateManager.UpdateServerXpVariable();
			}
		});
	}

	/// <summary>
	/// The saved state goes to cFBStateManager, which takes it over the local one.
	/// </summary>
	public void GetServerState(string fbId)
	{
		Post("get_state", NewForm(fbId), delegate (WWW www) {
			if (!string.IsNullOrEmpty(www.error))
			{
				GetServerStateFailued(gConstants.ErrorCodes.ParseExceptionInServerResponseGetState, www.error + fbId);
				return;
			}
			cFBStateManager.GetServerStateCallbackSuccessJson(www.text);
		});
	}

	/// <summary>
	/// Gets the current tournament's settings and leaderboard. Without an answer the saved
	/// settings stay in use. A leaderboard fetched after the tournament ended is its final one.
	/// </summary>
	public void GetTournamentLB()
	{
		Post("get_tournament_lb", NewForm(cFBStateManager.fbId), delegate (WWW www) {
			if (!string.IsNullOrEmpty(www.error))
			{
				Singleton<cTournamentSettings>.Instance.PopulateSettingsModel(null);
				return;
			}
			Dictionary<string, object> response = JsonConvert.DeserializeObject<Dictionary<string, object>>(www.text);
			Dictionary<string, object> settings = JsonConvert.DeserializeObject<Dictionary<string, object>>(response["tournamentSettings"].ToString());
			Singleton<cTournamentSettings>.Instance.PopulateSettingsModel(settings);

			List<mTournamentLBPlayer> players = JsonConvert.DeserializeObject<List<mTournamentLBPlayer>>(response["leaderboard"].ToString());
			cMasterPrefs.Instance.UpdateTournamentLBPlayers(players);
			if (!cTournamentController.IsTournamentValid())
			{
				cMasterPrefs.Instance.LeaderboardSyncOnFinish = true;
			}
		});
	}

	public void SendBadData(gConstants.ErrorCodes errorCode, string data)
	{
		WWWForm form = NewForm(cFBStateManager.fbId);
		form.AddField("error_code", errorCode.ToString());
		form.AddField("data", data ?? string.Empty);
		Post("bad_data", form, delegate (WWW www) { });
	}

	public void SetIAPData(string productId)
	{
		WWWForm form = NewForm(cFBStateManager.fbId);
		form.AddField("product_id", productId);
		Post("set_iap", form, delegate (WWW www) { });
	}

	/// <summary>
	/// A saved state that could not be taken: the loading view closes and the server is told.
	/// </summary>
	public static void GetServerStateFailued(gConstants.ErrorCodes errorCode, string data)
	{
		cLoadingView.Hide();
		cHudDialogs.ShowFBErrorDialog("Unable to retrieve your saved game!", "Error!");
		Singleton<cServerController>.Instance.SendBadData(errorCode, data);
	}
}
