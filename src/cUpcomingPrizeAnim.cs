/*
 * Cycles a sprite through random prize images with growing delays, then shows the chosen prize,
 * plays the end tween and notifies a receiver by SendMessage with the given method name. Start
 * must run first, because ChangeToRandom uses the sprite it caches.
 */
using UnityEngine;
using System;

public class cUpcomingPrizeAnim : MonoBehaviour 
{
	private UISprite spriteObj = null;
	public TweenScale endAnim = null;

	public float initialDelay = 0.1f;
	private int totalRuns = 10;

	public float DelayDecFactor = 0.1f;
	private int currentRun = 0;
	string PrizeChangeAnimCB;
	GameObject cbRecvr;
	string nextPrizeSprite;
	
	void Start () 
	{
		spriteObj = GetComponent<UISprite>();
	}
	
	public void PlayAnim (string nextPrizeSprite_, GameObject cbRecvr_ , string cb)
	{
		cbRecvr = cbRecvr_;
		PrizeChangeAnimCB = cb;
		
		currentRun = 0;
		Invoke("ChangeToRandom", initialDelay);
		nextPrizeSprite = nextPrizeSprite_;
	}
	
	void ChangeToRandom ()
	{
		if(currentRun < totalRuns)
		{
			int rand_PrizeId = UnityEngine.Random.Range(1, 11);
			int rand_PrizeColor = UnityEngine.Random.Range(0, 3);
			spriteObj.spriteName = cQuestCard.GetPrizeSpriteName(cMasterPrefs.Instance.TableId, rand_PrizeId,rand_PrizeColor);
			spriteObj.MakePixelPerfect();
			cAudio.PlaySound( cAudio.Sound.upcomingPrizeStart );
			// With the defaults, the ten swaps are spaced 0.1, 0.1, 0.2 and so on up to 0.9
			// seconds apart. A final call 1.0 seconds later then schedules AnimComplete 0.9
			// seconds after that.
			Invoke("ChangeToRandom", initialDelay + DelayDecFactor * currentRun);
			currentRun++;
		}
		else
		{
			Invoke("AnimComplete", initialDelay + DelayDecFactor * (currentRun-2));
		}
	}
	
	public void StopAnim()
	{
		currentRun = 0;
		// Cancelling both pending calls also keeps the receiver's callback from firing.
		CancelInvoke("ChangeToRandom");
		CancelInvoke("AnimComplete");
	}
	
	void AnimComplete ()
	{
		cAudio.PlaySound( cAudio.Sound.upcomingPrizeEnd );
		
		spriteObj.spriteName = nextPrizeSprite;
		endAnim.Reset();
		endAnim.enabled = true;
		currentRun = 0;
		
		
		cbRecvr.SendMessage(PrizeChangeAnimCB);
	}
	
}
