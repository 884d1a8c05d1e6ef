using Debug = DebugUtility.Debug;

/// <summary>
/// Notices of the Coin Lab: research started, research finished, or an upgrade done at once.
/// This platform has no notification service, so the notice goes to the log.
/// </summary>
public static class cLabNotification {
	/// <summary>
	/// There is no notification service to register with.
	/// </summary>
	public static void Initialize() {
	}

	public static void ShowNotification(UpgradeType type, int upgradeId, int level, bool researchStarted, bool instantUpgrade, bool speedUp, int count, int badge) {
		string name = cData.GetNameStringForId(upgradeId - 1, type);
		if (researchStarted) {
			Debug.Log("Researching " + name + " level " + level + ".");
		}
		else if (instantUpgrade || speedUp) {
			Debug.Log(name + " upgraded to level " + level + "!");
		}
		else {
			Debug.Log(name + " level " + level + " research is complete!");
		}
	}
}
