/*
 * Drives the dialog that changes the next bar prize. Show sets the free or normal button by
 * tutorial state, offers the quest prize at the bottom when cPool has one, and refreshes the top
 * area. UpdateTopUIWidgets either sets the top sprite at once or starts cUpcomingPrizeAnim, which
 * calls PrizeChangeAnimCB back by name when it ends. Paying 3 Dollars changes the prize at random,
 * and paying GetPrice swaps in the quest prize. A shortage opens the not-enough dialog, whose shop
 * tab BuyMoreClicked then opens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cuUpcomingPrize : MonoBehaviour 
{
	const string NOT_ENOUGH_GOLDBARS = "NOT ENOUGH GOLD BARS";
	const string NOT_ENOUGH_BUCKS = "NEED MORE PARTY BUCKS";

	public UILabel usersGoldBars = null;
	public UILabel usersBucks = null;

	public GameObject getQuestPrizeDescription = null;
	
	public GameObject topQuestPrizeWidParent = null;
	public GameObject topNonQuestPrizeWidParent = null;
	public GameObject topNonQuestPrizeBuyBtn = null;
	public UISprite topQuestPrizeSprite = null;
	public UISprite topNonQuestPrizeSprite = null;
	//NotEnoughDialog
	public UISprite needMoreDlgItemSprite = null;
	public UILabel needMoreDlgTitleLabel = null; 

	public GameObject nextQuestPrizeBottom = null;
	public UILabel reqGoldBar = null;


	public GameObject buyBtnGoldBarE = null;
	public GameObject buyBtnGoldBarD = null;
	public GameObject prizeBox;
	public GameObject prize;
	public GameObject QuestIcon;
	public GameObject Arrow;
	public GameObject FreeBtn;
	public GameObject normalBtn;
	public GameObject boxPrefab;
	public GameObject notEnoughDlg;
	public UILabel  requiredLabel;
	public GameObject noMoreLeftLabelBottom;
	public GameObject alreadyQuestPrizelbl;
	public GameObject giftBox;
	GameObject questBox;
	/// <summary>
	/// Set by ShowNotEnoughDlg and read by BuyMoreClicked. It stays none until a shortage has been
	/// shown.
	/// </summary>
	ShopCameraSnapTabs shopTabToOpen = ShopCameraSnapTabs.none;

	public void Show()
	{
		UpdateUI();

		// While the tutorial step is pending, the free button replaces the normal one.
		if ( cTutorialData.ShouldShowTutorial(TutorialSteps.tStepUpcomingPrizeChange) )
		{	NGUITools.SetActive( normalBtn, false);
			NGUITools.SetActive( FreeBtn, true);
		}
		else
		{	NGUITools.SetActive( normalBtn , true);
			NGUITools.SetActive( FreeBtn, false);
		}
			
		NGUITools.SetActive(nextQuestPrizeBottom, false);
		prize.transform.localPosition = new Vector3( -149 , 90 , 0);


		bool avail = cPool.IsNeededPrizeAvailable();

		if (avail == true)
		{
			int req = GetPrice();
			// Prices under 10 get the same layout as having no quest prize available.
			if ( req < 10 )
				ShowPurchasedDisabledWidgets();
			else
				ShowPurchasedEnabledWidgets(req);
		}
		else
		{
			ShowPurchasedDisabledWidgets();
		}

		// Without animation this runs PrizeChangeAnimCB at once, so the top area is set as soon as
		// the dialog opens.
		UpdateTopUIWidgets(false);
		cAnalyticsInterface.PlayAreaNextPrizeOpen();
	}
	
	void ChangeBottomBuyBtnsToDisabled()
	{
		NGUITools.SetActive( buyBtnGoldBarE, false);
		NGUITools.SetActive( buyBtnGoldBarD, true);

	}
	
	//Called from Outside
	public void UpdateTopUIWidgets(bool withAnimation)
	{
		//is animation necessary
		//yes, for top bar, no for quest prize window
		
		usersGoldBars.text = cMasterPrefs.Instance.GoldBars.ToString(); 
		usersBucks.text = cMasterPrefs.Instance.Dollars.ToString();

		//controls the Top bar of dialog box, no animation in the prize dialog container
		if(withAnimation)
		{	topNonQuestPrizeSprite.gameObject.GetComponent<cUpcomingPrizeAnim>().PlayAnim( GetNextPrizeSprite() , this.gameObject, "PrizeChangeAnimCB");
			topNonQuestPrizeSprite.MakePixelPerfect();

			topNonQuestPrizeBuyBtn.GetComponent<Collider>().enabled = false;
			buyBtnGoldBarE.GetComponent<Collider>().enabled = false;
		}
		else
		{	topNonQuestPrizeSprite.spriteName = GetNextPrizeSprite();
			topNonQuestPrizeSprite.MakePixelPerfect();

			topNonQuestPrizeBuyBtn.GetComponent<Collider>().enabled = true;

			//To show the Already Complete Text, etc in Top Window
			PrizeChangeAnimCB();
		}
	}
	
	/// <summary>
	/// If the next prize is already an important one, the top shows it in the quest layout and the
	/// bottom buy button is disabled. During the tutorial the bottom widgets are left as they are.
	/// </summary>
	void PrizeChangeAnimCB()
	{	mNextPrize curNextPrize = cNextBarPrize.GetNextPrize();

		bool isImportant = cPrizeData.IsImportantPrize(cMasterPrefs.Instance.TableId, curNextPrize.prizeId, curNextPrize.prizeColor);

		if ( isImportant )
		{
			topQuestPrizeWidParent.SetActive( true );
			topNonQuestPrizeWidParent.SetActive( false );
			topQuestPrizeSprite.spriteName = GetNextPrizeSprite();
			topQuestPrizeSprite.MakePixelPerfect();
			ChangeBottomBuyBtnsToDisabled();

			if ( !cTutorialData.ShouldShowTutorial(TutorialSteps.tStepUpcomingPrizeChange) )
			{
				alreadyQuestPrizelbl.SetActive( true );
				QuestIcon.SetActive( false );
				Arrow.SetActive(false);
				giftBox.SetActive( false );
				prize.SetActive( false );
				nextQuestPrizeBottom.SetActive( false );
				prize.transform.localPosition = new Vector3( 0 , prize.transform.localPosition.y , 0 );
			}
		}
		else
		{
			topQuestPrizeWidParent.SetActive( false );
			topNonQuestPrizeWidParent.SetActive( true );
			alreadyQuestPrizelbl.SetActive( false );
		}
		// Both colliders are re-enabled whichever branch ran, which ends the lockout set for the
		// animation.
		topNonQuestPrizeBuyBtn.GetComponent<Collider>().enabled = true;
		buyBtnGoldBarE.GetComponent<Collider>().enabled = true;

		cHud.ShowNextPrizeOnFillBar2D();
	}
	
	/// <summary>
	/// Each call creates a new box under prizeBox. questBox keeps the latest one for CloseClicked
	/// to destroy.
	/// </summary>
	void ShowPurchasedEnabledWidgets(int price)
	{	reqGoldBar.text = price.ToString();
		NGUITools.SetActive(reqGoldBar.gameObject, true);

		NGUITools.SetActive(buyBtnGoldBarE, true);
		NGUITools.SetActive(buyBtnGoldBarD, false);

		noMoreLeftLabelBottom.SetActive(false);
		QuestIcon.SetActive(true);
		Arrow.SetActive(true);
		prize.SetActive(true);
		giftBox.SetActive(true);
		NGUITools.SetActive( prizeBox , true );
		questBox = UnityEngine.Object.Instantiate( boxPrefab );
		questBox.AddComponent<ePrizeAnimate>();
		questBox.transform.parent = prizeBox.transform;
		questBox.transform.localScale = new Vector3( 850 , 850 , 850);
		questBox.transform.localPosition = new Vector3( 0 , -57 , -8);
	}
	
	/// <summary>
	/// The quest icon and prize are centred on x so they sit alone in the emptier layout.
	/// </summary>
	void ShowPurchasedDisabledWidgets()
	{
		NGUITools.SetActive( buyBtnGoldBarE , false);
		NGUITools.SetActive( buyBtnGoldBarD , false);
		noMoreLeftLabelBottom.SetActive(true);
		QuestIcon.SetActive(false);
		QuestIcon.transform.localPosition = new Vector3(0 , QuestIcon.transform.localPosition.y, 0);
		Arrow.SetActive(false);
		giftBox.SetActive(false);
		prize.SetActive(false);
		NGUITools.SetActive(reqGoldBar.gameObject, false);
		prize.transform.localPosition = new Vector3( 0 , prize.transform.localPosition.y , 0);
	}
	
	/// <summary>
	/// Refreshes only the bottom sprite, from the next prize for the current table.
	/// </summary>
	void UpdateUI() 
	{
		mNextPrize curNextPrize = cNextBarPrize.GetNextPrize();
		string SpriteName = cQuestCard.GetPrizeSpriteName(cMasterPrefs.Instance.TableId, curNextPrize.prizeId, curNextPrize.prizeColor);
		nextQuestPrizeBottom.GetComponent<UISprite>().spriteName = SpriteName;
		nextQuestPrizeBottom.GetComponent<UISprite>().MakePixelPerfect();
	}

	/// <summary>
	/// Opens the shop at the tab chosen by the last ShowNotEnoughDlg, returning to the main menu
	/// when the shop closes.
	/// </summary>
	void BuyMoreClicked()
	{
		gSimulation.isMenuRedirected = false;
		cShop.SetCameraSnap(shopTabToOpen);
		cUI.redirectOnCloseUI = cUI.UI.mainMenu;
		cUI.sender = cUI.UI.outOfCoins;
		gSimulation.isMenuOpened = false;
		cUI.SetUI(cUI.UI.shop);
		cAudio.PlaySound( cAudio.Sound.dropBox );
	}	

	string GetNextPrizeSprite()
	{
		mNextPrize curNextPrize = cNextBarPrize.GetNextPrize();
		return cQuestCard.GetPrizeSpriteName(cMasterPrefs.Instance.TableId, curNextPrize.prizeId, curNextPrize.prizeColor);
	}
	
	/// <summary>
	/// Equal amounts pass: 15 Dollars can buy at price 15.
	/// </summary>
	bool CanUserBuy(int price)
	{
		return (cMasterPrefs.Instance.Dollars >= price);
	}

	/// <summary>
	/// A random change costs a fixed 3 Dollars. With 1 Dollar the dialog reports 2 needed.
	/// </summary>
	void ChangeBucksClicked()
	{		
		int price = 3;

		if (cMasterPrefs.Instance.Dollars >= price)
		{
			// The charge is taken before the prize changes. The animated refresh then shows the
			// new balance and the new prize.
			cMasterPrefs.Instance.Dollars = cMasterPrefs.Instance.Dollars - price;

			cNextBarPrize.ChangeNextToRandomOnBuy();
			UpdateTopUIWidgets(true);
		}
		else
		{
			int dolNeeded = price - cMasterPrefs.Instance.Dollars;
			ShowNotEnoughDlg (false , dolNeeded);
		}
	}

	/// <summary>
	/// Funds are checked before availability. If no quest prize is available, nothing is charged
	/// and only the bottom sprite is refreshed.
	/// </summary>
	void ChangeToQuestPrizeClicked()
	{
		int price = GetPrice();
		//see if player has required coins
		if (CanUserBuy(price) == true)
		{
			bool avail = cPool.IsNeededPrizeAvailable();

			if (avail == true)
			{
			//if we have correct coins, change next prize and show disabled buttons
				cNextBarPrize.ChangeNextToNeeded();
				cHud.ShowNextPrizeOnFillBar2D();
				// The charge follows the prize change. The tween is replayed with a 0.3 second
				// duration to move the prize.
				cMasterPrefs.Instance.Dollars = cMasterPrefs.Instance.Dollars - price;
				NGUITools.SetActive(QuestIcon, false);
				NGUITools.SetActive(Arrow, false);
				NGUITools.SetActive(nextQuestPrizeBottom , false);
				NGUITools.SetActive( buyBtnGoldBarE, false);
				NGUITools.SetActive(buyBtnGoldBarD, true);
				TweenPosition tp = prize.GetComponent<TweenPosition>();
				tp.enabled = true;
				tp.duration = 0.3f;
				tp.Reset();
				cAnalyticsInterface.PlayAreaNextPrizeBuy(price);	// Dollar is price of prize
				cHud.ShowGlowOnPrizeChange();
				topNonQuestPrizeBuyBtn.GetComponent<Collider>().enabled = false;
			}
			else
			{
				UpdateUI();
			}

		}
		else
		{
			int dolNeeded = price - cMasterPrefs.Instance.Dollars;
			ShowNotEnoughDlg (false , dolNeeded);
		}
	}


	void ChangeToFreeQuestPrizeClicked()
	{
		NGUITools.SetActive( FreeBtn, false );
		NGUITools.SetActive( normalBtn , true );
		// The step is marked complete before availability is checked, so the free button is gone
		// even when no prize could be given.
		cTutorialData.MarkTutorialStepComplete(TutorialSteps.tStepUpcomingPrizeChange);

		bool avail = cPool.IsNeededPrizeAvailable();

		if (avail == true)
		{
			//change next prize and show disabled buttons
			cNextBarPrize.ChangeNextToNeeded();
			cHud.ShowNextPrizeOnFillBar2D();
			NGUITools.SetActive(QuestIcon, false);
			NGUITools.SetActive(Arrow, false);
			NGUITools.SetActive(nextQuestPrizeBottom , false);
			NGUITools.SetActive( buyBtnGoldBarE, false);
			NGUITools.SetActive(buyBtnGoldBarD, true);
			TweenPosition tp = prize.GetComponent<TweenPosition>();
			tp.enabled = true;
			tp.duration = 0.3f;
			tp.Reset();
			cHud.ShowGlowOnPrizeChange();
			topNonQuestPrizeBuyBtn.GetComponent<Collider>().enabled = false;
		}
		else
		{
			UpdateUI();
		}
		// This runs whether or not a prize was available, and sets PrizeDropperCoins from the
		// current level's PrizeDropRate.
		cMasterPrefs.Instance.PrizeDropperCoins = gEconomy.levels[ cMasterPrefs.Instance.Level ].PrizeDropRate;
	}

	//For Not enough coins
	void ShowNotEnoughDlg(bool isGoldBarDlg, int amount)
	{
		//Show corresponding form, goldbar or bucks
		if (isGoldBarDlg)
		{
			// Both callers in this class pass false, so the bucks branch is the one shown from
			// here.
			shopTabToOpen = ShopCameraSnapTabs.snapGoldBar;
			needMoreDlgTitleLabel.text = NOT_ENOUGH_GOLDBARS;
			needMoreDlgItemSprite.spriteName = "goldbars"; 
		}
		else
		{
			shopTabToOpen = ShopCameraSnapTabs.snapBucks;
			needMoreDlgTitleLabel.text = NOT_ENOUGH_BUCKS;
			needMoreDlgItemSprite.spriteName = "bucks";
		}
		requiredLabel.text = amount.ToString();
		notEnoughDlg.SetActive(true);
	}


	int GetPrice()
	{
		int currentCardId = cQuestData.GetCurrentQuestCardInProgressId(cMasterPrefs.Instance.TableId);
		// Integer division groups ten cards per bar. Cards 1 to 10 cost 10, 11 to 20 cost 15, and
		// card 23 gives (22 / 10) + 1 = 3 and a price of 20.
		currentCardId = (currentCardId - 1) / 10;//10 card per bar
		currentCardId = currentCardId + 1; //add 1 because cards starts from 1 and next card after 5th bar will be 11
		return 5 + (5 * currentCardId);
	}
	

	//called externally to start animating the box
	public void AnimateBox()
	{
		// Plays the animation on the first child of prizeBox. HideBox later hides the box,
		// destroys that child, brings back the bottom prize and redraws the top without animation.
		prizeBox.transform.GetChild(0).GetComponent<Animation>().Play();
		StartCoroutine("HideBox");
	}

	IEnumerator HideBox()
	{
		// The wait gives the box animation time to play before the box is hidden.
		yield return new WaitForSeconds(0.8f);
		NGUITools.SetActive( prizeBox, false);
		Destroy(prizeBox.transform.GetChild(0).gameObject);
		NGUITools.SetActive(nextQuestPrizeBottom, true);
		UpdateUI();
		UpdateTopUIWidgets(false);
	}

	void NeedMoreCloseClicked()
	{
		notEnoughDlg.SetActive(false);
	}

	void CloseClicked()
	{
		// A Unity object that was destroyed or never created tests false here.
		if (questBox) 
		{
			Destroy(questBox);
		}
			
		//stop the prize animation and cancel its invokes
		cUpcomingPrizeAnim upa = topNonQuestPrizeSprite.gameObject.GetComponent<cUpcomingPrizeAnim>();

		if ( upa != null )
		{
			// Stopping the animation cancels its pending calls, so PrizeChangeAnimCB does not run
			// after the dialog closes.
			upa.StopAnim();
		}
		cHud.ShowNextPrizeOnFillBar2D();
		cHudDialogs.HideChangeUpcomingDialog();
		cHud.UpdatePrizeDropperBar();
	}

} //class ends
