/// <summary>
/// Carries a product id, an error message and one of three error-code constants.
/// </summary>
public struct MSShopTranResult
{
	public const int ERROR_PURCHASE_FAILED = 1;

	public const int ERROR_QUERY_FAILED = 2;

	public const int ERROR_GOOGLE_BILLING = 3;

	public string productId;

	public string errorMessage;

	public int errorCode;
}
