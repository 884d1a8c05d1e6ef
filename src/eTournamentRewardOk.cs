using UnityEngine;
/// <summary>
/// The tournament reward dialog's OK: pays what the tier it shows holds, once, closes the
/// tournament, fetches the running one and then closes the dialog.
/// </summary>
public class eTournamentRewardOk : MonoBehaviour
{
	void OnClick()
	{
		if (!cMasterPrefs.Instance.TournamentRewardGiven)
		{
			foreach (cTierView tier in cHudDialogs.refs.tournamentRewardDialog.GetComponentsInChildren<cTierView>())
			{
				tier.Credit();
			}
			cTournamentController.SetTournamentDefaultState();
			Singleton<cServerController>.Instance.GetTournamentLB();
			cHud.OnOpen();
		}
		cHudDialogs.CloseTournamentRewardDialog();
	}
}
