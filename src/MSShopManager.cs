using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

#region Prime31 namespace
using Prime31;
#endregion

/// <summary>
/// Store front for real-money purchases: picks the platform back-end, starts purchases, and turns
/// the store's callbacks into the shop's purchase delegates.
/// </summary>
public static class MSShopManager {
	public enum Mode {
		iOS,
		Google,
		Amazon,
		WP8,
		Windows
	}

	/// <summary>
	/// proc stays null until one of the Initialize methods runs. StartPurchase before that throws
	/// NullReferenceException.
	/// </summary>
	static Mode mode;

	/// <summary>
	/// Each listener delegate is null while nothing is subscribed, so every raise below checks for
	/// null first.
	/// </summary>
	public static NetworkUnvailable networkUnavailableListeners;
	public static PurchasesDisabled purchasesDisabledListeners;
	public static PurchaseSuccess purchaseSuccessListeners;
	public static PurchaseFailed purchaseFailedListeners;
	public static PurchaseCanceled purchaseCanceledListeners;

	static MSShopProcInterface proc;
	static string currentProductId = string.Empty;
	// Set false when Google reports billing unsupported; purchases then fail as a billing error.
	static bool googleBillingSupported = true;

	public static void InitializeIOS(string[] productIds) {
		mode = Mode.iOS;
		proc = new MSShopIOSProc();
		MSRVS.Initialize(mode);
		proc.QueryProducts(productIds);
	}

	/// <summary>
	/// The flag is reset before the proc is created. The proc's constructor starts billing init,
	/// and an unsupported report from it clears the flag again.
	/// </summary>
	public static void InitializeGoogle(string publicKey) {
		mode = Mode.Google;
		googleBillingSupported = true;
		MSRVS.Initialize(mode);
		proc = new MSShopGoogleProc(publicKey);
	}

	public static void InitializeAmazon(string[] productIds) {
		mode = Mode.Amazon;
		MSShopAmazonProc amazonProc = new MSShopAmazonProc();
		proc = amazonProc;
		MSRVS.Initialize(mode);
		// The user id is requested up front. MSRVS holds an Amazon receipt until it has received
		// the id.
		amazonProc.GetUserId();
		proc.QueryProducts(productIds);
	}

	public static void InitializeWP8() {
		mode = Mode.WP8;
		proc = new MSShopWindowsProc();
	}

	public static void InitializeWindows(string[] productIds) {
		mode = Mode.Windows;
		MSShopWindowsProc windowsProc = new MSShopWindowsProc();
		proc = windowsProc;
		windowsProc.GetPendingWindowsPurchases();
		proc.QueryProducts(productIds);
	}

	public static void StartPurchase(string productId) {
		// The checks run in order: network, store enabled, then Google billing. The first two
		// return before currentProductId is set, so those listeners get no product id.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			if (networkUnavailableListeners != null) networkUnavailableListeners();
			return;
		}
		if (!proc.ArePurchasesEnabled()) {
			if (purchasesDisabledListeners != null) purchasesDisabledListeners();
			return;
		}
		// Set before the billing check so RaiseFailed can report which product failed. RaiseFailed
		// then clears it.
		currentProductId = productId;
		if (mode == Mode.Google && !googleBillingSupported) {
			RaiseFailed(MSShopTranResult.ERROR_GOOGLE_BILLING, "Google billing is not supported");
			return;
		}
		proc.StartPurchase(productId);
	}

	#region Store callbacks
	public static void GoogleBillingSupportedCB() {
		googleBillingSupported = true;
	}

	public static void GoogleBillingFailedCB() {
		googleBillingSupported = false;
	}

	/// <summary>
	/// Purchases the store still holds unconsumed are consumed, so they can be bought again.
	/// </summary>
	public static void GoogleQueryProductsSuccessCB(List<GooglePurchase> purchases, Dictionary<string, string> priceDict) {
		// Each unconsumed purchase is consumed by product id. An empty list does nothing.
		foreach (GooglePurchase purchase in purchases) {
			((MSShopGoogleProc)proc).ConsumePurchase(purchase.productId);
		}
	}

	public static void QueryProductsFailedCB() {
		DebugUtility.Debug.Log("Store product query failed");
	}

	public static void GoogleConsumeSuccessCB() {
		DebugUtility.Debug.Log("Purchase consumed");
	}

	public static void GoogleConsumeFailedCB() {
		DebugUtility.Debug.Log("Purchase consumption failed");
	}

	/// <summary>
	/// A store error that tells of the user's cancel goes to the cancel listeners; any other to the
	/// failure listeners.
	/// </summary>
	public static void PurchaseFailedCB(string error) {
		// Matching ignores case, so any message containing cancel, such as Canceled by user,
		// counts as a cancel. A null error goes to the failure listeners.
		if (error != null && error.ToLower().Contains("cancel")) {
			currentProductId = string.Empty;
			if (purchaseCanceledListeners != null) purchaseCanceledListeners();
			return;
		}
		RaiseFailed(MSShopTranResult.ERROR_PURCHASE_FAILED, error);
	}

	/// <summary>
	/// Google writes the purchase signature into transID. The receipt goes to the verification
	/// server, the shop awards the product, and a Google purchase is then consumed.
	/// </summary>
	public static void PurchaseSuccessCB(MSIAPDetail detail) {
		// Only the Google, iOS and Amazon modes send a receipt. WP8 and Windows purchases skip
		// server verification.
		if (mode == Mode.Google) {
			MSRVS.VerifyGoogleReceipt(detail.receipt, detail.transID);
		}
		else if (mode == Mode.iOS) {
			MSRVS.VerifyAppleReceipt(detail.receipt, detail.transID, detail.productID);
		}
		else if (mode == Mode.Amazon) {
			MSRVS.VerifyAmazonReceipt(detail.receipt, detail.productID);
		}

		// The product is awarded right after the receipt is sent, without waiting for the server's
		// reply.
		MSShopTranResult result = new MSShopTranResult();
		result.productId = detail.productID;
		// Cleared before the listeners run, so a purchase started from a listener keeps its own
		// id.
		currentProductId = string.Empty;
		if (purchaseSuccessListeners != null) purchaseSuccessListeners(result, detail.receipt, detail.transID);

		// Consumed only after the listeners ran, so the product is awarded before Google lets it
		// be bought again.
		if (mode == Mode.Google) {
			((MSShopGoogleProc)proc).ConsumePurchase(detail.productID);
		}
	}
	#endregion

	/// <summary>
	/// Reports the current product with the given code and message, then clears the id so a later
	/// failure does not reuse it.
	/// </summary>
	static void RaiseFailed(int errorCode, string errorMessage) {
		MSShopTranResult result = new MSShopTranResult();
		result.productId = currentProductId;
		result.errorCode = errorCode;
		result.errorMessage = errorMessage;
		currentProductId = string.Empty;
		if (purchaseFailedListeners != null) purchaseFailedListeners(result);
	}
}

#region Prime31 Providers
public class MSShopAmazonProc : MSShopProcInterface {
	public void StartPurchase(string productId) {
		AmazonIAP.Purchase(productId);
	}
	
	public void QueryProducts(string[] productIds) {
		AmazonIAP.GetProductData(productIds);
	}
	
	public void GetUserId() {
		AmazonIAP.GetUserData();
	}

	/// <summary>
	/// Always true, so the enabled check in StartPurchase never stops an Amazon purchase.
	/// </summary>
	public bool ArePurchasesEnabled() {
		return true;
	}
}


public class MSShopGoogleProc : MSShopProcInterface {
	public MSShopGoogleProc(string publicKey){
		// The listener prefab is created before init so billing events already have a subscriber.
		GameObject go = GameObject.Instantiate(Resources.Load("MSGoogleIABEventListenerPrefab")) as GameObject;
		InitIAB(publicKey);	
	}

	/// <summary>
	/// Initializes Google in-app billing. Called by the constructor.
	/// </summary>
	/// <param name='publicKey'>
	/// Public key. (See Google's documentation for more details on this.)
	/// </param>
	public void InitIAB (string publicKey)
	{
		DebugUtility.Debug.Log("InitIAB");

		GoogleIAB.init( publicKey );
	}
	
	public void StartPurchase(string productId) {
		DebugUtility.Debug.Log("Starting purchase of :" + productId);
		GoogleIAB.purchaseProduct(productId);
	}
	
	public void QueryProducts(string[] productIds) {
		// Needs at least one product id. An empty array throws while the log line is built.
		DebugUtility.Debug.Log("Google Proc requesting product data." + productIds.Length + "  :  " + productIds[0]);
		GoogleIAB.queryInventory(productIds);
	}
	
	/// <summary>
	/// This method will consume the purchase and will be added back into
	/// the inventory for purchasing. It should be done after you prepare
	/// whatever this item does in your app and should happen immediately
	/// after you prepare the purchase in your backend
	/// </summary>
	/// <param name='productId'>
	/// Product identifier.
	/// </param>
	public void ConsumePurchase(string productId) {
		DebugUtility.Debug.Log("Starting consumption of :" + productId);
		GoogleIAB.consumeProduct(productId);
	}

	public bool ArePurchasesEnabled() {
		return true;
	}
}

public class MSShopIOSProc : MSShopProcInterface {
	public void StartPurchase(string productId)
	{
	    
	}

	public void QueryProducts(string[] productIds)
	{

	}

	/// <summary>
	/// Returns false, so every iOS purchase stops at the disabled check in StartPurchase.
	/// </summary>
	public bool ArePurchasesEnabled()
	{
		bool purchasesEnabled = false;
		
	    return purchasesEnabled;
	}
}

public class MSShopWindowsProc : MSShopProcInterface {
	public void StartPurchase(string productId)
	{
		    
	}

	public void QueryProducts(string[] productIds = null)
	{
		if (gSimulation.isDevelopmentBuild)
		{
			return;
		}
	}

	public bool ArePurchasesEnabled()
	{
		return true;
	}

	string unfulfilledTransactionId;

	List<ProdutInfo> produts = new List<ProdutInfo>();

	public void GetPendingWindowsPurchases()
	{

	}

	public void CheckForWindowsConsumables()
	{
	}
	
	public void FulfillWindowsPurchase(string productId, string transactionId)
	{ 
	}

	public string GetXMLAttribute(string xml, string nodeName, string attributeName)
	{
		return string.Empty;
	}

}

class ProdutInfo {
	public string productID;
	public string productPrice;
}

#endregion

// converts an ArrayList to a strongly-typed List
public static class ArrayListExtensions
{
    /// <summary>
    /// Every element must be a T, or the foreach throws InvalidCastException. The list is created
    /// at full capacity, so adding never resizes it.
    /// </summary>
    public static List<T> ToList<T>(this ArrayList arrayList)
    {
        List<T> list = new List<T>(arrayList.Count);
        foreach (T item in arrayList)
                list.Add(item);
        return list;
    }
}
