using UnityEngine;

/// <summary>
/// Holds the quest screen's dialogs (the "not enough" dialogs of the quest cells, the island
/// and jungle dialogs), their blocker and the cell reveal effect, under "quest_dialogs_references".
/// </summary>
public class pQuestDialogReferences : MonoBehaviour
{
	public GameObject blocker;
	public GameObject cellRevealEffect;

	public GameObject prizesDialog;
	public UISprite prize_img;
	public GameObject[] stars;
	public GameObject upgradesDialog;
	public UISprite chip_img;
	public UILabel upgradeName;
	public eDialogPrizeClick upgradeNowClickScript;
	public UILabel count;

	public GameObject CoinDialog;
	public UILabel countCoins;
	public GameObject bucksDialog;
	public UILabel countBucks;
	public GameObject goldBarsDialog;
	public UILabel countGoldBars;
	public GameObject diamondDialog;
	public UILabel countDiamonds;
	public GameObject wheelDialog;
	public GameObject slotDialog;
	public GameObject PotionDialog;

	public GameObject jungleUnlockedDialog;
	public GameObject lockedIslandDialog;
	public GameObject jungleLockedDialog;
}
