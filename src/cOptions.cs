using UnityEngine;

/// <summary>
/// The options screen: sound, music, notification and vibration switches, the stats and what's
/// new dialogs, feedback and help. Sound is the save's AfxSoundOn; the other switches are kept in
/// the prefs.
/// </summary>
public static class cOptions
{
	const string kMusicOn = "kMusicOn";
	const string kNotificationsOn = "kNotificationsOn";
	const string kVibrationOn = "kVibrationOn";
	const string kFeedbackMail = "support@example.com";
	const string kHelpUrl = "https://help.example/";

	static pUIOptionReferences refs;

	public static bool musicOn;
	public static bool notificationsOn;
	static bool vibrationOn;

	/// <summary>
	/// Reads the switches from the prefs; all are on for a new player.
	/// </summary>
	public static void Initialize()
	{
		musicOn = PlayerPrefs.GetInt(kMusicOn, 1) == 1;
		notificationsOn = PlayerPrefs.GetInt(kNotificationsOn, 1) == 1;
		vibrationOn = PlayerPrefs.GetInt(kVibrationOn, 1) == 1;
	}

	public static void OnOpen(GameObject sceneGroup)
	{
		refs = sceneGroup.transform.Find("UIOptionReferences").GetComponent<pUIOptionReferences>();
		refs.lblVersion.text = gSimulation.releaseVersion;
		NGUITools.SetActive(refs.dialogGroup, false);
		NGUITools.SetActive(refs.whatsNewDialogGroup, false);
		NGUITools.SetActive(refs.dialogBlocker, false);
		bool jungle = cTable.IsJungleTable();
		NGUITools.SetActive(refs.jungleHeaderFooterParent, jungle);
		NGUITools.SetActive(refs.oceanHeaderFooterParent, !jungle);
		RefreshButtons();
		cUI.openingUI = false;
		cLoadingView.Hide();
		cAnalyticsInterface.UIOpen("Options UI Open", null);
	}

	public static void OnClose()
	{
		refs = null;
	}

	/// <summary>
	/// Each switch shows the button that turns it the other way.
	/// </summary>
	static void RefreshButtons()
	{
		bool soundOn = cMasterPrefs.Instance.AfxSoundOn;
		NGUITools.SetActive(refs.btnSoundOn, !soundOn);
		NGUITools.SetActive(refs.btnSoundOff, soundOn);
		NGUITools.SetActive(refs.btnMusicOn, !musicOn);
		NGUITools.SetActive(refs.btnMusicOff, musicOn);
		NGUITools.SetActive(refs.btnNotificationsOn, !notificationsOn);
		NGUITools.SetActive(refs.btnNotifcationsOff, notificationsOn);
		NGUITools.SetActive(refs.vibrationRedStrip, !vibrationOn);
	}

	#region switches
	public static void SoundOn()
	{
		SetSound(true);
	}

	public static void SoundOff()
	{
		SetSound(false);
	}

	static void SetSound(bool on)
	{
		cMasterPrefs.Instance.AfxSoundOn = on;
		cMasterPrefs.Instance.WriteToDisk();
		if (!on)
		{
			cAudio.StopSound();
		}
		RefreshButtons();
	}

	public static void MusicOn()
	{
		SetMusic(true);
	}

	public static void MusicOff()
	{
		SetMusic(false);
	}

	static void SetMusic(bool on)
	{
		musicOn = on;
		PlayerPrefs.SetInt(kMusicOn, on ? 1 : 0);
		PlayerPrefs.Save();
		cAudio.UpdateMusic();
		RefreshButtons();
	}

	public static void NotificationsOn()
	{
		SetNotifications(true);
	}

	public static void NotificationsOff()
	{
		SetNotifications(false);
	}

	static void SetNotifications(bool on)
	{
		notificationsOn = on;
		PlayerPrefs.SetInt(kNotificationsOn, on ? 1 : 0);
		PlayerPrefs.Save();
		RefreshButtons();
	}

	public static void ToggleVibration()
	{
		vibrationOn = !vibrationOn;
		PlayerPrefs.SetInt(kVibrationOn, vibrationOn ? 1 : 0);
		PlayerPrefs.Save();
		RefreshButtons();
	}
	#endregion

	#region dialogs
	/// <summary>
	/// The offline regen time (seconds a coin) shows as minutes and seconds, the seconds part
	/// only when not zero; the label beside it holds the time while playing.
	/// </summary>
	public static void ShowStatsDialog(mWelcomeBackDialogInfo info)
	{
		refs.level.text = info.level.ToString();
		refs.currentCoins.text = info.currentCoins.ToString();
		refs.xpToNextLevel.text = info.xpToNextLevel.ToString();
		refs.regenLimit.text = info.regenLimit.ToString();
		refs.OfflineRegenLabel.text = info.playRegenTime.ToString();
		refs.OfflineRegenMin.text = (info.offlineRegenTime / 60).ToString();
		refs.OfflineRegenSec.text = (info.offlineRegenTime % 60).ToString();
		NGUITools.SetActive(refs.SecLabelGrp, info.offlineRegenTime % 60 != 0);
		NGUITools.SetActive(refs.dialogBlocker, true);
		NGUITools.SetActive(refs.dialogGroup, true);
	}

	public static void ShowWhatsNewDialog()
	{
		refs.currentVersion.text = gSimulation.releaseVersion;
		NGUITools.SetActive(refs.dialogBlocker, true);
		NGUITools.SetActive(refs.whatsNewDialogGroup, true);
		NGUITools.SetActive(refs.whatsNewDialogDetail, true);
	}

	public static void CloseWhatsNewDialog()
	{
		NGUITools.SetActive(refs.whatsNewDialogGroup, false);
		NGUITools.SetActive(refs.dialogBlocker, false);
	}
	#endregion

	/// <summary>
	/// Opens a mail to support; the source names where it was sent from, already URL-encoded.
	/// </summary>
	public static void SendFeedback(string source)
	{
		string body = "Version%20" + gSimulation.releaseVersion + "%20Level%20" + cMasterPrefs.Instance.Level;
		Application.OpenURL("mailto:" + kFeedbackMail + "?subject=" + source + "&body=" + body);
	}

	public static void GotoHelp()
	{
		Application.OpenURL(kHelpUrl);
	}
}
