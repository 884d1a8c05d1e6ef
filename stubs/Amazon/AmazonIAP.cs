// Stands in for Prime31's Amazon In-App Purchasing plugin (AmazonIAP). No Amazon Appstore and
// no network: the user is the local user, a product query is answered from the skus asked
// (the store knows no prices, so price is empty), and every purchase fails as cancelled by
// the user unless a test's own call sets AmazonIAP.TestPurchasesPaid. Answers arrive on the
// next frame through AmazonIAP's events, which stand in for the plugin's manager events.
using System;
using System.Collections.Generic;
using SdkStandIns;

public static class AmazonIAP
{
	/// <summary>The local Appstore user.</summary>
	public const string LocalUserId = "local-amazon-user";

	/// <summary>Off by default; only a test sets it. When off, every purchase fails as cancelled.</summary>
	public static bool TestPurchasesPaid = false;

	public static event Action<string> onGetUserIdResponseEvent;
	public static event Action<List<string>, List<AmazonItem>> itemDataRequestFinishedEvent;
	public static event Action<AmazonReceipt> purchaseSuccessfulEvent;
	public static event Action<string> purchaseFailedEvent;

	static int receiptCount;

	static AmazonIAP()
	{
		SdkCallbacks.OnReset(() =>
		{
			TestPurchasesPaid = false;
			receiptCount = 0;
			onGetUserIdResponseEvent = null;
			itemDataRequestFinishedEvent = null;
			purchaseSuccessfulEvent = null;
			purchaseFailedEvent = null;
		});
	}

	public static void GetUserData()
	{
		SdkCallbacks.Post(() => { if (onGetUserIdResponseEvent != null) onGetUserIdResponseEvent(LocalUserId); });
	}

	public static void GetProductData(string[] skus)
	{
		List<AmazonItem> items = new List<AmazonItem>();
		foreach (string sku in skus)
		{
			items.Add(new AmazonItem(sku));
		}
		List<string> unavailable = new List<string>();
		SdkCallbacks.Post(() => { if (itemDataRequestFinishedEvent != null) itemDataRequestFinishedEvent(unavailable, items); });
	}

	public static void Purchase(string sku)
	{
		if (!TestPurchasesPaid)
		{
			SdkCallbacks.Post(() => { if (purchaseFailedEvent != null) purchaseFailedEvent("User canceled the purchase of " + sku); });
			return;
		}
		receiptCount++;
		AmazonReceipt receipt = new AmazonReceipt(sku, "local-receipt-" + receiptCount + "-" + sku);
		SdkCallbacks.Post(() => { if (purchaseSuccessfulEvent != null) purchaseSuccessfulEvent(receipt); });
	}
}

public class AmazonItem
{
	public string sku;
	public string price;

	internal AmazonItem(string sku)
	{
		this.sku = sku;
		price = string.Empty;
	}
}

public class AmazonReceipt
{
	public string sku;
	public string token;

	internal AmazonReceipt(string sku, string token)
	{
		this.sku = sku;
		this.token = token;
	}
}
