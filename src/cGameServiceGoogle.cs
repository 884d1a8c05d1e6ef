/*
 * Wraps PlayGameServices calls for one leaderboard and the achievements. Initialize only attaches
 * the sign-in success handler and the result handlers; it does not sign in. A Show call made while
 * signed out sets a static pending flag and starts sign-in. AuthenticationComplete then serves one
 * pending request, and AuthenticationFailed clears them all. Scores are sent only when signed in,
 * and achievement results are mapped back to their table index for cLeaderboards.
 */
using UnityEngine;
using System.Collections.Generic;

public class cGameServiceGoogle : MonoBehaviour 
{
	const string c_googlePlayLeaderboardId = "YOUR_LEADERBOARD_ID";

	static  bool    autoOpenLeaderboard = false;
	static  bool 	autoOpenAchievements = false;
	/// <summary>
	/// This flag is public so other code can ask for an achievement check after the next successful
	/// sign-in. It is consumed only when neither overlay is pending.
	/// </summary>
	public 	static  bool    autoCheckForAchievements;

    //----------------
    // Initialize
    //----------------
    public void Initialize() 
	{
		// Initialize should run before Authenticate or any Show call, or the completion event will
		// not be seen.
		GPGManager.authenticationSucceededEvent		+= AuthenticationComplete;

		GPGManager.submitScoreFailedEvent			+= submitScoreFailedEvent;
		GPGManager.submitScoreSucceededEvent		+= submitScoreSucceededEvent;
		
		GPGManager.unlockAchievementFailedEvent		+= unlockAchievementFailedEvent;
		GPGManager.unlockAchievementSucceededEvent	+= unlockAchievementSucceededEvent;
	}

    public void Authenticate()
    {
		// Already being signed in skips the request, so repeated calls start no extra sign-in.
		if(!PlayGameServices.isSignedIn())
		{
			PlayGameServices.authenticate();
		}
    }

    public void AuthenticationComplete( string resp )
    {
	    // handle events that have been queued for authentication
		if ( autoOpenLeaderboard )
		{
			autoOpenLeaderboard = false;
			ShowLeaderboard();	
		}
		else if ( autoOpenAchievements )
		{
			autoOpenAchievements = false;
			ShowAchievements();
		}
		else if ( autoCheckForAchievements )
		{
			autoCheckForAchievements = false;
			cLeaderboards.CheckForAchievements();
		}
	
		// Reported on every successful sign-in, whether or not anything was pending.
		cAnalyticsInterface.GoogleConnected();
    }
    public void AuthenticationFailed()
    {
        // forget about the autoOpen events since we are unable to connect to GPGS
        autoOpenLeaderboard     = false;
        autoOpenAchievements    = false;
        autoCheckForAchievements= false;
    }

	//----------------
	// ShowLeaderboard
	//----------------
	public void ShowLeaderboard() 
	{
		// While signed out, the request is kept in the flag and served by AuthenticationComplete
		// after sign-in.
		if(!PlayGameServices.isSignedIn())
		{
			autoOpenLeaderboard = true;
			Authenticate();
			return;
		}

		cAnalyticsInterface.UIOpen("Leaderboards UI Open");
		
		PlayGameServices.showLeaderboard(c_googlePlayLeaderboardId);
	}
	
	//----------------
	// ShowAchievements
	//----------------
	public void ShowAchievements() 
	{
		if(!PlayGameServices.isSignedIn())
		{
			autoOpenAchievements = true;
			Authenticate();
			return;
		}

		cAnalyticsInterface.UIOpen("Achievements UI Open");
		    	
		PlayGameServices.showAchievements();	
	}
		
	//------------------------------------------------
	// ReportScore
	//------------------------------------------------
	public void ReportScore(int score)
	{
		if(PlayGameServices.isSignedIn())
		{
			// A score reported while signed out is dropped.
			PlayGameServices.submitScore(c_googlePlayLeaderboardId,(long)score,string.Empty);
		}
	}

	//------------------------------------------------
	// submitScoreFailedEvent
	//------------------------------------------------
	void submitScoreFailedEvent( string leaderBoardId , string json )
	{
		
	}

	/// <summary>
	/// Both score result handlers receive their results but ignore them.
	/// </summary>
	void submitScoreSucceededEvent (string leaderBoardId, Dictionary<string,object> info )
	{

	}

	//------------------------------------------------
	// UnlockAchievement
	//------------------------------------------------
	public void UnlockAchievement( int id )
	{
		// Sent without checking sign-in. id must be a valid index into achievementIds.
		PlayGameServices.unlockAchievement(gConstants.achievementIds[id], true);
	}
	
	void unlockAchievementFailedEvent( string achievementId , string error )
    {
        // No id is forwarded, so cLeaderboards cannot tell which achievement failed.
        cLeaderboards.unlockAchievementFailedEvent();
    }
	
	void unlockAchievementSucceededEvent( string achievementId , bool isNew )
	{
		cLeaderboards.unlockAchievementSucceededEvent(getAchievementConstant(achievementId));
	}
	
	int getAchievementConstant(string achievementId)
	{
		// Searches the first 40 entries of achievementIds; an unknown id yields -1.
		for(int i=0;i<40;i++)
		{
			if(achievementId.Equals(gConstants.achievementIds[i]))
			{
				return i;
			}
		}
		
		return -1;
	}
	
	//------------------------------------------------
	// IsSignedIn
	//------------------------------------------------
	public bool IsSignedIn()
	{
		return PlayGameServices.isSignedIn();
	}
	
	//------------------------------------------------
	// LogOut
	//------------------------------------------------
	public void LogOut()
	{
		// Signing out leaves the pending flags as they are.
		PlayGameServices.signOut();
	}
}
