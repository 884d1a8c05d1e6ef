/*
 * Runs a short slot-machine style reveal over a set of prize objects. Each step shows one entry of
 * prizeArray at random. It then grants the prize matching the last index shown and shows okBtn.
 * Enabling the object starts the sequence through PlayAnim. ChangeToRandom then schedules itself
 * with Invoke until totalRuns steps have passed, and after that it schedules AnimComplete.
 * StopAnim cancels both pending invokes and resets the step counter.
 */
using UnityEngine;

public class HiddenBoxPrizeAnimation : MonoBehaviour {

	public float initialDelay = 0.1f;
	public float DelayDecFactor = 0.05f;
	UISprite spriteObj;
	int currentRun;
	/// <summary>
	/// Number of random switches shown before the reward is scheduled.
	/// </summary>
	int totalRuns = 7;
	public GameObject[] prizeArray;
	public GameObject okBtn;
	private string PrizeChangeAnimCB;
	private GameObject cbRecvr;
	private int nextPrizeIndex;
	/// <summary>
	/// AnimComplete compares these ordinal values, 0 to 4, with nextPrizeIndex, which comes from
	/// GetRandomIndex in the same range.
	/// </summary>
	private enum prizeTypes{
		Coins_100,
		Bucks_20,
		Token_10,
		Potions_3,
		Goldbars_100
	}
	void OnEnable()
	{
		 
		Debug.Log ("**** Enabled");
		PlayAnim (GetRandomIndex (), this.gameObject, "PrizeChangeAnimCB");
	}
	public void PlayAnim (int  nextPrizeIndex_,
		GameObject cbRecvr_,
		string cb) {
		Debug.Log ("**** Play Anim");
		cbRecvr = cbRecvr_ ;
		PrizeChangeAnimCB = cb ;

		currentRun = 0;
		Invoke ("ChangeToRandom", initialDelay);
		nextPrizeIndex = nextPrizeIndex_;
	}

	void ChangeToRandom(){
		Debug.Log ("Change to Random");
		if ( currentRun < totalRuns  ) {
			nextPrizeIndex = GetRandomIndex ();
			for (int i = 0; i < prizeArray.Length; i++) {
				NGUITools.SetActive (prizeArray [i], false);
			}
			NGUITools.SetActive (prizeArray [nextPrizeIndex], true);
			cAudio.PlaySound (cAudio.Sound.upcomingPrizeStart);
			// Each step waits a little longer than the last: 0.1s, 0.1s, 0.15s, 0.2s, and so on up
			// to 0.4s on the seventh run with the default values.
			Invoke ("ChangeToRandom", initialDelay + DelayDecFactor * currentRun);
			currentRun ++;
		} else {
			// Once currentRun reaches 7, the final pause is 0.1 + 0.05 * 5 = 0.35s before the
			// reward.
			Invoke ("AnimComplete", initialDelay + DelayDecFactor * (currentRun - 2));
		}
	}

	public void StopAnim(){
		currentRun = 0;
		CancelInvoke ("ChangeToRandom");
		CancelInvoke ("AnimComplete");
	}
	void AnimComplete()
	{
		Debug.Log ("AnimComplete");
		cAudio.PlaySound (cAudio.Sound.upcomingPrizeEnd);
		if (nextPrizeIndex == (int)prizeTypes.Coins_100) {
			cData.AddCoins (100);
		} else if (nextPrizeIndex == (int)prizeTypes.Goldbars_100) {
			cData.AddGoldbars (100);
		} else if (nextPrizeIndex == (int)prizeTypes.Potions_3) {
			cData.AddPotions (3);
		}  else if (nextPrizeIndex == (int)prizeTypes.Token_10) {
			cData.AddSpinTokens (10);
		} else if (nextPrizeIndex == (int)prizeTypes.Bucks_20) {
			cData.AddDollars (20);
		}
		NGUITools.SetActive (okBtn, true);
		currentRun = 0;
	}
	int GetRandomIndex(){
		// The integer overload excludes the upper bound, so this yields 0 to 4 and prizeArray
		// needs at least five entries.
		return Random.Range (0, 5);
	}
}
