using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
public class pUIMainHudReferences : MonoBehaviour
{
    public List<GameObject> defaultDeactivationList;
	public UILabel coinText;
	public UILabel regenText;
	public GameObject plateGlow;
	public GameObject counter_Glow;
	public GameObject limiter1;
	public GameObject limiter2;
	public GameObject limiter3;
	public GameObject limiter4;
	public GameObject limiter5;
	public GameObject plusOne;
	public GameObject plusOneMax;
	public UIFilledSprite xpFill;
	public UILabel levelText;
	public GameObject karmaFill0Obj;
	public GameObject karmaFill1Obj;
	public GameObject karmaFill2Obj;
	public GameObject karmaFill3Obj;
	public GameObject karmaFill3BG;
	public GameObject karmaBg;
	public GameObject karmaNeon;
	public eKarmaBlink karmaBlink;
	
	public GameObject menuMegaspinSaleBanner;
	
	public UIPanel panel;

	public GameObject devBtnSpawner;
	public GameObject devBtnEditor;
	
	public GameObject tapHere;
	
	public GameObject ZombieWarning;

	public GameObject upgradeInprogressAnim;
	
	public UILabel score;

	public GameObject scoreCrown;
	
	public GameObject karmaPotionBtn;
	public UILabel karmaPotionCount;
	public GameObject karmaPotionBtnCount;
	public GameObject karmaPotionBtnCountParent;
	public GameObject karmaPotionBtnFreeTries;
	
	public GameObject nextPrizeAnchor;
	public GameObject nextPrize2D;
	public UIFilledSprite prizeDropperFill;
	public GameObject giftBox;
	public GameObject prizeBarGlow;
	public UISprite type_img;
	public GameObject disabled_state;

	public GameObject karmaBtn;
	
	public UILabel typeName;
	public GameObject superLabel;
	
	public GameObject freeCoinsBtn;
	
	public GameObject tutorialArrow;
	public GameObject tutorialArrowMenu;
	public GameObject tutorialArrowKarma;
	
	public GameObject questCounterParent;
	public UILabel questCounterLabel;
	
	public GameObject SpinTokenCounter;
	
	public eBumperSaleOffer bumberSaleOffer;
	public eSpecialSaleOffer specialSaleOffer;

	public UISprite specialOfferBtnSprite;
	public GameObject HammerSound;
	public GameObject questTutorialArrow;
	public GameObject KarmaUsageTutorialArrow;
    public GameObject eventPrizeBtn;
    public GameObject eventOfferBtn;

    public GameObject starterPackBtn;
	public UILabel starterPackTimer;
	
	public GameObject flyingBox;
	public GameObject flyingBoxImage;

    public GameObject rateUsFairy;

	// Tournament Score Label
	public UILabel tournamentScore;
}
