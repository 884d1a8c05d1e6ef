using UnityEngine;

/// <summary>
/// The tournament buttons: join (the join button of the tournament dialog) and the score button
/// of the main menu, which opens the leaderboard.
/// </summary>
public class eTournamentClick : MonoBehaviour
{
	public enum ClickType { Join = 0, Leaderboard };
	public ClickType clickType;

	void OnClick()
	{
		if (clickType == ClickType.Join)
		{
			cTournamentController.SetJoiningState();
		}
		else if (clickType == ClickType.Leaderboard)
		{
			cHudDialogs.ShowTournamentLBDialog();
		}
	}
}
