/// <summary>
/// One row of the tournament leaderboard.
/// </summary>
public class mTournamentLBPlayer {
	public string fbId;
	public string name;
	public int score;
	public int rank;
}
