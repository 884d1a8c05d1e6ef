using UnityEngine;

/// <summary>
/// Answers the crash report dialog: cancel closes it, submit sends the report through the
/// feedback mail and closes it.
/// </summary>
public static class cCrashController {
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
