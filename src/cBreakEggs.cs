using UnityEngine;

/// <summary>
/// The break-eggs event reward: each egg hides a prize, the player breaks any two, and each
/// broken egg awards its prize. The eggs come from the dialog's pEventRefs, matched by position.
/// </summary>
public static class cBreakEggs {
	const int kEggsToBreak = 2;

	static readonly string[] prizeSpriteNames = { "coins", "bucks", "spin_tokens", "potions", "gold_bars" };
	static readonly int[] prizeAmounts = { 200, 10, 5, 2, 20 };

	static pEventRefs refs;
	static mEventEgg[] eggs = new mEventEgg[0];
	static int brokenCount;

	/// <summary>
	/// Closes every egg, hides the prizes and the OK button, and hides a new prize in each egg.
	/// </summary>
	public static void InitEggs() {
		refs = cHudDialogs.refs.BreakEggsEventRewardsDlg.GetComponent<pEventRefs>();
		brokenCount = 0;
		eggs = new mEventEgg[refs.eggs.Length];
		for (int i = 0; i < eggs.Length; i++) {
			mEventEgg egg = new mEventEgg();
			egg.NormalEgg = refs.eggs[i];
			egg.brokenEgg = refs.brokenEggs[i];
			egg.prizeId = Random.Range(0, prizeAmounts.Length);
			eggs[i] = egg;

			NGUITools.SetActive(egg.NormalEgg, true);
			NGUITools.SetActive(egg.brokenEgg, false);
			NGUITools.SetActive(refs.prizes[i], false);
		}
		NGUITools.SetActive(refs.OkBtn, false);
	}

	/// <summary>
	/// Breaks egg index and awards its prize; an egg already broken, or a third egg, gives nothing.
	/// The OK button shows once two eggs are broken.
	/// </summary>
	public static void GiveEggsReward(int index) {
		if (brokenCount >= kEggsToBreak || eggs[index].isBroken) {
			return;
		}
		mEventEgg egg = eggs[index];
		egg.isBroken = true;
		brokenCount++;

		NGUITools.SetActive(egg.NormalEgg, false);
		NGUITools.SetActive(egg.brokenEgg, true);
		NGUITools.SetActive(refs.prizes[index], true);
		refs.prizeSprites[index].spriteName = prizeSpriteNames[egg.prizeId];
		refs.prizeAmount[index].text = "X" + prizeAmounts[egg.prizeId];

		int amount = prizeAmounts[egg.prizeId];
		switch (egg.prizeId) {
			case 0: cData.AddCoins(amount); break;
			case 1: cData.AddDollars(amount); break;
			case 2: cData.AddSpinTokens(amount); break;
			case 3: cData.AddPotions(amount); break;
			case 4: cData.AddGoldbars(amount); break;
		}

		if (brokenCount == kEggsToBreak) {
			NGUITools.SetActive(refs.OkBtn, true);
		}
	}
}
