/*
 * Keeps every league and cup competition's shared state in static collections and applies the
 * rules that move a season forward: league tables, cup brackets, replays, two-legged ties,
 * European group stages, promotion playoffs and prize money. The length of a competition ID picks
 * the path through ReportResult. Three characters mean a league such as "E_1", four a domestic cup
 * such as "E_C1", five a promotion playoff such as "G_2_P", and six the European competitions
 * "UEFA_1" and "UEFA_2". FixtureManager holds every round's fixtures ahead of time; when a
 * competition's MatchesRemaining counter falls to zero, winners are collected, shuffled and
 * written into the next round's existing fixtures, and the counter is reset from GetMatchCount, so
 * only replay fixtures are created here. Setup runs through InitialiseLeagues and InitialiseCups
 * (both reached from InitialiseLoadedGame) and InitialiseEuropeanLeagues, with HardReset clearing
 * everything first and HandlePromotionRelegation closing a season.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;
using System.Linq;

/// <summary>
/// All state is static and shared by every caller. Leagues is keyed by the IDs GetLeagueID builds,
/// for example "E_1", and is filled only by InitialiseLeagues. MatchesRemaining is keyed by cup and
/// European IDs and holds how many more counted results a round needs before the next one is drawn.
/// Because InitialiseLeagues and InitialiseCups use Dictionary.Add, which throws on an existing
/// key, Leagues has to be emptied by HardReset before a second game is set up.
/// </summary>
public static class CompetitionManager
{
	//Maps the League type to the League Class.
	private static Dictionary<string, League> Leagues = new Dictionary<string, League>();

	//Maps the competitionID to the matches remaining (points to decide competition)
	public static Dictionary<string, int> MatchesRemaining = new Dictionary<string, int>();

	//List of Champions and Europa League entrants (and other important information)
	private static List<CupEntry> ChampionsLeagueEntries = new List<CupEntry>();
	/// <summary>
	/// Pairs a club with the group-stage record used to rank Champions League groups. Entries sit
	/// in ChampionsLeagueEntries in draw order: entries 4(n-1) to 4(n-1)+3 form group n, so a full
	/// draw has 32 entries and list position decides group membership. Entries are found by
	/// comparing _club with a fixture's home or away team.
	/// </summary>
	public class CupEntry
	{
		public CupEntry(Club club)
		{
			_club = club;
		}

		public Club _club;
		/// <summary>
		/// Starts as a fresh LeagueInfo; played, won, drawn, lost, goalsFor, goalsAgainst, points
		/// and goalDiff are accumulated by ReportResult for UEFA_1 rounds 1 to 6 and rebuilt the
		/// same way by InitialiseLoadedGame when a save is loaded.
		/// </summary>
		public LeagueInfo _info = new LeagueInfo();
	}

	/// <summary>
	/// Europa League entrants, held as plain clubs with no stats. InitialiseEuropeanLeagues fills
	/// it with 32 clubs in both of its branches, and InitialiseLoadedGame rebuilds it from saved
	/// UEFA_2 fixtures. The League Cup draws in ReportResult also read it to find English clubs
	/// playing in Europe.
	/// </summary>
	private static List<Club> EuropaLeagueEntries = new List<Club>();

	/// <summary>
	/// Empties the four collections without replacing them, so lists already handed out by
	/// GetChampionsLeagueEntries and GetEuropaEntries are cleared too.
	/// </summary>
	public static void HardReset()
	{
		if (Leagues != null)
		{
			Leagues.Clear();
		}

		if (MatchesRemaining != null)
		{
			MatchesRemaining.Clear();
		}

		if (ChampionsLeagueEntries != null)
		{
			ChampionsLeagueEntries.Clear();
		}

		if (EuropaLeagueEntries != null)
		{
			EuropaLeagueEntries.Clear();
		}
	}

	//called when the game loads club references when loading a save
	public static void InitialiseLoadedGame(bool newGame)
	{
		// Leagues are built first because the rebuild below ends in UpdateClubRanks, which walks
		// Leagues. InitialiseCups resets every cup counter to its round-one value; for a loaded
		// game the loop further down then corrects each counter from the saved fixtures.
		InitialiseLeagues();
		InitialiseCups();

		//if this is a new game the following information will be set up when the first fixtures are created.
		if (newGame)
		{
			return;
		}

		// Groups are rebuilt from the first 16 UEFA_1 fixtures in GameId order. Fixture i
		// contributes entries 2i and 2i+1, so fixtures 0 and 1 give group 1, fixtures 2 and 3 give
		// group 2, and so on. This requires the fixtures to have been saved in that order. With 16
		// or fewer fixtures nothing is added.
		List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition("UEFA_1");

		if (fixtures != null && fixtures.Count > 16)
		{
			fixtures = fixtures.OrderBy(f => f.GameId).ToList();
			for (int i = 0; i < 16; i++)
			{
				ChampionsLeagueEntries.Add(new CupEntry(fixtures[i]._homeTeam));
				ChampionsLeagueEntries.Add(new CupEntry(fixtures[i]._awayTeam));
			}
		}

		fixtures.Clear();

		// The Europa entrants are recovered the same way, as the home and away clubs of the first
		// 16 UEFA_2 fixtures by GameId, giving 32 clubs.
		fixtures = FixtureManager.GetAllFixturesForCompetition("UEFA_2");

		if (fixtures != null && fixtures.Count > 16)
		{
			fixtures = fixtures.OrderBy(f => f.GameId).ToList();
			for (int i = 0; i < 16; i++)
			{
				EuropaLeagueEntries.Add(fixtures[i]._homeTeam);
				EuropaLeagueEntries.Add(fixtures[i]._awayTeam);
			}
		}

		// The keys are copied into a separate list so the loop can assign MatchesRemaining[key]
		// without enumerating the dictionary it is changing.
		List<string> keys = new List<string>(MatchesRemaining.Keys);

		foreach (string key in keys)
		{
			//cups
			if (key != "UEFA_1")
			{
				// Rounds are scanned from 1 upward, and the counter is set to each round's
				// unplayed count until a round with any unplayed fixture is found; that round is
				// taken as the current one. If every round has been played, the counter ends at
				// the final round's count, 0.
				for (int i = 1; i <= GetRoundCount(key); i++)
				{
					fixtures = FixtureManager.GetAllFixtures().FindAll(f => f.CompetitionID == key && f.Round == i && f._played == false);

					// An unplayed fixture with Replay set causes the fixture it points at to be
					// removed, so an unplayed tie is counted once. Example: two unplayed second
					// legs whose first legs are also unplayed make four fixtures, minus two,
					// giving a count of 2.
					for (int j = fixtures.Count - 1; j >= 0; j--)
					{
						if (fixtures[j].Replay >= 0)
						{
							fixtures.RemoveAll(f => f.GameId == fixtures[j].Replay);
						}
					}

					MatchesRemaining[key] = fixtures.Count;

					if (fixtures.Count > 0)
					{
						break;
					}
				}
			}

			//champs league
			else
			{
				// Group tables are recomputed from every played UEFA_1 fixture in rounds 1 to 6,
				// with the same scoring ReportResult uses but without prize money. For a 2-1 home
				// win, the home entry gets played 1, goalsFor 2, goalsAgainst 1, won 1, 3 points
				// and goalDiff +1, and the away entry gets the mirror with lost 1 and goalDiff -1.
				// Both clubs must already be in ChampionsLeagueEntries, which is why the groups
				// are rebuilt above first.
				fixtures = FixtureManager.GetAllFixtures().FindAll(f => f.CompetitionID == key && f.Round < 7 && f._played == true);

				for (int i = 0; i < fixtures.Count; i++)
				{
					CupEntry home = ChampionsLeagueEntries.Find(c => c._club == fixtures[i]._homeTeam);
					CupEntry away = ChampionsLeagueEntries.Find(c => c._club == fixtures[i]._awayTeam);

					home._info.played++;
					home._info.goalsFor += fixtures[i]._homeScore;
					home._info.goalsAgainst += fixtures[i]._awayScore;

					away._info.played++;
					away._info.goalsFor += fixtures[i]._awayScore;
					away._info.goalsAgainst += fixtures[i]._homeScore;

					if (fixtures[i]._homeScore > fixtures[i]._awayScore)
					{
						home._info.won++;
						home._info.points += 3;

						away._info.lost++;
					}
					else if (fixtures[i]._homeScore == fixtures[i]._awayScore)
					{
						home._info.drawn++;
						home._info.points++;

						away._info.drawn++;
						away._info.points++;
					}
					else
					{
						home._info.lost++;

						away._info.won++;
						away._info.points += 3;
					}

					// goalDiff is recomputed from the running totals after each match rather than
					// adjusted, so it stays equal to goalsFor minus goalsAgainst.
					home._info.goalDiff = home._info.goalsFor - home._info.goalsAgainst;
					away._info.goalDiff = away._info.goalsFor - away._info.goalsAgainst;
				}

				// The knockout scan starts at round 7. During the group stage it gives round 7's
				// count: 16 unplayed legs minus the 8 first legs their second legs point at, which
				// is 8, the same value the last group result sets.
				for (int i = 7; i <= GetRoundCount(key); i++)
				{
					fixtures = FixtureManager.GetAllFixturesForCompetition(key).FindAll(f => f.Round == i && f._played == false);

					for (int j = fixtures.Count - 1; j >= 0; j--)
					{
						if (fixtures[j].Replay >= 0)
						{
							fixtures.RemoveAll(f => f.GameId == fixtures[j].Replay);
						}
					}

					MatchesRemaining[key] = fixtures.Count;

					if (fixtures.Count > 0)
					{
						break;
					}
				}
			}
		}

		// League standings are rebuilt by feeding every played league fixture (ID length 3) back
		// through AddResult, once from each club's side; UpdateClubRanks then orders all tables
		// once at the end.
		fixtures = FixtureManager.GetAllFixtures().FindAll(f => f.CompetitionID.Length == 3 && f._played == true);

		for (int i = 0; i < fixtures.Count; i++)
		{
			fixtures[i]._homeTeam.AddResult(fixtures[i]._homeScore, fixtures[i]._awayScore);
			fixtures[i]._awayTeam.AddResult(fixtures[i]._awayScore, fixtures[i]._homeScore);
		}

		UpdateClubRanks();
	}

	//sets up all the leagues at the start of a new game
	public static void InitialiseLeagues()
	{
		// One League is created per tier for each Country value, with tiers numbered from 1, and
		// stored under its GetLeagueID key. England therefore gets "E_1" to "E_5", and a country
		// for which GetLeagueCountForCountry returns 0 gets none.
		int leaguesForCountry = 0;

		foreach (Country country in System.Enum.GetValues(typeof(Country)))
		{
			leaguesForCountry = GetLeagueCountForCountry(country);

			for (int i = 0; i < leaguesForCountry; i++)
			{
				League newLeague = new League(country, i + 1);

				Leagues.Add(GetLeagueID(country, i + 1), newLeague);
			}
		}
	}

	public static void UpdateClubRanks()
	{
		// Used after bulk result loading; ReportResult instead re-ranks only the league of the
		// fixture just reported.
		foreach (KeyValuePair<string, League> pair in Leagues)
		{
			pair.Value.SetClubRanks();
		}
	}

	//returns the hardcoded number of leagues for the given country
	public static int GetLeagueCountForCountry(Country country)
	{
		// These counts drive InitialiseLeagues, HandlePromotionRelegation and the tiers
		// GetLeagueID accepts. A value of 0 also marks a country as having no modelled leagues,
		// which InitialiseEuropeanLeagues uses to build its non-league pool. Changing a count
		// needs a matching case in GetLeagueID.
		switch (country)
		{
			case Country.England:
				return 5;
			case Country.France:
				return 2;
			case Country.Germany:
				return 3;
			case Country.Italy:
				return 3;
			case Country.Spain:
				return 3;
			default:
				return 0;
		}
	}

	//given a country and a tier, this function will return the string ID of the 
	//league that has this tier in this country
	public static string GetLeagueID(Country country, int tier)
	{
		// IDs are the country's initial letter, an underscore and the tier digit.
		// GetCompetitionCountry reads character 0 and GetCompetitionTier reads character 2, so
		// both rely on this layout. A tier outside the country's range falls through its inner
		// switch to the break, logs an error and returns an empty string.
		switch (country)
		{
			case Country.England:
				switch (tier)
				{
					case 1:
						return "E_1";
					case 2:
						return "E_2";
					case 3:
						return "E_3";
					case 4:
						return "E_4";
					case 5:
						return "E_5";
				}
				break;
			case Country.France:
				switch (tier)
				{
					case 1:
						return "F_1";
					case 2:
						return "F_2";
				}
				break;
			case Country.Germany:
				switch (tier)
				{
					case 1:
						return "G_1";
					case 2:
						return "G_2";
					case 3:
						return "G_3";
				}
				break;
			case Country.Italy:
				switch (tier)
				{
					case 1:
						return "I_1";
					case 2:
						return "I_2";
					case 3:
						return "I_3";
				}
				break;
			case Country.Spain:
				switch (tier)
				{
					case 1:
						return "S_1";
					case 2:
						return "S_2";
					case 3:
						return "S_3";
				}
				break;
		}

		Debug.LogError("Invalid country/tier combination");

		return string.Empty;
	}

	//returns the league for the given country and tier
	public static League GetLeague(Country country, int tier)
	{
		// Maps a country and tier onto GetLeagueByID. Only IDs that InitialiseLeagues registered
		// exist in Leagues, so a tier beyond GetLeagueCountForCountry, such as France tier 3,
		// reaches GetLeagueByID's not-found path and returns null after a logged error.
		// Combinations with no case at all log here and also return null.
		switch (country)
		{
			case Country.England:
				switch (tier)
				{
					case 1:
						return GetLeagueByID("E_1");
					case 2:
						return GetLeagueByID("E_2");
					case 3:
						return GetLeagueByID("E_3");
					case 4:
						return GetLeagueByID("E_4");
					case 5:
						return GetLeagueByID("E_5");
				}
				break;
			case Country.France:
				switch (tier)
				{
					case 1:
						return GetLeagueByID("F_1");
					case 2:
						return GetLeagueByID("F_2");
					case 3:
						return GetLeagueByID("F_3");
					case 4:
						return GetLeagueByID("F_4");
				}
				break;
			case Country.Germany:
				switch (tier)
				{
					case 1:
						return GetLeagueByID("G_1");
					case 2:
						return GetLeagueByID("G_2");
					case 3:
						return GetLeagueByID("G_3");
					case 4:
						return GetLeagueByID("G_4");
				}
				break;
			case Country.Italy:
				switch (tier)
				{
					case 1:
						return GetLeagueByID("I_1");
					case 2:
						return GetLeagueByID("I_2");
					case 3:
						return GetLeagueByID("I_3");
					case 4:
						return GetLeagueByID("I_4");
				}
				break;
			case Country.Spain:
				switch (tier)
				{
					case 1:
						return GetLeagueByID("S_1");
					case 2:
						return GetLeagueByID("S_2");
					case 3:
						return GetLeagueByID("S_3");
					case 4:
						return GetLeagueByID("S_4");
				}
				break;
		}

		Debug.LogError("Invalid country/tier combination");

		return null;
	}

	//returns the league with the given ID
	public static League GetLeagueByID(string id)
	{
		// A missing ID logs an error and returns null instead of throwing. Callers such as
		// ReportResult call methods on the result directly, so the ID has to be one
		// InitialiseLeagues added.
		if (Leagues.ContainsKey(id))
		{
			return Leagues[id];
		}

		Debug.LogError("League not found " + id);

		return null;
	}

	//returns the country associated with the given competition
	public static Country GetCompetitionCountry(string compID)
	{
		if (string.IsNullOrEmpty(compID))
		{
			Debug.LogError("Error Invalid Competition ID");
		}

		// Only the first character is read, so a country's leagues, cups and playoffs all map to
		// the same Country. "UEFA_1" starts with 'U', falls to the default branch, logs an error
		// and reports England.
		switch (compID[0])
		{
			case 'E':
				return Country.England;
			case 'F':
				return Country.France;
			case 'G':
				return Country.Germany;
			case 'I':
				return Country.Italy;
			case 'S':
				return Country.Spain;
			default:
				Debug.LogError("Error Invalid Competition ID");
				return Country.England;
		}
	}

	//returns the tier for the given competition (N/A for most cups)
	public static int GetCompetitionTier(string compID)
	{
		if (string.IsNullOrEmpty(compID))
		{
			Debug.LogError("Error Invalid Competition ID");
		}

		// Only the third character is read, so "S_2" and "S_2_P" both give 2. A cup ID such as
		// "E_C1" has 'C' there and returns 0 with a logged error.
		switch (compID[2])
		{
			case '1':
				return 1;
			case '2':
				return 2;
			case '3':
				return 3;
			case '4':
				return 4;
			case '5':
				return 5;
			default:
				Debug.LogError("Error Invalid Competition ID");
				return 0;
		}
	}

	//set up initial required matches to determine a winner for cup competitions
	//required matches set to 0 when processing scores to determine new round of fixtures to be created
	public static void InitialiseCups()
	{
		// Each starting value equals GetMatchCount(id, 1), the number of round-one results needed
		// before round two is drawn. UEFA_1's value is never decremented by group matches; the
		// group stage ends by setting it to 8 directly.
		MatchesRemaining.Clear();

		MatchesRemaining.Add("E_C1", 40);
		MatchesRemaining.Add("E_C2", 36);
		MatchesRemaining.Add("E_C3", 16);
		MatchesRemaining.Add("E_C4", 16);
		MatchesRemaining.Add("F_C1", 12);
		MatchesRemaining.Add("G_C1", 32);
		MatchesRemaining.Add("I_C1", 32);
		MatchesRemaining.Add("S_C1", 32);
		MatchesRemaining.Add("UEFA_2", 16);
		MatchesRemaining.Add("UEFA_1", 16);
	}

	//returns the winner of the completion with the given compID
	public static Club GetCompetitionWinner(string competitionID)
	{
		// Takes the first fixture of the competition whose Round equals GetRoundCount, that is the
		// final, and asks it for its winner. A final fixture must exist for the ID, because Find
		// returns null when nothing matches.
		return FixtureManager.GetAllFixtures().Find(c => c.CompetitionID == competitionID && c.Round == GetRoundCount(competitionID)).GetWinner();
	}

	//returns the number of rounds for the given competition by ID
	public static int GetRoundCount(string compID)
	{
		// Gives the last round number of each cup, which is its final. InitialiseLoadedGame scans
		// up to it, GetCompetitionWinner uses it to find the final, and E_C2, E_C3 and E_C4 treat
		// round GetRoundCount - 1 as their two-legged semi-final. Unknown IDs, including league
		// IDs, give 0.
		switch (compID)
		{
			case "E_C1":
				return 8;
			case "E_C2":
				return 7;
			case "E_C3":
				return 6;
			case "E_C4":
				return 5;
			case "F_C1":
				return 6;
			case "G_C1":
				return 6;
			case "I_C1":
				return 6;
			case "S_C1":
				return 6;
			case "UEFA_1":
				return 10;
			case "UEFA_2":
				return 6;
		}

		return 0;
	}

	//gets the hardcoded guaranteed number of champions league qualifiers for the given country
	public static int GetGuaranteedCLQualifiers(Country _country)
	{
		// Returns a fixed per-country count; countries with no case return 0, the same as
		// countries without leagues.
		switch (_country)
		{
			case Country.England:
				return 4;
			case Country.France:
				return 3;
			case Country.Italy:
				return 4;
			case Country.Germany:
				return 4;
			case Country.Spain:
				return 4;
		}

		return 0;
	}

	//gets the hardcoded guaranteed number of europa league qualifiers for the given country
	public static int GetGuaranteedEuropaQualifiers(Country _country)
	{
		switch (_country)
		{
			case Country.England:
				return 3;
			case Country.France:
				return 3;
			case Country.Italy:
				return 4;
			case Country.Germany:
				return 4;
			case Country.Spain:
				return 4;
		}

		return 0;
	}

	//called by the SeasonManager at the end of the season
	public static void InitialiseEuropeanLeagues(bool firstSeason)
	{
		//clear out any left over clubs in these lists
		ChampionsLeagueEntries.Clear();
		// Only the Europa list is cleared here in addition to the Champions League list; both are
		// fully rebuilt below.
		EuropaLeagueEntries.Clear();

		// With firstSeason set, both lists come from fixed club IDs. Otherwise the Champions
		// League is drawn from the final top-tier tables, the UEFA_2 winner and shuffled
		// non-league clubs. The Europa League is then filled from eight further non-league clubs,
		// the domestic cup winners and the next-highest league finishers.
		if (firstSeason)
		{
			//list of hardcoded champions league entries for the 19/20 season
			int[] entrants = {
				38, 45, 88, 35, 28, 110, 409, 11691,
				8, 30, 232, 83, 71, 201, 92, 904,
				46, 52, 43, 62, 243, 246, 93, 40,
				70026, 3, 138, 385, 14, 73, 206, 326
			};

			//populate the entires from existing teams
			for (int i = 0; i < entrants.Length; i++)
			{
				// Each ID is resolved against DataManager.Instance.Clubs in array order, so
				// consecutive blocks of four become groups 1 to 8 through GetChampionsLeagueGroup.
				// The array order is therefore the group draw.
				ChampionsLeagueEntries.Add(new CupEntry(DataManager.Instance.Clubs.Find(c => c.ClubID == entrants[i])));
			}

			//list of hardcoded europa league entries for the 19/20 season
			entrants = new int[] {
				70001, 31, 57, 65, 69, 357, 204, 66,
				27, 145, 218, 23, 55, 56, 16, 82,
				413, 205, 250, 444, 445, 4, 157, 96,
				354, 198, 2, 9, 207, 97, 120, 142
			};
			for (int i = 0; i < entrants.Length; i++)
			{
				EuropaLeagueEntries.Add(DataManager.Instance.Clubs.Find(c => c.ClubID == entrants[i]));
			}

			// Only the Europa list is shuffled; the Champions League order has to stay as listed
			// because position decides the group.
			EuropaLeagueEntries.Shuffle();
		}
		else
		{
			// nonLeagueClubs indices 0 to 11 go into the pots below, so Europa entrants taken from
			// the non-league pool start at 12. If index 12 is used to replace a UEFA_2 winner
			// already in a pot, the start moves to 13.
			int nonLeagueIndex = 12;

			// Position 0 of each table is the champion, which the pot filling below relies on;
			// only each country's top tier is read.
			List<Club> premLeagueTable = GetLeague(Country.England, 1).GetLeagueTable(true);
			List<Club> ligue1Table = GetLeague(Country.France, 1).GetLeagueTable(true);
			List<Club> bundesliga1Table = GetLeague(Country.Germany, 1).GetLeagueTable(true);
			List<Club> serieATable = GetLeague(Country.Italy, 1).GetLeagueTable(true);
			List<Club> laligaTable = GetLeague(Country.Spain, 1).GetLeagueTable(true);
			// Holds clubs whose country has no modelled leagues. After shuffling, indices 0 to 11
			// fill the pots, one more may replace the UEFA_2 winner, and eight go to the Europa
			// League. The pool therefore needs at least 20 clubs, or 21 when index 12 is used.
			List<Club> nonLeagueClubs = DataManager.Instance.Clubs.FindAll(c => GetLeagueCountForCountry(c.Country) == 0);

			nonLeagueClubs.Shuffle();

			//pots contains the 4 possible pots for champions league qualification
			List<Club>[] pots = new List<Club>[4];
			// Four pots of eight are built. Pot 1 holds five champions and two non-league clubs
			// and gets the UEFA_2 winner afterwards. Pots 2 and 3 each hold five league clubs and
			// three non-league clubs. Pot 4 holds the fourth-placed clubs of four leagues, with
			// France sending only three, plus four non-league clubs.
			for (int i = 0; i < pots.Length; i++)
			{
				pots[i] = new List<Club>();
			}

			//the 1st pot contains the winners of the first tier of each major european league plus two non league teams
			pots[0].Add(premLeagueTable[0]);
			pots[0].Add(ligue1Table[0]);
			pots[0].Add(bundesliga1Table[0]);
			pots[0].Add(serieATable[0]);
			pots[0].Add(laligaTable[0]);
			pots[0].Add(nonLeagueClubs[1]);
			pots[0].Add(nonLeagueClubs[2]);

			//pot 2 contains the runner ups of the major leagues plus 3 more non league teams
			pots[1].Add(premLeagueTable[1]);
			pots[1].Add(ligue1Table[1]);
			pots[1].Add(bundesliga1Table[1]);
			pots[1].Add(serieATable[1]);
			pots[1].Add(laligaTable[1]);
			pots[1].Add(nonLeagueClubs[3]);
			pots[1].Add(nonLeagueClubs[4]);
			pots[1].Add(nonLeagueClubs[5]);

			//pot 3 contains the number 3 teams from the major leagues plus three more non league teams
			pots[2].Add(premLeagueTable[2]);
			pots[2].Add(ligue1Table[2]);
			pots[2].Add(bundesliga1Table[2]);
			pots[2].Add(serieATable[2]);
			pots[2].Add(laligaTable[2]);
			pots[2].Add(nonLeagueClubs[6]);
			pots[2].Add(nonLeagueClubs[7]);
			pots[2].Add(nonLeagueClubs[8]);

			//pot 4 contains the 4th place teams from 4 major leagues plus four more non league teams
			pots[3].Add(premLeagueTable[3]);
			pots[3].Add(bundesliga1Table[3]);
			pots[3].Add(serieATable[3]);
			pots[3].Add(laligaTable[3]);
			// Across the pots, the non-league picks use indices 0 to 11 once each, so no club is
			// placed in two pots.
			pots[3].Add(nonLeagueClubs[0]);
			pots[3].Add(nonLeagueClubs[9]);
			pots[3].Add(nonLeagueClubs[10]);
			pots[3].Add(nonLeagueClubs[11]);

			int foundClubIndex = 0;
			// The UEFA_2 winner is given a place in pot 1. If it already sits in a pot as a league
			// qualifier, its slot goes to the next club from its table: fifth place (index 4) for
			// England, Germany, Italy and Spain, fourth (index 3) for France, whose fourth place
			// is otherwise unused, or nonLeagueClubs[12] for a non-league winner. Example: a Serie
			// A runner-up that won UEFA_2 leaves pot 2, serieATable[4] takes its slot, and the
			// winner moves to pot 1.
			Club clubWon = GetCompetitionWinner("UEFA_2");

			for (int i = 0; i < 4; i++)
			{
				if (pots[i].Contains(clubWon))
				{
					foundClubIndex = pots[i].IndexOf(clubWon);
					switch (clubWon.Country)
					{
						case Country.England:
							pots[i][foundClubIndex] = premLeagueTable[4];
							break;
						case Country.France:
							pots[i][foundClubIndex] = ligue1Table[3];
							break;
						case Country.Germany:
							pots[i][foundClubIndex] = bundesliga1Table[4];
							break;
						case Country.Italy:
							pots[i][foundClubIndex] = serieATable[4];
							break;
						case Country.Spain:
							pots[i][foundClubIndex] = laligaTable[4];
							break;
						default:
							pots[i][foundClubIndex] = nonLeagueClubs[12];
							nonLeagueIndex = 13;
							break;
					}
				}
			}
			// Added whether or not a swap happened, so pot 1 reaches eight clubs either way.
			pots[0].Add(clubWon);

			//concatenate these pots into a list of all possible entrants from the different leagues
			List<Club> potList = new List<Club>();
			// potList keeps all 32 Champions League clubs after the draw below empties the pots.
			// It is later used to keep those clubs out of the Europa League and out of the
			// cup-winner places.
			potList.AddRange(pots[0]);
			potList.AddRange(pots[1]);
			potList.AddRange(pots[2]);
			potList.AddRange(pots[3]);

			//ensure champions league entries
			List<Club> entrants = new List<Club>();

			int index = 0;

			// Eight groups are drawn, one club from each pot per group, and the four entries are
			// appended together so group i+1 occupies entries 4i to 4i+3. Pot 1 is drawn freely;
			// each later pot prefers clubs whose country is not already in the group and falls
			// back to the whole pot when every remaining club clashes. Eight passes empty all four
			// pots.
			for (int i = 0; i < 8; i++)
			{
				CupEntry bEntry;
				CupEntry cEntry;
				CupEntry dEntry;

				// UnityEngine.Random.Range with int arguments excludes the upper bound, so index
				// is always a valid position in the pot.
				index = UnityEngine.Random.Range(0, pots[0].Count);

				CupEntry aEntry = new CupEntry(pots[0][index]);
				pots[0].Remove(aEntry._club);


				// Example: if pot 1 gave an English club, only non-English clubs in pot 2 are
				// candidates. If every remaining pot-2 club is English, the else branch picks any
				// of them.
				entrants = pots[1].FindAll(c => c.GetCountry() != aEntry._club.GetCountry());

				if (entrants.Count > 0)
				{
					index = UnityEngine.Random.Range(0, entrants.Count);
					bEntry = new CupEntry(entrants[index]);
					pots[1].Remove(bEntry._club);
				}
				else
				{
					index = UnityEngine.Random.Range(0, pots[1].Count);
					bEntry = new CupEntry(pots[1][index]);
					pots[1].Remove(bEntry._club);
				}

				entrants = pots[2].FindAll(c => c.GetCountry() != aEntry._club.GetCountry() && c.GetCountry() != bEntry._club.GetCountry());

				if (entrants.Count > 0)
				{
					index = UnityEngine.Random.Range(0, entrants.Count);
					cEntry = new CupEntry(entrants[index]);
					pots[2].Remove(cEntry._club);
				}
				else
				{
					index = UnityEngine.Random.Range(0, pots[2].Count);
					cEntry = new CupEntry(pots[2][index]);
					pots[2].Remove(cEntry._club);
				}
				// The last pot excludes the countries of all three clubs already drawn for the
				// group.
				entrants = pots[3].FindAll(c => c.GetCountry() != aEntry._club.GetCountry() && c.GetCountry() != bEntry._club.GetCountry() && c.GetCountry() != cEntry._club.GetCountry());

				if (entrants.Count > 0)
				{
					index = UnityEngine.Random.Range(0, entrants.Count);
					dEntry = new CupEntry(entrants[index]);
					pots[3].Remove(dEntry._club);
				}
				else
				{
					index = UnityEngine.Random.Range(0, pots[3].Count);
					dEntry = new CupEntry(pots[3][index]);
					pots[3].Remove(dEntry._club);
				}

				// The A, B, C, D order is kept, so in this branch the pot-1 club is the first
				// entry of every group.
				ChampionsLeagueEntries.Add(aEntry);
				ChampionsLeagueEntries.Add(bEntry);
				ChampionsLeagueEntries.Add(cEntry);
				ChampionsLeagueEntries.Add(dEntry);
			}

			//ensure europa league entries
			for (int i = 0; i < 8; i++)
			{
				// Eight Europa places go to the next unused shuffled non-league clubs, for example
				// indices 12 to 19 when no replacement was taken from the pool.
				EuropaLeagueEntries.Add(nonLeagueClubs[nonLeagueIndex + i]);
			}
			// These are the league quotas for the Europa League: three English, three French (held
			// in requiredCLEntries), and four each for Germany, Italy and Spain. With the 8
			// non-league clubs and six domestic cup winners this makes 32 entrants. A cup winner
			// already in the Champions League adds one to its country's quota instead of taking
			// its own place.
			int requiredClubs = 3;
			int requiredCLEntries = 3;
			int requiredBundesLigaEntries = 4;
			int requiredSerieAEntries = 4;
			int requiredLaLigaEntries = 4; 

			//if a cup winner is also a champions league entrant
			//replace their europa entry with another team from their league
			clubWon = GetCompetitionWinner("E_C1");
			// Example: if the E_C1 winner finished first in the Premier League it is in potList,
			// so requiredClubs becomes 4 and the English table supplies one more club further
			// down.
			if (potList.Contains(clubWon))
			{
				requiredClubs++;
			}
			else
			{
				EuropaLeagueEntries.Add(clubWon);
			}

			clubWon = GetCompetitionWinner("E_C2");
			if (potList.Contains(clubWon))
			{
				requiredClubs++;
			}
			else
			{
				EuropaLeagueEntries.Add(clubWon);
			}

			clubWon = GetCompetitionWinner("F_C1");
			if (potList.Contains(clubWon))
			{
				requiredCLEntries++;
			}
			else
			{
				EuropaLeagueEntries.Add(clubWon);
			}

			clubWon = GetCompetitionWinner("G_C1");
			if (potList.Contains(clubWon))
			{
				requiredBundesLigaEntries++;
			}
			else
			{
				EuropaLeagueEntries.Add(clubWon);
			}

			clubWon = GetCompetitionWinner("I_C1");
			if (potList.Contains(clubWon))
			{
				requiredSerieAEntries++;
			}
			else
			{
				EuropaLeagueEntries.Add(clubWon);
			}

			clubWon = GetCompetitionWinner("S_C1");
			if (potList.Contains(clubWon))
			{
				requiredLaLigaEntries++;
			}
			else
			{
				EuropaLeagueEntries.Add(clubWon);
			}

			//ensure the required amount of league clubs are added 
			//if a club is already an entrant add the next highest league position team
			index = 0;
			// Each table is walked from the top, skipping clubs already in the Champions League or
			// already in the Europa list, until the quota is met. Example: with the top four
			// English clubs in potList and fifth place already added as a cup winner, a quota of 3
			// takes indices 5, 6 and 7, the sixth- to eighth-placed clubs.
			while (requiredClubs > 0)
			{
				if (!potList.Contains(premLeagueTable[index]) && !EuropaLeagueEntries.Contains(premLeagueTable[index]))
				{
					EuropaLeagueEntries.Add(premLeagueTable[index]);
					requiredClubs--;
				}

				index++;
			}

			index = 0;
			// The same walk for the French top table, with requiredCLEntries as its quota.
			while (requiredCLEntries > 0)
			{
				if (!potList.Contains(ligue1Table[index]) && !EuropaLeagueEntries.Contains(ligue1Table[index]))
				{
					EuropaLeagueEntries.Add(ligue1Table[index]);
					requiredCLEntries--;
				}

				index++;
			}

			index = 0;
			while (requiredBundesLigaEntries > 0)
			{
				if (!potList.Contains(bundesliga1Table[index]) && !EuropaLeagueEntries.Contains(bundesliga1Table[index]))
				{
					EuropaLeagueEntries.Add(bundesliga1Table[index]);
					requiredBundesLigaEntries--;
				}

				index++;
			}

			index = 0;
			while (requiredSerieAEntries > 0)
			{
				if (!potList.Contains(serieATable[index]) && !EuropaLeagueEntries.Contains(serieATable[index]))
				{
					EuropaLeagueEntries.Add(serieATable[index]);
					requiredSerieAEntries--;
				}

				index++;
			}
			index = 0;
			while (requiredLaLigaEntries > 0)
			{
				if (!potList.Contains(laligaTable[index]) && !EuropaLeagueEntries.Contains(laligaTable[index]))
				{
					EuropaLeagueEntries.Add(laligaTable[index]);
					requiredLaLigaEntries--;
				}

				index++;
			}
		}
	}

	//gets the champions league group (for what will be displayed in the competitions tab) for the given group number
	public static List<CupEntry> GetChampionsLeagueGroup(int groupNum)
	{
		// groupNum runs from 1 to 8, so group 3 returns entries 8 to 11. List.GetRange returns a
		// new list holding the same CupEntry objects: sorting the result leaves the stored draw
		// order alone, while stat changes stay shared. A group past the end of the list throws.
		return ChampionsLeagueEntries.GetRange((groupNum - 1) * 4, 4);
	}

	public static List<CupEntry> GetChampionsLeagueEntries()
	{
		// Returns the stored list itself, so a caller's changes alter the draw order and stats
		// this class reads.
		return ChampionsLeagueEntries;
	}

	//called by the SeasonManager at the end of the season
	public static void InitialiseEuropaLeague()
	{
		// Only the Europa list is cleared; Champions League entries stay until
		// InitialiseEuropeanLeagues clears both.
		EuropaLeagueEntries.Clear();
	}

	public static void HandlePromotionRelegation()
	{
		List<Club> promotionClubs = new List<Club>();
		int leagueCount = 0;

		//dole out promotion/relegation spots for all leagues
		foreach (Country country in Enum.GetValues(typeof(Country)))
		{
			// Countries with no modelled leagues are skipped, so they neither promote nor
			// relegate.
			leagueCount = CompetitionManager.GetLeagueCountForCountry(country);

			if (leagueCount < 1)
			{
				continue;
			}

			//first give each league the team expected to get promoted
			List<Club> promotedClubs = DataManager.Instance.Clubs.FindAll(cl => cl.Country == country && cl.Tier == leagueCount + 1);

			// Clubs one tier below the lowest modelled league (tier 6 for England) form the feeder
			// pool. The first GetAutomaticRelegationCount(country, leagueCount) of them, in
			// DataManager list order and as many as the bottom league relegates, are moved into
			// the bottom tier with ExpectedRank 1. The pool must hold at least that many clubs.
			for (int i = 0; i < League.GetAutomaticRelegationCount(country, leagueCount); i++)
			{
				promotedClubs[i].Tier = leagueCount;
				promotedClubs[i].ExpectedRank = 1;
			}

			//for each tier handle the actual promotion/relegation
			for (int i = 1; i <= CompetitionManager.GetLeagueCountForCountry(country); i++)
			{
				// Each tier's table is read once and used for automatic promotion from the top and
				// relegation from the bottom.
				List<Club> leagueTable = CompetitionManager.GetLeague(country, i).GetLeagueTable(true);

				//only tiers higher than tier 1 allow for promotion
				if (i > 1)
				{
					// Tier 1 has nothing above it, so promotion and playoffs start at tier 2. The
					// first GetAutomaticPromotionCount places in the table go up directly.
					for (int j = 0; j < League.GetAutomaticPromotionCount(country, i); j++)
					{
						leagueTable[j].Promote();
					}

					//german play offs are decided over two legs against a club from the tier above
					if (country == Country.Germany)
					{
						// The German playoff sets a club from tier i against one from tier i-1
						// over two legs. Scores are summed crosswise because the second leg has
						// the clubs reversed, so homeScore is the total of the first leg's home
						// club: 2-1 then 1-1 gives it 3-2. Clubs move only when the winner has the
						// higher tier number, the lower-league side; otherwise no tier changes.
						// fixtures[0] must be the first leg.
						List<Fixture> germanFixtures = FixtureManager.GetAllFixturesForCompetition("G_" + i + "_P");

						int homeScore = germanFixtures[0]._homeScore + germanFixtures[1]._awayScore;
						int awayScore = germanFixtures[0]._awayScore + germanFixtures[1]._homeScore;

						if (homeScore > awayScore)
						{
							if (germanFixtures[0]._homeTeam.Tier > germanFixtures[0]._awayTeam.Tier)
							{
								germanFixtures[0]._homeTeam.Promote();
								germanFixtures[0]._awayTeam.Relegate();
							}
						}
						else
						{
							if (germanFixtures[0]._awayTeam.Tier > germanFixtures[0]._homeTeam.Tier)
							{
								germanFixtures[0]._awayTeam.Promote();
								germanFixtures[0]._homeTeam.Relegate();
							}
						}
					}
					//franch teams follow a certain pattern for promotion, they're all special
					else if (country != Country.France)
					{
						// Countries other than Germany and France build the playoff ID from the
						// first letter of the enum name, for example "E_3_P". Only the winner of
						// the round-2 fixture, the playoff final, is promoted, and no club is
						// relegated by this step. France gets no playoff promotion here.
						Fixture playoffConclusionMatch = FixtureManager.GetAllFixturesForCompetition(country.ToString()[0] + "_" + i + "_P").First(f => f.Round == 2);

						playoffConclusionMatch.GetWinner().Promote();
					}
				}

				//demote the bottom tier clubs
				for (int j = 1; j <= League.GetAutomaticRelegationCount(country, i); j++)
				{
					// The bottom places are relegated from the same table: with a count of 3 and
					// 24 clubs, indices 23, 22 and 21.
					leagueTable[leagueTable.Count - j].Relegate();
				}
			}
		}

		//regenerate a new league with fresh clubs for each league
		foreach (Country country in Enum.GetValues(typeof(Country)))
		{
			leagueCount = CompetitionManager.GetLeagueCountForCountry(country);

			for (int i = 1; i <= leagueCount; i++)
			{
				// PopulateLeague runs in a separate pass, after every country's promotions and
				// relegations have been applied.
				CompetitionManager.GetLeague(country, i).PopulateLeague();
			}
		}
	}

	public static List<Club> GetEuropaEntries()
	{
		return EuropaLeagueEntries;
	}

	//Called by the data manager once a result has been completely processed (replays, aet etc)
	public static void ReportResult(Fixture fixture)
	{
		// Fanbases shift only when the fixture has a winner whose fanbase is more than 10% larger
		// than the loser's, using integer division. Example: winner 50,000 and loser 40,000 give a
		// threshold of 44,000; diff is min(40,000/200, 50,000/100) = 200, so the winner gains 200
		// and the loser loses 200.
		if (fixture.GetWinner() != null)
		{
			Club winner = fixture.GetWinner();
			Club loser = fixture.GetLoser();

			if (winner.Fanbase > loser.Fanbase + (loser.Fanbase / 10))
			{//fanbase will grow or shrink according to the size of both clubs
				int diff = Mathf.Min(loser.Fanbase / 200, winner.Fanbase / 100);
				winner.AdjustFanbase(diff);
				loser.AdjustFanbase(-diff);
			}
		}

		// The ID length picks the path: 3 for a league, 4 for a domestic cup, 5 for a promotion
		// playoff and 6 for a European competition. Any other length does nothing beyond the
		// fanbase step.
		switch (fixture.CompetitionID.Length)
		{
			case 3://leagues are length 3
				{
					// Both clubs record the result from their own side before the league is
					// re-ranked, so the ranking includes this match.
					fixture._homeTeam.AddResult(fixture._homeScore, fixture._awayScore);
					fixture._awayTeam.AddResult(fixture._awayScore, fixture._homeScore);

					League league = GetLeagueByID(fixture.CompetitionID);

					league.SetClubRanks();

					if (fixture.Round > 30)//round one greater than the number of games in a season (first round is innevitable so no need for this check there)
					{
						List<Fixture> fixtures;

						//the german play offs are set up once every german league game has been played
						if (league._country == Country.Germany)
						{
							// German playoffs span tiers, so setup waits until no fixture in
							// "G_1", "G_2" or "G_3" is unplayed. The last German league result
							// reported then fills both playoff competitions.
							fixtures = FixtureManager.GetAllFixtures().FindAll(f => (f.CompetitionID == "G_1" || f.CompetitionID == "G_2" || f.CompetitionID == "G_3") && !f._played);

							if (fixtures == null || fixtures.Count == 0)
							{
								//handle bundesliga play off games
								for (int i = 1; i < GetLeagueCountForCountry(Country.Germany); i++)
								{
									// For each pair of tiers, "G_(i+1)_P" is ordered by date so
									// index 0 is the first leg. The first leg puts third place in
									// the lower tier (table index 2) at home to the
									// third-from-bottom club of the upper tier; the second leg
									// swaps venues and points Replay at the first leg. Example
									// with i = 1 and an 18-club G_1: G_2's third-placed club meets
									// G_1's sixteenth (index 15).
									fixtures = FixtureManager.GetAllFixturesForCompetition("G_" + (i + 1) + "_P").OrderBy(f => f._matchDate).ToList();

									List<Club> prevLeagueTable = GetLeague(Country.Germany, i).GetLeagueTable(false);
									league = GetLeague(Country.Germany, i + 1);

									//populate the new play offs using top two teams in the lower league
									fixtures[0]._homeTeam = league.GetLeagueTable(false)[2];
									// Team1ID and Team2ID are rewritten with every team change so
									// the stored IDs match the club references.
									fixtures[0].Team1ID = fixtures[0]._homeTeam.ClubID;
									fixtures[0]._awayTeam = prevLeagueTable[prevLeagueTable.Count - 3];
									fixtures[0].Team2ID = fixtures[0]._awayTeam.ClubID;

									fixtures[1]._homeTeam = fixtures[0]._awayTeam;
									fixtures[1].Team1ID = fixtures[0]._awayTeam.ClubID;

									fixtures[1]._awayTeam = fixtures[0]._homeTeam;
									fixtures[1].Team2ID = fixtures[0]._homeTeam.ClubID;

									fixtures[1].Replay = fixtures[0].GameId;
								}
							}
						}
						//french play offs are handled as single fixtures replays
						else if (league._country != Country.France)
						{
							// Countries other than Germany and France wait until their own league
							// has no unplayed fixture, and only tiers below the top hold a
							// playoff.
							fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => !f._played);

							if (fixtures == null || fixtures.Count == 0)
							{
								//not for top tier
								if (league._tier > 1)
								{
									List<Club> leagueTable = league.GetLeagueTable(false);
									// Sorted by date, the playoff fixtures are two first legs (0
									// and 1), their second legs (2 and 3, with reversed venues and
									// Replay pointing back) and the final (4), which
									// ProcessPromotionPlayoff fills. With p automatic promotion
									// places, place p+4 hosts place p+1 and place p+3 hosts place
									// p+2 in the first legs. For p = 2, sixth hosts third and
									// fifth hosts fourth.
									fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID + "_P").OrderBy(f => f._matchDate).ToList();

									//the tier match four seperate play off games
									for (int i = 0; i < 4; i++)
									{
										//there are a seperate amount or promotion spots for each league
										int promotionCount = League.GetAutomaticPromotionCount(league._country, league._tier);

										fixtures[0]._homeTeam = leagueTable[promotionCount + 3];
										fixtures[0].Team1ID = fixtures[0]._homeTeam.ClubID;

										fixtures[0]._awayTeam = leagueTable[promotionCount];
										fixtures[0].Team2ID = fixtures[0]._awayTeam.ClubID;

										fixtures[2]._homeTeam = fixtures[0]._awayTeam;
										fixtures[2].Team1ID = fixtures[0]._awayTeam.ClubID;

										fixtures[2]._awayTeam = fixtures[0]._homeTeam;
										fixtures[2].Team2ID = fixtures[0]._homeTeam.ClubID;

										fixtures[2].Replay = fixtures[0].GameId;


										fixtures[1]._homeTeam = leagueTable[promotionCount + 2];
										fixtures[1].Team1ID = fixtures[1]._homeTeam.ClubID;

										fixtures[1]._awayTeam = leagueTable[promotionCount + 1];
										fixtures[1].Team2ID = fixtures[1]._awayTeam.ClubID;

										fixtures[3]._homeTeam = fixtures[1]._awayTeam;
										fixtures[3].Team1ID = fixtures[1]._awayTeam.ClubID;

										fixtures[3]._awayTeam = fixtures[1]._homeTeam;
										fixtures[3].Team2ID = fixtures[1]._homeTeam.ClubID;

										fixtures[3].Replay = fixtures[1].GameId;
									}
								}
							}
						}
					}
				}
				break;
			// The domestic cups share a pattern: single-match rounds with replays or forced
			// winners, a counter per round, and special rounds where extra clubs join or ties
			// become two-legged.
			case 4://cup competitions are length 4
				switch (fixture.CompetitionID)
				{
					case "E_C1":
						switch (fixture.Round)
						{
							//there is a forced replay if there is a draw in round 2 fixtures
							case 2:
								// In E_C1 round 2, an original match (Replay below 0) that ends
								// level gets a replay and is not counted. A decisive original, or
								// any replay, counts once toward the 20 ties; a level replay has a
								// winner forced first.
								if (fixture.Replay < 0)
								{
									if (fixture._homeScore == fixture._awayScore)
									{//create a forced replay
										// The replay swaps venues, is dated three days later and
										// keeps the round and competition. It stores the
										// original's GameId in Replay and formats GameDate as
										// "M/d/yyyy" from its new date; FixtureManager.AddFixture
										// then stores it.
										Fixture replayFixture = new Fixture();

										replayFixture.Replay = fixture.GameId;
										replayFixture._homeTeam = fixture._awayTeam;
										replayFixture._awayTeam = fixture._homeTeam;
										replayFixture._matchDate = fixture._matchDate.AddDays(3);
										replayFixture.Round = fixture.Round;
										replayFixture.Team1ID = replayFixture._homeTeam.ClubID;
										replayFixture.Team2ID = replayFixture._awayTeam.ClubID;
										replayFixture._played = false;
										replayFixture.CompetitionID = fixture.CompetitionID;
										replayFixture.GameDate = replayFixture._matchDate.ToString("M/d/yyyy");

										FixtureManager.AddFixture(replayFixture);
									}
									//a single fixture was played here where scores are not equal
									else
									{
										GiveResultAward(fixture);

										MatchesRemaining[fixture.CompetitionID]--;
									}
								}
								//a second match in a tie
								else
								{
									//draws force a winner
									if (fixture._homeScore == fixture._awayScore)
									{
										ForceWinner(fixture);
									}

									GiveResultAward(fixture);

									MatchesRemaining[fixture.CompetitionID]--;
								}

								//quick conditional statement to move on to the next round of matches
								if (MatchesRemaining[fixture.CompetitionID] == 0)
								{
									//get the previous rounds winners
									List<Club> clubs = new List<Club>();
									// Winners come from played round-2 fixtures that are not
									// level, which leaves out drawn originals and includes their
									// replays. Twenty are expected, one per tie; any other count
									// logs the error, but the draw still goes ahead.
									List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == 2 && f._played && f._homeScore != f._awayScore);

									if (fixtures.Count != 20)
									{
										Debug.LogError("Too many winning fixtures detected for English Cup 1 Round 2");
									}

									foreach (Fixture f in fixtures)
									{
										clubs.Add(f.GetWinner());
									}

									fixtures.Clear();

									//find all fixtures in the third round, there is a guaranteed no replay in the third round of matches, so no need for Replay check
									fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == 3 && f.Replay < 0);

									//populate those matches with the winners from the previous round
									clubs.AddRange(DataManager.Instance.Clubs.FindAll(c => c.Country == Country.England && c.Tier < 3));

									// Round-3 fixtures without a Replay get the winners plus every
									// English club in tiers 1 and 2, shuffled and paired in order:
									// clubs 0 and 1 in the first fixture, 2 and 3 in the next.
									// With 32 fixtures that takes 64 clubs, so 44 must come from
									// the top two tiers alongside the 20 winners.
									clubs.Shuffle();

									for (int i = 0; i < fixtures.Count; i++)
									{
										fixtures[i]._homeTeam = clubs[i * 2];
										fixtures[i].Team1ID = fixtures[i]._homeTeam.ClubID;

										fixtures[i]._awayTeam = clubs[i * 2 + 1];
										fixtures[i].Team2ID = fixtures[i]._awayTeam.ClubID;
									}

									// Sends at most one draw mail, for the first new fixture that
									// involves the user's club.
									CheckForClubCupDrawMessages(fixtures);

									// The counter is set directly to 32, the same value
									// GetMatchCount gives for round 3.
									MatchesRemaining[fixture.CompetitionID] = 32;
								}

								break;
							// The final gets no forced winner here. GiveResultAward pays the
							// winner 1,800,000 and the loser 900,000, so the fixture must already
							// have a winner when it is reported.
							case 8:
								CupFinalDecided(fixture);
								GiveResultAward(fixture);
								break;
							//process the typical game, force winner (and replay) if there are no matching scores
							default:
								//some rounds dont' need to be played until someone wins
								if (RequiresWinner(fixture))
								{
									// RequiresWinner is true for E_C1 replays and for round 8, so
									// these go through ProcessCupFixture, which forces a winner on
									// a level score. A level original instead gets a replay below
									// and changes no counter.
									ProcessCupFixture(fixture);
								}
								else if (fixture._homeScore == fixture._awayScore)
								{
									Fixture replayFixture = new Fixture();

									replayFixture.Replay = fixture.GameId;
									replayFixture._homeTeam = fixture._awayTeam;
									replayFixture._awayTeam = fixture._homeTeam;
									replayFixture._matchDate = fixture._matchDate.AddDays(3);
									replayFixture.Round = fixture.Round;
									replayFixture.Team1ID = replayFixture._homeTeam.ClubID;
									replayFixture.Team2ID = replayFixture._awayTeam.ClubID;
									replayFixture._played = false;
									replayFixture.CompetitionID = fixture.CompetitionID;
									replayFixture.GameDate = replayFixture._matchDate.ToString("M/d/yyyy");

									FixtureManager.AddFixture(replayFixture);
								}
								else
								{
									ProcessCupFixture(fixture);
								}
								break;
						}
						break;
					case "E_C2":
						switch (fixture.Round)
						{
							// League Cup rounds have no replays: a level score gets a forced
							// winner, then the award is paid and the counter drops, 36 times in
							// round 1.
							case 1:
								if (fixture._homeScore == fixture._awayScore)
								{
									ForceWinner(fixture);
								}

								GiveResultAward(fixture);

								MatchesRemaining[fixture.CompetitionID]--;

								if (MatchesRemaining[fixture.CompetitionID] == 0)
								{
									//get a list of clubs from the previous round
									List<Club> clubs = new List<Club>();
									// When all 36 results are in, the 36 winners are joined by 12
									// top-tier English clubs to make 48 clubs for the 24 round-2
									// fixtures.
									List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == 1 && f._played && f._homeScore != f._awayScore);

									foreach (Fixture f in fixtures)
									{
										clubs.Add(f.GetWinner());
									}

									fixtures.Clear();

									//get the fixtures required for the next round of matches
									fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == 2);

									//get a list of top tier english teams that do not play in the Europa or Champion's League
									List<Club> leagueClubs = new List<Club>();
									// leagueClubs gathers top-tier English clubs in the Europa
									// League, followed by those in the Champions League. These
									// clubs are held back until round 3.
									leagueClubs.AddRange(EuropaLeagueEntries.FindAll(c => c.Country == Country.England && c.Tier == 1));

									for (int i = 0; i < ChampionsLeagueEntries.Count; i++)
									{
										if (ChampionsLeagueEntries[i]._club.Country == Country.England && ChampionsLeagueEntries[i]._club.Tier == 1)
										{
											leagueClubs.Add(ChampionsLeagueEntries[i]._club);
										}
									}

									List<Club> englishLeagueClubs = Leagues["E_1"].GetLeagueTable(false);
									// Sorting by ClubID means the 12 clubs taken are the
									// non-European ones with the lowest IDs, not the highest
									// league positions.
									englishLeagueClubs.Sort((x, y) => x.ClubID.CompareTo(y.ClubID));

									int requiredEnglishLeagueClubs = 12;

									for (int i = 0; i < englishLeagueClubs.Count; i++)
									{
										if (!leagueClubs.Contains(englishLeagueClubs[i]))
										{
											clubs.Add(englishLeagueClubs[i]);
											requiredEnglishLeagueClubs--;
											if (requiredEnglishLeagueClubs == 0)
											{
												break;
											}
										}
									}

									// If fewer than 12 non-European clubs exist, the shortfall is
									// made up from leagueClubs in list order, Europa clubs first.
									int clIndex = 0;
									while (requiredEnglishLeagueClubs > 0)
									{
										clubs.Add(leagueClubs[clIndex]);
										clIndex++;
										requiredEnglishLeagueClubs--;
									}

									clubs.Shuffle();

									for (int i = 0; i < fixtures.Count; i++)
									{
										fixtures[i]._homeTeam = clubs[i * 2];
										fixtures[i].Team1ID = fixtures[i]._homeTeam.ClubID;
										fixtures[i]._awayTeam = clubs[i * 2 + 1];
										fixtures[i].Team2ID = fixtures[i]._awayTeam.ClubID;
									}

									CheckForClubCupDrawMessages(fixtures);

									// 24 matches for round 2, the same value as
									// GetMatchCount("E_C2", 2).
									MatchesRemaining[fixture.CompetitionID] = 24;
								}

								break;
							//round 2 winners are joined by the english clubs playing in europe
							case 2:
								if (fixture._homeScore == fixture._awayScore)
								{
									ForceWinner(fixture);
								}

								GiveResultAward(fixture);

								MatchesRemaining[fixture.CompetitionID]--;

								if (MatchesRemaining[fixture.CompetitionID] == 0)
								{
									//get a list of clubs from the previous round
									List<Club> clubs = new List<Club>();
									// The 24 round-2 winners are joined by 8 English clubs playing
									// in Europe, giving 32 clubs for the 16 round-3 fixtures.
									List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == 2 && f._played && f._homeScore != f._awayScore);

									foreach (Fixture f in fixtures)
									{
										clubs.Add(f.GetWinner());
									}

									fixtures.Clear();

									//get the fixtures required for the next round of matches
									fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == 3);

									//get a list of top tier english teams that play in the Europa or Champion's League
									List<Club> leagueClubs = new List<Club>();
									leagueClubs.AddRange(EuropaLeagueEntries.FindAll(c => c.Country == Country.England && c.Tier == 1));

									for (int i = 0; i < ChampionsLeagueEntries.Count; i++)
									{
										if (ChampionsLeagueEntries[i]._club.Country == Country.England && ChampionsLeagueEntries[i]._club.Tier == 1)
										{
											leagueClubs.Add(ChampionsLeagueEntries[i]._club);
										}
									}

									int requiredEnglishLeagueClubs = 8;
									// leagueClubs is read from its end, so Champions League clubs,
									// appended last, are taken before Europa League clubs.
									int index = leagueClubs.Count - 1;

									while (requiredEnglishLeagueClubs > 0)
									{
										clubs.Add(leagueClubs[index]);
										requiredEnglishLeagueClubs--;
										index--;

										//should this ever happen there are not enough european clubs, so the rest come from the top league
										if (index < 0 && requiredEnglishLeagueClubs > 0)
										{
											// When fewer than 8 European clubs exist, the outer
											// loop stops after this block. The rest come from the
											// E_1 table in descending ClubID order, skipping
											// European clubs.
											Debug.Log("Not enough european teams");
											List<Club> englishLeagueClubs = Leagues["E_1"].GetLeagueTable(false);
											englishLeagueClubs.Sort((x, y) => x.ClubID.CompareTo(y.ClubID));

											if(requiredEnglishLeagueClubs > 1)
											{
												Debug.LogError("More clubs requested for league cup than exist in premier league");
											}

											//get remaining clubs from the last league in reverse order
											for (int i = englishLeagueClubs.Count - 1; i >= 0; i--)
											{
												if (!leagueClubs.Contains(englishLeagueClubs[i]))
												{
													clubs.Add(englishLeagueClubs[i]);
													requiredEnglishLeagueClubs--;
													if (requiredEnglishLeagueClubs == 0)
													{
														break;
													}
												}
											}

											break;
										}
									}

									clubs.Shuffle();

									for (int i = 0; i < fixtures.Count; i++)
									{
										fixtures[i]._homeTeam = clubs[i * 2];
										fixtures[i].Team1ID = fixtures[i]._homeTeam.ClubID;
										fixtures[i]._awayTeam = clubs[i * 2 + 1];
										fixtures[i].Team2ID = fixtures[i]._awayTeam.ClubID;
									}

									CheckForClubCupDrawMessages(fixtures);

									MatchesRemaining[fixture.CompetitionID] = 16;
								}

								break;
							//this is the quarter final of the cup
							case 5:
								// Level quarter-finals get a forced winner. When all four ties are
								// done, the winners fill the two-legged semi-finals.
								if (fixture._homeScore == fixture._awayScore)
								{
									ForceWinner(fixture);
								}

								GiveResultAward(fixture);

								MatchesRemaining[fixture.CompetitionID]--;

								//move on to the next round
								if (MatchesRemaining[fixture.CompetitionID] == 0)
								{
									//get a list of clubs from the previous round
									List<Club> clubs = new List<Club>();
									List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round && f._played && f._homeScore != f._awayScore);

									foreach (Fixture f in fixtures)
									{
										clubs.Add(f.GetWinner());
									}

									fixtures.Clear();

									//get the two legged semi final games to populate with the previous round winners
									fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round + 1);

									//shuffle those one final time just to make a winner slightly more surprising
									clubs.Shuffle();

									// Shuffled winners [A, B, C, D] give first legs A v B and C v
									// D in fixtures 0 and 1, and second legs B v A and D v C in
									// fixtures 2 and 3, each pointing back through Replay. The
									// list is not sorted by date here, so FixtureManager must list
									// the two first legs of round 6 before the two second legs.
									for (int i = 0; i < 2; i++)
									{
										fixtures[i]._homeTeam = clubs[i * 2];
										fixtures[i].Team1ID = fixtures[i]._homeTeam.ClubID;
										fixtures[i]._awayTeam = clubs[i * 2 + 1];
										fixtures[i].Team2ID = fixtures[i]._awayTeam.ClubID;
									}

									for (int i = 2; i < 4; i++)
									{
										fixtures[i]._awayTeam = clubs[(i - 2) * 2];
										fixtures[i]._homeTeam = clubs[(i - 2) * 2 + 1];
										fixtures[i].Team1ID = fixtures[i]._homeTeam.ClubID;
										fixtures[i].Team2ID = fixtures[i]._awayTeam.ClubID;
										fixtures[i].Replay = fixtures[i - 2].GameId;
									}

									CheckForClubCupDrawMessages(fixtures);

									// The counter is set to 2 because only the two second legs
									// decrement it in round 6.
									MatchesRemaining[fixture.CompetitionID] = 2;
								}
								break;
							case 6:
								//this is the second leg of a semi final of the cup
								if (fixture.Replay >= 0)
								{
									// Only second legs count. A first leg (Replay below 0) is
									// stored with its score and triggers nothing, and a level
									// first leg needs no winner because the return match settles
									// the tie.
									MatchesRemaining[fixture.CompetitionID]--;

									if (MatchesRemaining[fixture.CompetitionID] == 0)
									{
										//get a list of clubs from the previous round
										List<Club> clubs = new List<Club>();
										List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round && f._played && f.Replay >= 0);

										foreach (Fixture f in fixtures)
										{
											Fixture replay = FixtureManager.GetAllFixtures().Find(fi => fi.GameId == f.Replay);

											// Each aggregate adds the first leg's reversed score
											// to this leg's score. Example: first leg A 2-1 B,
											// second leg B 1-0 A gives B 1+1 = 2 and A 0+2 = 2, so
											// ForceWinner adds a goal to one side of the second
											// leg and the totals are recomputed; this cup has no
											// away-goals rule. The winner gets 25,000 and goes to
											// the final.
											int homeScore = f._homeScore + replay._awayScore;
											int awayScore = f._awayScore + replay._homeScore;

											//if the fixtures are not decided by the second leg an extra time winner is required
											if (homeScore == awayScore)
											{
												ForceWinner(f);

												homeScore = f._homeScore + replay._awayScore;
												awayScore = f._awayScore + replay._homeScore;
											}

											if (homeScore > awayScore)
											{
												f._homeTeam._financeController.GrantAwardMoney(25000);
												clubs.Add(f._homeTeam);
											}
											else
											{
												f._awayTeam._financeController.GrantAwardMoney(25000);
												clubs.Add(f._awayTeam);
											}
										}

										fixtures.Clear();

										//get the list of fixtures to populate with the winners
										fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round + 1);

										//shuffle one last time (as it contains all home and away legs and would seem rather unfair)
										clubs.Shuffle();

										for (int i = 0; i < fixtures.Count; i++)
										{
											fixtures[i]._homeTeam = clubs[i * 2];
											fixtures[i].Team1ID = fixtures[i]._homeTeam.ClubID;
											fixtures[i]._awayTeam = clubs[i * 2 + 1];
											fixtures[i].Team2ID = fixtures[i]._awayTeam.ClubID;
										}

										CheckForClubCupDrawMessages(fixtures);

										// GetMatchCount("E_C2", 7) is 1, the final.
										MatchesRemaining[fixture.CompetitionID] = GetMatchCount(fixture.CompetitionID, fixture.Round + 1);
									}
								}
								break;
							//process the final game of the competition
							case 7:
								// GiveResultAward pays 100,000 to the winner and 50,000 to the
								// loser.
								CupFinalDecided(fixture);
								GiveResultAward(fixture);
								break;
							//process game behaviour in a typical manner dependent on if the competition requires a winner to proceed
							default:
								// Rounds 3 and 4 take the standard path, where ProcessCupFixture
								// forces a winner on a level score because this cup has no
								// replays.
								ProcessCupFixture(fixture);
								break;
						}
						break;
					case "E_C3":
						switch (fixture.Round)
						{
							// Round 1 uses the same single-match rule as the League Cup's first
							// round.
							case 1:
								if (fixture._homeScore == fixture._awayScore)
								{
									ForceWinner(fixture);
								}

								GiveResultAward(fixture);

								MatchesRemaining[fixture.CompetitionID]--;

								if (MatchesRemaining[fixture.CompetitionID] == 0)
								{
									//get a list of clubs from the previous round
									List<Club> clubs = new List<Club>();
									List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round && f._played && f._homeScore != f._awayScore);

									foreach (Fixture f in fixtures)
									{
										clubs.Add(f.GetWinner());
									}

									fixtures.Clear();

									//get the fixtures required for the next round of matches
									fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round + 1);

									clubs.Shuffle();

									for (int i = 0; i < fixtures.Count; i++)
									{
										// Round 1's 16 winners fill only the home side of round
										// 2's 16 fixtures, one per fixture; the away clubs are
										// whatever those fixtures already hold.
										fixtures[i]._homeTeam = clubs[i];
										fixtures[i].Team1ID = fixtures[i]._homeTeam.ClubID;
									}

									CheckForClubCupDrawMessages(fixtures);

									MatchesRemaining[fixture.CompetitionID] = GetMatchCount(fixture.CompetitionID, fixture.Round + 1);
								}
								break;
							//round 4 winners go on to two legged semi finals
							case 4:
								if (fixture._homeScore == fixture._awayScore)
								{
									ForceWinner(fixture);
								}

								GiveResultAward(fixture);

								MatchesRemaining[fixture.CompetitionID]--;

								if (MatchesRemaining[fixture.CompetitionID] == 0)
								{
									//get a list of clubs from the previous round
									List<Club> clubs = new List<Club>();
									List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round && f._played && f._homeScore != f._awayScore);

									foreach (Fixture f in fixtures)
									{
										clubs.Add(f.GetWinner());
									}

									fixtures.Clear();

									//get the fixtures required for the next round of matches
									fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round + 1).OrderBy(f => f._matchDate).ToList();

									clubs.Shuffle();

									// Round-5 fixtures are sorted by date and split in half: the
									// first half are first legs, and the second half are their
									// return legs with venues swapped and Replay pointing at
									// fixture i. With four fixtures, fixture 0 pairs with fixture
									// 2 and fixture 1 with fixture 3.
									int half = fixtures.Count / 2;

									for (int i = 0; i < half; i++)
									{
										fixtures[i]._homeTeam = clubs[i * 2];
										fixtures[i].Team1ID = fixtures[i]._homeTeam.ClubID;

										fixtures[i]._awayTeam = clubs[i * 2 + 1];
										fixtures[i].Team2ID = fixtures[i]._awayTeam.ClubID;

										fixtures[i + half]._homeTeam = fixtures[i]._awayTeam;
										fixtures[i + half].Team1ID = fixtures[i]._awayTeam.ClubID;

										fixtures[i + half]._awayTeam = fixtures[i]._homeTeam;
										fixtures[i + half].Team2ID = fixtures[i]._homeTeam.ClubID;

										fixtures[i + half].Replay = fixtures[i].GameId;
									}

									CheckForClubCupDrawMessages(fixtures);

									MatchesRemaining[fixture.CompetitionID] = GetMatchCount(fixture.CompetitionID, fixture.Round + 1);
								}
								break;
							case 5:
								//if this fixture has a replay id we clear the competition and generate the new fixtures
								if (fixture.Replay >= 0)
								{
									// As in the League Cup semi-finals, only second legs count.
									// The aggregate winner gets 16,000, and a level aggregate is
									// broken with ForceWinner on the second leg.
									MatchesRemaining[fixture.CompetitionID]--;

									if (MatchesRemaining[fixture.CompetitionID] == 0)
									{
										//get a list of clubs from the previous round
										List<Club> clubs = new List<Club>();
										List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round && f._played && f.Replay >= 0);

										foreach (Fixture f in fixtures)
										{
											Fixture replay = FixtureManager.GetAllFixtures().Find(fi => fi.GameId == f.Replay);

											int homeScore = f._homeScore + replay._awayScore;
											int awayScore = f._awayScore + replay._homeScore;

											if (homeScore == awayScore)
											{
												ForceWinner(f);

												homeScore = f._homeScore + replay._awayScore;
												awayScore = f._awayScore + replay._homeScore;
											}

											if (homeScore > awayScore)
											{
												f._homeTeam._financeController.GrantAwardMoney(16000);
												clubs.Add(f._homeTeam);
											}
											else
											{
												f._awayTeam._financeController.GrantAwardMoney(16000);
												clubs.Add(f._awayTeam);
											}
										}

										fixtures.Clear();

										fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round + 1);

										clubs.Shuffle();

										for (int i = 0; i < fixtures.Count; i++)
										{
											fixtures[i]._homeTeam = clubs[i * 2];
											fixtures[i].Team1ID = fixtures[i]._homeTeam.ClubID;
											fixtures[i]._awayTeam = clubs[i * 2 + 1];
											fixtures[i].Team2ID = fixtures[i]._awayTeam.ClubID;
										}

										CheckForClubCupDrawMessages(fixtures);

										MatchesRemaining[fixture.CompetitionID] = GetMatchCount(fixture.CompetitionID, fixture.Round + 1);
									}
								}
								break;
							//process the final game
							case 6:
								CupFinalDecided(fixture);
								GiveResultAward(fixture);
								break;
							//process the game in a typical manner depending on if it required a winner or not
							default:
								// Rounds 2 and 3 take the standard path.
								ProcessCupFixture(fixture);
								break;
						}
						break;
					case "E_C4":
						switch (fixture.Round)
						{
							//the quarter final winners go on to two legged semi finals
							case 3:
								// This cup reaches two-legged semi-finals one round earlier.
								// Round-3 winners are split into date-ordered first and second
								// legs for round 4, as E_C3 does from round 4.
								if (fixture._homeScore == fixture._awayScore)
								{
									ForceWinner(fixture);
								}

								GiveResultAward(fixture);

								MatchesRemaining[fixture.CompetitionID]--;

								if (MatchesRemaining[fixture.CompetitionID] == 0)
								{
									//get a list of clubs from the previous round
									List<Club> clubs = new List<Club>();
									List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round && f._played && f._homeScore != f._awayScore);

									foreach (Fixture f in fixtures)
									{
										clubs.Add(f.GetWinner());
									}

									fixtures.Clear();

									//get the fixtures required for the next round of matches
									fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round + 1).OrderBy(f => f._matchDate).ToList();

									clubs.Shuffle();

									int half = fixtures.Count / 2;

									for (int i = 0; i < half; i++)
									{
										fixtures[i]._homeTeam = clubs[i * 2];
										fixtures[i].Team1ID = fixtures[i]._homeTeam.ClubID;

										fixtures[i]._awayTeam = clubs[i * 2 + 1];
										fixtures[i].Team2ID = fixtures[i]._awayTeam.ClubID;

										fixtures[i + half]._homeTeam = fixtures[i]._awayTeam;
										fixtures[i + half].Team1ID = fixtures[i]._awayTeam.ClubID;

										fixtures[i + half]._awayTeam = fixtures[i]._homeTeam;
										fixtures[i + half].Team2ID = fixtures[i]._homeTeam.ClubID;

										fixtures[i + half].Replay = fixtures[i].GameId;
									}

									CheckForClubCupDrawMessages(fixtures);

									MatchesRemaining[fixture.CompetitionID] = GetMatchCount(fixture.CompetitionID, fixture.Round + 1);
								}
								break;
							//the second legs of the semi finals decide who reaches the final
							case 4:
								if (fixture.Replay >= 0)
								{
									// Second legs decide the semi-finals by aggregate and pay
									// 10,000 to each winner.
									MatchesRemaining[fixture.CompetitionID]--;

									if (MatchesRemaining[fixture.CompetitionID] == 0)
									{
										//get a list of clubs from the previous round
										List<Club> clubs = new List<Club>();
										List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round && f._played && f.Replay >= 0);

										foreach (Fixture f in fixtures)
										{
											Fixture replay = FixtureManager.GetAllFixtures().Find(fi => fi.GameId == f.Replay);

											int homeScore = f._homeScore + replay._awayScore;
											int awayScore = f._awayScore + replay._homeScore;

											if (homeScore == awayScore)
											{
												ForceWinner(f);

												homeScore = f._homeScore + replay._awayScore;
												awayScore = f._awayScore + replay._homeScore;
											}

											if (homeScore > awayScore)
											{
												f._homeTeam._financeController.GrantAwardMoney(10000);
												clubs.Add(f._homeTeam);
											}
											else
											{
												f._awayTeam._financeController.GrantAwardMoney(10000);
												clubs.Add(f._awayTeam);
											}
										}

										fixtures.Clear();

										fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round + 1);

										clubs.Shuffle();

										for (int i = 0; i < fixtures.Count; i++)
										{
											fixtures[i]._homeTeam = clubs[i * 2];
											fixtures[i].Team1ID = fixtures[i]._homeTeam.ClubID;
											fixtures[i]._awayTeam = clubs[i * 2 + 1];
											fixtures[i].Team2ID = fixtures[i]._awayTeam.ClubID;
										}

										CheckForClubCupDrawMessages(fixtures);

										MatchesRemaining[fixture.CompetitionID] = GetMatchCount(fixture.CompetitionID, fixture.Round + 1);
									}
								}
								break;
							case 5:
								CupFinalDecided(fixture);
								GiveResultAward(fixture);
								break;
							default:
								// Rounds 1 and 2 take the standard path.
								ProcessCupFixture(fixture);
								break;
						}
						break;
					case "F_C1":
						switch (fixture.Round)
						{
							//a draw in the first round forces a replay
							case 1:
								// Round 1 uses replays. A level original gets a replay three days
								// later and is not counted; a decisive original or a replay counts
								// once, with a level replay forced first.
								if (fixture.Replay < 0)
								{
									if (fixture._homeScore == fixture._awayScore)
									{
										Fixture replayFixture = new Fixture();

										replayFixture.Replay = fixture.GameId;
										replayFixture._homeTeam = fixture._awayTeam;
										replayFixture._awayTeam = fixture._homeTeam;
										replayFixture._matchDate = fixture._matchDate.AddDays(3);
										replayFixture.Round = fixture.Round;
										replayFixture.Team1ID = replayFixture._homeTeam.ClubID;
										replayFixture.Team2ID = replayFixture._awayTeam.ClubID;
										replayFixture._played = false;
										replayFixture.CompetitionID = fixture.CompetitionID;
										replayFixture.GameDate = replayFixture._matchDate.ToString("M/d/yyyy");

										FixtureManager.AddFixture(replayFixture);
									}
									else
									{
										MatchesRemaining[fixture.CompetitionID]--;

										GiveResultAward(fixture);
									}
								}
								else
								{
									if (fixture._homeScore == fixture._awayScore)
									{
										ForceWinner(fixture);
									}

									GiveResultAward(fixture);

									MatchesRemaining[fixture.CompetitionID]--;
								}

								//certain number of matches to satisfy before a new round of fixtures is generated
								if (MatchesRemaining[fixture.CompetitionID] == 0)
								{
									//get a list of clubs from the previous round
									List<Club> clubs = new List<Club>();
									List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round && f._played && f._homeScore != f._awayScore);

									foreach (Fixture f in fixtures)
									{
										clubs.Add(f.GetWinner());
									}

									fixtures.Clear();

									// Round-2 fixtures without Replay get the 12 round-1 winners
									// plus every French top-tier club. Its 16 fixtures take 32
									// clubs, so 20 top-tier clubs are needed alongside the
									// winners.
									fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round + 1 && f.Replay < 0);

									clubs.AddRange(DataManager.Instance.Clubs.FindAll(c => c.Country == Country.France && c.Tier == 1));

									clubs.Shuffle();

									for (int i = 0; i < fixtures.Count; i++)
									{
										fixtures[i]._homeTeam = clubs[i * 2];
										fixtures[i].Team1ID = fixtures[i]._homeTeam.ClubID;
										fixtures[i]._awayTeam = clubs[i * 2 + 1];
										fixtures[i].Team2ID = fixtures[i]._awayTeam.ClubID;
									}

									CheckForClubCupDrawMessages(fixtures);

									MatchesRemaining[fixture.CompetitionID] = GetMatchCount(fixture.CompetitionID, fixture.Round + 1);
								}
								break;
							case 6:
								// GiveResultAward pays the final's winner 1,800,000 and its loser
								// 900,000.
								CupFinalDecided(fixture);
								GiveResultAward(fixture);
								break;
							default:
								// Rounds 2 to 5 repeat the replay rule: replays go through
								// ProcessCupFixture, a level original gets a replay, and a
								// decisive original also goes through ProcessCupFixture.
								if (RequiresWinner(fixture))
								{
									ProcessCupFixture(fixture);
								}
								else if (fixture._homeScore == fixture._awayScore)
								{
									Fixture replayFixture = new Fixture();

									replayFixture.Replay = fixture.GameId;
									replayFixture._homeTeam = fixture._awayTeam;
									replayFixture._awayTeam = fixture._homeTeam;
									replayFixture._matchDate = fixture._matchDate.AddDays(3);
									replayFixture.Round = fixture.Round;
									replayFixture.Team1ID = replayFixture._homeTeam.ClubID;
									replayFixture.Team2ID = replayFixture._awayTeam.ClubID;
									replayFixture._played = false;
									replayFixture.CompetitionID = fixture.CompetitionID;
									replayFixture.GameDate = replayFixture._matchDate.ToString("M/d/yyyy");

									FixtureManager.AddFixture(replayFixture);
								}
								else
								{
									ProcessCupFixture(fixture);
								}
								break;
						}
						break;
					// Any four-character ID without its own case lands here. The position of the
					// default label does not affect matching, so "G_C1", "I_C1" and "S_C1" below
					// still reach their own cases.
					default:
						if (RequiresWinner(fixture))
						{
							ProcessCupFixture(fixture);
						}
						else if (fixture._homeScore == fixture._awayScore)
						{
							Fixture replayFixture = new Fixture();

							replayFixture.Replay = fixture.GameId;
							replayFixture._homeTeam = fixture._awayTeam;
							replayFixture._awayTeam = fixture._homeTeam;
							replayFixture._matchDate = fixture._matchDate.AddDays(3);
							replayFixture.Round = fixture.Round;
							replayFixture.Team1ID = replayFixture._homeTeam.ClubID;
							replayFixture.Team2ID = replayFixture._awayTeam.ClubID;
							replayFixture._played = false;
							replayFixture.CompetitionID = fixture.CompetitionID;
							replayFixture.GameDate = replayFixture._matchDate.ToString("M/d/yyyy");

							FixtureManager.AddFixture(replayFixture);
						}
						else
						{
							ProcessCupFixture(fixture);
						}
						break;
					// The German, Italian and Spanish cups share one shape: round 6 is the final,
					// and in earlier rounds a level original is replayed while everything else
					// advances through ProcessCupFixture.
					case "G_C1":
						switch (fixture.Round)
						{
							case 6:
								CupFinalDecided(fixture);
								GiveResultAward(fixture);
								break;
							default:
								if (RequiresWinner(fixture))
								{
									ProcessCupFixture(fixture);
								}
								else if (fixture._homeScore == fixture._awayScore)
								{
									Fixture replayFixture = new Fixture();

									replayFixture.Replay = fixture.GameId;
									replayFixture._homeTeam = fixture._awayTeam;
									replayFixture._awayTeam = fixture._homeTeam;
									replayFixture._matchDate = fixture._matchDate.AddDays(3);
									replayFixture.Round = fixture.Round;
									replayFixture.Team1ID = replayFixture._homeTeam.ClubID;
									replayFixture.Team2ID = replayFixture._awayTeam.ClubID;
									replayFixture._played = false;
									replayFixture.CompetitionID = fixture.CompetitionID;
									replayFixture.GameDate = replayFixture._matchDate.ToString("M/d/yyyy");

									FixtureManager.AddFixture(replayFixture);
								}
								else
								{
									ProcessCupFixture(fixture);
								}
								break;
						}
						break;
					case "I_C1":
						switch (fixture.Round)
						{
							case 6:
								CupFinalDecided(fixture);
								GiveResultAward(fixture);
								break;
							default:
								if (RequiresWinner(fixture))
								{
									ProcessCupFixture(fixture);
								}
								else if (fixture._homeScore == fixture._awayScore)
								{
									Fixture replayFixture = new Fixture();

									replayFixture.Replay = fixture.GameId;
									replayFixture._homeTeam = fixture._awayTeam;
									replayFixture._awayTeam = fixture._homeTeam;
									replayFixture._matchDate = fixture._matchDate.AddDays(3);
									replayFixture.Round = fixture.Round;
									replayFixture.Team1ID = replayFixture._homeTeam.ClubID;
									replayFixture.Team2ID = replayFixture._awayTeam.ClubID;
									replayFixture._played = false;
									replayFixture.CompetitionID = fixture.CompetitionID;
									replayFixture.GameDate = replayFixture._matchDate.ToString("M/d/yyyy");

									FixtureManager.AddFixture(replayFixture);
								}
								else
								{
									ProcessCupFixture(fixture);
								}
								break;
						}
						break;
					case "S_C1":
						switch (fixture.Round)
						{
							case 6:
								CupFinalDecided(fixture);
								GiveResultAward(fixture);
								break;
							default:
								if (RequiresWinner(fixture))
								{
									ProcessCupFixture(fixture);
								}
								else if (fixture._homeScore == fixture._awayScore)
								{
									Fixture replayFixture = new Fixture();

									replayFixture.Replay = fixture.GameId;
									replayFixture._homeTeam = fixture._awayTeam;
									replayFixture._awayTeam = fixture._homeTeam;
									replayFixture._matchDate = fixture._matchDate.AddDays(3);
									replayFixture.Round = fixture.Round;
									replayFixture.Team1ID = replayFixture._homeTeam.ClubID;
									replayFixture.Team2ID = replayFixture._awayTeam.ClubID;
									replayFixture._played = false;
									replayFixture.CompetitionID = fixture.CompetitionID;
									replayFixture.GameDate = replayFixture._matchDate.ToString("M/d/yyyy");

									FixtureManager.AddFixture(replayFixture);
								}
								else
								{
									ProcessCupFixture(fixture);
								}
								break;
						}
						break;
				}
				break;
			//process a tier generated played off game
			case 5:
				// Every five-character playoff ID, such as "E_3_P", is handled here.
				ProcessPromotionPlayoff(fixture);
				break;
			//process a champions league (or europa league) fixture
			case 6:
				switch (fixture.CompetitionID)
				{
					case "UEFA_1":
						//handle group stage fixtures
						if (fixture.Round < 7)
						{
							// Group-stage results update both entries' records and pay per match:
							// 1,000,000 to a winner, 500,000 to each side in a draw, and nothing
							// to a loser.
							CupEntry homeEntry = ChampionsLeagueEntries.Find(c => c._club == fixture._homeTeam);
							CupEntry awayEntry = ChampionsLeagueEntries.Find(c => c._club == fixture._awayTeam);

							homeEntry._info.played++;
							homeEntry._info.goalsFor += fixture._homeScore;
							homeEntry._info.goalsAgainst += fixture._awayScore;

							awayEntry._info.played++;
							awayEntry._info.goalsFor += fixture._awayScore;
							awayEntry._info.goalsAgainst += fixture._homeScore;

							if (fixture._homeScore > fixture._awayScore)
							{
								homeEntry._info.won++;
								homeEntry._info.points += 3;
								awayEntry._info.lost++;

								fixture._homeTeam._financeController.GrantAwardMoney(1000000);
							}
							else if (fixture._homeScore == fixture._awayScore)
							{
								homeEntry._info.drawn++;
								homeEntry._info.points++;
								awayEntry._info.drawn++;
								awayEntry._info.points++;

								fixture._homeTeam._financeController.GrantAwardMoney(500000);
								fixture._awayTeam._financeController.GrantAwardMoney(500000);
							}
							else
							{
								homeEntry._info.lost++;
								awayEntry._info.won++;
								awayEntry._info.points += 3;

								fixture._awayTeam._financeController.GrantAwardMoney(1000000);
							}

							homeEntry._info.goalDiff = homeEntry._info.goalsFor - homeEntry._info.goalsAgainst;
							awayEntry._info.goalDiff = awayEntry._info.goalsFor - awayEntry._info.goalsAgainst;

							//handle the last game in the group stage
							if (fixture.Round == 6)
							{
								// The group stage is closed by whichever round-6 result is
								// reported last, detected by finding no unplayed round-6 UEFA_1
								// fixture.
								if (FixtureManager.GetAllFixturesForCompetition("UEFA_1").FindAll(f => f.Round == 6 && f._played == false).Count == 0)
								{
									//convert to a new more leg friendly format
									List<CupEntry>[] pots = new List<CupEntry>[8];

									for (int i = 0; i < 8; i++)
									{
										// Each group is ranked by points, then goal difference,
										// then goals scored. OrderByDescending and
										// ThenByDescending are stable, so clubs level on all three
										// keys keep their draw order.
										pots[i] = GetChampionsLeagueGroup(i + 1).OrderByDescending(c => c._info.points).
											ThenByDescending(c => c._info.goalDiff).
											ThenByDescending(c => c._info.goalsFor).ToList();
									}

									//begin sorting pot winners for the europa league
									List<Club> europaWinnerPot = new List<Club>();

									// The UEFA_2 round-3 draw is made here rather than when UEFA_2
									// round 2 finishes. Its 8 round-2 winners are joined by the 8
									// third-placed group clubs, and the 16 are shuffled into 8
									// fixtures. Europa round-2 results themselves only force a
									// winner and never touch the counter.
									List<Fixture> europaFixtures = FixtureManager.GetAllFixturesForCompetition("UEFA_2").FindAll(f => f.Round == 2 && f._played && f._homeScore != f._awayScore);

									foreach (Fixture f in europaFixtures)
									{
										europaWinnerPot.Add(f.GetWinner());
									}

									europaFixtures.Clear();

									europaFixtures = FixtureManager.GetAllFixturesForCompetition("UEFA_2").FindAll(f => f.Round == 3);

									//add the third placed teams from the group stage
									for (int i = 0; i < pots.Length; i++)
									{
										europaWinnerPot.Add(pots[i][2]._club);
									}

									europaWinnerPot.Shuffle();

									for (int i = 0; i < europaFixtures.Count; i++)
									{
										europaFixtures[i]._homeTeam = europaWinnerPot[i * 2];
										europaFixtures[i].Team1ID = europaFixtures[i]._homeTeam.ClubID;

										europaFixtures[i]._awayTeam = europaWinnerPot[i * 2 + 1];
										europaFixtures[i].Team2ID = europaFixtures[i]._awayTeam.ClubID;
									}

									CheckForClubCupDrawMessages(europaFixtures);

									// GetMatchCount("UEFA_2", 3) is 8.
									MatchesRemaining["UEFA_2"] = GetMatchCount("UEFA_2", 3);

									//order the fixtures by dates before proceeding
									europaFixtures.Clear();

									// Sorted by date, the 16 round-7 fixtures are first legs 0-3
									// and 4-7 and their second legs 8-11 and 12-15. For each i,
									// group 2i+1's winner hosts group 2i+2's runner-up in fixture
									// i, and group 2i+1's runner-up hosts group 2i+2's winner in
									// fixture i+4. Fixtures i+8 and i+12 reverse those and point
									// back through Replay. For i = 0: winner of group 1 v
									// runner-up of group 2, and runner-up of group 1 v winner of
									// group 2.
									europaFixtures = FixtureManager.GetAllFixturesForCompetition("UEFA_1").FindAll(f => f.Round == 7).OrderBy(f => f._matchDate).ToList();

									for (int i = 0; i < 4; i++)
									{
										europaFixtures[i]._homeTeam = pots[i * 2][0]._club;
										europaFixtures[i].Team1ID = europaFixtures[i]._homeTeam.ClubID;
										europaFixtures[i]._awayTeam = pots[i * 2 + 1][1]._club;
										europaFixtures[i].Team2ID = europaFixtures[i]._awayTeam.ClubID;

										europaFixtures[i + 8]._homeTeam = pots[i * 2 + 1][1]._club;
										europaFixtures[i + 8].Team1ID = europaFixtures[i + 8]._homeTeam.ClubID;
										europaFixtures[i + 8]._awayTeam = pots[i * 2][0]._club;
										europaFixtures[i + 8].Team2ID = europaFixtures[i + 8]._awayTeam.ClubID;
										europaFixtures[i + 8].Replay = europaFixtures[i].GameId;

										europaFixtures[i + 4]._homeTeam = pots[i * 2][1]._club;
										europaFixtures[i + 4].Team1ID = europaFixtures[i + 4]._homeTeam.ClubID;
										europaFixtures[i + 4]._awayTeam = pots[i * 2 + 1][0]._club;
										europaFixtures[i + 4].Team2ID = europaFixtures[i + 4]._awayTeam.ClubID;

										europaFixtures[i + 12]._homeTeam = pots[i * 2 + 1][0]._club;
										europaFixtures[i + 12].Team1ID = europaFixtures[i + 12]._homeTeam.ClubID;
										europaFixtures[i + 12]._awayTeam = pots[i * 2][1]._club;
										europaFixtures[i + 12].Team2ID = europaFixtures[i + 12]._awayTeam.ClubID;
										europaFixtures[i + 12].Replay = europaFixtures[i + 4].GameId;

										// Each of the 16 qualifiers appears once among fixtures 0
										// to 7, so each receives the 2,000,000 qualification
										// payment once.
										europaFixtures[i]._homeTeam._financeController.GrantAwardMoney(2000000);
										europaFixtures[i]._awayTeam._financeController.GrantAwardMoney(2000000);

										europaFixtures[i + 4]._homeTeam._financeController.GrantAwardMoney(2000000);
										europaFixtures[i + 4]._awayTeam._financeController.GrantAwardMoney(2000000);
									}
								}

								// Set on every round-6 result, not only the last; 8 is the number
								// of last-16 ties, which are counted by their second legs.
								MatchesRemaining["UEFA_1"] = 8;
							}
						}
						//handle the knockout stages
						else if (fixture.Round < 10)//knockouts
						{

							//process second leg results
							if (fixture.Replay >= 0)
							{
								// In rounds 7 to 9 only second legs (Replay set) are processed;
								// first legs are stored with no further effect.
								Fixture replayFixture = FixtureManager.GetAllFixturesForCompetition("UEFA_1").Find(f => f.GameId == fixture.Replay);

								// Aggregates add the first leg's reversed score. If the aggregate
								// is level, away goals decide: this fixture's home club scored
								// replayFixture._awayScore away, and its opponent scored
								// fixture._awayScore away. Example: first leg A 2-1 B, second leg
								// B 1-0 A is 2-2, and B's away goal beats A's none, so B, the home
								// side here, goes through. If away goals are also equal,
								// ForceWinner adds a goal to this leg.
								int homeScore = fixture._homeScore + replayFixture._awayScore;
								int awayScore = fixture._awayScore + replayFixture._homeScore;

								if (homeScore == awayScore)
								{
									homeScore = replayFixture._awayScore;
									awayScore = fixture._awayScore;

									if (homeScore == awayScore)
									{
										ForceWinner(fixture);
									}
								}

								// The tie winner is paid 3,000,000 in round 7, 4,000,000 in round
								// 8 and 5,000,000 in round 9.
								if (homeScore > awayScore)
								{
									switch (fixture.Round)
									{
										case 7:
											fixture._homeTeam._financeController.GrantAwardMoney(3000000);
											break;
										case 8:
											fixture._homeTeam._financeController.GrantAwardMoney(4000000);
											break;
										case 9:
											fixture._homeTeam._financeController.GrantAwardMoney(5000000);
											break;
									}
								}
								else
								{
									switch (fixture.Round)
									{
										case 7:
											fixture._awayTeam._financeController.GrantAwardMoney(3000000);
											break;
										case 8:
											fixture._awayTeam._financeController.GrantAwardMoney(4000000);
											break;
										case 9:
											fixture._awayTeam._financeController.GrantAwardMoney(5000000);
											break;
									}
								}

								MatchesRemaining["UEFA_1"]--;

								//proceed to the next round
								if (MatchesRemaining["UEFA_1"] == 0)
								{
									// When every tie of the round is in, winners are recomputed
									// from each second leg and its first leg in the same round,
									// with the same aggregate and away-goal rules. Any tie still
									// level is logged and given to the second leg's home club.
									List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition("UEFA_1").FindAll(f => f.Round == fixture.Round);
									List<Club> clubs = new List<Club>();

									for (int i = 0; i < fixtures.Count; i++)
									{
										if (fixtures[i].Replay >= 0)
										{
											replayFixture = fixtures.Find(f => f.GameId == fixtures[i].Replay);

											homeScore = fixtures[i]._homeScore + replayFixture._awayScore;
											awayScore = fixtures[i]._awayScore + replayFixture._homeScore;

											if (homeScore > awayScore)
											{
												clubs.Add(fixtures[i]._homeTeam);
											}
											else if (awayScore > homeScore)
											{
												clubs.Add(fixtures[i]._awayTeam);
											}
											else
											{
												homeScore = replayFixture._awayScore;
												awayScore = fixtures[i]._awayScore;

												if (homeScore > awayScore)
												{
													clubs.Add(fixtures[i]._homeTeam);
												}
												else if (awayScore > homeScore)
												{
													clubs.Add(fixtures[i]._awayTeam);
												}
												else
												{
													Debug.LogError("Champions league match winner was not decided by second leg");
													clubs.Add(fixtures[i]._homeTeam);
												}
											}
										}
									}

									//the quarter and semi finals are played over two legs
									if (fixture.Round < 9)
									{
										// Rounds 7 and 8 feed two-legged rounds: the next round's
										// fixtures are sorted by date and split in half into first
										// legs and reversed second legs. Round 9's winners go into
										// the single final below.
										fixtures = FixtureManager.GetAllFixturesForCompetition("UEFA_1").FindAll(f => f.Round == fixture.Round + 1).OrderBy(f => f._matchDate).ToList();

										clubs.Shuffle();

										int half = fixtures.Count / 2;

										for (int i = 0; i < half; i++)
										{
											fixtures[i]._homeTeam = clubs[i * 2];
											fixtures[i].Team1ID = fixtures[i]._homeTeam.ClubID;

											fixtures[i]._awayTeam = clubs[i * 2 + 1];
											fixtures[i].Team2ID = fixtures[i]._awayTeam.ClubID;

											fixtures[i + half]._homeTeam = fixtures[i]._awayTeam;
											fixtures[i + half].Team1ID = fixtures[i]._awayTeam.ClubID;

											fixtures[i + half]._awayTeam = fixtures[i]._homeTeam;
											fixtures[i + half].Team2ID = fixtures[i]._homeTeam.ClubID;

											fixtures[i + half].Replay = fixtures[i].GameId;
										}
									}
									else
									{
										fixtures = FixtureManager.GetAllFixturesForCompetition("UEFA_1").FindAll(f => f.Round == fixture.Round + 1);

										clubs.Shuffle();

										for (int i = 0; i < fixtures.Count; i++)
										{
											fixtures[i]._homeTeam = clubs[i * 2];
											fixtures[i].Team1ID = fixtures[i]._homeTeam.ClubID;

											fixtures[i]._awayTeam = clubs[i * 2 + 1];
											fixtures[i].Team2ID = fixtures[i]._awayTeam.ClubID;
										}

										CheckForClubCupDrawMessages(fixtures);
									}

									// GetMatchCount gives 4 for round 8, 2 for round 9 and 1 for
									// the final, matching the number of second legs or the single
									// final match.
									MatchesRemaining["UEFA_1"] = GetMatchCount("UEFA_1", fixture.Round + 1);
								}
							}
						}
						//process champions league final
						else
						{
							// In the final a level score is forced, then the winner gets
							// 10,500,000 and the loser 6,500,000.
							if (fixture._homeScore == fixture._awayScore)
							{
								ForceWinner(fixture);
							}

							CupFinalDecided(fixture);

							fixture.GetWinner()._financeController.GrantAwardMoney(10500000);
							fixture.GetLoser()._financeController.GrantAwardMoney(6500000);
						}
						break;
					case "UEFA_2":
						switch (fixture.Round)
						{
							//round 2 winners are drawn against the champions league third placed teams after the group stage
							case 2:
								// Round-2 Europa results are only made decisive here; the round-3
								// draw waits for the Champions League group stage to end.
								if (fixture._homeScore == fixture._awayScore)
								{
									ForceWinner(fixture);
								}
								break;
							// The final pays 6,500,000 to the winner and 3,500,000 to the loser.
							case 6:
								CupFinalDecided(fixture);

								fixture.GetWinner()._financeController.GrantAwardMoney(6500000);
								fixture.GetLoser()._financeController.GrantAwardMoney(3500000);
								break;
							default:
								// Other rounds go through ProcessCupFixture. Its GiveResultAward
								// step applies only to four-character IDs, so Europa matches earn
								// no per-match award there.
								ProcessCupFixture(fixture);
								break;
						}
						break;
				}
				break;
		}
	}

	//if this is the cup final decided update the number of cup wins
	private static void CupFinalDecided(Fixture fixture)
	{
		// Only a final won by the user's club adds to _cupWins; the second condition stops the
		// increment when there is no user club.
		if (fixture.GetWinner() == GameManager.Instance.GetMyClub() && GameManager.Instance.GetMyClub() != null)
		{
			DataManager.Instance.CurrentUser._cupWins++;
		}
	}

	//force a win with the following code
	private static void ForceWinner(Fixture fixture)
	{
		// The error is logged every time a level score has to be broken this way. Random.Range(0,
		// 2) returns 0 or 1 with equal chance, so 1-1 becomes 2-1 or 1-2. The score is changed in
		// place, which is what later aggregate and GetWinner calls see.
		Debug.LogError("Winner was required but not determined during match " + fixture.CompetitionID + " Round: " + fixture.Round);

		if (UnityEngine.Random.Range(0, 2) == 1)
		{
			fixture._homeScore++;
		}
		else
		{
			fixture._awayScore++;
		}
	}

	//this function handles the result of fixture processing for those matches instigated by a promotion playoff
	private static void ProcessPromotionPlayoff(Fixture fixture)
	{
		//german play offs are a single two legged tie
		if (fixture.CompetitionID[0] == 'G')
		{
			//ensure the two matches are not draws, if they are force a winner on the second leg
			if (fixture.Replay >= 0)
			{
				// A German playoff is a single tie, so its two fixtures are read straight from the
				// competition list with index 0 taken as the first leg; a level aggregate is
				// broken on the second leg.
				List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID);

				int homeScore = fixtures[0]._homeScore + fixtures[1]._awayScore;
				int awayScore = fixtures[0]._awayScore + fixtures[1]._homeScore;

				if (homeScore == awayScore)
				{
					ForceWinner(fixtures[1]);
				}
			}
		}
		else if (fixture.Round == 1)
		{
			//ensure the matches are not draws, if they are force a winner in the next fixture
			if (fixture.Replay >= 0)
			{
				// For other countries, round 1 holds two two-legged ties. Nothing happens until
				// four fixtures of the competition are played, which means both ties' legs, since
				// the final is still unplayed.
				List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID);
				int fixtureCount = 0;

				foreach (Fixture f in fixtures)
				{
					if (f._played)
					{
						fixtureCount++;
					}
				}

				if (fixtureCount == 4)
				{
					// Sorted by date, fixtures 0 and 2 are the first tie's legs, 1 and 3 the
					// second tie's, and 4 the final. Example: first leg X 1-0 Y and second leg Y
					// 2-2 X give X 1+2 = 3 and Y 0+2 = 2, so X becomes the final's home club; the
					// second tie's winner becomes its away club.
					fixtures = fixtures.OrderBy(f => f._matchDate).ToList();

					int homeScore = fixtures[0]._homeScore + fixtures[2]._awayScore;
					int awayScore = fixtures[0]._awayScore + fixtures[2]._homeScore;

					if (homeScore == awayScore)
					{
						ForceWinner(fixtures[2]);

						homeScore = fixtures[0]._homeScore + fixtures[2]._awayScore;
						awayScore = fixtures[0]._awayScore + fixtures[2]._homeScore;
					}

					if (homeScore > awayScore)
					{
						fixtures[4]._homeTeam = fixtures[0]._homeTeam;
					}
					else
					{
						fixtures[4]._homeTeam = fixtures[0]._awayTeam;
					}

					fixtures[4].Team1ID = fixtures[4]._homeTeam.ClubID;

					homeScore = fixtures[1]._homeScore + fixtures[3]._awayScore;
					awayScore = fixtures[1]._awayScore + fixtures[3]._homeScore;

					if (homeScore == awayScore)
					{
						ForceWinner(fixtures[3]);

						homeScore = fixtures[1]._homeScore + fixtures[3]._awayScore;
						awayScore = fixtures[1]._awayScore + fixtures[3]._homeScore;
					}

					if (homeScore > awayScore)
					{
						fixtures[4]._awayTeam = fixtures[1]._homeTeam;
					}
					else
					{
						fixtures[4]._awayTeam = fixtures[1]._awayTeam;
					}

					fixtures[4].Team2ID = fixtures[4]._awayTeam.ClubID;
				}
			}
		}
		else
		{
			//single fixture must have a winner
			if (fixture._homeScore == fixture._awayScore)
			{
				// The playoff final is a single match, so a level score is forced.
				ForceWinner(fixture);
			}
		}
	}

	//the normal behaviour for the conclusion of a cup fixture
	private static void ProcessCupFixture(Fixture fixture)
	{
		//force a winner
		if (fixture._homeScore == fixture._awayScore)
		{
			// This is the standard single-match step: a level score gets a forced winner, then the
			// counter drops by one.
			ForceWinner(fixture);
		}

		MatchesRemaining[fixture.CompetitionID]--;

		//move on to next round
		if (MatchesRemaining[fixture.CompetitionID] == 0)
		{
			//get a list of clubs from the previous round
			List<Club> clubs = new List<Club>();
			// When the round is complete, winners come from its played fixtures that are not
			// level, so drawn originals are skipped and their replays counted. Example: E_C1 round
			// 4 has 16 ties, giving 16 winners for the 8 fixtures of round 5.
			List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round && f._played && f._homeScore != f._awayScore);

			foreach (Fixture f in fixtures)
			{
				clubs.Add(f.GetWinner());
			}

			fixtures.Clear();

			// Only next-round fixtures without Replay are filled, pairing shuffled clubs 0 and 1,
			// then 2 and 3, and so on; replays are created later only if needed.
			fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).FindAll(f => f.Round == fixture.Round + 1 && f.Replay < 0);

			clubs.Shuffle();

			for (int i = 0; i < fixtures.Count; i++)
			{
				fixtures[i]._homeTeam = clubs[i * 2];
				fixtures[i].Team1ID = fixtures[i]._homeTeam.ClubID;
				fixtures[i]._awayTeam = clubs[i * 2 + 1];
				fixtures[i].Team2ID = fixtures[i]._awayTeam.ClubID;
			}

			CheckForClubCupDrawMessages(fixtures);

			// The counter is reset from GetMatchCount for the new round; an unknown ID or round
			// gives 0.
			MatchesRemaining[fixture.CompetitionID] = GetMatchCount(fixture.CompetitionID, fixture.Round + 1);
		}

		// Result awards are paid only for four-character domestic cup IDs; European prize money is
		// paid inline in ReportResult.
		if (fixture.CompetitionID.Length == 4)
		{
			GiveResultAward(fixture);
		}
	}

	private static void ProcessDualLegFixture(Fixture fixture)
	{

	}

	//decides if a given fixture requires a winner, if so a second match might be required to decide that match
	public static bool RequiresWinner(Fixture fixture)
	{
		// Tells whether a match must end with a winner instead of going to a replay. In the replay
		// cups (E_C1, F_C1, G_C1, I_C1, S_C1) this is true for replays (Replay set) and for the
		// final, and false for originals. Rounds with no case fall through to the final return
		// false.
		switch (fixture.CompetitionID)
		{
			case "E_C1":
				switch (fixture.Round)
				{
					case 1:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 2:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 3:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 4:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 5:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 6:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 7:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 8:
						return true;
				}
				break;
			case "E_C2":
				// In E_C2, E_C3 and E_C4 the round before the final is two-legged. The first leg
				// gives false, and the second leg gives true only when the aggregate is level;
				// every other round gives true. Example: first leg A 1-0 B and second leg B 1-0 A
				// are level at 1-1, so true.
				if (fixture.Round == GetRoundCount(fixture.CompetitionID) - 1)
				{
					if (fixture.Replay < 0)
					{
						return false;
					}
					else
					{
						Fixture original = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).Find(f => f.GameId == fixture.Replay);

						int homeScore = fixture._homeScore + original._awayScore;
						int awayScore = fixture._awayScore + original._homeScore;

						//if a draw is achieved between both fixtures a winner must be determined at this stage
						if (awayScore == homeScore)
						{
							return true;
						}


						return false;
					}
				}
				return true;
			case "E_C3":
				if (fixture.Round == GetRoundCount(fixture.CompetitionID) - 1)
				{
					if (fixture.Replay < 0)
					{
						return false;
					}
					else
					{
						Fixture original = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).Find(f => f.GameId == fixture.Replay);

						int homeScore = fixture._homeScore + original._awayScore;
						int awayScore = fixture._awayScore + original._homeScore;

						//if a draw is achieved between both fixtures a winner must be determined at this stage
						if (awayScore == homeScore)
						{
							return true;
						}


						return false;
					}
				}
				return true;
			case "E_C4":
				if (fixture.Round == GetRoundCount(fixture.CompetitionID) - 1)
				{
					if (fixture.Replay < 0)
					{
						return false;
					}
					else
					{
						Fixture original = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).Find(f => f.GameId == fixture.Replay);

						int homeScore = fixture._homeScore + original._awayScore;
						int awayScore = fixture._awayScore + original._homeScore;

						//if a draw is achieved between both fixtures a winner must be determined at this stage
						if (awayScore == homeScore)
						{
							return true;
						}


						return false;
					}
				}
				return true;
			case "F_C1":
				switch (fixture.Round)
				{
					case 1:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 2:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 3:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 4:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 5:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 6:
						return true;
				}
				break;
			case "G_C1":
				switch (fixture.Round)
				{
					case 1:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 2:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 3:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 4:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 5:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 6:
						return true;
				}
				break;
			case "I_C1":
				switch (fixture.Round)
				{
					case 1:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 2:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 3:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 4:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 5:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 6:
						return true;
				}
				break;
			case "S_C1":
				switch (fixture.Round)
				{
					case 1:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 2:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 3:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 4:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 5:
						if (fixture.Replay >= 0)
						{
							return true;
						}

						return false;
					case 6:
						return true;
				}
				break;
			case "UEFA_2":
				// Every Europa match needs a winner. Champions League matches give false here;
				// their knockouts are settled inside ReportResult and GoToExtraTime.
				return true;
			case "UEFA_1":
				return false;
		}

		//default case after our switch statement, required the below flat return statement to stop a compiler error
		return false;
	}

	//same as require winner, but only if the game is required to have a resulting winner and is an extra time game
	public static bool GoToExtraTime(Fixture fixture)
	{
		//promotion play offs
		if (fixture.CompetitionID.Length == 5)
		{
			// Playoff IDs are handled first. For Germany only the second leg can go to extra time,
			// when the crosswise totals of the two fixtures are level; the first leg never does.
			if (fixture.CompetitionID[0] == 'G')
			{
				if (fixture.Replay >= 0)
				{
					List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID);

					int homeScore = fixtures[0]._homeScore + fixtures[1]._awayScore;
					int awayScore = fixtures[0]._awayScore + fixtures[1]._homeScore;

					if (homeScore == awayScore)
					{
						return true;
					}

					return false;
				}

				return false;
			}

			// For other countries, a round-1 second leg goes to extra time when its aggregate with
			// the first leg is level, and the playoff final does whenever it is level.
			if (fixture.Round == 1)
			{
				if (fixture.Replay >= 0)
				{
					Fixture original = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).Find(f => f.GameId == fixture.Replay);

					int homeScore = fixture._homeScore + original._awayScore;
					int awayScore = fixture._awayScore + original._homeScore;

					if (awayScore == homeScore)
					{
						return true;
					}

					return false;
				}

				return false;
			}

			if (fixture._homeScore == fixture._awayScore)
			{
				return true;
			}

			return false;
		}

		switch (fixture.CompetitionID)
		{
			case "E_C1":
				switch (fixture.Round)
				{
					case 1:
						// In the replay cups, only a level replay or a level final goes to extra
						// time; a level original gives false because it is replayed instead.
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 2:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 3:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 4:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 5:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 6:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 7:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 8:
						if (fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
				}
				break;
			case "E_C2":
				// In E_C2, E_C3 and E_C4 the semi-final first leg never goes to extra time, the
				// second leg does when the aggregate is level, and every other round does whenever
				// the match is level.
				if (fixture.Round == GetRoundCount(fixture.CompetitionID) - 1)
				{
					if (fixture.Replay < 0)
					{
						return false;
					}
					else
					{
						Fixture original = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).Find(f => f.GameId == fixture.Replay);

						int homeScore = fixture._homeScore + original._awayScore;
						int awayScore = fixture._awayScore + original._homeScore;

						//if a draw is achieved between both fixtures a winner must be determined at this stage
						if (awayScore == homeScore)
						{
							return true;
						}


						return false;
					}
				}
				else
				{
					if (fixture._homeScore == fixture._awayScore)
					{
						return true;
					}

					return false;
				}
			case "E_C3":
				if (fixture.Round == GetRoundCount(fixture.CompetitionID) - 1)
				{
					if (fixture.Replay < 0)
					{
						return false;
					}
					else
					{
						Fixture original = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).Find(f => f.GameId == fixture.Replay);

						int homeScore = fixture._homeScore + original._awayScore;
						int awayScore = fixture._awayScore + original._homeScore;

						//if a draw is achieved between both fixtures a winner must be determined at this stage
						if (awayScore == homeScore)
						{
							return true;
						}


						return false;
					}
				}
				else
				{
					if (fixture._homeScore == fixture._awayScore)
					{
						return true;
					}

					return false;
				}
			case "E_C4":
				if (fixture.Round == GetRoundCount(fixture.CompetitionID) - 1)
				{
					if (fixture.Replay < 0)
					{
						return false;
					}
					else
					{
						Fixture original = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).Find(f => f.GameId == fixture.Replay);

						int homeScore = fixture._homeScore + original._awayScore;
						int awayScore = fixture._awayScore + original._homeScore;

						//if a draw is achieved between both fixtures a winner must be determined at this stage
						if (awayScore == homeScore)
						{
							return true;
						}


						return false;
					}
				}
				else
				{
					if (fixture._homeScore == fixture._awayScore)
					{
						return true;
					}

					return false;
				}
			case "F_C1":
				switch (fixture.Round)
				{
					case 1:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 2:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 3:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 4:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 5:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 6:
						if (fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
				}
				break;
			case "G_C1":
				switch (fixture.Round)
				{
					case 1:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 2:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 3:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 4:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 5:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 6:
						if (fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
				}
				break;
			case "I_C1":
				switch (fixture.Round)
				{
					case 1:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 2:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 3:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 4:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 5:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 6:
						if (fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
				}
				break;
			case "S_C1":
				switch (fixture.Round)
				{
					case 1:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 2:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 3:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 4:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 5:
						if (fixture.Replay >= 0 && fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					case 6:
						if (fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
				}
				break;
			case "UEFA_2":
				// Europa matches go to extra time whenever they are level.
				if (fixture._homeScore == fixture._awayScore)
				{
					return true;
				}

				return false;
			case "UEFA_1":
				//final decided by extra time when both legs are a draw
				if (fixture.Round > 6)
				{
					// Group rounds 1 to 6 return false, and the final goes to extra time when
					// level. In rounds 7 to 9 first legs never do, and a second leg does only when
					// both the aggregate and the away goals are level. Example: 1-1 then 1-1 gives
					// true; 0-0 then 1-1 gives false, because the club that scored away in the
					// second leg goes through.
					if (fixture.Round == 10)
					{
						if (fixture._homeScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					}

					if (fixture.Replay < 0)
					{
						return false;
					}

					Fixture original = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID).Find(f => f.GameId == fixture.Replay);

					int homeScore = fixture._homeScore + original._awayScore;
					int awayScore = fixture._awayScore + original._homeScore;

					//if both fixtures are a draw then extra time is played as we have already accounted for away goals in these rounds
					if (awayScore == homeScore)
					{
						if (original._awayScore == fixture._awayScore)
						{
							return true;
						}

						return false;
					}
					return false;
				}
				return false;
		}

		//default case after our switch statement, required the below flat return statement to stop a compiler error
		return false;
	}

	//returns the number of matches required to satisfy before concluding the produced fixtures of the produced round
	public static int GetMatchCount(string compID, int round)
	{
		// Counts the results needed before a round is complete: one per match in single-match
		// rounds and one per tie in two-legged rounds, since only second legs decrement. Example:
		// E_C2 round 6 has two semi-final ties over four fixtures and gives 2. Unknown IDs or
		// rounds give 0, and CheckForClubCupDrawMessages treats a value of 1 as a final.
		switch (compID)
		{
			//requirement to satisfy for the next round to commence
			case "E_C1":
				switch (round)
				{
					//number of matches in the round, so when all matches equal this number we move on
					case 1:
						return 40;
					case 2:
						return 20;
					case 3:
						// Round 3 (32) is larger than round 2's 20 winners because clubs from the
						// top two English tiers join.
						return 32;
					case 4:
						return 16;
					case 5:
						return 8;
					case 6:
						return 4;
					case 7:
						return 2;
					case 8:
						return 1;
				}
				break;
			case "E_C2":
				switch (round)
				{
					//number of matches in the round, so when all matches equal this number we move on
					case 1:
						return 36;
					case 2:
						// Rounds 2 (24) and 3 (16) include the top-tier English clubs that enter
						// those rounds.
						return 24;
					case 3:
						return 16;
					case 4:
						return 8;
					case 5:
						return 4;
					case 6:
						return 2;
					case 7:
						return 1;
				}
				break;
			case "E_C3":
				switch (round)
				{
					//number of matches in the round, so when all matches equal this number we move on
					case 1:
						return 16;
					case 2:
						return 16;
					case 3:
						return 8;
					case 4:
						return 4;
					case 5:
						return 2;
					case 6:
						return 1;
				}
				break;
			case "E_C4":
				switch (round)
				{
					//number of matches in the round, so when all matches equal this number we move on
					case 1:
						return 16;
					case 2:
						return 8;
					case 3:
						return 4;
					case 4:
						return 2;
					case 5:
						return 1;
				}
				break;
			case "F_C1":
				switch (round)
				{
					//number of matches in the round, so when all matches equal this number we move on
					case 1:
						return 12;
					case 2:
						// Round 2 (16) includes the French top-tier clubs that join the 12 round-1
						// winners.
						return 16;
					case 3:
						return 8;
					case 4:
						return 4;
					case 5:
						return 2;
					case 6:
						return 1;
				}
				break;
			case "G_C1":
				switch (round)
				{
					//number of matches in the round, so when all matches equal this number we move on
					case 1:
						return 32;
					case 2:
						return 16;
					case 3:
						return 8;
					case 4:
						return 4;
					case 5:
						return 2;
					case 6:
						return 1;
				}
				break;
			case "I_C1":
				switch (round)
				{
					//number of matches in the round, so when all matches equal this number we move on
					case 1:
						return 32;
					case 2:
						return 16;
					case 3:
						return 8;
					case 4:
						return 4;
					case 5:
						return 2;
					case 6:
						return 1;
				}
				break;
			case "S_C1":
				switch (round)
				{
					//number of matches in the round, so when all matches equal this number we move on
					case 1:
						return 32;
					case 2:
						return 16;
					case 3:
						return 8;
					case 4:
						return 4;
					case 5:
						return 2;
					case 6:
						return 1;
				}
				break;
			case "UEFA_2":
				switch (round)
				{
					//number of matches in the round, so when all matches equal this number we move on
					case 1:
						return 16;
					case 2:
						return 8;
					case 3:
						// Round 3 stays at 8 because the 8 round-2 winners are joined by 8
						// Champions League third-placed clubs.
						return 8;
					case 4:
						return 4;
					case 5:
						return 2;
					case 6:
						return 1;
				}
				break;
			case "UEFA_1":
				switch (round)
				{
					//number of matches in the round, so when all matches equal this number we move on
					case 1:
						// Group matchdays list 16 matches, although group results never decrement
						// the counter.
						return 16;

					case 2:
						return 16;
					case 3:
						return 16;
					case 4:
						return 16;
					case 5:
						return 16;
					case 6:
						return 16;
					case 7:
						return 8;

					case 8:
						return 4;
					case 9:
						return 2;
					case 10:
						return 1;
				}
				break;
		}

		return 0;
	}

	//returns the cup name for the given competition ID
	public static string GetCompetitionName(string compID)
	{
		// Leagues are named by League.GetLeagueName, and all playoffs share the localized playoffs
		// label. Cup names are fixed strings not passed through localization, and unknown IDs give
		// an empty string.
		if (compID.Length == 3)
		{
			return League.GetLeagueName(compID);
		}
		else if (compID.Length == 5)
		{
			return ScriptLocalization.Playoffs;
		}
		else
		{
		switch (compID)
		{
			case "E_C1":
				return "FA Cup";
			case "E_C2":
				return "League Cup";
			case "E_C3":
				return "League Trophy";
			case "E_C4":
				return "Non League Trophy";
			case "F_C1":
				return "Coupe de France";
			case "G_C1":
				return "DFB-Pokal";
			case "I_C1":
				return "Coppa Italia";
			case "S_C1":
				return "Copa del Rey";
			case "UEFA_1":
				return "Euro Champs League";
			case "UEFA_2":
				return "UEFA Cup";
		}

		return string.Empty;
	}
	}

	//returns the number of cups for the given country
	public static int GetCupCountForCountry(Country country)
	{
		// Cups are numbered from 1 per country, matching the numbers GetCupID accepts.
		switch (country)
		{
			case Country.England:
				return 4;
			case Country.France:
				return 1;
			case Country.Germany:
				return 1;
			case Country.Italy:
				return 1;
			case Country.Spain:
				return 1;
		}

		return 0;
	}

	//returns the cup ID of the cup with the given order in the given country
	public static string GetCupID(Country country, int cup)
	{
		// Builds the country letter, "_C" and the 1-based cup number. A combination outside
		// GetCupCountForCountry logs the country/tier error text and returns an empty string.
		switch (country)
		{
			case Country.England:
				switch (cup)
				{
					case 1:
						return "E_C1";
					case 2:
						return "E_C2";
					case 3:
						return "E_C3";
					case 4:
						return "E_C4";
				}
				break;
			case Country.France:
				switch (cup)
				{
					case 1:
						return "F_C1";
				}
				break;
			case Country.Germany:
				switch (cup)
				{
					case 1:
						return "G_C1";
				}
				break;
			case Country.Italy:
				switch (cup)
				{
					case 1:
						return "I_C1";
				}
				break;
			case Country.Spain:
				switch (cup)
				{
					case 1:
						return "S_C1";
				}
				break;
		}

		Debug.LogError("Invalid country/tier combination");

		return string.Empty;
	}

	//returns the round name of the given round of the given competition
	public static string GetRoundName(string compID, int round)
	{
		// Any ID longer than three characters is looked up by cup. The last three rounds of each
		// knockout are named quarter-finals, semi-finals and final and earlier ones by number;
		// Champions League rounds 1 to 6 are named as group matchdays, with round 7 as the last
		// 16. Playoff IDs and unknown rounds have no case and give an empty string.
		if (compID.Length > 3)
		{
			switch (compID)
			{
				case "E_C1":
					switch (round)
					{
						case 1:
							return string.Format(ScriptLocalization.RoundWithNumber, 1);
						case 2:
							return string.Format(ScriptLocalization.RoundWithNumber, 2);
						case 3:
							return string.Format(ScriptLocalization.RoundWithNumber, 3);
						case 4:
							return string.Format(ScriptLocalization.RoundWithNumber, 4);
						case 5:
							return string.Format(ScriptLocalization.RoundWithNumber, 5);
						case 6:
							return ScriptLocalization.Quarterfinals;
						case 7:
							return ScriptLocalization.Semifinals;
						case 8:
							return ScriptLocalization.Final;
					}
					break;
				case "E_C2":
					switch (round)
					{
						case 1:
							return string.Format(ScriptLocalization.RoundWithNumber, 1);
						case 2:
							return string.Format(ScriptLocalization.RoundWithNumber, 2);
						case 3:
							return string.Format(ScriptLocalization.RoundWithNumber, 3);
						case 4:
							return string.Format(ScriptLocalization.RoundWithNumber, 4);
						case 5:
							return ScriptLocalization.Quarterfinals;
						case 6:
							return ScriptLocalization.Semifinals;
						case 7:
							return ScriptLocalization.Final;
					}
					break;
				case "E_C3":
					switch (round)
					{
						case 1:
							return string.Format(ScriptLocalization.RoundWithNumber, 1);
						case 2:
							return string.Format(ScriptLocalization.RoundWithNumber, 2);
						case 3:
							return string.Format(ScriptLocalization.RoundWithNumber, 3);
						case 4:
							return ScriptLocalization.Quarterfinals;
						case 5:
							return ScriptLocalization.Semifinals;
						case 6:
							return ScriptLocalization.Final;
					}
					break;
				case "E_C4":
					switch (round)
					{
						case 1:
							return string.Format(ScriptLocalization.RoundWithNumber, 1);
						case 2:
							return string.Format(ScriptLocalization.RoundWithNumber, 2);
						case 3:
							return ScriptLocalization.Quarterfinals;
						case 4:
							return ScriptLocalization.Semifinals;
						case 5:
							return ScriptLocalization.Final;
					}
					break;
				case "F_C1":
					switch (round)
					{
						case 1:
							return string.Format(ScriptLocalization.RoundWithNumber, 1);
						case 2:
							return string.Format(ScriptLocalization.RoundWithNumber, 2);
						case 3:
							return string.Format(ScriptLocalization.RoundWithNumber, 3);
						case 4:
							return ScriptLocalization.Quarterfinals;
						case 5:
							return ScriptLocalization.Semifinals;
						case 6:
							return ScriptLocalization.Final;
					}
					break;
				case "G_C1":
					switch (round)
					{
						case 1:
							return string.Format(ScriptLocalization.RoundWithNumber, 1);
						case 2:
							return string.Format(ScriptLocalization.RoundWithNumber, 2);
						case 3:
							return string.Format(ScriptLocalization.RoundWithNumber, 3);
						case 4:
							return ScriptLocalization.Quarterfinals;
						case 5:
							return ScriptLocalization.Semifinals;
						case 6:
							return ScriptLocalization.Final;
					}
					break;
				case "I_C1":
					switch (round)
					{
						case 1:
							return string.Format(ScriptLocalization.RoundWithNumber, 1);
						case 2:
							return string.Format(ScriptLocalization.RoundWithNumber, 2);
						case 3:
							return string.Format(ScriptLocalization.RoundWithNumber, 3);
						case 4:
							return ScriptLocalization.Quarterfinals;
						case 5:
							return ScriptLocalization.Semifinals;
						case 6:
							return ScriptLocalization.Final;
					}
					break;
				case "S_C1":
					switch (round)
					{
						case 1:
							return string.Format(ScriptLocalization.RoundWithNumber, 1);
						case 2:
							return string.Format(ScriptLocalization.RoundWithNumber, 2);
						case 3:
							return string.Format(ScriptLocalization.RoundWithNumber, 3);
						case 4:
							return ScriptLocalization.Quarterfinals;
						case 5:
							return ScriptLocalization.Semifinals;
						case 6:
							return ScriptLocalization.Final;
					}
					break;
				case "UEFA_2":
					switch (round)
					{
						case 1:
							return string.Format(ScriptLocalization.RoundWithNumber, 1);
						case 2:
							return string.Format(ScriptLocalization.RoundWithNumber, 2);
						case 3:
							return string.Format(ScriptLocalization.RoundWithNumber, 3);
						case 4:
							return ScriptLocalization.Quarterfinals;
						case 5:
							return ScriptLocalization.Semifinals;
						case 6:
							return ScriptLocalization.Final;
					}
					break;
				case "UEFA_1":
					switch (round)
					{
						case 1:
							return string.Format(ScriptLocalization.GroupStageRoundNumber, 1);
						case 2:
							return string.Format(ScriptLocalization.GroupStageRoundNumber, 2);
						case 3:
							return string.Format(ScriptLocalization.GroupStageRoundNumber, 3);
						case 4:
							return string.Format(ScriptLocalization.GroupStageRoundNumber, 4);
						case 5:
							return string.Format(ScriptLocalization.GroupStageRoundNumber, 5);
						case 6:
							return string.Format(ScriptLocalization.GroupStageRoundNumber, 6);
						case 7:
							return ScriptLocalization.Last16;
						case 8:
							return ScriptLocalization.Quarterfinals;
						case 9:
							return ScriptLocalization.Semifinals;
						case 10:
							return ScriptLocalization.Final;
					}
					break;
			}
		}
		else
		{
			return ScriptLocalization.League;
		}

		return string.Empty;
	}

	//returns the prize money paid before a match in the given round
	public static int GetPrematchAward(Fixture fixture)
	{
		// Only UEFA_2 rounds 1 to 5 return money, rising from 500,000 by 250,000 a round to
		// 1,500,000; every other competition and round reaches the final return of 0.
		switch (fixture.CompetitionID)
		{
			case "UEFA_1":
				//champions league uses a flat rate revenue for the group stage so no check required
				if (fixture.Round < 7)
				{

				}
				else
				{
					switch (fixture.Round)
					{
						case 1:
							break;
						case 2:
							break;
					}
				}
				break;
			case "UEFA_2":
				switch (fixture.Round)
				{
					case 1:
						return 500000;
					case 2:
						return 750000;
					case 3:
						return 1000000;
					case 4:
						return 1250000;
					case 5:
						return 1500000;
					case 6:
						break;
				}
				break;
			case "E_C1":
				switch (fixture.Round)
				{
					case 1:
						break;
					case 2:
						break;
					case 3:
						break;
					case 4:
						break;
					case 5:
						break;
					case 6:
						break;
					case 7:
						break;
					case 8:
						break;
				}
				break;
			case "E_C2":
				switch (fixture.Round)
				{
					case 1:
						break;
					case 2:
						break;
					case 3:
						break;
					case 4:
						break;
					case 5:
						break;
					case 6:
						break;
					case 7:
						break;
				}
				break;
			case "E_C3":
				switch (fixture.Round)
				{
					case 1:
						break;
					case 2:
						break;
				}
				break;
			case "E_C4":
				switch (fixture.Round)
				{
					case 1:
						break;
					case 2:
						break;
				}
				break;
			case "F_C1":
				switch (fixture.Round)
				{
					case 1:
						break;
					case 2:
						break;
				}
				break;
			case "G_C1":
				switch (fixture.Round)
				{
					case 1:
						break;
					case 2:
						break;
				}
				break;
			case "I_C1":
				switch (fixture.Round)
				{
					case 1:
						break;
					case 2:
						break;
				}
				break;
			case "S_C1":
				switch (fixture.Round)
				{
					case 1:
						break;
					case 2:
						break;
				}
				break;
		}

		return 0;
	}

	//if the current club has just qualified for another round message them about it
	public static void CheckForClubCupDrawMessages(List<Fixture> newFixtures)
	{
		// Stops at the first fixture that involves the user's club, so one draw produces at most
		// one mail.
		for (int i = 0; i < newFixtures.Count; i++)
		{
			if (CheckForClubCupDrawMessages(newFixtures[i]))
			{
				break;
			}
		}
	}

	//if this fixture was instigated using the current club message them about it
	public static bool CheckForClubCupDrawMessages(Fixture newFixture)
	{
		// Returns true only when a mail was sent, which is what ends the list loop in the other
		// overload.
		Club club = GameManager.Instance.GetMyClub();

		if (club == null)
		{
			return false;
		}

		if (newFixture._homeTeam == club)
		{
			// A round whose match count is 1 is the final, so a different mail type is used. The
			// opponent, round, competition and GameId go into the mail, and an unknown ID gives 0
			// and counts as an ordinary draw.
			if (GetMatchCount(newFixture.CompetitionID, newFixture.Round) == 1)
			{
				MailManager.AddMail(Mail.MailType.CupDrawFinal, ScriptLocalization.The_Board, 7, 1, -2, null, null, newFixture._awayTeam, newFixture.Round, newFixture.CompetitionID, newFixture.GameId, 0, 0, 0);
			}
			else
			{
				MailManager.AddMail(Mail.MailType.CupDraw, ScriptLocalization.The_Board, 7, 1, -2, null, null, newFixture._awayTeam, newFixture.Round, newFixture.CompetitionID, newFixture.GameId, 0, 0, 0);
			}

			return true;
		}
		else if (newFixture._awayTeam == club)
		{
			if (GetMatchCount(newFixture.CompetitionID, newFixture.Round) == 1)
			{
				MailManager.AddMail(Mail.MailType.CupDrawFinal, ScriptLocalization.The_Board, 7, 1, -2, null, null, newFixture._homeTeam, newFixture.Round, newFixture.CompetitionID, newFixture.GameId, 0, 0, 0);
			}
			else
			{
				MailManager.AddMail(Mail.MailType.CupDraw, ScriptLocalization.The_Board, 7, 1, -2, null, null, newFixture._homeTeam, newFixture.Round, newFixture.CompetitionID, newFixture.GameId, 0, 0, 0);
			}

			return true;
		}

		return false;
	}

	//award the respective amount of prize money for the game result
	public static void GiveResultAward(Fixture fixture)
	{
		// Pays only for the domestic cup IDs; the UEFA cases pay nothing here. Each round pays the
		// winner, and the final, E_C1 round 7 and round 5 of F_C1, G_C1, I_C1 and S_C1 also pay
		// the loser half the winner's sum. Example: E_C1 round 7 pays 900,000 to the winner and
		// 450,000 to the loser.
		switch (fixture.CompetitionID)
		{
			case "UEFA_1":
				switch (fixture.Round)
				{
					case 1:
						break;
					case 2:
						break;
				}
				break;
			case "UEFA_2":
				switch (fixture.Round)
				{
					case 1:
						break;
					case 2:
						break;
					case 3:
						break;
					case 4:
						break;
					case 5:
						break;
					case 6:
						break;
				}
				break;
			case "E_C1":
				switch (fixture.Round)
				{
					case 1:
						fixture.GetWinner()._financeController.GrantAwardMoney(18000);
						break;
					case 2:
						fixture.GetWinner()._financeController.GrantAwardMoney(27000);
						break;
					case 3:
						fixture.GetWinner()._financeController.GrantAwardMoney(67500);
						break;
					case 4:
						fixture.GetWinner()._financeController.GrantAwardMoney(90000);
						break;
					case 5:
						fixture.GetWinner()._financeController.GrantAwardMoney(180000);
						break;
					case 6:
						fixture.GetWinner()._financeController.GrantAwardMoney(360000);
						break;
					case 7:
						fixture.GetWinner()._financeController.GrantAwardMoney(900000);
						fixture.GetLoser()._financeController.GrantAwardMoney(450000);
						break;
					case 8:
						fixture.GetWinner()._financeController.GrantAwardMoney(1800000);
						fixture.GetLoser()._financeController.GrantAwardMoney(900000);
						break;
				}
				break;
			case "E_C2":
				switch (fixture.Round)
				{
					case 1:
						fixture.GetWinner()._financeController.GrantAwardMoney(5000);
						break;
					case 2:
						fixture.GetWinner()._financeController.GrantAwardMoney(5000);
						break;
					case 3:
						fixture.GetWinner()._financeController.GrantAwardMoney(7000);
						break;
					case 4:
						fixture.GetWinner()._financeController.GrantAwardMoney(10000);
						break;
					case 5:
						fixture.GetWinner()._financeController.GrantAwardMoney(15000);
						break;
					case 6:
						fixture.GetWinner()._financeController.GrantAwardMoney(25000);
						break;
					case 7:
						fixture.GetWinner()._financeController.GrantAwardMoney(100000);
						fixture.GetLoser()._financeController.GrantAwardMoney(50000);
						break;
				}
				break;
			case "E_C3":
				switch (fixture.Round)
				{
					case 1:
						fixture.GetWinner()._financeController.GrantAwardMoney(5000);
						break;
					case 2:
						fixture.GetWinner()._financeController.GrantAwardMoney(6000);
						break;
					case 3:
						fixture.GetWinner()._financeController.GrantAwardMoney(7000);
						break;
					case 4:
						fixture.GetWinner()._financeController.GrantAwardMoney(8000);
						break;
					case 5:
						fixture.GetWinner()._financeController.GrantAwardMoney(16000);
						break;
					case 6:
						fixture.GetWinner()._financeController.GrantAwardMoney(50000);
						fixture.GetLoser()._financeController.GrantAwardMoney(25000);
						break;
				}
				break;
			case "E_C4":
				switch (fixture.Round)
				{
					case 1:
						fixture.GetWinner()._financeController.GrantAwardMoney(1000);
						break;
					case 2:
						fixture.GetWinner()._financeController.GrantAwardMoney(3000);
						break;
					case 3:
						fixture.GetWinner()._financeController.GrantAwardMoney(5000);
						break;
					case 4:
						fixture.GetWinner()._financeController.GrantAwardMoney(10000);
						break;
					case 5:
						fixture.GetWinner()._financeController.GrantAwardMoney(25000);
						fixture.GetLoser()._financeController.GrantAwardMoney(12500);
						break;
				}
				break;
			case "F_C1":
				switch (fixture.Round)
				{
					case 1:
						fixture.GetWinner()._financeController.GrantAwardMoney(67500);
						break;
					case 2:
						fixture.GetWinner()._financeController.GrantAwardMoney(90000);
						break;
					case 3:
						fixture.GetWinner()._financeController.GrantAwardMoney(180000);
						break;
					case 4:
						fixture.GetWinner()._financeController.GrantAwardMoney(360000);
						break;
					case 5:
						fixture.GetWinner()._financeController.GrantAwardMoney(900000);
						fixture.GetLoser()._financeController.GrantAwardMoney(450000);
						break;
					case 6:
						fixture.GetWinner()._financeController.GrantAwardMoney(1800000);
						fixture.GetLoser()._financeController.GrantAwardMoney(900000);
						break;
				}
				break;
			case "G_C1":
				switch (fixture.Round)
				{
					case 1:
						fixture.GetWinner()._financeController.GrantAwardMoney(67500);
						break;
					case 2:
						fixture.GetWinner()._financeController.GrantAwardMoney(90000);
						break;
					case 3:
						fixture.GetWinner()._financeController.GrantAwardMoney(180000);
						break;
					case 4:
						fixture.GetWinner()._financeController.GrantAwardMoney(360000);
						break;
					case 5:
						fixture.GetWinner()._financeController.GrantAwardMoney(900000);
						fixture.GetLoser()._financeController.GrantAwardMoney(450000);
						break;
					case 6:
						fixture.GetWinner()._financeController.GrantAwardMoney(1800000);
						fixture.GetLoser()._financeController.GrantAwardMoney(900000);
						break;
				}
				break;
			case "I_C1":
				switch (fixture.Round)
				{
					case 1:
						fixture.GetWinner()._financeController.GrantAwardMoney(67500);
						break;
					case 2:
						fixture.GetWinner()._financeController.GrantAwardMoney(90000);
						break;
					case 3:
						fixture.GetWinner()._financeController.GrantAwardMoney(180000);
						break;
					case 4:
						fixture.GetWinner()._financeController.GrantAwardMoney(360000);
						break;
					case 5:
						fixture.GetWinner()._financeController.GrantAwardMoney(900000);
						fixture.GetLoser()._financeController.GrantAwardMoney(450000);
						break;
					case 6:
						fixture.GetWinner()._financeController.GrantAwardMoney(1800000);
						fixture.GetLoser()._financeController.GrantAwardMoney(900000);
						break;
				}
				break;
			case "S_C1":
				switch (fixture.Round)
				{
					case 1:
						fixture.GetWinner()._financeController.GrantAwardMoney(67500);
						break;
					case 2:
						fixture.GetWinner()._financeController.GrantAwardMoney(90000);
						break;
					case 3:
						fixture.GetWinner()._financeController.GrantAwardMoney(180000);
						break;
					case 4:
						fixture.GetWinner()._financeController.GrantAwardMoney(360000);
						break;
					case 5:
						fixture.GetWinner()._financeController.GrantAwardMoney(900000);
						fixture.GetLoser()._financeController.GrantAwardMoney(450000);
						break;
					case 6:
						fixture.GetWinner()._financeController.GrantAwardMoney(1800000);
						fixture.GetLoser()._financeController.GrantAwardMoney(900000);
						break;
				}
				break;
		}
	}

	/// <summary>
	/// Neutral holds 2, the value GetRevenueType returns for finals.
	/// </summary>
	public static class RevenueType { public const int Neutral = 2; }

	//the revenue type of the give fixture, decides if a cup final picture will be displayed when the result is shown
	public static int GetRevenueType(Fixture f)
	{
		// Returns 2 for finals, for E_C1 rounds 7 and 8 through Round > 6, and for round 2 of any
		// playoff. It returns 1 for the other rounds of E_C1, E_C2, F_C1, G_C1, I_C1 and S_C1.
		// Everything else gives 0, including leagues and the earlier rounds of the UEFA
		// competitions, E_C3 and E_C4, whose cases break to the playoff check.
		switch (f.CompetitionID)
		{
			case "UEFA_1":
				if (f.Round == 10)
				{
					return 2;
				}
				break;
			case "UEFA_2":
				if (f.Round == 6)
				{
					return 2;
				}
				break;
			case "E_C1":
				if (f.Round > 6)
				{
					return 2;
				}
				else
				{
					return 1;
				}
			case "E_C2":
				if (f.Round == 7)
				{
					return 2;
				}
				else
				{
					return 1;
				}
			case "E_C3":
				if (f.Round == 6)
				{
					return 2;
				}
				break;
			case "E_C4":
				if (f.Round == 5)
				{
					return 2;
				}
				break;
			case "F_C1":
				if (f.Round == 6)
				{
					return 2;
				}
				else
				{
					return 1;
				}
			case "G_C1":
				if (f.Round == 6)
				{
					return 2;
				}
				else
				{
					return 1;
				}
			case "I_C1":
				if (f.Round == 6)
				{
					return 2;
				}
				else
				{
					return 1;
				}
			case "S_C1":
				if (f.Round == 6)
				{
					return 2;
				}
				else
				{
					return 1;
				}
		}

		if (f.CompetitionID.Length == 5 && f.Round == 2)
		{
			return 2;
		}

		return 0;
	}
}
