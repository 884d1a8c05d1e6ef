using System;
using DeviceNotifications;

/// <summary>
/// Notices of the Coin Lab on the device: a research started schedules its "complete" notice for
/// when it ends (if notifications are on); an upgrade done at once, sped up or finished in play
/// takes that notice back.
/// </summary>
public static class cLabNotification {
	/// <summary>
	/// The device keeps the notices; there is nothing to register.
	/// </summary>
	public static void Initialize() {
	}

	public static void ShowNotification(UpgradeType type, int upgradeId, int level, bool researchStarted, bool instantUpgrade, bool speedUp, int count, int badge) {
		string id = type + "_" + upgradeId;
		if (researchStarted && cOptions.notificationsOn) {
			string name = cData.GetNameStringForId(upgradeId - 1, type);
			DateTime end = DateTime.Now.AddSeconds(gEconomy.researchSpeedups[level].researchTime);
			LocalNotifications.Schedule(id, name + " level " + level + " research is complete!", end, badge);
		}
		else if (!researchStarted) {
			LocalNotifications.Cancel(id);
		}
	}
}
