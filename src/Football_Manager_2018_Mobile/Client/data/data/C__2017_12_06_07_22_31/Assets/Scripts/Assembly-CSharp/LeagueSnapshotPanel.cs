/*
 * Fills a fixed set of rows with the names, games played and points of the clubs at the top of one
 * league table.
 */
using System.Collections.Generic;

public class LeagueSnapshotPanel : UnityEngine.MonoBehaviour
{

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text[] teamNames;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text[] teamGamesPlayed;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text[] teamPoints;

	public LeagueSnapshotPanel()
	{
	}

	/// <summary>
	/// Explicit arguments are used only when the country differs from the Ukraine default and the
	/// tier is above 0. Otherwise the user's club's league is used, falling back to tier 1 of the
	/// preferred country. A tier beyond the country's league count falls back to 1, and a country
	/// with no leagues leaves the panel unchanged.
	/// </summary>
	public void RefreshPanel(Country country = Country.Ukraine, int tier = 0)
	{
		Club myClub = GameManager.Instance.GetMyClub();
		Country country2 = DataManager.Instance.CurrentUser.prefCountry;
		int tier2 = 1;
		if (country != Country.Ukraine && tier > 0)
		{
			country2 = country;
			tier2 = tier;
		}
		else if (myClub != null)
		{
			country2 = GameManager.Instance.GetMyClub().GetCountry();
			tier2 = GameManager.Instance.GetMyClub().Tier;
		}
		if (CompetitionManager.GetLeagueCountForCountry(country2) <= 0)
		{
			return;
		}
		if (tier2 > CompetitionManager.GetLeagueCountForCountry(country2))
		{
			tier2 = 1;
		}
		List<Club> leagueTable = CompetitionManager.GetLeague(country2, tier2).GetLeagueTable(true);
		// The row count comes from teamNames, so the table must hold at least that many clubs.
		for (int i = 0; i < this.teamNames.Length; i++)
		{
			LeagueInfo leagueInfo = leagueTable[i].GetLeagueInfo();
			this.teamNames[i].text = leagueTable[i].ClubName;
			this.teamGamesPlayed[i].text = I2.Loc.ScriptLocalization.P + leagueInfo.played.ToString();
			this.teamPoints[i].text = leagueTable[i].GetLeagueInfo().points.ToString() + I2.Loc.ScriptLocalization.Pts;
		}
	}
}
