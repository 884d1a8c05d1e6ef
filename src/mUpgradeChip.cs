/// <summary>
/// One level of a coin chip upgrade, keyed "id_level" in gEconomy.upgradesChip.
/// </summary>
public struct mUpgradeChip
{
	public float spawnRate;

	public mRecipe recipe;
}
