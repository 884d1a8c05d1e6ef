using UnityEngine;

/// <summary>
/// The grand wheel's reward trail: shows what was won (icon or prize picture, and the count) for
/// a moment, then hands control back to the wheel.
/// </summary>
public class eStarsTrailWheel : MonoBehaviour
{
	public enum PrizeType
	{
		Coins,
		Bucks,
		Goldbars,
		Diamonds,
		Prize
	}

	public UILabel countLabel;
	public UISprite prizeSprite;
	public float duration = 1.5f;

	public void PlayTrailAnim(string count, PrizeType type, string spriteName)
	{
		CancelInvoke("TrailFinished");
		countLabel.text = count;
		switch (type)
		{
		case PrizeType.Coins: prizeSprite.spriteName = "Icon_coin_small"; break;
		case PrizeType.Bucks: prizeSprite.spriteName = "Icon_buck_small"; break;
		case PrizeType.Goldbars: prizeSprite.spriteName = "Icon_goldBar_Small"; break;
		case PrizeType.Diamonds: prizeSprite.spriteName = "Icon_diamond_small"; break;
		default: prizeSprite.spriteName = spriteName; break;
		}
		prizeSprite.MakePixelPerfect();
		NGUITools.SetActive(gameObject, true);
		Invoke("TrailFinished", duration);
	}

	void TrailFinished()
	{
		NGUITools.SetActive(gameObject, false);
		cWheel.AwardAnimComplete();
	}
}
