#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
public class pUIHudDialogReferences : MonoBehaviour
{
    public GameObject recipeCoin;
	public UILabel chipName;
	
	public GameObject dlgZombieGroup;
	
	public GameObject dlgLevelUpGroup;
	public UILabel lblLevel;
	public UILabel offlineRegen;
	public UILabel regenMax;
	public GameObject reward1Potion;
	public GameObject reward1Coin;
	public GameObject reward1Token;
	public UISprite reward1Chip;
	public GameObject reward2Potion;
	public GameObject reward2Coin;
	public GameObject reward2Token;
	public UISprite reward2Chip;
	
	public GameObject dlgNeedCoinsGroup;
	
	public GameObject welcomeDialogGroup;
	public UILabel earnedCoins;
	public UILabel level;
	public UILabel currentCoins;
	public UILabel xpToNextLevel;	
	public UILabel regenLimit;
	public UILabel bucksWelcomeBack;
	public UILabel goldbarsWelcomeBack;
	public GameObject spin_reward;
	public GameObject spin_no_reward;
	public UILabel spinCountLbl;
    public GameObject dialogBlocker;
	
	public GameObject specialSaleOffer;
	public GameObject bumperSaleOffer;
	
	public GameObject updateDialogGroup;
	public GameObject instantKarmaDialogGroup;
	public GameObject tornadoLockBtn;
	public GameObject tornadoUnLockBtn;
	public UILabel instantKarmaCount;
	public UILabel freeInstantKarmaCount;
	public GameObject instantKarmaFreeTries;
	public GameObject instantKarmaCannonBtn;
	public GameObject instantKarmaShieldBtn;
	public GameObject instantCoinQuakeBtn;
	public GameObject instantTornadoBtn;
	public GameObject instantKarmaDozerBtn;
	public GameObject instantKarmaBuyBtn;
	public GameObject instantKarmaDlgCount;
	
	public GameObject instantKarmaDlgBlocker;
	
	public GameObject instantKarmaPowerLockedDialogGroup;
	
	public GameObject exitGameDlgGroup;
	
	public GameObject needPotionDlgGroup;
	
	public GameObject leaderboardDlgGroup;
	
	public GameObject internetAvailableDlgGroup;
	
	public GameObject freeShopDlgBlocker;
	public GameObject hallOfFameLoginDlgGroup;
	
	public GameObject needKarmaPotionDlgBlocker;
	
	public GameObject menuDlgGroup;
	public pMenuRefs MenuRefs;
	
	public GameObject fbRetriveDlgGroup;
	public UILabel fbRetriveLevel;
	public GameObject fbLoadinglgGroup;
	public UILabel fbError;
	public UILabel fbErrorTitle;
	public GameObject fbDlgOKBtn;
	public GameObject fbDlgLoadingAnim;
	public GameObject retrieveBtn;
	public GameObject specialOfferDlgGroup;
	public GameObject changeUpcomingPrizeDlg;
	public UISprite eventOfferCharacter;
    
    public GameObject EventSaleOffer;
    public GameObject GrantAWishEventRewardDlg;
    public GameObject BreakEggsEventRewardsDlg;
    public GameObject HiddenBoxAndPrizesDlg;
    public GameObject eventWelcomeDlg;
	public GameObject starterPackSaleOffer;
	public UILabel starterPackTimer;

    public GameObject RateUsDlg;
    public GameObject PreRateUsDlg;
    public GameObject FeedbackDlg;
    
    public GameObject AdsConfirmationDlg;

    public GameObject fbConnectDialog;

	public GameObject fbPostScreenshotDlg;
	public UITexture fbPostScreenshotImg;
	public Texture fbPostDlgLevelupImg;
	public Texture fbPostDlgScoreOvertakeImg;
	public UILabel fbPostDlgDescLbl;

	public GameObject tournamentJoiningDialog;
	public GameObject tournamentRewardDialog;
}
