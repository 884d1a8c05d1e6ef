using ProductManagementSDK;
using System.Collections.Generic;
using UnityEngine;

public class cShopInterfaceHandler : PMSInAppPurchaseInterface
{
	public void FetchProductIds(List<PMSProductData> productIds)
	{
		Debug.Log("productIds reacieved from PMS" + productIds.ToString());
		List<PMSProductStoreData> list = new List<PMSProductStoreData>();
		foreach (PMSProductData product in productIds)
		{
			PMSProductStoreData val = new PMSProductStoreData();
			val.productId = product.productId;
			// Price is always shown in dollars whatever the locale, from the same lookup as
			// priceInUsd.
			val.localizedPrice = "$ " + cShop.GetPriceForProductId(product.productId);
			val.localizedDescription = string.Empty;
			val.localizedTitle = string.Empty;
			val.priceInUsd = cShop.GetPriceForProductId(product.productId);
			list.Add(val);
		}
		// Reported once after the loop; an empty request still reports an empty list.
		PMSController.SetAvailableProducts(list);
	}

	public void PurchaseProduct(PMSProductData product)
	{
		cShop.Purchase(product.productId, product.storeData.priceInUsd, product);
	}
}
