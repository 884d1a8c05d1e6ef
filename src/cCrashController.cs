using UnityEngine;

/// <summary>
/// The crash report dialog: it shows at a launch after a run that ended without a clean quit;
/// cancel closes it, submit sends the report through the feedback mail and closes it.
/// </summary>
public static class cCrashController {
	// Kept from launch until a clean quit, so a launch that finds it follows an unclean end.
	const string kGameRunning = "kGameRunning";

	public static void GameLaunched(GameObject dialog) {
		NGUITools.SetActive(dialog, PlayerPrefs.GetInt(kGameRunning) == 1);
		PlayerPrefs.SetInt(kGameRunning, 1);
		PlayerPrefs.Save();
	}

	public static void GameQuit() {
		PlayerPrefs.DeleteKey(kGameRunning);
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
