/*
 * Fills in and lays out a quest card dialog for one quest number taken from
 * gEconomy.questCardsList. SetQuestCard is the entry point. It writes the world header, hides
 * unused cells and chooses between reward text and a power-up description. It then picks one of
 * four layout sizes from the cell count and shows the lock overlay when the quest is ahead of
 * saved progress. AnimateReward is a separate path: it shrinks RewardGroup over one second, then a
 * coroutine hides it, refills it from the card at CurrentQuestCard - 1 and bounces it back in.
 * Every path reads the shared progress value cMasterPrefs.Instance.CurrentQuestCard.
 */
using UnityEngine;
using System.Collections;

public class cQuestCardBuilder : MonoBehaviour {

	public UIGrid QuestCardGrid;
	public pQuestCardReferences questCellRefs;
	public UISprite questCardBg;
	public UISprite LockAlphaBg;
	public GameObject questCardDialog;
	public GameObject LockGroup;
	public GameObject RewardGroup;
	public UILabel headerLbl;
	public UILabel rewardLbl;
	public UISprite rewardImage;
	public UILabel powerpLbl;
	
	/// <summary>
	/// Three parallel tables indexed 0 to 3, one entry for each band of up to 3, 6, 9 or 12 cells:
	/// background Y scale, lock group Y and reward group Y. For example, 5 cells selects index 1,
	/// giving height 650, lock group at 260 and reward group at 20.
	/// </summary>
	float[] HEIGHTOFDIALOG = new float[]{450,650,780,920};
	float[] POSITIONYOFLOCKGROUP = new float[]{350,260,170,80};
	float[] POSITIONYOFREWARDGROUP = new float[]{193,20,-110,-265};
	const string kSpinToken		 =	"spin_token";
	const string kCoinIcon 		 =	"img_icon_coin";
	const string kPotion		 =	"Potion";
	/// <summary>
	/// Horizontal step used to centre short rows: one cell shifts the grid right by the full 153,
	/// and two cells shift it by half that, 76.5.
	/// </summary>
	const float  kXCelLength	 =	153.0f;
	public const string kDiamondUnlockedText = "Collect diamonds to proceed in the quests.";
	
	public void SetQuestCard(int currentQuest)
	{
		// The list is indexed by currentQuest directly, while SetHeader and LockQuests treat the
		// same number as a quest number that starts at 1.
		mQuestCard questCard = gEconomy.questCardsList[currentQuest];
		SetHeader(currentQuest);
		SetCells(questCard.questCells);
		SetRewardDetail(questCard);
		
		// Only the smallest band also recentres the grid horizontally. A cell count above 12
		// matches no branch and leaves whatever layout was applied before.
		if(questCard.questCells <= 3)
		{
			SetQuestCardPostions(0);
			SetXQuestCells(questCard.questCells);
		}
		else if(questCard.questCells <= 6)
		{
			SetQuestCardPostions(1);
		}
		else if(questCard.questCells <= 9)
		{
			SetQuestCardPostions(2);
		}
		else if(questCard.questCells <= 12)
		{
			SetQuestCardPostions(3);
		}
		
		// This runs after the layout step so that the dim overlay takes the background's new scale
		// and covers the resized card.
		LockAlphaBg.transform.localScale = questCardBg.transform.localScale;
		LockQuests(currentQuest);
	}
	
	/// <summary>
	/// Adds to the grid's current x instead of setting an absolute value, so the result depends on
	/// where the grid sits when this is called. Three cells leave it unchanged.
	/// </summary>
	void SetXQuestCells(int questCells)
	{
		if(questCells == 1)
		{
			QuestCardGrid.transform.localPosition = new Vector3(QuestCardGrid.transform.localPosition.x + kXCelLength,QuestCardGrid.transform.localPosition.y,QuestCardGrid.transform.localPosition.z);
		}
		else if(questCells == 2)
		{
			QuestCardGrid.transform.localPosition = new Vector3(QuestCardGrid.transform.localPosition.x + 76.5f,QuestCardGrid.transform.localPosition.y,QuestCardGrid.transform.localPosition.z);
		}
	}
	
	/// <summary>
	/// Applies one row of the three layout tables, so index must be 0 to 3.
	/// </summary>
	void SetQuestCardPostions(int index)
	{
		questCardBg.gameObject.transform.localScale = new Vector3(questCardBg.gameObject.transform.localScale.x,HEIGHTOFDIALOG[index],questCardBg.gameObject.transform.localScale.z);
		LockGroup.transform.localPosition = new Vector3(LockGroup.transform.localPosition.x,POSITIONYOFLOCKGROUP[index],LockGroup.transform.localPosition.z);
		RewardGroup.transform.localPosition = new Vector3(RewardGroup.transform.localPosition.x,POSITIONYOFREWARDGROUP[index],RewardGroup.transform.localPosition.z);
	}
	
	/// <summary>
	/// Hides the cells from index cells up to 11 and never re-enables lower ones. cellsList must
	/// hold at least 12 entries. For example, 7 cells hides indices 7 through 11.
	/// </summary>
	void SetCells(int cells)
	{
		for(int i=cells;i<12;i++)
		{
			questCellRefs.cellsList[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// The card is locked only when the quest number is ahead of saved progress; the current quest
	/// and earlier ones show unlocked.
	/// </summary>
	void LockQuests(int CurrentQuest)
	{
		if(CurrentQuest > cMasterPrefs.Instance.CurrentQuestCard)
		{
			LockGroup.SetActive(true);
			LockAlphaBg.gameObject.SetActive(true);
		}
		else
		{
			LockGroup.SetActive(false);
			LockAlphaBg.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// The first three cards show fixed intro text only while progress has not passed them. After
	/// that, ids ending in 0 show a power-up description and ids ending in 1 (other than 1) show
	/// the diamond text. All others show the numeric reward. For example, id 20 describes power-up
	/// 2 and id 21 shows kDiamondUnlockedText. Id 2 falls through to the reward once progress
	/// reaches 3.
	/// </summary>
	void SetRewardDetail(mQuestCard questCard)
	{
		if(questCard.id == 1 && cMasterPrefs.Instance.CurrentQuestCard == 1)
		{
			rewardLbl.gameObject.SetActive(false);
			rewardImage.gameObject.SetActive(false);
			powerpLbl.gameObject.SetActive(true);
			
			powerpLbl.text = "Bank 100 coins to begin the zombie quests.";
		}
		else if(questCard.id == 2 && cMasterPrefs.Instance.CurrentQuestCard <= 2)
		{
			rewardLbl.gameObject.SetActive(false);
			rewardImage.gameObject.SetActive(false);
			powerpLbl.gameObject.SetActive(true);
			
			powerpLbl.text = "Let's go Party. Win once on Party Slot to proceed.";
		}
		else if(questCard.id == 3 && cMasterPrefs.Instance.CurrentQuestCard <= 3)
		{
			rewardLbl.gameObject.SetActive(false);
			rewardImage.gameObject.SetActive(false);
			powerpLbl.gameObject.SetActive(true);
			
			powerpLbl.text = "Collect one Count Olaf before it slips away.";
		}
		else if(questCard.id % 10 == 0)
		{
			rewardLbl.gameObject.SetActive(false);
			rewardImage.gameObject.SetActive(false);
			powerpLbl.gameObject.SetActive(true);
			SetPowerUpDescription(questCard.id);
		}
		else if(questCard.id % 10 == 1 && questCard.id != 1)
		{
			rewardLbl.gameObject.SetActive(false);
			rewardImage.gameObject.SetActive(false);
			powerpLbl.gameObject.SetActive(true);
			powerpLbl.text = kDiamondUnlockedText;
		}
		else
		{
			rewardLbl.gameObject.SetActive(true);
			rewardImage.gameObject.SetActive(true);
			powerpLbl.gameObject.SetActive(false);
			
			SetReward(questCard);
		}
	}
	
	/// <summary>
	/// Uses the tens digit to pick one of seven texts. For index n, the text switches to its
	/// congratulation version once progress reaches 10n+1. For example, id 30 gives index 3 and
	/// switches at progress 31. An id outside 10 to 79 writes nothing and keeps the label's earlier
	/// text.
	/// </summary>
	void SetPowerUpDescription(int questId)
	{
		int poweupIndx = questId / 10;
		if(poweupIndx == 1)
		{
			powerpLbl.text = "Brain attack can unleash brain balls on your table.";
			if(cMasterPrefs.Instance.CurrentQuestCard >= 11)
				powerpLbl.text = "CONGRATULATIONS! \n" + "\t\t" + "Brain Attack can unleash spooky brain balls on your table.";
		}
		else if(poweupIndx == 2)
		{
			powerpLbl.text = "Push the dozer, win big and sober.";
			if(cMasterPrefs.Instance.CurrentQuestCard >= 21)
				powerpLbl.text = "CONGRATULATIONS! \n"+"\t\t\t"+"Your Mega Dozer will extend to the mid of table to push maximum coins.";
		}
		else if(poweupIndx == 3)
		{
			powerpLbl.text = "Don't Let the coins fall off the sides. Bone Shield them.";
			if(cMasterPrefs.Instance.CurrentQuestCard >= 31)
				powerpLbl.text = "CONGRATULATIONS! \n"+"\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t"+"Bone Shield can now summon a shield with a dozer moving up and forth.";
		}
		else if(poweupIndx == 4)
		{
			powerpLbl.text = "Its raining coins and brains on your table.";
			if(cMasterPrefs.Instance.CurrentQuestCard >= 41)
				powerpLbl.text = "CONGRATULATIONS!\n "+"\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t"+"You can now have brain balls and coins throwed on your table.";
		}
		else if(poweupIndx == 5)
		{
			powerpLbl.text = "You got walls on sides and a dozer reaching out the table. Bank more coins.";
			if(cMasterPrefs.Instance.CurrentQuestCard >= 51)
				powerpLbl.text = "CONGRATULATIONS! \n"+"\t\t\t"+"Super Mega Dozer will extend to the mid of table, creates a portal along the sides.";
		}
		else if(poweupIndx == 6)
		{
			powerpLbl.text = "A shield with a moving dozer. Cool Combo.";
			if(cMasterPrefs.Instance.CurrentQuestCard >= 61)
				powerpLbl.text = "CONGRATULATIONS!\n"+"\t\t\t"+" Now you can bone shield your coins and have brain balls on your table.";
		}
		else if(poweupIndx == 7)
		{
			powerpLbl.text = "A Devil storm is coming.";
			if(cMasterPrefs.Instance.CurrentQuestCard >= 71)
				powerpLbl.text = "CONGRATULATIONS! \nA Dust Devil will blow-bank your coins.";
		}
	}
	
	void SetReward(mQuestCard questCard)
	{
		// The label reads "Reward" by default and changes to "You Won" for cards whose id is below
		// current progress.
		rewardLbl.text = "Reward :         " + questCard.rewardQuantity.ToString();
		if(questCard.id < cMasterPrefs.Instance.CurrentQuestCard)
		{
			rewardLbl.text = "You Won :       " + questCard.rewardQuantity.ToString();
		}
		
		// A reward type other than these three keeps the sprite name set earlier.
		if(questCard.rewardType == QuestRewardTypes.Coins)
		{
			rewardImage.spriteName = kCoinIcon;
		}
		else if(questCard.rewardType == QuestRewardTypes.Potion)
		{
			rewardImage.spriteName = kPotion;
		}
		else if(questCard.rewardType == QuestRewardTypes.Token)
		{
			rewardImage.spriteName = kSpinToken;
		}
		// Resizes the sprite to its source pixel size after the sprite swap, because the three
		// icons can differ in size.
		rewardImage.MakePixelPerfect();
	}
	
	public void AnimateReward()
	{
		// (P - 1) % 10 < 2 means progress P ends in 1 or 2, and the extra check applies it only
		// past card 3. For example, P = 21 skips the animation and only rewrites the power-up
		// label via SetPowerUpDescription(21): tens digit 2, and progress is at least 21, so the
		// Mega Dozer congratulation appears. P = 22 returns without any change.
		if(((cMasterPrefs.Instance.CurrentQuestCard - 1) % 10) < 2 && cMasterPrefs.Instance.CurrentQuestCard > 3)
		{
			if((cMasterPrefs.Instance.CurrentQuestCard - 1) % 10 == 0)
			{
				SetPowerUpDescription(cMasterPrefs.Instance.CurrentQuestCard);
			}
			return;
		}
		TweenScale tt = RewardGroup.GetComponent<TweenScale>();
		// Reset rewinds the tween before it is retargeted, so each call starts again from full
		// size. The 1 s linear shrink matches the one-second wait in WaitAndRemove.
		tt.Reset();
		tt.to = new Vector3(0, 0, 0);
		tt.style = UITweener.Style.Once;
		tt.from = new Vector3(1, 1, 1);
		tt.method = UITweener.Method.Linear;
		tt.duration = 1.0f;
		tt.Play(true);
		StartCoroutine(WaitAndRemove());
	}
	
	IEnumerator WaitAndRemove()
	{
		// This wait equals the shrink duration, so the group is hidden just as its scale reaches
		// zero, and the refill happens while it is invisible.
		yield return new WaitForSeconds(1.0f);
		RewardGroup.SetActive(false);
		WaitAndAdd();
	}
	
	void WaitAndAdd()
	{
		RewardGroup.SetActive(true);
		mQuestCard questCard = gEconomy.questCardsList[cMasterPrefs.Instance.CurrentQuestCard - 1];
		// Up to card 4, the numeric reward view is forced, which skips the intro texts in
		// SetRewardDetail. Later cards go through SetRewardDetail's branch order.
		if(cMasterPrefs.Instance.CurrentQuestCard <= 4)
		{
			rewardLbl.gameObject.SetActive(true);
			rewardImage.gameObject.SetActive(true);
			powerpLbl.gameObject.SetActive(false);
			
			SetReward(questCard);
		}
		else
		{
			SetRewardDetail(questCard);
		}
		// Grows the refilled group from zero back to full size with a bounce over 1.5 s.
		TweenScale tt = RewardGroup.GetComponent<TweenScale>();
		tt.Reset();
		tt.style = UITweener.Style.Once;
		tt.to = new Vector3(1, 1, 1);
		tt.from = new Vector3(0,0,0);
		tt.method = UITweener.Method.BounceIn;
		tt.duration = 1.5f;
		tt.Play(true);
	}
	
	void SetQuestNumberHeader(int currentQuest)
	{
		// Both header writers return silently when no header label is assigned.
		if(headerLbl == null) return;
		headerLbl.text = currentQuest.ToString();
	}

	void SetHeader(int currentQuest)
	{
		if(headerLbl == null) return;
		// Worked example: quest 23 gives world 2 and index 3, so "BONE SHIELD [ 3/10 ]". Quest 20
		// gives world 1 and index 0, which becomes 10, so "MEGA DOZER [ 10/10 ]". Quest 71 and
		// above clears the text.
		int worldIndex = (currentQuest - 1) / 10;
		int index = currentQuest % 10;
		
		if(index == 0)
		{
			index = 10;
		}
		
		if(worldIndex == 0)
		{
			headerLbl.text =  "BRAIN ATTACK [ " + index + "/10 ]";
			headerLbl.gameObject.transform.localScale = new Vector3(26, 26, 0);
		}
		else if(worldIndex == 1)
		{
			headerLbl.text =  "MEGA DOZER [ " + index + "/10 ]";
			headerLbl.gameObject.transform.localScale = new Vector3(26, 26, 0);
		}
		else if(worldIndex == 2)
		{
			headerLbl.text =  "BONE SHIELD [ " + index + "/10 ]";
			headerLbl.gameObject.transform.localScale = new Vector3(26, 26, 0);
		}
		else if(worldIndex == 3)
		{
			headerLbl.text =  "SUPER BRAIN ATTACK [ " + index + "/10 ]";
			// The three SUPER titles get scale 20, and all other titles get 26.
			headerLbl.gameObject.transform.localScale = new Vector3(20, 20, 0);
		}
		else if(worldIndex == 4)
		{
			headerLbl.text =  "SUPER MEGA DOZER [ " + index + "/10 ]";
			headerLbl.gameObject.transform.localScale = new Vector3(20, 20, 0);
		}
		else if(worldIndex == 5)
		{
			headerLbl.text =  "SUPER BONE SHIELD [ " + index + "/10 ]";
			headerLbl.gameObject.transform.localScale = new Vector3(20, 20, 0);
		}
		else if(worldIndex == 6)
		{
			headerLbl.text =  "DUST DEVIL [ " + index + "/10 ]";
			headerLbl.gameObject.transform.localScale = new Vector3(26, 26, 0);
		}
		else
		{
			headerLbl.text =  string.Empty;
		}
		// With encoding off, the NGUI label shows the square brackets in "[ 3/10 ]" literally
		// instead of parsing them as markup.
		headerLbl.supportEncoding = false;
	}
}
