// Stands in for Prime31's Amazon In-App Purchasing plugin (AmazonIAP). No Amazon Appstore and
// no network. The game asks for the user, the product data and purchases (MSShopAmazonProc) but
// subscribes to none of the plugin's answer events, so the stand-in keeps only the called members
// and answers nothing: no product data arrives and no purchase ever succeeds.
public static class AmazonIAP
{
	public static void GetUserData()
	{
	}

	public static void GetProductData(string[] skus)
	{
	}

	public static void Purchase(string sku)
	{
	}
}
