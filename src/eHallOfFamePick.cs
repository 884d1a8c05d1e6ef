/*
 * Each click reports the coin score first, then opens the leaderboard or the achievements screen,
 * depending on clickType.
 */
using UnityEngine;

public class eHallOfFamePick : MonoBehaviour
{
	public enum ClickType                   { Leaderboards = 0, Achievements };
	public ClickType clickType;

	void OnClick()
	{
		cLeaderboards.ReportCoinScore();

		if (clickType == ClickType.Leaderboards)
		{
			cLeaderboards.ShowLeaderboard();
		}
		else if (clickType == ClickType.Achievements)
		{
			cLeaderboards.ShowAchievements();
		}
	}
}
