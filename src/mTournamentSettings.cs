using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Settings of the current tournament as the server sends them; the dictionary's keys are the
/// field names. Times are Unix seconds (UTC). A blank model is an inactive tournament.
/// </summary>
public class mTournamentSettings {
	public bool isActive;
	public string tournamentId = string.Empty;
	public long startTime;
	public long endTime;
	public string type = string.Empty;
	public int trophyCluster;
	public float trophyFrequency;
	public string graphicUrl = string.Empty;
	public string joinButtonText = string.Empty;
	public string fbJoinButtonText = string.Empty;
	public string joinIconText = string.Empty;
	public string wonIconText = string.Empty;
	public int tierCount;
	public bool isConsolationAvailable;
	public List<mTournamentTierInfo> tiersInfo = new List<mTournamentTierInfo>();
	public mTournamentTierInfo consolationTierInfo = new mTournamentTierInfo();

	public mTournamentSettings() {
	}

	public mTournamentSettings(Dictionary<string, object> tournamentSettingsDic) {
		// Going through JSON reads nested values whichever parser built the dictionary.
		JsonConvert.PopulateObject(JsonConvert.SerializeObject(tournamentSettingsDic), this);
	}
}
