/// <summary>
/// Sale switches. isWeekendSale is 1 while the weekend sale runs (Saturday bumper offer, Sunday
/// special offer), 0 when it is off.
/// </summary>
public static class cSaleSettings {
	public static int isWeekendSale = 1;
}
