using UnityEngine;

/// <summary>
/// One reel of the slot machine. Its sprite shows the symbol on the pay line; while spinning it
/// steps through the reel's strip, then stops on a random symbol. When the last reel stops, the
/// rolling sound ends and the machine pays.
/// </summary>
public class eRotateReel : MonoBehaviour
{
	// Seconds between two symbols while the reel turns.
	const float kStepTime = 0.05f;

	static int reelsSpinning = 0;

	UISprite symbol;
	int position;
	bool spinning;
	float startTime;
	float stopTime;
	float nextStepTime;

	int ReelIndex()
	{
		return System.Array.IndexOf(cSlot.slotRefs.reels, gameObject);
	}

	string[] Strip()
	{
		return cSlot.reelsList[ReelIndex()];
	}

	public void SetStartSprites()
	{
		symbol = GetComponent<UISprite>();
		reelsSpinning = 0;
		spinning = false;
		position = 0;
		symbol.spriteName = Strip()[position];
	}

	public void StartSpin(float spinTime, float startDelay)
	{
		startTime = Time.time + startDelay;
		stopTime = startTime + spinTime;
		nextStepTime = startTime;
		spinning = true;
		reelsSpinning++;
	}

	void Update()
	{
		if (!spinning || Time.time < nextStepTime)
			return;
		string[] strip = Strip();
		if (Time.time >= stopTime)
		{
			position = Random.Range(0, strip.Length);
			symbol.spriteName = strip[position];
			spinning = false;
			Stopped();
			return;
		}
		position = (position + 1) % strip.Length;
		symbol.spriteName = strip[position];
		nextStepTime = Time.time + kStepTime;
	}

	void Stopped()
	{
		int index = ReelIndex();
		if (index == 0) cSlot.prizeSlot1 = gameObject;
		else if (index == 1) cSlot.prizeSlot2 = gameObject;
		else cSlot.prizeSlot3 = gameObject;

		reelsSpinning--;
		if (reelsSpinning == 0)
		{
			NGUITools.SetActive(cAudio.references.ReelRolling, false);
			cSlot.GiveSpinReward();
		}
	}
}
