/// <summary>
/// Prizes an upgrade level needs: prize1 in colour 0, prize2 in colour 1, prize3 in colour 2.
/// </summary>
public struct mRecipe
{
	public int prize1;

	public int prize2;

	public int prize3;

	public int prize1Count;

	public int prize2Count;

	public int prize3Count;
}
