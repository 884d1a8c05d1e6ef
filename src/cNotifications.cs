using DeviceNotifications;
using Debug = DebugUtility.Debug;

/// <summary>
/// Takes the local notifications that fired while the game was away (the coin lab's research
/// notices) and clears the icon's badge. Their research is finished by the coin lab's own tick.
/// </summary>
public static class cNotifications {
	public static void ProcessNotifications() {
		foreach (LocalNotification notification in LocalNotifications.TakeDelivered()) {
			Debug.Log("Notification: " + notification.text);
		}
		LocalNotifications.ClearBadge();
	}
}
