/// <summary>
/// One level of a special upgrade, keyed "id_level" in gEconomy.upgradesSpecial. value1 is the
/// upgrade's effect at that level.
/// </summary>
public struct mUpgradeSpecial
{
	public float value1;

	public mRecipe recipe;
}
