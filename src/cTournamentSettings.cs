/*
 * Holds the current tournament settings model as a singleton shared by the game. Settings loads
 * lazily from cMasterPrefs on first read. PopulateSettingsModel replaces the model from a
 * dictionary and saves it back to prefs, or reloads the saved copy when the dictionary is null.
 */
using System.Collections.Generic;
using UnityEngine;

public class cTournamentSettings : Singleton<cTournamentSettings> {
    private mTournamentSettings settings;

    /// <summary>
    /// If prefs return null, every later read tries to load again; the setter assigns without
    /// saving to prefs.
    /// </summary>
    public mTournamentSettings Settings { get { if (settings == null) LoadSettingsFromPrefs(); return settings; } set { settings = value; } }

    public void PopulateSettingsModel(Dictionary<string, object> tournamentSettingsDic) {
        if (tournamentSettingsDic != null) {
            settings = new mTournamentSettings(tournamentSettingsDic);
            cMasterPrefs.Instance.SaveTournamentSettings(settings);
        }
        else {
            LoadSettingsFromPrefs();
        }
    }

    public void LoadSettingsFromPrefs() {
        settings = cMasterPrefs.Instance.GetTournamentSettings();
    }

    /// <summary>
    /// Reads tiersInfo entries 0 to 2, so it needs three entries to run.
    /// </summary>
    void PrintSettings() {
        Debug.Log("isActive:  " + settings.isActive);
        Debug.Log("tournamentId:  " + settings.tournamentId);
        Debug.Log("startTime:  " + settings.startTime);
        Debug.Log("endTime:  " + settings.endTime);
        Debug.Log("type:  " + settings.type);
        Debug.Log("trophyCluster:  " + settings.trophyCluster);
        Debug.Log("trophyFrequency:  " + settings.trophyFrequency);
        Debug.Log("graphicUrl:  " + settings.graphicUrl);
        Debug.Log("joinButtonText:  " + settings.joinButtonText);
        Debug.Log("fbJoinButtonText:  " + settings.fbJoinButtonText);
        Debug.Log("joinIconText:  " + settings.joinIconText);
        Debug.Log("wonIconText:  " + settings.wonIconText);
        Debug.Log("tierCount:  " + settings.tierCount);
        Debug.Log("isConsolationAvailable:  " + settings.isConsolationAvailable);

        Debug.Log("Tier1 start Pos:  " + settings.tiersInfo[0].startPosition);
        Debug.Log("Tier2 start Pos:  " + settings.tiersInfo[1].startPosition);
        Debug.Log("Tier3 start Pos:  " + settings.tiersInfo[2].startPosition);

        Debug.Log("Consolation Coins:  " + settings.consolationTierInfo.coins);

    }

}
