using UnityEngine;

/// <summary>
/// The crash report dialog: it shows at a launch after a run that ended neither with a clean quit
/// nor while paused; cancel closes it, submit sends the report through the feedback mail and
/// closes it.
/// </summary>
public static class cCrashController {
	// Kept from launch until a clean quit or a pause (a paused app may be ended without a quit; a
	// resume sets it again), so a launch that finds it follows an unclean end.
	const string kGameRunning = "kGameRunning";

	public static void GameLaunched(GameObject dialog) {
		NGUITools.SetActive(dialog, PlayerPrefs.GetInt(kGameRunning) == 1);
		PlayerPrefs.SetInt(kGameRunning, 1);
		PlayerPrefs.Save();
	}

	public static void GameQuit() {
		PlayerPrefs.DeleteKey(kGameRunning);
	}

	public static void GamePaused(bool paused) {
		if (paused) {
			PlayerPrefs.DeleteKey(kGameRunning);
		} else {
			PlayerPrefs.SetInt(kGameRunning, 1);
		}
		PlayerPrefs.Save();
	}

	public static void HandleCancelClick() {
		CloseDialog();
	}

	/// <summary>
	/// subject is already URL-encoded.
	/// </summary>
	public static void HandleSubmitClick(string subject) {
		cOptions.SendFeedback(subject);
		CloseDialog();
	}

	// The dialog is the panel that holds its cancel button.
	static void CloseDialog() {
		eCancelCrash cancelBtn = (eCancelCrash)Object.FindObjectOfType(typeof(eCancelCrash));
		if (cancelBtn != null) {
			NGUITools.SetActive(cancelBtn.transform.parent.gameObject, false);
		}
	}
}
