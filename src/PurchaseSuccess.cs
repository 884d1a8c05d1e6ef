/// <summary>
/// Callback type taking the transaction result plus separate receipt and signature strings.
/// </summary>
public delegate void PurchaseSuccess(MSShopTranResult result, string receipt, string signature);
