/*
 * Adapts the product-management SDK to the game's shop: SDK product ids become store entries
 * priced through cShop, which go back to PMSController, and purchase requests go on to cShop.
 */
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
			PMSProductStoreData storeData = new PMSProductStoreData();
			storeData.productId = product.productId;
			// The display price is just "$ " plus the cShop price, and title and description stay
			// empty.
			storeData.localizedPrice = "$ " + cShop.GetPriceForProductId(product.productId);
			storeData.localizedDescription = string.Empty;
			storeData.localizedTitle = string.Empty;
			storeData.priceInUsd = cShop.GetPriceForProductId(product.productId);
			list.Add(storeData);
		}
		PMSController.SetAvailableProducts(list);
	}

	public void PurchaseProduct(PMSProductData product)
	{
		cShop.Purchase(product.productId, product.storeData.priceInUsd, product);
	}
}
