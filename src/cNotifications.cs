/// <summary>
/// Rewards of local notifications that fired while the game was away. This platform has no
/// notification service, so no notification is ever delivered and there is nothing to grant.
/// </summary>
public static class cNotifications {
	public static void ProcessNotifications() {
	}
}
