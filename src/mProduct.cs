/// <summary>
/// A product type id and an amount as integers, with a float bonus.
/// </summary>
public struct mProduct
{
	public int productTypeId;

	public int amount;

	public float bonus;
}
