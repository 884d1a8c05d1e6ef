using UnityEngine;
/// <summary>
/// The tournament leaderboard's claim button: closes the leaderboard and opens the reward dialog.
/// </summary>
public class eClaimTournamentReward : MonoBehaviour
{
	void OnClick()
	{
		cHudDialogs.CloseTournamentLBDialog();
		cHudDialogs.ShowTournamentRewardDialog();
	}
}
