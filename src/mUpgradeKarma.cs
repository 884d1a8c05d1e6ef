/// <summary>
/// One level of a karma upgrade, keyed "id_level" in gEconomy.upgradesKarma.
/// </summary>
public struct mUpgradeKarma
{
	public mRecipe recipe;
}
