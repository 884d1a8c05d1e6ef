/*
 * Wraps the AGS client calls for leaderboards and achievements behind one MonoBehaviour.
 * Initialize attaches the ready and not-ready handlers and then starts the client. Once the
 * service is ready, the ready handler attaches the score and achievement result handlers and opens
 * any overlay that was asked for earlier. A Show call made before then sets a static pending flag
 * and restarts init instead of opening anything. Scores and achievements are not submitted while
 * the service is not ready, and achievement results are mapped back to their table index for
 * cLeaderboards.
 */
using UnityEngine;

public class cGameServiceAmazon : MonoBehaviour 
{
    /// <summary>
    /// Every score is submitted to this single leaderboard id.
    /// </summary>
    const string c_amazonGameCircleLeaderboardId = "YOUR_LEADERBOARD_ID";

    /// <summary>
    /// The pending-open flags are static, so every instance shares them and they stay set until a
    /// ready event consumes them.
    /// </summary>
    static bool	autoOpenLeaderboard			= false;
	static bool autoOpenAchievements 		= false;

	//----------------
	// Connect
	//----------------
	public void Initialize() 
	{
		// The handlers are attached before ClientInit runs so that the outcome of that first Init
		// reaches them.
		AGSClient.ServiceReadyEvent		+= serviceReadyHandler;
		AGSClient.ServiceNotReadyEvent	+= serviceNotReadyHandler;
		ClientInit ();
	}

	//----------------
	// ClientInit
	//----------------
	private void ClientInit()
	{
		bool enableLogging 			= true;
		bool leaderboardsEnabled 	= true;
		bool achievementsEnabled 	= false;
		
		// The flags are passed positionally: logging, leaderboards, achievements. This runs again
		// from the Show methods and CheckInit whenever the service is not ready.
		AGSClient.Init(enableLogging, leaderboardsEnabled, achievementsEnabled);
	}

    //----------------
    // serviceNotReadyHandler
    //----------------
    void serviceNotReadyHandler(string error)
    {
        // Any failure shows the not-available dialog, and the error text is not used.
        cHudDialogs.ShowLeaderboardNotAvailableDlg();
    }

    //----------------
    // serviceReadyHandler
    //----------------
    void serviceReadyHandler()
	{
		// Result handlers are attached only here, so submissions report back only after a ready
		// event has run.
		AGSLeaderboardsClient.SubmitScoreSucceededEvent 	+= submitScoreSucceeded;
		AGSLeaderboardsClient.SubmitScoreFailedEvent 		+= submitScoreFailed;

		AGSAchievementsClient.UpdateAchievementFailedEvent 		+= updateAchievementsFailed;
		AGSAchievementsClient.UpdateAchievementSucceededEvent 	+= updateAchievementsSucceeded;

		// Only one pending request is served per ready event, and the leaderboard comes first. If
		// both flags are set, the leaderboard opens and autoOpenAchievements stays true until the
		// next ready event.
		if(autoOpenLeaderboard)
		{
			// The flag is cleared first so that a later ready event does not open the overlay
			// again.
			autoOpenLeaderboard = false;
			ShowLeaderboard();	
		}
		else if(autoOpenAchievements)
		{
			autoOpenAchievements = false;
			ShowAchievements();
		}

        cAnalyticsInterface.GameCircleConnected();
    }

	//----------------
	// ShowLeaderboard
	//----------------
	public void ShowLeaderboard() 
	{
        // When the service is not ready, the request is remembered and init is run again (the
        // handlers stay attached from Initialize). The overlay opens later from serviceReadyHandler.
        if (!AGSClient.IsServiceReady())
        {
            autoOpenLeaderboard = true;
            ClientInit();
            return;
        }
		
		// track the HUD open event
		cAnalyticsInterface.UIOpen("Leaderboards UI Open");
		
		AGSLeaderboardsClient.ShowLeaderboardsOverlay();
	}
	
	//----------------
	// ShowAchievements
	//----------------
	public void ShowAchievements() 
	{
        // Deferred the same way as ShowLeaderboard, through autoOpenAchievements.
        if (!AGSClient.IsServiceReady())
        {
            autoOpenAchievements = true;
            ClientInit();
            return;
        }
		
		// track the HUD open event
		cAnalyticsInterface.UIOpen("Achievements UI Open");
		
        AGSAchievementsClient.ShowAchievementsOverlay();
	}

    //------------------------------------------------
    // ReportScore
    //------------------------------------------------
    public void ReportScore( int score )
    {
        // leaderboards
        if (AGSClient.IsServiceReady())
        {
            // A score reported while the service is not ready is dropped rather than queued; the
            // int widens to long without loss.
            AGSLeaderboardsClient.SubmitScore(c_amazonGameCircleLeaderboardId, (long)score);
        }
    }

	/// <summary>
	/// Submission results arrive here and in the next handler but are ignored.
	/// </summary>
	private void submitScoreFailed( string leaderboardId , string error)
	{
	}
	
	private void submitScoreSucceeded( string leaderboardId )
	{
	}
	
	//------------------------------------------------
	// UnlockAchievement
	//------------------------------------------------
	public void UnlockAchievement( int id )
	{
		if(AGSClient.IsServiceReady())
		{
			// id indexes the achievement id table directly, so it must be in range. A progress of
			// 100 marks the achievement complete.
			AGSAchievementsClient.UpdateAchievementProgress ( gConstants.achievementIdIOS[id], 100.0f );
		}
	}
		
	//------------------------------------------------
	// updateAchievementsFailed
	//------------------------------------------------
	void updateAchievementsFailed( string leaderBoardId, string error )
    {
        // No id is passed on, so cLeaderboards cannot tell which achievement failed.
        cLeaderboards.unlockAchievementFailedEvent();
    }
	
	//------------------------------------------------
	// updateAchievementsSucceeded
	//------------------------------------------------
	void updateAchievementsSucceeded( string id )
	{
		cLeaderboards.unlockAchievementSucceededEvent(getAchievementConstant(id));
	}

	//------------------------------------------------
	// getAchievementConstant
	//------------------------------------------------
	int getAchievementConstant(string achievementId)
	{
		// Linear search over the first 40 table entries. An id found at slot 3 returns 3; an
		// unknown id returns -1, and that value is passed to cLeaderboards unchanged.
		for(int i=0;i<40;i++)
		{
			if(achievementId.Equals(gConstants.achievementIdIOS[i]))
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
		return AGSClient.IsServiceReady();
	}

    public void CheckInit()
    {
        // Init is restarted only when the service is not ready. Unlike the Show methods, nothing
        // is queued, so readiness only runs the ready handler.
        if (!AGSClient.IsServiceReady())
        {
            ClientInit();
        }
    }
}
