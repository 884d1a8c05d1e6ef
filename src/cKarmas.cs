/// <summary>
/// Karma (power-up) types, as stored for each table and fired by the karma meter or a potion.
/// Types 1 to 5 belong to the ocean table, 6 to 10 to the jungle table.
/// </summary>
public static class cKarmas
{
	public const int InstantKarmaShield = 1;
	public const int InstantKarmaPangaQuake = 2;
	public const int InstantKarmaMegaDozer = 3;
	public const int InstantKarmaCannon = 4;
	public const int InstantKarmaTornado = 5;
	public const int InstantKarmaEgyptMonkeyDrum = 6;
	public const int InstantKarmaBallPigme = 7;
	// The gum ball is the pigmy ambush under its first name (same unlock card and free try).
	public const int InstantKarmaGumBall = 7;
	public const int InstantKarmaMegaDozerMonkey = 8;
	public const int InstantKarmaCandyWalls = 9;
	public const int InstantKarmaCocaCola = 10;
}
