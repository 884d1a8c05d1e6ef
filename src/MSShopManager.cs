using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

#region Prime31 namespace
using Prime31;
#endregion

#region Prime31 Providers
public interface MSShopProcInterface {
	void QueryProducts(string[] productIds);
	void StartPurchase(string productId);
	bool ArePurchasesEnabled();
}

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

	public bool ArePurchasesEnabled() {
		return true;
	}
}


public class MSShopGoogleProc : MSShopProcInterface {
	public MSShopGoogleProc(string publicKey){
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
    public static List<T> ToList<T>(this ArrayList arrayList)
    {
        List<T> list = new List<T>(arrayList.Count);
        foreach (T item in arrayList)
                list.Add(item);
        return list;
    }
}
