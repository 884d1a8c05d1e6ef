/// <summary>
/// Two view choices: leaderboardView is zero and inviteView is one.
/// </summary>
public enum FBView
{
	leaderboardView,
	inviteView
}
