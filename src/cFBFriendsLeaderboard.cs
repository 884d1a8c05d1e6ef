/*
 * Posts a score through cFacebook only when publish permission is held; otherwise it just requests
 * the permission and that score is not posted. Results are only logged.
 */
using Facebook.Unity;

public class cFBFriendsLeaderboard : Singleton<cFBFriendsLeaderboard>
{

	public void PostScore(int score)
	{
		if (Singleton<cFacebook>.Instance.HasPublishPermission())
		{
			Singleton<cFacebook>.Instance.PostScore(score);
		}
		else
		{
			Singleton<cFacebook>.Instance.GetPublishActionsPermission();
		}
	}

	public void PostScoreSuccess(IGraphResult result)
	{	
		UnityEngine.Debug.Log("Post Score Success: \n" + result.RawResult);
	}

	public void PostScoreFailed(string error)
	{
		UnityEngine.Debug.Log("Post Score" + error);
	}
}
