/*
 * Bridges Prime31's GoogleIABManager events to the static callbacks on MSShopManager, mostly
 * passing results through unchanged. Handlers are attached in OnEnable and detached in OnDisable,
 * so events reach this object only while it is enabled. DontDestroyOnLoad keeps it alive across
 * scene loads. Inventory results are turned into a product-to-price map, and a purchase awaiting
 * verification is turned into an MSIAPDetail for the shop.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;


public class MSGoogleIABEventListener : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad( gameObject );
	}
	
	
	void OnEnable()
	{
		// Listen to all events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	
	/// <summary>
	/// The events are static, so they must be detached here or they would keep calling this
	/// listener after it is disabled or destroyed.
	/// </summary>
	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}


	void billingNotSupportedEvent(string error)
	{
		MSShopManager.GoogleBillingFailedCB();
	}
	
	void billingSupportedEvent()
	{
		MSShopManager.GoogleBillingSupportedCB();
	}
	
	/// <summary>
	/// Successful purchases reach the shop through purchaseCompleteAwaitingVerificationEvent; this
	/// handler forwards nothing.
	/// </summary>
	void purchaseSucceededEvent(GooglePurchase purchase)
	{
	}
	
	/// <summary>
	/// The numeric code is dropped. MSShopManager sees only the text and treats any message
	/// containing "cancel" as a user cancel.
	/// </summary>
	void purchaseFailedEvent(string error, int code)
	{
		MSShopManager.PurchaseFailedCB(error);
	}
	
	void queryInventoryFailedEvent(string error)
	{
		MSShopManager.QueryProductsFailedCB();
	}

	void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		Utils.logObject( purchases );
		Utils.logObject( skus );
		
		Dictionary<string, string> priceDict = new Dictionary<string, string>();
		
		foreach(GoogleSkuInfo skuInfo in skus)
		{
			// Dictionary.Add throws ArgumentException if two SKUs share a productId.
			priceDict.Add(skuInfo.productId, skuInfo.price);
		}
		
		MSShopManager.GoogleQueryProductsSuccessCB( purchases, priceDict );
		
	}

	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{

		// The purchase JSON is parsed only to read productId. The raw JSON becomes the receipt and
		// the signature goes into transID, which PurchaseSuccessCB sends to Google receipt
		// verification.
		GooglePurchase googlePurchase = new GooglePurchase(	purchaseData.dictionaryFromJson() );

		MSIAPDetail detail = new MSIAPDetail();
		detail.productID = googlePurchase.productId;
		detail.receipt = purchaseData;
		detail.transID = signature;

		MSShopManager.PurchaseSuccessCB( detail );
	}
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		MSShopManager.GoogleConsumeSuccessCB();
	}


	void consumePurchaseFailedEvent( string error )
	{
		MSShopManager.GoogleConsumeFailedCB();
	}

}
