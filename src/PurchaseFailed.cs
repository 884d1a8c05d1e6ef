/// <summary>
/// Callback type that receives the transaction result, with its error code and message.
/// </summary>
public delegate void PurchaseFailed(MSShopTranResult result);
