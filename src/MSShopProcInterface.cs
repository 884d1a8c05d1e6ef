/// <summary>
/// Store contract: report whether purchases are enabled, start one purchase, query several
/// products.
/// </summary>
public interface MSShopProcInterface
{
	bool ArePurchasesEnabled();

	void StartPurchase(string productId);

	void QueryProducts(string[] productIds);
}
