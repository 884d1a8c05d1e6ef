/*
 * Reacts to game service sign-in results. After a successful sign-in, at most one queued action
 * runs, in this priority: open the leaderboard, open achievements, or check achievements. That
 * flag is cleared and the connection is reported to analytics. A failed sign-in clears all three
 * flags.
 */
using UnityEngine;

public class cGameServiceIOS : MonoBehaviour
{
    private static bool autoOpenLeaderboard = false;
    private static bool autoOpenAchievements;
    public static bool autoCheckForAchievements;
    
    public void Authenticate()
    {
    }

    public void AuthenticationComplete()
    {
        // Each flag is reset before its action runs, so a queued action fires only once per
        // sign-in.
        if(autoOpenLeaderboard)
        {
            autoOpenLeaderboard = false;
            ShowLeaderboard();
        }
        else if(autoOpenAchievements)
        {
            autoOpenAchievements = false;
            ShowAchievements();
        }
        else if(autoCheckForAchievements)
        {
            autoCheckForAchievements = false;
            cLeaderboards.CheckForAchievements();
        }

        cAnalyticsInterface.GameCenterConnected();
    }

    public void AuthenticationFailed(string error)
    {
        autoOpenLeaderboard = false;
        autoOpenAchievements = false;
        autoCheckForAchievements = false;
    }

    public void playerLoggedOut()
    {
    }

    public void ShowLeaderboard()
    {
    }
    
    public void ShowAchievements()
    {
        return;
    }
    
    public void ReportScore(int score)
    {
    }
    
    public void UnlockAchievement(int id)
    {
    }
    
    public void unlockAchievementFailedEvent(string error)
    {
        cLeaderboards.unlockAchievementFailedEvent();
    }
    
    public void unlockAchievementSucceededEvent(string achievementId)
    {
        // The achievement id is turned into its index before being passed on; -1 means it was not
        // found.
        cLeaderboards.unlockAchievementSucceededEvent(getAchievementConstant(achievementId));
    }
    
    private int getAchievementConstant(string achievementId)
    {
        // Scans the first 40 entries of gConstants.achievementIdIOS, and the matching position is
        // the achievement constant.
        for(int i = 0; i < 40; i++)
        {
            if(achievementId.Equals(gConstants.achievementIdIOS[i])) return i;
        }
        return -1;
    }
	public bool IsSignedIn(){
		return false;
	}
	public void ResetAchievements()
	{
	}
}
