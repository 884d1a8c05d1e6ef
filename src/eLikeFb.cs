#if true

using UnityEngine;

public class eLikeFb : MonoBehaviour {
	
	void OnClick(){
		cMasterPrefs.Instance.UserLikedUsOnFb = true;
	
		Application.OpenURL( gSimulation.fbLikePageUrl );
		cLeaderboards.ValidateFacebookAchievement();
	    cMainMenu.UpdateBottomBanner();
	}
}
#endif
