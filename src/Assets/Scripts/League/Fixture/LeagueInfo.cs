/// <summary>
/// Holds one team's league table tallies: results, goals and points.
/// </summary>
public class LeagueInfo
{
	public int played;

	public int won;

	public int drawn;

	public int lost;

	public int goalsFor;

	public int goalsAgainst;

	public int goalDiff;

	public int points;
}
