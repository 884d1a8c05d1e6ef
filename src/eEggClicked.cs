/*
 * On click, plays a buzz and passes this egg's index to cBreakEggs for its reward.
 */
using UnityEngine;

public class eEggClicked : MonoBehaviour {

	public int index;
	void OnClick()
	{
		cAudio.PlaySound (cAudio.Sound.limiterBuzz);
		cBreakEggs.GiveEggsReward (index);
	}
}
