/*
 * Turns a shop button click into one cShop purchase call, chosen by the inspector-set item type
 * and then by the exact amount. An amount with no matching branch does nothing. Most calls pass
 * isSale, but 50 coins, 10 bucks, 4 potions and 1 potion call methods that take no sale flag.
 */
using UnityEngine;

public class eBuyShopItem : MonoBehaviour {
	
	public enum ItemTypes {
		coins,
		bucks,
		potions,
		GoldBars,
		tokens
	}
	
	/// <summary>
	/// Must equal one of the amounts tested in OnClick; for example, a coins button with 600 buys
	/// nothing.
	/// </summary>
	public int amount;
	public ItemTypes itemType;
	/// <summary>
	/// Hidden from the inspector and false by default, so a button passes false unless code sets
	/// it.
	/// </summary>
	[HideInInspector]
	public bool isSale = false;
	
	void OnClick (){
		if (itemType == ItemTypes.coins) {
			if (amount == 1500) {
				cShop.Buy1500Coins(isSale);
			} else if (amount == 650) {
				cShop.Buy650Coins(isSale);
			} else if (amount == 300) {
				cShop.Buy300Coins(isSale);
			} else if (amount == 50) {
				cShop.Buy50Coins ();
			} else if (amount == 4000) {
				cShop.Buy4000Coins(isSale);
			}
		}
		else if (itemType == ItemTypes.bucks) {
			if (amount == 10) {
				cShop.Buy10Bucks ();
			} else if (amount == 30) {
				cShop.Buy30Bucks(isSale);
			} else if (amount == 75) {
				cShop.Buy75Bucks(isSale);
			} else if (amount == 200) {
				cShop.Buy200Bucks(isSale);
			}
		}
		else if (itemType == ItemTypes.tokens) {
			if (amount == 15) {
				cShop.Buy15Tokens(isSale);
			} 
			else if (amount == 35) {
				cShop.Buy35Tokens(isSale);
			} else if (amount == 100) {
				cShop.Buy100Tokens(isSale);
			} 
		}
		else if (itemType == ItemTypes.potions) {
			if (amount == 15) {
				cShop.Buy15Potions(isSale);
			} else if (amount == 4) {
				cShop.Buy4Potions ();
			} else if (amount == 1) {
				cShop.Buy1Potions ();
			}
		}
		else if (itemType == ItemTypes.GoldBars) {
			if (amount == 200) {
				cShop.Buy200GoldeBars(isSale);
			} else if (amount == 500) {
				cShop.Buy500GoldeBars(isSale);
			} else if (amount == 1200) {
				cShop.Buy1200GoldeBars(isSale);
			}
		}
		else{
			// Reached only when itemType holds a value outside the five named ones.
			DebugUtility.Debug.LogError("InvalidItemType: need to set the type on button from Inspector");
		}
		
		
	}
	
}
