/*
 * Shows the reward text for a fairy ad offer, drawing a new random reward type each time the
 * dialog becomes active.
 */
using UnityEngine;

public class cAdsConfirmationDlg : MonoBehaviour 
{

	public UILabel RewardText;
	public UISprite IconLeft;
	public UISprite IconRight;
	
	void OnEnable()
	{
		// The draw goes into the shared static field, which SetRewardText then reads to pick the
		// label.
		cAdsOnFairy.currentRewardType = cAdsOnFairy.GetRandomRewardType();
		SetRewardText();
	}
	
	/// <summary>
	/// A reward type with no matching branch leaves the label's previous text in place.
	/// </summary>
	void SetRewardText() 
	{
		if (cAdsOnFairy.currentRewardType == RewardType.Bucks) 
		{
			RewardText.text = "the fairy bonus : 2 Party Bucks";
		} 
		else if (cAdsOnFairy.currentRewardType == RewardType.Coins) 
		{
			RewardText.text = "the fairy bonus : 20 Coins";
		} 
		else if (cAdsOnFairy.currentRewardType == RewardType.GoldBars) 
		{
			RewardText.text = "the fairy bonus : 15 Gold Bars";
		} 
		else if (cAdsOnFairy.currentRewardType == RewardType.SpinTokens) 
		{
			RewardText.text = "the fairy bonus : 1 Spin Token";
		} 
		else if (cAdsOnFairy.currentRewardType == RewardType.Potions) 
		{
			RewardText.text = "the fairy bonus : 1 Potion";
		}
	}
	
}
