using UnityEngine;

/// <summary>
/// The slot machine's star trail: after a win it flies to the counter of the won currency, and
/// when it lands that counter pulses and the labels show the new stock.
/// </summary>
public class eStarsTrail : MonoBehaviour
{
	public float duration = 1.0f;

	cSlot.PrizeType awardType;
	Vector3 home;

	void Awake()
	{
		home = transform.localPosition;
	}

	public void SetWinAwardType(cSlot.PrizeType type)
	{
		awardType = type;
	}

	public void PlayStarAnim()
	{
		CancelInvoke("StarsLanded");
		NGUITools.SetActive(gameObject, true);
		transform.localPosition = home;
		// The trail flies from its place by the win boxes to the counter, in its parent's space.
		TweenPosition tween = GetComponent<TweenPosition>();
		tween.from = home;
		tween.to = home + TargetLabel().transform.position - transform.position;
		tween.duration = duration;
		tween.Reset();
		tween.Play(true);
		Invoke("StarsLanded", duration);
	}

	UILabel TargetLabel()
	{
		switch (awardType)
		{
		case cSlot.PrizeType.bucks: return cSlot.slotRefs.lblBucks;
		case cSlot.PrizeType.goldbars: return cSlot.slotRefs.lblGoldBars;
		case cSlot.PrizeType.potions: return cSlot.slotRefs.lblPotion;
		case cSlot.PrizeType.spinTokens: return cSlot.slotRefs.lblTokens;
		case cSlot.PrizeType.diamonds: return cSlot.slotRefs.lblDiamonds;
		default: return cSlot.slotRefs.lblCoins;
		}
	}

	void StarsLanded()
	{
		NGUITools.SetActive(gameObject, false);
		cSlot.PlayLabelAddAnim();
		cSlot.RefreshLabels();
	}
}
