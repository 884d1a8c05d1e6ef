/// <summary>
/// One reward tier of a tournament: the ranks it covers and what it awards.
/// </summary>
public class mTournamentTierInfo {
	public int startPosition;
	public int endPosition;
	public int coins;
	public int spinTokens;
	public int bucks;
	public int potions;
	public int diamonds;
	public int goldBars;
}
