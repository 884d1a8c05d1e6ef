/*
 * Holds the current fairy reward and picks a random one, leaving out potions while the potion
 * video timestamp is recent.
 */
using UnityEngine;

public static class cAdsOnFairy 
{
	public static RewardType currentRewardType;
	
	public static RewardType GetRandomRewardType() 
	{
		int fDrawFrom, tDrawTo;
		fDrawFrom = 1;
		tDrawTo = 6;
		
		double epochTime = cUtils.ConvertFromTimeToUnix(System.DateTime.Now);
		double timePassed = epochTime - cMasterPrefs.Instance.VideoForPotionTimeStamp;
		if(timePassed < 172800d)
		{
			tDrawTo = 5;
		}  //If potion timer has not reached previous, 'Potion' can not be returned randomly .. 
		
		// Random.Range excludes its upper bound, so choice runs from 1 to 5. When the stamp is
		// less than 172800 old, it runs from 1 to 4, which removes the Potions case.
		int choice = Random.Range(fDrawFrom, tDrawTo);
		if (choice == 1) 
		{
			return RewardType.Coins;
		} 
		else if (choice == 2) 
		{
			return RewardType.Bucks;
		} 
		else if (choice == 3) 
		{
			return RewardType.SpinTokens;
		} 
		else if (choice == 4) 
		{
			return RewardType.GoldBars;
		} 
		else if(choice == 5)
		{  
			return RewardType.Potions;
		}
		else 
		{
			return RewardType.Coins;
		}    
	}
}
