/// <summary>
/// Holds one purchase's product id, receipt and transaction id for the shop.
/// </summary>
public class MSIAPDetail
{
	public string productID;
	public float price;
	public string receipt;
	public string transID;
	public string currency;
}
