/*
 * Runs the in-app shop: it starts the platform store, opens and lays out the shop screen, sells
 * fixed and server-defined products, and grants what was bought when the store reports back.
 * Opening the screen sets the shared refs handle first; sale flags, bundle choice, price labels
 * and scroll layout then read that handle and each other's flags in a fixed order. A Buy method
 * calls Purchase, which stores the product id, price and optional server product in static fields.
 * The store later calls PurchaseComplete, PurchaseFailed or PurchaseCanceled, which read those
 * fields back. PurchaseComplete adds currency through the Add helpers, which also keep running
 * purchase tallies, then saves preferences and reports the sale.
 */
using System;
using DebugUtility;
using Facebook.MiniJSON;
using ProductManagementSDK;
using ProductManagementSDK.ServerConnector;
using UnityEngine;
using Debug = DebugUtility.Debug;

/// <summary>
/// All state is static, so there is one shop per process, and at most one purchase is tracked at a
/// time: every field set by Purchase is overwritten by the next call.
/// </summary>
public static class cShop
{
    #region Default data
    /// <summary>
    /// Product id of the purchase in flight, set by Purchase and read by the failed and cancel
    /// callbacks for analytics.
    /// </summary>
    private static string currentPid = string.Empty;
    /// <summary>
    /// Price passed to Purchase; PurchaseComplete reports it to analytics as the amount paid,
    /// whatever the store actually charged.
    /// </summary>
    public static float currentItemPrice = 0;
    /// <summary>
    /// Scene references of the open shop, found in OnOpen and set to null in OnClose; methods that
    /// use it without a null check must only run while the shop is open.
    /// </summary>
    public static pUIShopReferences refs = null;
    #endregion

    #region Prizes
    /// <summary>
    /// When true, the next OnOpen shows the free-shop view instead of the normal product list;
    /// OnClose and Initialize reset it.
    /// </summary>
    public static bool isFreeShopRedirect = false;
    /// <summary>
    /// Mirrors which of the two views is showing; set by OnOpen, ShowFreeShopUI and HideFreeShopUI.
    /// </summary>
    public static bool isFreeShopOpen = false;
    #endregion

    #region Bundles

    /// <summary>
    /// Balance thresholds for GetBundleType, one row per pass and one column per item in the order
    /// potions, bucks, spin tokens, gold bars; row 0 is the strict first pass and row 1 the looser
    /// second pass.
    /// </summary>
    public static int[,] itemsCheckValueLst = new int[2, 4] { { 00, 10, 00, 30 }, { 05, 100, 5, 200 } };
    /// <summary>
    /// Quantity offered in the chosen bundle for each item, in the same column order as the
    /// thresholds: 3 potions, 15 bucks, 8 tokens, 30 gold bars.
    /// </summary>
    public static int[] itemsValueLst = new int[4] { 3, 15, 8, 30 };
    /// <summary>
    /// Whether a bundle row is shown; AdjustScrollAndPrices reads it to place the scroll area, so
    /// it must be set before that call.
    /// </summary>
    public static bool isBundleEnabled = false;
    /// <summary>
    /// Bundle picked by the last SetBundlesData call; BuyIBundle copies it so that later
    /// recalculation cannot change what the pending purchase awards.
    /// </summary>
    public static mBundleItems[] bundleItems = null;

    #endregion

    /// <summary>
    /// Tab to scroll to on the next open, cast to an int and used as an index into refs.tabTitles;
    /// none means no snap.
    /// </summary>
    static ShopCameraSnapTabs shopCameraSnap = ShopCameraSnapTabs.none;
    private static cShopInterfaceHandler shopInterfaceHandler;

    /// <summary>
    /// Ids handed to the store at start-up on iOS, Amazon and Windows; PurchaseComplete and
    /// GetPriceForProductId match against the same literal strings, so a new product needs an entry
    /// in all three places.
    /// </summary>
    public static string[] productIds = new string[] {
        "com.mss.zombie.dozer.coin.monster.gp.coins_d0_v50", "com.mss.zombie.dozer.coin.monster.gp.coins_d0_v300", "com.mss.zombie.dozer.coin.monster.gp.coins_d0_v650", "com.mss.zombie.dozer.coin.monster.gp.coins_d0_v1500", "com.mss.zombie.dozer.coin.monster.gp.coins_d0_v4000",
        "com.mss.zombie.dozer.coin.monster.gp.coins_d20_v300", "com.mss.zombie.dozer.coin.monster.gp.coins_d20_v650", "com.mss.zombie.dozer.coin.monster.gp.coins_d20_v1500", "com.mss.zombie.dozer.coin.monster.gp.coins_d20_v4000",
        "com.mss.zombie.dozer.coin.monster.gp.partybucks_d0_v200", "com.mss.zombie.dozer.coin.monster.gp.partybucks_d0_v30", "com.mss.zombie.dozer.coin.monster.gp.partybucks_d0_v75", "com.mss.zombie.dozer.coin.monster.gp.partybucks_d0_v10",
        "com.mss.zombie.dozer.coin.monster.gp.partybucks_d20_v200", "com.mss.zombie.dozer.coin.monster.gp.partybucks_d20_v30", "com.mss.zombie.dozer.coin.monster.gp.partybucks_d20_v75",
        "com.mss.zombie.dozer.coin.monster.gp.spintokens_d0_v100","com.mss.zombie.dozer.coin.monster.gp.spintokens_d0_v15","com.mss.zombie.dozer.coin.monster.gp.spintokens_d0_v35", "com.mss.zombie.dozer.coin.monster.gp.spintokens_d20_v100","com.mss.zombie.dozer.coin.monster.gp.spintokens_d20_v15","com.mss.zombie.dozer.coin.monster.gp.spintokens_d20_v35",
        "com.mss.zombie.dozer.coin.monster.gp.bronzekey_d0_v1", "com.mss.zombie.dozer.coin.monster.gp.potions_d0_v1", "com.mss.zombie.dozer.coin.monster.gp.potions_d0_v4", "com.mss.zombie.dozer.coin.monster.gp.potions_d0_v15", "com.mss.zombie.dozer.coin.monster.gp.potions_d20_v15",
        "com.mss.zombie.dozer.coin.monster.gp.gbars_d0_v200", "com.mss.zombie.dozer.coin.monster.gp.gbars_d20_v200", "com.mss.zombie.dozer.coin.monster.gp.gbars_d0_v500", "com.mss.zombie.dozer.coin.monster.gp.gbars_d20_v500", "com.mss.zombie.dozer.coin.monster.gp.gbars_d0_v1200", "com.mss.zombie.dozer.coin.monster.gp.gbars_d20_v1200",
        "com.mss.zombie.dozer.coin.monster.gp.ibundle", "com.mss.zombie.dozer.coin.monster.gp.ebundle", "com.mss.zombie.dozer.coin.monster.gp.bbundle", "com.mss.zombie.dozer.coin.monster.gp.starterpack"};

    /// <summary>
    /// Must run before any purchase, because it both starts the store and attaches the callbacks
    /// that finish every purchase flow.
    /// </summary>
    public static void Initialize()
    {
        // Only one platform branch runs; Google is started with a key instead of the id list, and
        // WP8 gets neither.
        if (gSimulation.platform == gSimulation.Platform.IOS)
        {
            MSShopManager.InitializeIOS(productIds);
        }
        else if (gSimulation.platform == gSimulation.Platform.Google)
        {
            MSShopManager.InitializeGoogle(gSimulation.googleKey);
        }
        else if (gSimulation.platform == gSimulation.Platform.Amazon)
        {
            MSShopManager.InitializeAmazon(productIds);
        }
        else if (gSimulation.platform == gSimulation.Platform.WP8)
        {
            MSShopManager.InitializeWP8();
        }
        else if (gSimulation.platform == gSimulation.Platform.WindowsUniversal)
        {
            MSShopManager.InitializeWindows(productIds);
        }
        // Handlers are added with +=, so they stay attached for the life of the process and are
        // not tied to the shop screen being open.
        MSShopManager.networkUnavailableListeners += new NetworkUnvailable(NetworkUnavailable);
        MSShopManager.purchasesDisabledListeners += new PurchasesDisabled(PurchasesDisabled);
        MSShopManager.purchaseSuccessListeners += new PurchaseSuccess(PurchaseComplete);

        MSShopManager.purchaseFailedListeners += new PurchaseFailed(PurchaseFailed);
        MSShopManager.purchaseCanceledListeners += new PurchaseCanceled(PurchaseCanceled);
        isFreeShopRedirect = false;

        // The handler instance is kept in a static field so the product management controller
        // holds the same object across shop visits.
        shopInterfaceHandler = new cShopInterfaceHandler();
        PMSController.SetInterface(shopInterfaceHandler);
    }

    /// <summary>
    /// Steps are ordered: refs is found first because every later step reads it; SetSale must come
    /// before the price-label update, which reads the sale flags; SetBundlesData must come before
    /// AdjustScrollAndPrices, which reads isBundleEnabled.
    /// </summary>
    public static void OnOpen(GameObject activeKit)
    {
        // FindChild returns null if the child is missing, so the kit passed in must contain a
        // child with this exact name or GetComponent throws.
        refs = activeKit.transform.FindChild("UIShopReferences").GetComponent<pUIShopReferences>();
        UpdateTabTitlesTextures();
        RefreshLabels();

        Resources.UnloadUnusedAssets();

        cLoadingView.Hide();
        cAnalyticsInterface.BankOpen();

        // The free-shop path skips SetBundlesData, so isBundleEnabled keeps whatever value the
        // previous open left and the scroll layout below follows it.
        if (isFreeShopRedirect)
        {
            ShowFreeShopUI();
            isFreeShopOpen = true;
        }
        else
        {
            SetBundlesData();
            isFreeShopOpen = false;
        }

        // Places the scroll bounds for whichever bundle state was just decided; in the free-shop
        // path this uses the older flag.
        AdjustScrollAndPrices();

        // The snap request is consumed inside SnapCameraToTab, so it fires once per SetCameraSnap
        // call.
        if (shopCameraSnap != ShopCameraSnapTabs.none) SnapCameraToTab();

        // Sale flags are set here, and the price-label update that follows reads them to choose
        // between the full and the cut price.
        SetSale();

        //update tabs UI
        UpdateTabsUI();
        cAnalyticsInterface.UIOpen("Coin Shop UI Open", null);

    }

    /// <summary>
    /// Turns on sale flags for shop tabs only; nothing here sets a flag back to false, so tabs
    /// start from whatever value their components hold. The controller's switch gates everything;
    /// then a zero weekend-sale setting means every tab of every kind goes on sale during a valid
    /// event sale, and a non-zero setting means half of each kind goes on sale on Saturday, Sunday
    /// or during an event.
    /// </summary>
    public static void SetSale()
    {
        bool sale = PMSController.SaleEnabled();


        if (sale)
        {
            // Zero selects the full sale, which needs a valid event and marks every tab in all
            // five groups.
            if (cSaleSettings.isWeekendSale == 0)
            {
                if (cEventsManager.IsEventSaleValid())
                {
                    for (int i = 0; i < refs.coinsTabs.Length; i += 1)
                    {
                        refs.coinsTabs[i].isSaleEnabled = true;
                        refs.coinsTabs[i].buyBtnValues.isSale = true;
                    }
                    for (int i = 0; i < refs.bucksTabs.Length; i += 1)
                    {
                        refs.bucksTabs[i].isSaleEnabled = true;
                        refs.bucksTabs[i].buyBtnValues.isSale = true;
                    }

                    for (int i = 0; i < refs.potionsTabs.Length; i += 1)
                    {
                        refs.potionsTabs[i].isSaleEnabled = true;
                        refs.potionsTabs[i].buyBtnValues.isSale = true;
                    }
                    for (int i = 0; i < refs.TokensTabs.Length; i += 1)
                    {
                        refs.TokensTabs[i].isSaleEnabled = true;
                        refs.TokensTabs[i].buyBtnValues.isSale = true;
                    }

                    for (int i = 0; i < refs.goldBarsTabs.Length; i += 1)
                    {
                        refs.goldBarsTabs[i].isSaleEnabled = true;
                        refs.goldBarsTabs[i].buyBtnValues.isSale = true;
                    }
                }
            }
            else if (IsWeekend || cEventsManager.IsEventSaleValid())
            {
                // Users who have never paid get the upper half of each group, and paying users get
                // the lower half. With 5 tabs, Length / 2 is 2, so the loops below mark indices 2,
                // 3 and 4.
                if (cMasterPrefs.Instance.PaidUserEventSent == false)
                {
                    // Each tab needs both its own flag and its buy button's flag set; the label
                    // code reads the first, and the button reads the second.
                    for (int i = refs.coinsTabs.Length / 2; i < refs.coinsTabs.Length; i += 1)
                    {
                        refs.coinsTabs[i].isSaleEnabled = true;
                        refs.coinsTabs[i].buyBtnValues.isSale = true;
                    }
                    for (int i = refs.bucksTabs.Length / 2; i < refs.bucksTabs.Length; i += 1)
                    {
                        refs.bucksTabs[i].isSaleEnabled = true;
                        refs.bucksTabs[i].buyBtnValues.isSale = true;
                    }
                    for (int i = refs.potionsTabs.Length / 2; i < refs.potionsTabs.Length; i += 1)
                    {
                        refs.potionsTabs[i].isSaleEnabled = true;
                        refs.potionsTabs[i].buyBtnValues.isSale = true;
                    }
                    for (int i = refs.TokensTabs.Length / 2; i < refs.TokensTabs.Length; i += 1)
                    {
                        refs.TokensTabs[i].isSaleEnabled = true;
                        refs.TokensTabs[i].buyBtnValues.isSale = true;
                    }

                    for (int i = refs.goldBarsTabs.Length / 2; i < refs.goldBarsTabs.Length; i += 1)
                    {
                        refs.goldBarsTabs[i].isSaleEnabled = true;
                        refs.goldBarsTabs[i].buyBtnValues.isSale = true;
                    }
                }
                else
                {
                    // Coins and potions divide an int by 2 before rounding, so 5 tabs give 5 / 2 =
                    // 2 and mark indices 0 and 1; the groups that divide by 2f round 2.5 up to 3
                    // and mark indices 0 to 2.
                    for (int i = 0; i < Mathf.CeilToInt(refs.coinsTabs.Length / 2); i += 1)
                    {
                        refs.coinsTabs[i].isSaleEnabled = true;
                        refs.coinsTabs[i].buyBtnValues.isSale = true;
                    }
                    for (int i = 0; i < Mathf.CeilToInt(refs.bucksTabs.Length / 2f); i += 1)
                    {
                        refs.bucksTabs[i].isSaleEnabled = true;
                        refs.bucksTabs[i].buyBtnValues.isSale = true;
                    }
                    for (int i = 0; i < Mathf.CeilToInt(refs.potionsTabs.Length / 2); i += 1)
                    {
                        refs.potionsTabs[i].isSaleEnabled = true;
                        refs.potionsTabs[i].buyBtnValues.isSale = true;
                    }

                    for (int i = 0; i < Mathf.CeilToInt(refs.TokensTabs.Length / 2f); i += 1)
                    {
                        refs.TokensTabs[i].isSaleEnabled = true;
                        refs.TokensTabs[i].buyBtnValues.isSale = true;
                    }

                    for (int i = 0; i < Mathf.CeilToInt(refs.goldBarsTabs.Length / 2f); i += 1)
                    {
                        refs.goldBarsTabs[i].isSaleEnabled = true;
                        refs.goldBarsTabs[i].buyBtnValues.isSale = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores the tab to scroll to; the scroll happens in SnapCameraToTab, which OnOpen calls when
    /// a snap is pending.
    /// </summary>
    public static void SetCameraSnap(ShopCameraSnapTabs snap_)
    {
        shopCameraSnap = snap_;
    }
    /// <summary>
    /// Does nothing unless the shop is the active screen with its drag object and tab titles
    /// present, and the stored tab is a valid index into the tab titles.
    /// </summary>
    public static void SnapCameraToTab()
    {
        if (cUI.activeId != cUI.UI.shop) return;
        if (refs == null) return;
        if (refs.tabTitles == null) return;
        if (refs.dragComp == null) return;
        int i = (int)shopCameraSnap;
        if (i < 0) return;
        if (i >= refs.tabTitles.Length) return;
        Vector3 currentCameraPos = refs.dragComp.gameObject.transform.position;

        // Puts the target a fixed 0.6 world units below the tab title's y, keeping x and z of the
        // drag object, so the title sits just inside the view.
        float offsettMove = -0.6f;

        float cameraOffset = refs.tabTitles[i].transform.position.y + offsettMove;

        Vector3 finalCameraPos = new Vector3(currentCameraPos.x, cameraOffset, currentCameraPos.z);

        // Springs the drag object toward the target with strength 2; ignoring time scale lets it
        // move while the game is paused, and world space matches the world-space target built
        // above.
        SpringPosition sp = SpringPosition.Begin(refs.dragComp.gameObject, finalCameraPos, 2f);
        sp.ignoreTimeScale = true;
        sp.worldSpace = true;
        // Clears the request so later opens do not snap again unless SetCameraSnap is called
        // again.
        shopCameraSnap = ShopCameraSnapTabs.none;
    }

    /// <summary>
    /// Each group repeats the same steps: hide the cut-price mark, take 20% off when the tab is on
    /// sale, set the banner and the price label, then compare the quantity with a base of a fixed
    /// number per whole dollar of the shown price. The base is 50 per dollar for coins, 5 for
    /// bucks, 3 for tokens, 1 for potions and 30 for gold bars.
    /// </summary>
    static void UpdateTabsUI()
    {
        //Updating Coins Tabs
        for (int i = 0; i < refs.coinsTabs.Length; i += 1)
        {
            // The price comes from the tab component, not from GetPriceForProductId, so the two
            // sources must be kept in step by hand.
            float shownPrice = refs.coinsTabs[i].price;
            NGUITools.SetActive(refs.coinsTabs[i].cutPrice, false);

            if (refs.coinsTabs[i].isSaleEnabled)
            {
                // Takes 20% off: 4.99 - 4.99 / 100 * 20 = 3.992, which the F2 label shows as
                // $3.99.
                shownPrice -= shownPrice / 100 * 20;
                NGUITools.SetActive(refs.coinsTabs[i].cutPrice, true);
            }

            NGUITools.SetActive(refs.coinsTabs[i].saleBanner, refs.coinsTabs[i].isSaleEnabled);
            refs.coinsTabs[i].priceLbl.text = "$" + shownPrice.ToString("F2");

            // Worked example: 300 coins at 4.99 gives base 50 * 5 = 250, extra 50, so the label
            // reads 20% Extra. On sale the price is 3.992, base 50 * 4 = 200, extra 100, so it
            // reads 50% Extra. The cast to int drops any fraction.
            float baseQuantity = 50 * Mathf.Ceil(shownPrice);
            float extraQuantity = refs.coinsTabs[i].Qunatity - baseQuantity;
            float extraPercent = (extraQuantity / baseQuantity) * 100;
            refs.coinsTabs[i].percentageExtraLabel.text = (((int)extraPercent).ToString()) + "% Extra";
        }


        //Updating Bucks Tabs
        for (int i = 0; i < refs.bucksTabs.Length; i += 1)
        {

            float shownPrice = refs.bucksTabs[i].price;
            NGUITools.SetActive(refs.bucksTabs[i].cutPrice, false);
            if (refs.bucksTabs[i].isSaleEnabled)
            {
                shownPrice -= shownPrice / 100 * 20;
                NGUITools.SetActive(refs.bucksTabs[i].cutPrice, true);
            }

            NGUITools.SetActive(refs.bucksTabs[i].saleBanner, refs.bucksTabs[i].isSaleEnabled);
            refs.bucksTabs[i].priceLbl.text = "$" + shownPrice.ToString("F2");

            // Same calculation as for coins with 5 bucks per whole dollar: 75 bucks at 9.99 gives
            // base 50, extra 25, so the label reads 50% Extra.
            float baseQuantity = 5 * Mathf.Ceil(shownPrice);
            float extraQuantity = refs.bucksTabs[i].Qunatity - baseQuantity;
            float extraPercent = (extraQuantity / baseQuantity) * 100;
            refs.bucksTabs[i].percentageExtraLabel.text = (((int)extraPercent).ToString()) + "% Extra";

        }

        //Upadting Tokens Tabs
        for (int i = 0; i < refs.TokensTabs.Length; i += 1)
        {

            float shownPrice = refs.TokensTabs[i].price;
            NGUITools.SetActive(refs.TokensTabs[i].cutPrice, false);
            if (refs.TokensTabs[i].isSaleEnabled)
            {
                shownPrice -= shownPrice / 100 * 20;
                NGUITools.SetActive(refs.TokensTabs[i].cutPrice, true);
            }

            NGUITools.SetActive(refs.TokensTabs[i].saleBanner, refs.TokensTabs[i].isSaleEnabled);
            refs.TokensTabs[i].priceLbl.text = "$" + shownPrice.ToString("F2");

            // Three tokens per whole dollar: 35 tokens at 9.99 gives base 30, extra 5, 16.67%,
            // shown as 16% Extra after the cast.
            float baseQuantity = 3 * Mathf.Ceil(shownPrice);
            float extraQuantity = refs.TokensTabs[i].Qunatity - baseQuantity;
            float extraPercent = (extraQuantity / baseQuantity) * 100;
            refs.TokensTabs[i].percentageExtraLabel.text = (((int)extraPercent).ToString()) + "% Extra";

        }

        //Upadting Potion Tabs
        for (int i = 0; i < refs.potionsTabs.Length; i += 1)
        {
            float shownPrice = refs.potionsTabs[i].price;
            NGUITools.SetActive(refs.potionsTabs[i].cutPrice, false);
            if (refs.potionsTabs[i].isSaleEnabled)
            {
                shownPrice -= shownPrice / 100 * 20;
                NGUITools.SetActive(refs.potionsTabs[i].cutPrice, true);
            }

            NGUITools.SetActive(refs.potionsTabs[i].saleBanner, refs.potionsTabs[i].isSaleEnabled);
            refs.potionsTabs[i].priceLbl.text = "$" + shownPrice.ToString("F2");


            // One potion per whole dollar: 15 potions at 4.99 gives base 5, extra 10, so the label
            // reads 200% Extra.
            float baseQuantity = (1 * Mathf.Ceil(shownPrice));
            float extraQuantity = refs.potionsTabs[i].Qunatity - baseQuantity;

            float extraPercent = (extraQuantity / baseQuantity) * 100;


            refs.potionsTabs[i].percentageExtraLabel.text = (((int)extraPercent).ToString()) + "% Extra";

        }

        //Upadting Gold Bars Tabs
        for (int i = 0; i < refs.goldBarsTabs.Length; i += 1)
        {

            float shownPrice = refs.goldBarsTabs[i].price;
            NGUITools.SetActive(refs.goldBarsTabs[i].cutPrice, false);
            if (refs.goldBarsTabs[i].isSaleEnabled)
            {
                shownPrice -= shownPrice / 100 * 20;
                NGUITools.SetActive(refs.goldBarsTabs[i].cutPrice, true);
            }

            NGUITools.SetActive(refs.goldBarsTabs[i].saleBanner, refs.goldBarsTabs[i].isSaleEnabled);
            refs.goldBarsTabs[i].priceLbl.text = "$" + shownPrice.ToString("F2");

            // Thirty gold bars per whole dollar: 500 bars at 9.99 gives base 300, extra 200,
            // 66.67%, shown as 66% Extra.
            float baseQuantity = 30 * Mathf.Ceil(shownPrice);
            float extraQuantity = refs.goldBarsTabs[i].Qunatity - baseQuantity;
            float extraPercent = (extraQuantity / baseQuantity) *100;
            refs.goldBarsTabs[i].percentageExtraLabel.text = (((int)extraPercent).ToString()) + "% Extra";

        }
    }

    static void UpdateTabTitlesTextures()
    {
        string tabTitleTextureName = string.Empty;
        string backButtonName = string.Empty;
        switch (cMasterPrefs.Instance.TableId)
        {
            case gConstants.cOceanTableId:
                return;
            case gConstants.cJungleTableId:
                tabTitleTextureName = "j_main_title_all_four_tabs_bg";
                backButtonName = "back_button_jungle";
                break;
        }

        foreach (var item in refs.tabTitles)
        {

        }
    }

    /// <summary>
    /// Chooses which bundle row to show. On a weekend or during a valid event sale, the fixed
    /// bundle is shown with hard-coded contents. Otherwise the two-item bundle is built from the
    /// player's balances, and both rows are hidden when no pair qualifies.
    /// </summary>
    public static void SetBundlesData()
    {
        if (IsWeekend || cEventsManager.IsEventSaleValid())
        {
            isBundleEnabled = true;
            // These numbers and the 9.99 price are only labels; the grant comes from
            // PurchaseCompletEBundle and the charge from BuyEBundle, so all three must match (300
            // coins, 30 bucks, 6 potions, 15 tokens).
            refs.eBundleItemLblCoins.text = 300.ToString();
            refs.eBundleItemLblBucks.text = 30.ToString();
            refs.eBundleItemLblPotions.text = 6.ToString();
            refs.eBundleItemLblTokens.text = 15.ToString();
            refs.eBundleItemLblPrice.text = "$" + 9.99f.ToString("F2");
            NGUITools.SetActive(refs.eBundle, true);
        }
        else
        {
            // Recomputed on every call, so a purchase that raises a balance can change or remove
            // the offer when RecalculateBundle runs.
            bundleItems = GetBundleType();
            // Both entries must be present; GetBundleType returns null instead of a partial array,
            // but the checks also guard against any other source.
            if (bundleItems != null && bundleItems.Length >= 2 && bundleItems[0] != null && bundleItems[1] != null)
            {
                isBundleEnabled = true;
                // The row follows the product list's visibility, so it stays hidden while the
                // free-shop view has the list turned off.
                NGUITools.SetActive(refs.iBundle, refs.scrollUI.activeSelf);
                refs.iBundleItemLbl2.text = bundleItems[0].value.ToString();
                refs.iBundleItemLbl3.text = bundleItems[1].value.ToString();
                string iconName = string.Empty;
                // Picks an icon by item type for each slot; slot 0 fills image 2 and slot 1 fills
                // image 3, matching the two quantity labels above. PurchaseCompletIBundle can read
                // these sprite names back to decide what to award.
                for (int i = 0; i < 2; i += 1)
                {

                    if (bundleItems[i].itemType == mBundleItems.ItemType.bucks) iconName = "bottom_buck_icon";
                    else if (bundleItems[i].itemType == mBundleItems.ItemType.goldBars) iconName = "goldbar_bottom";
                    else if (bundleItems[i].itemType == mBundleItems.ItemType.potion) iconName = "potion_bottom";
                    else if (bundleItems[i].itemType == mBundleItems.ItemType.spinToken) iconName = "bottom_token_icon";
                    if (i == 0) refs.iBundleItemImg2.spriteName = iconName;
                    else refs.iBundleItemImg3.spriteName = iconName;

                }
                // Resizes each sprite to its native size after the icon changes.
                refs.iBundleItemImg2.MakePixelPerfect();
                refs.iBundleItemImg3.MakePixelPerfect();
            }
            else
            {
                isBundleEnabled = false;
                NGUITools.SetActive(refs.iBundle, false);
                NGUITools.SetActive(refs.eBundle, false);
            }
        }
    }

    /// <summary>
    /// Server-defined product for the purchase in flight, or null for the fixed products;
    /// PurchaseComplete uses it only when its id matches the id the store returns.
    /// </summary>
    private static ProductManagementSDK.PMSProductData productInPurchase;
    /// <summary>
    /// Starts a store purchase and records the id, price and optional product that the store
    /// callbacks read later. Because these are single static fields, starting a second purchase
    /// before the first one returns replaces the first one's data.
    /// </summary>
    public static void Purchase(string pid, float price, ProductManagementSDK.PMSProductData product = null)
    {
        productInPurchase = product;

        currentItemPrice = price;

        Debug.Log("purchase called From shop" + pid);
        cAnalyticsInterface.BankIAPTry(pid);
        currentItemPrice = price;
        currentPid = pid;
        // Shows the waiting overlay; the cancel and complete callbacks hide it.
        cHudDialogs.EnableWaiter();

        // The result does not come back from this call; it arrives later through the listeners
        // attached in Initialize.
        MSShopManager.StartPurchase(pid);

    }

    /// <summary>
    /// Store callback for a lost connection; it only shows the network dialog.
    /// </summary>
    public static void NetworkUnavailable()
    {
        cHudDialogs.ShowNetworkDialog();
    }

    /// <summary>
    /// Only iOS shows a dialog here; on other platforms the callback does nothing.
    /// </summary>
    public static void PurchasesDisabled()
    {
        if (gSimulation.platform == gSimulation.Platform.IOS)
        {
            cHudDialogs.ShowEnableIOSPaymentsDialog();
        }
    }


    /// <summary>
    /// Logs the failure for the tracked product id, then picks the dialog: error code 3 from the
    /// store result gets the Google login error, and any other code gets the generic error.
    /// </summary>
    public static void PurchaseFailed(MSShopTranResult result)
    {
        cAnalyticsInterface.BankIAPFailed(currentPid);

        if (result.errorCode == 3)
        {
            cHudDialogs.ShowGoogleLoginError();
        }
        else
        {
            cHudDialogs.ShowErrorDialog();
        }

    }

    /// <summary>
    /// Logs the cancel for the tracked product id and hides the waiting overlay that Purchase
    /// showed.
    /// </summary>
    public static void PurchaseCanceled()
    {
        cAnalyticsInterface.BankIAPCancel(currentPid);

        cHudDialogs.DisableWaiter();
    }


    /// <summary>
    /// Grants a finished purchase. A null result is reported to the server and nothing else
    /// happens, so nothing is saved. Otherwise the first paying user is flagged, the goods are
    /// awarded either from the tracked server product or from the fixed id table, and then
    /// preferences are written to disk, the server and analytics are told, and a sound plays.
    /// </summary>
    public static void PurchaseComplete(MSShopTranResult result, string receipt, string signature)
    {
        // object.Equals is used so that a null result is detected without calling a member on it.
        bool isResultNull = object.Equals(result, null);
        Debug.Log("isResultNull : " + isResultNull);
        if (isResultNull)
        {
            string reason = string.Empty;
            if (isResultNull) reason = "MSShopTranResult object is null";
            Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.InAppNullExceptionError, reason);
            return;
        }

        // The flag is saved with the other preferences below, so the paid-user event is sent only
        // once; it also changes which half of the tabs SetSale marks.
        if (cMasterPrefs.Instance.PaidUserEventSent == false)
        {
            cAnalyticsInterface.UserPaid();
            cMasterPrefs.Instance.PaidUserEventSent = true;
        }
        string productId = result.productId;
        cHudDialogs.DisableWaiter();
        Debug.Log("result.productId : " + productId);
        int awardedQuantity = 0;
        int currencyBefore = 0;
        // The server product is used only when its id matches the store's id; otherwise the fixed
        // table below handles the id, even when a server product was tracked.
        if (productInPurchase != null && productInPurchase.productId == productId)
        {
            foreach (var reward in productInPurchase.rewards)
            {
                // The price is counted once, with the first reward, as the fixed products below do.
                int awardedPrice = reward == productInPurchase.rewards[0] ? (int)System.Math.Ceiling(productInPurchase.storeData.priceInUsd) : 0;
                // Amounts are rounded up, so a reward of 2.5 grants 3.
                int awardedAmount = Mathf.CeilToInt(reward.rewardAmount);

                // Reward names must match these strings exactly; an unknown name grants nothing
                // but still sets awardedQuantity.
                if (reward.rewardName == "Coins")
                {
                    currencyBefore = cMasterPrefs.Instance.Coins;
                    AddCoins(awardedAmount, awardedPrice);


                }
                else if (reward.rewardName == "Bucks")
                {
                    currencyBefore = cMasterPrefs.Instance.Dollars;
                    AddBucks(awardedAmount, awardedPrice);

                }
                else if (reward.rewardName == "SpinTokens")
                {
                    currencyBefore = cMasterPrefs.Instance.SpinTokens;
                    AddTokens(awardedAmount, awardedPrice);


                }
                else if (reward.rewardName == "Potions")
                {
                    currencyBefore = cMasterPrefs.Instance.InstantKarmaCount;
                    AddPotions(awardedAmount, awardedPrice);



                }
                else if (reward.rewardName == "GoldBars")
                {
                    currencyBefore = cMasterPrefs.Instance.GoldBars;
                    AddGoldBars(awardedAmount, awardedPrice);


                }
                // After the loop, awardedQuantity holds the last reward's amount and
                // currencyBefore holds the balance read for the last recognised reward, and those
                // are what get reported.
                awardedQuantity = awardedAmount;
            }

            // Must run before the product is cleared on the next line, because GoalCompletionPMS
            // reads its id from the tracked product.
            GoalCompletionPMS(currencyBefore);
            productInPurchase = null;
        }
        else
        {

            // The full-price and sale ids grant the same goods and record the same rounded-up full
            // price, here Ceiling(0.99) = 1.
            if (productId == "com.mss.zombie.dozer.coin.monster.gp.coins_d0_v50" || productId == "com.mss.zombie.dozer.coin.monster.gp.coins_d20_v50")
            {
                awardedQuantity = 50;
                currencyBefore = cMasterPrefs.Instance.Coins;
                // The second argument is the whole-dollar spend added to the purchase tallies;
                // bonus items further down pass 0, so they raise item counts but not spend.
                AddCoins(50, (int)System.Math.Ceiling(0.99f));
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.coins_d0_v300" || productId == "com.mss.zombie.dozer.coin.monster.gp.coins_d20_v300")
            {
                awardedQuantity = 300;
                currencyBefore = cMasterPrefs.Instance.Coins;
                AddCoins(300, (int)System.Math.Ceiling(4.99f));
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.coins_d0_v650" || productId == "com.mss.zombie.dozer.coin.monster.gp.coins_d20_v650")
            {
                awardedQuantity = 650;
                currencyBefore = cMasterPrefs.Instance.Coins;
                AddCoins(650, (int)System.Math.Ceiling(9.99f));
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.coins_d0_v1500" || productId == "com.mss.zombie.dozer.coin.monster.gp.coins_d20_v1500")
            {
                awardedQuantity = 1500;
                currencyBefore = cMasterPrefs.Instance.Coins;
                AddCoins(1500, (int)System.Math.Ceiling(19.99f));
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.coins_d0_v4000" || productId == "com.mss.zombie.dozer.coin.monster.gp.coins_d20_v4000")
            {
                // Top coin pack: the 4000 coins record 50 dollars, and 5 potions and 25 gold bars
                // come free.
                awardedQuantity = 4000;
                currencyBefore = cMasterPrefs.Instance.Coins;
                AddCoins(4000, (int)System.Math.Ceiling(49.99f));
                AddPotions(5, 0);
                AddGoldBars(25, 0);
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.partybucks_d0_v200" || productId == "com.mss.zombie.dozer.coin.monster.gp.partybucks_d20_v200")
            {
                awardedQuantity = 200;
                currencyBefore = cMasterPrefs.Instance.Dollars;
                AddBucks(200, (int)System.Math.Ceiling(19.99f));
                AddPotions(10, 0);
                AddCoins(250, 0);
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.partybucks_d0_v75" || productId == "com.mss.zombie.dozer.coin.monster.gp.partybucks_d20_v75")
            {
                awardedQuantity = 75;
                currencyBefore = cMasterPrefs.Instance.Dollars;
                AddBucks(75, (int)System.Math.Ceiling(9.99f));
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.partybucks_d0_v30" || productId == "com.mss.zombie.dozer.coin.monster.gp.partybucks_d20_v30")
            {
                awardedQuantity = 30;
                currencyBefore = cMasterPrefs.Instance.Dollars;
                AddBucks(30, (int)System.Math.Ceiling(4.99f));
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.partybucks_d0_v10")
            {
                awardedQuantity = 10;
                currencyBefore = cMasterPrefs.Instance.Dollars;
                AddBucks(10, (int)System.Math.Ceiling(1.99f));
            }

            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.spintokens_d0_v100" || productId == "com.mss.zombie.dozer.coin.monster.gp.spintokens_d20_v100")
            {
                awardedQuantity = 100;
                currencyBefore = cMasterPrefs.Instance.SpinTokens;
                AddTokens(100, (int)System.Math.Ceiling(19.99f));
                AddPotions(5, 0);
                AddGoldBars(100, 0);
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.spintokens_d0_v35" || productId == "com.mss.zombie.dozer.coin.monster.gp.spintokens_d20_v35")
            {
                awardedQuantity = 35;
                currencyBefore = cMasterPrefs.Instance.SpinTokens;
                AddTokens(35, (int)System.Math.Ceiling(9.99f));
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.spintokens_d0_v15" || productId == "com.mss.zombie.dozer.coin.monster.gp.spintokens_d20_v15")
            {
                awardedQuantity = 15;
                currencyBefore = cMasterPrefs.Instance.SpinTokens;
                AddTokens(15, (int)System.Math.Ceiling(4.99f));
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.potions_d0_v1")
            {
                awardedQuantity = 1;
                currencyBefore = cMasterPrefs.Instance.InstantKarmaCount;
                AddPotions(1, (int)System.Math.Ceiling(0.99f));
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.potions_d0_v4")
            {
                awardedQuantity = 4;
                currencyBefore = cMasterPrefs.Instance.InstantKarmaCount;
                AddPotions(4, (int)System.Math.Ceiling(1.99f));
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.potions_d0_v15" || productId == "com.mss.zombie.dozer.coin.monster.gp.potions_d20_v15")
            {
                awardedQuantity = 15;
                currencyBefore = cMasterPrefs.Instance.InstantKarmaCount;
                AddPotions(15, (int)System.Math.Ceiling(4.99f));
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.gbars_d0_v200" || productId == "com.mss.zombie.dozer.coin.monster.gp.gbars_d20_v200")
            {
                awardedQuantity = 200;
                currencyBefore = cMasterPrefs.Instance.GoldBars;
                AddGoldBars(awardedQuantity, (int)System.Math.Ceiling(4.99f));
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.gbars_d0_v500" || productId == "com.mss.zombie.dozer.coin.monster.gp.gbars_d20_v500")
            {
                awardedQuantity = 500;
                currencyBefore = cMasterPrefs.Instance.GoldBars;
                AddGoldBars(awardedQuantity, (int)System.Math.Ceiling(9.99f));
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.gbars_d0_v1200" || productId == "com.mss.zombie.dozer.coin.monster.gp.gbars_d20_v1200")
            {
                awardedQuantity = 1200;
                currencyBefore = cMasterPrefs.Instance.GoldBars;
                AddGoldBars(awardedQuantity, (int)System.Math.Ceiling(19.99f));
                AddPotions(10, 0);
                AddTokens(5, 0);
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.bronzekey_d0_v1")
            {
                // The bronze key grants no currency; it marks the cell as bought, reveals it and
                // opens the current quest card, so awardedQuantity stays 0 and currencyBefore
                // stays 0 for reporting.
                cQuestCard.isCellPurchased = true;
                int index = cMasterPrefs.Instance.CurrentQuestCard;
                cQuestCard.RevealCell(cQuestCard.cardsTableId);
                cQuest.OpenCard(index);

            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.ibundle")
            {
                // Bundle grants do not go through the Add helpers, so they change no purchase
                // tallies and report a quantity of 0.
                PurchaseCompletIBundle();
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.ebundle")
            {
                PurchaseCompletEBundle();
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.bbundle")
            {
                PurchaseCompletBBundle();
            }
            else if (productId == "com.mss.zombie.dozer.coin.monster.gp.starterpack")
            {
                PurchaseCompletSBundle();
            }


            // Uses GetPriceForProductId, which returns the discounted price for sale ids, rounded
            // up: a sale 300-coin pack reports 4 while the tally above recorded 5.
            GoalCompletion(productId, currencyBefore, awardedQuantity.ToString());
            // Balances just changed, so the bundle offer and scroll layout are rebuilt if the shop
            // is on screen.
            RecalculateBundle();
        }

        // Both grant paths end here, so every change made above is saved before the server and
        // analytics calls.
        cMasterPrefs.Instance.WriteToDisk();
        Singleton<cServerController>.Instance.SetIAPData(productId);
        // Reports the price stored by Purchase, not the store's price, along with the quantity
        // worked out above.
        cAnalyticsInterface.BankIAPSuccess(result.productId, currentItemPrice, awardedQuantity, receipt, signature);
        cAudio.PlaySound(cAudio.Sound.coinBuyComplete);
    }

    /// <summary>
    /// Grants 150 coins, then awards two items, trying three sources in order. The first is the
    /// copy queued by BuyIBundle. If that is missing, the sprite names shown in the open shop are
    /// used. If neither is available, one fixed set of all four items is granted and the method
    /// stops.
    /// </summary>
    private static void PurchaseCompletIBundle()
    {
        int value = 150;
        cData.AddCoins(150);

        // Handles each slot separately, so slot 0 can come from the queue while slot 1 falls back
        // to the UI or the fixed set.
        for (int i = 0; i < 2; i += 1)
        {
            // The queued copy is preferred because it holds exactly what was on offer when the
            // purchase started.
            if (gSimulation.bundleItemsInBuyQueue != null)
            {
                if (gSimulation.bundleItemsInBuyQueue[i] != null)
                {
                    mBundleItems.ItemType type = gSimulation.bundleItemsInBuyQueue[i].itemType;
                    value = gSimulation.bundleItemsInBuyQueue[i].value;
                    AwardUserBundleItem(type, value);
                    continue;
                }
            }

            // Reading the UI needs the shop to be the active screen; the quantity comes from the
            // static field that GetItemNamesFromUI sets as a side effect.
            if (cUI.activeId == cUI.UI.shop && refs != null)
            {
                if (refs.iBundleItemImg2 != null)
                {
                    // Slot 0 reads image 2 and slot 1 reads image 3, the same mapping
                    // SetBundlesData used when it set them.
                    string imgName = i == 0 ? refs.iBundleItemImg2.spriteName : refs.iBundleItemImg3.spriteName;
                    mBundleItems.ItemType type = GetItemNamesFromUI(imgName);
                    AwardUserBundleItem(type, quantityFromUI);
                    continue;
                }
            }

            // Last fallback: 15 bucks, 30 gold bars, 5 potions and 8 tokens at once, and then the
            // method returns so the set is granted only once.
            cData.AddDollars(15);
            cData.AddGoldbars(30);
            cData.AddPotions(5);
            cData.AddSpinTokens(8);

            RefreshLabels();
            return;
        }
        RefreshLabels();
    }

    /// <summary>
    /// Set by GetItemNamesFromUI and read right after it returns; it carries the quantity out
    /// alongside the returned type.
    /// </summary>
    static int quantityFromUI = 0;
    /// <summary>
    /// Maps a bundle icon sprite name back to an item type and stores its quantity in
    /// quantityFromUI: 15 bucks, 30 gold bars, 5 potions or 8 tokens. These UI quantities are
    /// separate from itemsValueLst, where potions are 3.
    /// </summary>
    private static mBundleItems.ItemType GetItemNamesFromUI(string imgName)
    {
        mBundleItems.ItemType type = mBundleItems.ItemType.none;


        if (imgName == "bottom_buck_icon")
        {
            type = mBundleItems.ItemType.bucks;
            quantityFromUI = 15;
        }

        else if (imgName == "goldbar_bottom")
        {
            type = mBundleItems.ItemType.goldBars;
            quantityFromUI = 30;
        }

        else if (imgName == "potion_bottom")
        {
            quantityFromUI = 5;
            type = mBundleItems.ItemType.potion;
        }

        else if (imgName == "bottom_token_icon")
        {
            quantityFromUI = 8;
            type = mBundleItems.ItemType.spinToken;
        }
        else
        {
            // Any unrecognised sprite name falls back to 8 spin tokens, so a slot always awards
            // something.
            quantityFromUI = 8;
            type = mBundleItems.ItemType.spinToken;
        }

        return type;
    }

    /// <summary>
    /// Adds the quantity to the balance for the given type through cData; the none type and any
    /// other value add nothing. Tallies and labels are not updated here.
    /// </summary>
    private static void AwardUserBundleItem(mBundleItems.ItemType type, int quantity)
    {
        if (type == mBundleItems.ItemType.bucks)
        {
            cData.AddDollars(quantity);
        }

        else if (type == mBundleItems.ItemType.goldBars)
        {
            cData.AddGoldbars(quantity);
        }

        else if (type == mBundleItems.ItemType.potion)
        {
            cData.AddPotions(quantity);

        }

        else if (type == mBundleItems.ItemType.spinToken)
        {
            cData.AddSpinTokens(quantity);
        }

    }

    /// <summary>
    /// Starter pack grant of 300 gold bars, 600 coins, 50 bucks, 12 potions and 30 tokens, followed
    /// by a refresh of whichever screen is showing.
    /// </summary>
    private static void PurchaseCompletSBundle()
    {
        Debug.Log("Hello i am in S purchase complete S bundle");
        cData.AddGoldbars(300);
        cData.AddCoins(600);
        cData.AddDollars(50);
        cData.AddPotions(12);
        cData.AddSpinTokens(30);

        // Only the shop and main menu are refreshed; on the main menu, an open menu dialog is
        // redrawn, otherwise the potion count and coin text on the HUD are updated.
        if (cUI.activeId == cUI.UI.shop)
        {
            RefreshLabels();
        }
        else if (cUI.activeId == cUI.UI.mainMenu)
        {
            if (gSimulation.isMenuOpened)
            {
                cMainMenu.ShowMenuDialog();
                cHud.UpdatePotionCount();
            }
            else
            {
                cHud.UpdatePotionCount();
                cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
            }
        }
    }

    /// <summary>
    /// Grants exactly what SetBundlesData labels on the fixed bundle: 300 coins, 30 bucks, 6
    /// potions and 15 tokens.
    /// </summary>
    private static void PurchaseCompletEBundle()
    {
        cData.AddCoins(300);
        cData.AddDollars(30);
        cData.AddPotions(6);
        cData.AddSpinTokens(15);
        if (cUI.activeId == cUI.UI.shop)
        {
            RefreshLabels();
        }
        else if (cUI.activeId == cUI.UI.mainMenu)
        {
            if (gSimulation.isMenuOpened)
            {
                cMainMenu.ShowMenuDialog();
                cHud.UpdatePotionCount();
            }
            else
            {
                cHud.UpdatePotionCount();
                cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
            }
        }
    }

    /// <summary>
    /// Grants the same contents as the starter pack and refreshes the screen the same way.
    /// </summary>
    private static void PurchaseCompletBBundle()
    {
        cData.AddGoldbars(300);
        cData.AddCoins(600);
        cData.AddDollars(50);
        cData.AddPotions(12);
        cData.AddSpinTokens(30);
        if (cUI.activeId == cUI.UI.shop)
        {
            RefreshLabels();
        }
        else if (cUI.activeId == cUI.UI.mainMenu)
        {
            if (gSimulation.isMenuOpened)
            {
                cMainMenu.ShowMenuDialog();
                cHud.UpdatePotionCount();
            }
            else
            {
                cHud.UpdatePotionCount();
                cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
            }
        }
    }

    /// <summary>
    /// Rebuilds the bundle choice and scroll layout only while the shop is the active screen,
    /// because both steps use refs.
    /// </summary>
    private static void RecalculateBundle()
    {
        if (cUI.activeId == cUI.UI.shop)
        {
            SetBundlesData();
            AdjustScrollAndPrices();
        }
    }


    /// <summary>
    /// Resets the free-shop flags and clears refs; this makes RefreshLabels skip its work until the
    /// next OnOpen, while methods that use refs without a check must not run after this.
    /// </summary>
    public static void OnClose()
    {
        isFreeShopOpen = false;
        isFreeShopRedirect = false;
        cHudDialogs.currentDialogId = mHudDialogs.DialogId.none;
        refs = null;
    }

    /// <summary>
    /// Moves the scroll bound and drag object between two fixed layouts, one leaving room for the
    /// bundle row and one without it, based on isBundleEnabled.
    /// </summary>
    private static void AdjustScrollAndPrices()
    {
        if (isBundleEnabled)
        {
            refs.bottomRightBound.transform.localPosition = new Vector3(258, -228, 0);
            refs.dragComp.transform.localPosition = new Vector3(refs.dragComp.transform.localPosition.x, 301, 0);
        }
        else if (!isBundleEnabled)
        {
            refs.bottomRightBound.transform.localPosition = new Vector3(258, -381, 0);
            refs.dragComp.transform.localPosition = new Vector3(refs.dragComp.transform.localPosition.x, 225, 0);
        }
    }

    /// <summary>
    /// Switches the open shop to the free-shop view: dragging and the product list are turned off,
    /// the offer wall is shown, and the colours and title change, before the free-shop screen
    /// opens. HideFreeShopUI undoes each of these steps.
    /// </summary>
    public static void ShowFreeShopUI()
    {
        isFreeShopOpen = true;
        refs.dragComp.enabled = false;
        refs.scrollDetector.SetActive(false);
        refs.countsGroup.SetActive(false);
        NGUITools.SetActive(refs.offerWallUI, true);
        NGUITools.SetActive(refs.banner20, false);
        NGUITools.SetActive(refs.scrollUI, false);

        refs.camera.GetComponent<Camera>().backgroundColor = new Color(0.03529412f, 0.14901961f, 0.18039216f);
        refs.glow_right.color = new Color(0.05882353f, 0.26666668f, 0.3019608f);

        refs.title.spriteName = "Free_shop_title";
        refs.title.MakePixelPerfect();

        cFreeShop.OnOpen();
    }

    /// <summary>
    /// Restores the product view and rebuilds the bundle offer, because the free-shop path in
    /// OnOpen skipped SetBundlesData.
    /// </summary>
    public static void HideFreeShopUI()
    {
        isFreeShopOpen = false;
        refs.countsGroup.SetActive(true);
        NGUITools.SetActive(refs.offerWallUI, false);
        NGUITools.SetActive(refs.scrollUI, true);
        RecalculateBundle();
        refs.camera.GetComponent<Camera>().backgroundColor = new Color(0.0f, 0.24313726f, 0.22352941f);
        refs.dragComp.enabled = true;
        refs.scrollDetector.SetActive(true);
        // Sets the counts group back to y = 345 in local space, keeping its x.
        refs.countsGroup.transform.localPosition = new Vector3(refs.countsGroup.transform.localPosition.x, 345, 0);
        refs.glow_right.color = new Color(0 / 255.0f, 135 / 255.0f, 107 / 255.0f);
        refs.title.spriteName = "title";
        refs.title.MakePixelPerfect();
    }
    /// <summary>
    /// Copies all balances into the shop labels, and does nothing unless the shop is active and its
    /// references and bucks label exist. Coins appear twice, in the normal label and in the
    /// free-shop label.
    /// </summary>
    public static void RefreshLabels()
    {
        if (cUI.activeId == cUI.UI.shop)
        {
            if (refs != null)
            {
                if (refs.lblBucks != null)
                {
                    refs.lblBucks.text = cMasterPrefs.Instance.Dollars.ToString();
                    refs.lblCoins.text = cMasterPrefs.Instance.Coins.ToString();
                    refs.lblTokens.text = cMasterPrefs.Instance.SpinTokens.ToString();
                    refs.lblPotion.text = cMasterPrefs.Instance.InstantKarmaCount.ToString();
                    refs.lblGoldBars.text = cMasterPrefs.Instance.GoldBars.ToString();
                    refs.lblfreeShopCoins.text = cMasterPrefs.Instance.Coins.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Uses refs without a check, so it must only be called while the shop is open.
    /// </summary>
    public static void SetFreeShopDefaultBanner(bool enable)
    {
        NGUITools.SetActive(refs.freeShopDefaultBanner, enable);
    }
    /// <summary>
    /// Each Add helper adds to the balance and to that item's purchase tallies, with price also
    /// added to TotalIAPCount. Example: AddCoins(300, 5) gives 300 more coins, and adds 300 to
    /// IapCoinsCount, 5 to IapCoinsPrice and 5 to TotalIAPCount.
    /// </summary>
    public static void AddCoins(int amount, int price)
    {
        // The new balance returned by cData is used for the main-menu coin text, so the HUD does
        // not read the preferences again.
        int newCoins = cData.AddCoins(amount);
        cMasterPrefs.Instance.IapCoinsCount += amount;
        cMasterPrefs.Instance.IapCoinsPrice += price;
        cMasterPrefs.Instance.TotalIAPCount += price;
        if (cUI.activeId == cUI.UI.mainMenu)
        {
            cHud.SetCoinText(newCoins.ToString());
        }
        RefreshLabels();
    }

    /// <summary>
    /// Same tally rules as AddCoins; only the shop labels are refreshed, not the main-menu HUD.
    /// </summary>
    public static void AddBucks(int amount, int price)
    {
        int newDollars = cData.AddDollars(amount);
        cMasterPrefs.Instance.IapBucksCount += amount;
        cMasterPrefs.Instance.IapBucksPrice += price;
        cMasterPrefs.Instance.TotalIAPCount += price;
        RefreshLabels();
    }

    /// <summary>
    /// Same tally rules as AddCoins, applied to spin tokens.
    /// </summary>
    public static void AddTokens(int amount, int price)
    {
        int newTokens = cData.AddSpinTokens(amount);
        cMasterPrefs.Instance.IapTokenCount += amount;
        cMasterPrefs.Instance.IapTokenPrice += price;
        cMasterPrefs.Instance.TotalIAPCount += price;
        RefreshLabels();
    }

    /// <summary>
    /// Potions refresh the main-menu HUD and the karma dialog's buy button, in addition to the shop
    /// labels.
    /// </summary>
    public static void AddPotions(int amount, int price)
    {
        int newPotions = cData.AddPotions(amount);
        cMasterPrefs.Instance.IapPotionsCount += amount;
        cMasterPrefs.Instance.IapPotionsPrice += price;
        cMasterPrefs.Instance.TotalIAPCount += price;
        if (cUI.activeId == cUI.UI.mainMenu)
        {
            cHud.UpdatePotionCount();
            cHudDialogs.UpdateKarmaDlgBuyBtn();
        }
        if (cUI.activeId == cUI.UI.shop)
        {
            RefreshLabels();
        }
    }

    /// <summary>
    /// Same tally rules as AddCoins, applied to gold bars.
    /// </summary>
    public static void AddGoldBars(int amount, int price)
    {
        int newGoldbars = cData.AddGoldbars(amount);
        cMasterPrefs.Instance.IapGoldbarsCount += amount;
        cMasterPrefs.Instance.IapGoldbarsPrice += price;
        cMasterPrefs.Instance.TotalIAPCount += price;
        RefreshLabels();
    }

    /// <summary>
    /// Each Buy method pairs a product id with the price shown to the player; the sale flag chooses
    /// the discounted id, and these prices must match GetPriceForProductId for goal reporting to
    /// agree.
    /// </summary>
    public static void Buy4000Coins(bool isSale)
    {
        if (isSale)
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.coins_d20_v4000", 39.99f);
        }
        else
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.coins_d0_v4000", 49.99f);
        }
    }

    public static void Buy1500Coins(bool isSale)
    {
        if (isSale)
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.coins_d20_v1500", 15.99f);
        }
        else
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.coins_d0_v1500", 19.99f);
        }
    }

    public static void Buy650Coins(bool isSale)
    {
        if (isSale)
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.coins_d20_v650", 7.99f);
        }
        else
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.coins_d0_v650", 9.99f);
        }
    }

    public static void Buy300Coins(bool isSale)
    {
        if (isSale)
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.coins_d20_v300", 3.99f);
        }
        else
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.coins_d0_v300", 4.99f);
        }
    }

    /// <summary>
    /// Single-price products have no sale id and take no sale flag.
    /// </summary>
    public static void Buy50Coins()
    {
        Purchase("com.mss.zombie.dozer.coin.monster.gp.coins_d0_v50", 0.99f);
    }

    public static void Buy200Bucks(bool isSale)
    {
        if (isSale)
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.partybucks_d20_v200", 15.99f);
        }
        else
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.partybucks_d0_v200", 19.99f);
        }
    }

    public static void Buy75Bucks(bool isSale)
    {
        if (isSale)
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.partybucks_d20_v75", 7.99f);
        }
        else
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.partybucks_d0_v75", 9.99f);
        }
    }

    public static void Buy30Bucks(bool isSale)
    {
        if (isSale)
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.partybucks_d20_v30", 3.99f);
        }
        else
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.partybucks_d0_v30", 4.99f);
        }
    }

    public static void Buy10Bucks()
    {
        Purchase("com.mss.zombie.dozer.coin.monster.gp.partybucks_d0_v10", 1.99f);
    }

    public static void Buy35Tokens(bool isSale)
    {
        if (isSale)
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.spintokens_d20_v35", 7.99f);
        }
        else
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.spintokens_d0_v35", 9.99f);
        }
    }

    public static void Buy15Tokens(bool isSale)
    {
        if (isSale)
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.spintokens_d20_v15", 3.99f);
        }
        else
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.spintokens_d0_v15", 4.99f);
        }
    }

    public static void Buy100Tokens(bool isSale)
    {
        if (isSale)
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.spintokens_d20_v100", 15.99f);
        }
        else
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.spintokens_d0_v100", 19.99f);
        }
    }

    public static void BuyBronzeKey()
    {
        Purchase("com.mss.zombie.dozer.coin.monster.gp.bronzekey_d0_v1", 4.99f);
    }

    public static void Buy15Potions(bool isSale)
    {
        if (isSale)
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.potions_d20_v15", 3.99f);
        }
        else
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.potions_d0_v15", 4.99f);
        }
    }

    public static void Buy4Potions()
    {
        Purchase("com.mss.zombie.dozer.coin.monster.gp.potions_d0_v4", 1.99f);
    }

    /// <summary>
    /// The only Buy method that sets the UI sender and logs a bank-open event itself before buying.
    /// </summary>
    public static void Buy1Potions()
    {
        cUI.sender = cUI.UI.potion;
        cAnalyticsInterface.BankOpen();
        Purchase("com.mss.zombie.dozer.coin.monster.gp.potions_d0_v1", 0.99f);
    }

    public static void Buy1200GoldeBars(bool isSale)
    {
        if (isSale)
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.gbars_d20_v1200", 15.99f);
        }
        else
            Purchase("com.mss.zombie.dozer.coin.monster.gp.gbars_d0_v1200", 19.99f);
    }

    public static void Buy500GoldeBars(bool isSale)
    {
        if (isSale)
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.gbars_d20_v500", 7.99f);
        }
        else
            Purchase("com.mss.zombie.dozer.coin.monster.gp.gbars_d0_v500", 9.99f);
    }

    public static void Buy200GoldeBars(bool isSale)
    {
        if (isSale)
        {
            Purchase("com.mss.zombie.dozer.coin.monster.gp.gbars_d20_v200", 3.99f);
        }
        else
            Purchase("com.mss.zombie.dozer.coin.monster.gp.gbars_d0_v200", 4.99f);
    }

    /// <summary>
    /// Queues a copy of the offered items and then buys; when no valid pair is on offer, it hides
    /// both bundle rows and re-lays the scroll area, and no purchase starts.
    /// </summary>
    public static void BuyIBundle()
    {
        if (bundleItems != null && bundleItems.Length >= 2 && bundleItems[0] != null && bundleItems[1] != null)
        {
            // New objects are made so that the queue keeps its values even when SetBundlesData
            // later replaces or changes bundleItems.
            mBundleItems[] b = new mBundleItems[2];
            b[0] = new mBundleItems();
            b[0].itemType = bundleItems[0].itemType;
            b[0].value = bundleItems[0].value;
            b[1] = new mBundleItems();
            b[1].itemType = bundleItems[1].itemType;
            b[1].value = bundleItems[1].value;
            gSimulation.bundleItemsInBuyQueue = b;

            Purchase("com.mss.zombie.dozer.coin.monster.gp.ibundle", 4.99f);
        }
        else
        {
            isBundleEnabled = false;
            NGUITools.SetActive(refs.iBundle, false);
            NGUITools.SetActive(refs.eBundle, false);
            AdjustScrollAndPrices();
        }
    }

    /// <summary>
    /// Buys the fixed bundle at the 9.99 shown by SetBundlesData; nothing is queued, because its
    /// contents are fixed in PurchaseCompletEBundle.
    /// </summary>
    public static void BuyEBundle()
    {

        Purchase("com.mss.zombie.dozer.coin.monster.gp.ebundle", 9.99f);
    }

    public static void BuyBBundle()
    {
        Purchase("com.mss.zombie.dozer.coin.monster.gp.bbundle", 19.99f);
    }

    /// <summary>
    /// Logs the starter pack event when the purchase starts, before the store has answered.
    /// </summary>
    public static void BuyStarterBundle()
    {
        cAnalyticsInterface.StarterBundlePurchased();
        Purchase("com.mss.zombie.dozer.coin.monster.gp.starterpack", 9.99f);
    }

    /// <summary>
    /// Picks two different items the player is low on, over two passes through the four items. The
    /// first pass uses row 0 thresholds and the second uses row 1, and the search returns as soon
    /// as two items are found. A pick is skipped only if it repeats the item picked just before,
    /// which is enough to keep the two distinct. It returns null when fewer than two items qualify.
    /// </summary>
    public static mBundleItems[] GetBundleType()
    {
        // preItem holds the index of the last item picked, and counter holds how many slots are
        // filled.
        int preItem = -1;
        int counter = 0;

        // The balance order here must match the columns of itemsCheckValueLst and itemsValueLst
        // and the types in itemLst.
        int[] checkTotalValues = new int[4] {
            cMasterPrefs.Instance.InstantKarmaCount,
            cMasterPrefs.Instance.Dollars,
            cMasterPrefs.Instance.SpinTokens,
            cMasterPrefs.Instance.GoldBars
        };


        mBundleItems.ItemType[] itemLst = new mBundleItems.ItemType[4]{
            mBundleItems.ItemType.potion,
            mBundleItems.ItemType.bucks,
            mBundleItems.ItemType.spinToken,
            mBundleItems.ItemType.goldBars
        };

        mBundleItems[] items = new mBundleItems[2];

        // Worked example: potions 0, bucks 50, tokens 3, gold bars 100. Pass 0 picks only potions
        // (0 <= 0). Pass 1 skips potions as the last pick and then picks bucks (50 <= 100). The
        // result is 3 potions and 15 bucks.
        for (int i = 0; i < 2; i += 1)
        {
            for (int j = 0; j < checkTotalValues.Length; j += 1)
            {
                // A balance qualifies when it is at or below the threshold, so a zero threshold
                // matches only an empty balance.
                if (checkTotalValues[j] <= itemsCheckValueLst[i, j] && preItem != j)
                {
                    counter += 1;
                    preItem = j;

                    items[counter - 1] = new mBundleItems();
                    items[counter - 1].itemType = itemLst[j];
                    items[counter - 1].value = itemsValueLst[j];

                    // Returns as soon as both slots are filled, so items later in the order are
                    // never considered.
                    if (counter == items.Length)
                    {
                        return items;
                    }
                }

            }
        }


        // A player above every second-pass threshold gets null, and SetBundlesData then hides the
        // bundle rows.
        return null;
    }

    /// <summary>
    /// Uses the device's local clock, so Saturday and Sunday follow the player's time zone.
    /// </summary>
    static bool IsWeekend
    {
        get
        {
            if ((DateTime.Now.DayOfWeek == DayOfWeek.Saturday) || (DateTime.Now.DayOfWeek == DayOfWeek.Sunday))
                return true;
            return false;
        }
    }

    /// <summary>
    /// Maps each product id to its list price, with sale ids mapped to their discounted price; any
    /// id not listed returns 0.
    /// </summary>
    public static float GetPriceForProductId(string productId)
    {
        float price = 0;
        switch (productId)
        {
            case "com.mss.zombie.dozer.coin.monster.gp.coins_d0_v50": price = 0.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.coins_d0_v300": price = 4.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.coins_d0_v650": price = 9.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.coins_d0_v1500": price = 19.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.coins_d0_v4000": price = 49.99f;
                break;

            // This sale id is priced the same as the full-price pack.
            case "com.mss.zombie.dozer.coin.monster.gp.coins_d20_v50": price = 0.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.coins_d20_v300": price = 3.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.coins_d20_v650":
                price = 7.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.coins_d20_v1500":
                price = 15.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.coins_d20_v4000":
                price = 39.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.partybucks_d0_v200":
                price = 19.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.partybucks_d0_v30":
                price = 4.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.partybucks_d0_v75":
                price = 9.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.partybucks_d0_v10":
                price = 1.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.partybucks_d20_v200":
                price = 15.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.partybucks_d20_v30":
                price = 3.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.partybucks_d20_v75":
                price = 7.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.spintokens_d0_v100":
                price = 19.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.spintokens_d0_v15":
                price = 4.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.spintokens_d0_v35":
                price = 9.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.spintokens_d20_v100":
                price = 15.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.spintokens_d20_v15":
                price = 3.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.spintokens_d20_v35":
                price = 7.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.potions_d0_v1":
                price = 0.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.potions_d0_v4":
                price = 1.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.potions_d0_v15":
                price = 4.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.potions_d20_v15":
                price = 3.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.gbars_d0_v200":
                price = 4.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.gbars_d20_v200":
                price = 3.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.gbars_d0_v500":
                price = 9.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.gbars_d20_v500":
                price = 7.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.gbars_d0_v1200":
                price = 19.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.gbars_d20_v1200":
                price = 15.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.ibundle":
                price = 4.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.ebundle":
                price = 9.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.bbundle":
                price = 19.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.starterpack":
                price = 9.99f;
                break;

            case "com.mss.zombie.dozer.coin.monster.gp.bronzekey_d0_v1":
                price = 4.99f;
                break;
        }

        return price;
    }

    /// <summary>
    /// Reports a fixed product with its list price rounded up, for example 4.99 to 5, the balance
    /// before the grant and the quantity as text.
    /// </summary>
    static void GoalCompletion(string productId, int currencyBefore, string reward)
    {
        int price = Mathf.CeilToInt(GetPriceForProductId(productId));
        PMSController.GoalCompletion(productId, price, currencyBefore, reward, string.Empty);
    }

    /// <summary>
    /// Reads the tracked server product, so it must be called before PurchaseComplete clears it;
    /// the price comes from the fixed table, so a server id not in that table reports 0.
    /// </summary>
    static void GoalCompletionPMS(int currencyBefore)
    {
        int price = Mathf.CeilToInt(GetPriceForProductId(productInPurchase.productId));
        PMSController.GoalCompletionOffer(productInPurchase, price, currencyBefore, string.Empty);
    }
}
