/*
 * Builds a whole season's fixture list: the cup competitions first, then every league's double
 * round robin, all handed to FixtureManager and returned. Each cup date is a week number and
 * weekday, turned into a real date counted from weekOne, the first Tuesday on or after month 7,
 * day 1 of the game year. As each cup date is placed, AddOccupiedDate records which league IDs may
 * not play in that week's midweek or weekend slot. GenerateLeagueFixtures later asks
 * IsDateOccupied and moves league rounds around those slots, so every cup must be generated before
 * any league. The blocked slots live in the instance, so a new instance starts with none.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FixtureGenerator
{
	/// <summary>
	/// One scheduled cup or playoff date. targetWeek is 1-based, counted from weekOne; targetDay is
	/// the weekday within that Tuesday-to-Monday week; matchCount is how many fixtures are created
	/// on it; round is the round number those fixtures carry.
	/// </summary>
	public struct TargetDate
	{
		public int targetWeek;
		public DayOfWeek targetDay;
		public int matchCount;
		public int round;

		/// <summary>
		/// Called on array elements, as in dates[0].SetData(...). This changes the stored struct
		/// because an array element is a variable; calling it on a copy, such as a foreach
		/// variable, would leave the array unchanged.
		/// </summary>
		public void SetData(int tgtWk,DayOfWeek tgtDay,int matches,int rnd)
		{
			targetWeek = tgtWk;
			this.targetDay = tgtDay;
			matchCount = matches;
			round = rnd;
		}
	}

	/// <summary>
	/// Month 7, day 1 of the year DateManager reports when the generator is built; league
	/// scheduling counts its first Saturday from here.
	/// </summary>
	DateTime dayOne = new DateTime(DateManager.GetDate().Year,7,1);
	/// <summary>
	/// Starts at the same day and is moved forward by the constructor to the first Tuesday; every
	/// week index in this class is the number of whole weeks since it.
	/// </summary>
	DateTime weekOne = new DateTime(DateManager.GetDate().Year,7,1);

	List<Club> _seededClubs = new List<Club>();
	/// <summary>
	/// _weekends[k] holds the league IDs that may not play in the Friday-to-Monday part of week
	/// index k, and _midWeek[k] the same for Tuesday to Thursday. The 49 slots cover week indexes 0
	/// to 48, so every date passed to AddOccupiedDate or IsDateOccupied must fall in that range.
	/// </summary>
	List<string>[] _weekends = new List<string>[49];
	List<string>[] _midWeek = new List<string>[49];

	/// <summary>
	/// Aligning weekOne to a Tuesday makes each week index run Tuesday to Monday. Example: if the
	/// start day is a Saturday, the loop adds three days. Every week then gets its two empty lists,
	/// which AddOccupiedDate and IsDateOccupied expect to exist.
	/// </summary>
	public FixtureGenerator()
	{
		while(weekOne.DayOfWeek != DayOfWeek.Tuesday)
		{
			weekOne = weekOne.AddDays(1);
		}
		for(int i = 0; i < 49; i++)
		{
			_midWeek[i] = new List<string>();
			_weekends[i] = new List<string>();
		}
	}

	/// <summary>
	/// Each cup block creates that cup's fixtures and also blocks league slots; the league loop at
	/// the end reads those blocks, so the order here matters. Round-one fixtures of most cups get
	/// real clubs, while later rounds are created with Team1ID and Team2ID of -1.
	/// </summary>
	public List<Fixture> GenerateFixtures(bool firstSeason)
	{
		List<Fixture> newFixtures = new List<Fixture>();
		TargetDate[] dates;
		List<Club> teams;
		// The order of entries defines the groups: entries 0–3 form the first group of four,
		// entries 4–7 the second, and so on.
		List<CompetitionManager.CupEntry> entries = CompetitionManager.GetChampionsLeagueEntries();
		// A four-team double round robin gives six rounds of two matches; this one pattern is
		// reused for every group.
		int[][][] matchSeeds = GenerateMatchSeeds(4);
		DateTime newGameDate;

		//Champs League
		dates = GetTargetDates("UEFA_1");

		for(int i=0;i<dates.Length;i++)
		{
			// Week 1 maps to weekOne itself, so (targetWeek-1)*7 days lands on the Tuesday that
			// opens the target week, and the loop then walks forward to targetDay. Example: week
			// 11 on a Tuesday is weekOne plus 70 days, and a Saturday in that week is four days
			// more.
			newGameDate = weekOne.AddDays((dates[i].targetWeek-1)*7);
			while(newGameDate.DayOfWeek != dates[i].targetDay)
			{
				newGameDate = newGameDate.AddDays(1);
			}

			for(int j = 0; j < dates[i].matchCount; j++)
			{
				Fixture newFixture = new Fixture();
				newFixture.CompetitionID = "UEFA_1";
				newFixture._matchDate = newGameDate;
				newFixture.GameDate = newGameDate.ToString("M/d/yyyy");
				// Only rounds 1 to 6, the six rows of matchSeeds, get clubs from the group
				// pattern; later rounds take the else branch.
				if(dates[i].round <= matchSeeds.Length)
				{
					// j % 2 picks which of the round's two matches this is, and j / 2 picks the
					// group. Example: j = 5 is match 1 of group 2, so both clubs come from
					// entries[seed + 8]. With 16 matches per date this reads entries 0 to 31, so
					// at least 32 entries are needed.
					int seed1 = matchSeeds[dates[i].round - 1][j % 2][0];
					int seed2 = matchSeeds[dates[i].round - 1][j % 2][1];
					newFixture._homeTeam = entries[seed1 + (j / 2) * 4]._club;
					newFixture.Team1ID = newFixture._homeTeam.ClubID;
					newFixture._awayTeam = entries[seed2 + (j / 2) * 4]._club;
					newFixture.Team2ID = newFixture._awayTeam.ClubID;
				}
				else
				{
					// A side of -1 is filled in once the clubs for that round are known.
					newFixture.Team1ID = -1;
					newFixture.Team2ID = -1;
				}
				newFixture.Round = dates[i].round;
				newFixture._played = false;
				newFixture.Replay = -1;
				newFixtures.Add(newFixture);
				
				// This runs once per match rather than once per date; the Contains check in
				// AddOccupiedDate keeps the repeats from adding duplicates. It blocks each
				// country's top division on that midweek.
				AddOccupiedDate(newGameDate,new string[]{"E_1","F_1","G_1","I_1","S_1"});
			}
		}

		//Europa
		dates = GetTargetDates("UEFA_2");
		// Round one pairs the shuffled list two by two: match i is teams[2i] at home against
		// teams[2i+1], so 16 matches need at least 32 clubs.
		teams = CompetitionManager.GetEuropaEntries();
		Utils.Shuffle(teams);

		foreach(TargetDate date in dates)
		{
			newGameDate = weekOne.AddDays((date.targetWeek-1)*7);
			while(newGameDate.DayOfWeek != date.targetDay)
			{
				newGameDate = newGameDate.AddDays(1);
			}
			// The slot is blocked for every Europa date, not only for round one.
			AddOccupiedDate(newGameDate,new string[]{"E_1","F_1","G_1","I_1","S_1"});
			
			if(date.round == 1)
			{
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "UEFA_2";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture._homeTeam = teams[i * 2];
					newFixture._awayTeam = teams[i * 2 + 1];
					newFixture.Team1ID = newFixture._homeTeam.ClubID;
					newFixture.Team2ID = newFixture._awayTeam.ClubID;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
			else
			{
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "UEFA_2";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture.Team1ID = -1;
					newFixture.Team2ID = -1;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;

					newFixtures.Add(newFixture);
				}
			}
		}
		
		// Called after the European fixtures are built and before any domestic cup draw.
		CompetitionManager.InitialiseCups();

		dates = GetTargetDates("E_C1");
		
		//FA CUP
		foreach(TargetDate date in dates)
		{
			newGameDate = weekOne.AddDays((date.targetWeek-1)*7);
			while(newGameDate.DayOfWeek != date.targetDay)
			{
				newGameDate = newGameDate.AddDays(1);
			}

			// Rounds 1 and 2 block only English tiers 3 to 5; from round 3 on, all five English
			// tiers are blocked.
			if(date.round < 3)
			{
				AddOccupiedDate(newGameDate,new string[]{"E_3","E_4","E_5"});
				// A Saturday plus three days is the Tuesday that opens the next week, so the
				// following midweek slot is blocked too. Example: the Saturday of week 18 is in
				// week index 17's weekend list, and the Tuesday after it falls in week index 18's
				// midweek list.
				AddOccupiedDate(newGameDate.AddDays(3),new string[]{"E_3","E_4","E_5"});
			}
			else
			{
				AddOccupiedDate(newGameDate,new string[]{"E_1","E_2","E_3","E_4","E_5"});
				// Rounds 7 and 8 block only the Saturday itself.
				if(date.round < 7)
				{
					AddOccupiedDate(newGameDate.AddDays(3),new string[]{"E_1","E_2","E_3","E_4","E_5"});
				}
			}

			if(date.round == 1) //First round
			{
				// English clubs from tier 3 down. The 40 first-round matches use the first 80
				// clubs after the shuffle; any clubs beyond those get no first-round fixture.
				teams = DataManager.Instance.Clubs.FindAll(x => x.Country == Country.England && x.Tier >= 3);
				Utils.Shuffle(teams); // fixtures are randomised here
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "E_C1";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture._homeTeam = teams[i * 2];
					newFixture._awayTeam = teams[i * 2 + 1];
					newFixture.Team1ID = newFixture._homeTeam.ClubID;
					newFixture.Team2ID = newFixture._awayTeam.ClubID;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
			else // null fixtures to be generated later or in post round, when the teams are known
			{
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "E_C1";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture.Team1ID = -1;
					newFixture.Team2ID = -1;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
		}
		
		dates = GetTargetDates("E_C2");
		
		//League Cup
		foreach(TargetDate date in dates)
		{
			newGameDate = weekOne.AddDays((date.targetWeek-1)*7);
			while(newGameDate.DayOfWeek != date.targetDay)
			{
				newGameDate = newGameDate.AddDays(1);
			}
			// Only round one leaves the top tier free; from round two on, E_1 is blocked as well.
			if(date.round == 1)
			{
				AddOccupiedDate(newGameDate,new string[]{"E_2","E_3","E_4"});
				// Tiers 2 to 4; the 36 first-round matches consume the first 72 shuffled clubs.
				teams = DataManager.Instance.Clubs.FindAll(x => x.Country == Country.England && (x.Tier == 2 || x.Tier == 3 || x.Tier == 4));
				Utils.Shuffle(teams); // league cup fixtures randomised
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "E_C2";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture._homeTeam = teams[i * 2];
					newFixture._awayTeam = teams[i * 2 + 1];
					newFixture.Team1ID = newFixture._homeTeam.ClubID;
					newFixture.Team2ID = newFixture._awayTeam.ClubID;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
			else
			{
				AddOccupiedDate(newGameDate,new string[]{"E_1","E_2","E_3","E_4"});
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "E_C2";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture.Team1ID = -1;
					newFixture.Team2ID = -1;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
		}
		
		dates = GetTargetDates("E_C3"); //EFL Trophy
		// Shuffled once, outside the loop, because rounds 1 and 2 both read this same order.
		teams = DataManager.Instance.Clubs.FindAll(x => x.Country == Country.England && (x.Tier == 3 || x.Tier == 4));
		Utils.Shuffle(teams);
		foreach(TargetDate date in dates)
		{
			newGameDate = weekOne.AddDays((date.targetWeek-1)*7);
			while(newGameDate.DayOfWeek != date.targetDay)
			{
				newGameDate = newGameDate.AddDays(1);
			}
			if(date.round == 1)
			{
				AddOccupiedDate(newGameDate,new string[]{"E_3","E_4"});
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "E_C3";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					// Round one uses teams[0] to teams[31], two clubs for each of its 16 matches.
					newFixture._homeTeam = teams[i * 2];
					newFixture._awayTeam = teams[i * 2 + 1];
					newFixture.Team1ID = newFixture._homeTeam.ClubID;
					newFixture.Team2ID = newFixture._awayTeam.ClubID;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
			else if(date.round == 2)
			{
				AddOccupiedDate(newGameDate,new string[]{"E_3","E_4"});
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "E_C3";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					// Round two already knows its away clubs, teams[32] to teams[47] for its 16
					// matches, which are the clubs not drawn in round one; the home side stays -1.
					// The list therefore needs at least 48 clubs.
					newFixture.Team1ID = -1;
					newFixture._awayTeam = teams[i + 32];
					newFixture.Team2ID = newFixture._awayTeam.ClubID;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
			else
			{
				AddOccupiedDate(newGameDate,new string[]{"E_3","E_4"});
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "E_C3";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture.Team1ID = -1;
					newFixture.Team2ID = -1;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
		}
		
		dates = GetTargetDates("E_C4"); // National league cup
		foreach(TargetDate date in dates)
		{
			newGameDate = weekOne.AddDays((date.targetWeek-1)*7);
			while(newGameDate.DayOfWeek != date.targetDay)
			{
				newGameDate = newGameDate.AddDays(1);
			}
			if(date.round == 1)
			{
				AddOccupiedDate(newGameDate,new string[]{"E_5"});
				// English tier 5 and below; the 16 first-round matches take the first 32 shuffled
				// clubs.
				teams = DataManager.Instance.Clubs.FindAll(x => x.Country == Country.England && x.Tier >= 5);
				Utils.Shuffle(teams);
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "E_C4";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture._homeTeam = teams[i * 2];
					newFixture._awayTeam = teams[i * 2 + 1];
					newFixture.Team1ID = newFixture._homeTeam.ClubID;
					newFixture.Team2ID = newFixture._awayTeam.ClubID;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
			else
			{
				AddOccupiedDate(newGameDate,new string[]{"E_5"});
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "E_C4";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture.Team1ID = -1;
					newFixture.Team2ID = -1;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
		}
		
		dates = GetTargetDates("F_C1");
		// French clubs below the top tier. Round one's 12 matches use 24 of them and block only
		// F_2; later rounds block F_1 as well.
		teams = DataManager.Instance.Clubs.FindAll(x => x.Country == Country.France && x.Tier > 1);
		Utils.Shuffle(teams);
		foreach(TargetDate date in dates)
		{
			newGameDate = weekOne.AddDays((date.targetWeek-1)*7);
			while(newGameDate.DayOfWeek != date.targetDay)
			{
				newGameDate = newGameDate.AddDays(1);
			}
			if(date.round == 1)
			{
				AddOccupiedDate(newGameDate,new string[]{"F_2"});
				AddOccupiedDate(newGameDate.AddDays(3),new string[]{"F_2"});
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "F_C1";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture._homeTeam = teams[i * 2];
					newFixture._awayTeam = teams[i * 2 + 1];
					newFixture.Team1ID = newFixture._homeTeam.ClubID;
					newFixture.Team2ID = newFixture._awayTeam.ClubID;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
			else
			{
				AddOccupiedDate(newGameDate,new string[]{"F_1","F_2"});
				AddOccupiedDate(newGameDate.AddDays(3),new string[]{"F_1","F_2"});
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "F_C1";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture.Team1ID = -1;
					newFixture.Team2ID = -1;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
		}
		
		dates = GetTargetDates("G_C1");
		// Every German club in the data; Italy below does the same, and Spain takes tiers 1 to 3.
		// Each first round has 32 matches, so it takes the first 64 clubs after the shuffle.
		teams = DataManager.Instance.Clubs.FindAll(x => x.Country == Country.Germany);
		Utils.Shuffle(teams);
		foreach(TargetDate date in dates)
		{
			newGameDate = weekOne.AddDays((date.targetWeek-1)*7);
			while(newGameDate.DayOfWeek != date.targetDay)
			{
				newGameDate = newGameDate.AddDays(1);
			}
			// For these three cups, every round blocks the listed leagues on its Saturday and on
			// the Tuesday that follows.
			AddOccupiedDate(newGameDate,new string[]{"G_1","G_2","G_3"});
			AddOccupiedDate(newGameDate.AddDays(3),new string[]{"G_1","G_2","G_3"});
			if(date.round == 1)
			{
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "G_C1";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture._homeTeam = teams[i * 2];
					newFixture._awayTeam = teams[i * 2 + 1];
					newFixture.Team1ID = newFixture._homeTeam.ClubID;
					newFixture.Team2ID = newFixture._awayTeam.ClubID;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
			else
			{
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "G_C1";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture.Team1ID = -1;
					newFixture.Team2ID = -1;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
		}
		
		dates = GetTargetDates("I_C1");
		teams = DataManager.Instance.Clubs.FindAll(x => x.Country == Country.Italy);
		Utils.Shuffle(teams);
		foreach(TargetDate date in dates)
		{
			newGameDate = weekOne.AddDays((date.targetWeek-1)*7);
			while(newGameDate.DayOfWeek != date.targetDay)
			{
				newGameDate = newGameDate.AddDays(1);
			}
			AddOccupiedDate(newGameDate,new string[]{"I_1","I_2","I_3"});
			AddOccupiedDate(newGameDate.AddDays(3),new string[]{"I_1","I_2","I_3"});
			if(date.round == 1)
			{
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "I_C1";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture._homeTeam = teams[i * 2];
					newFixture._awayTeam = teams[i * 2 + 1];
					newFixture.Team1ID = newFixture._homeTeam.ClubID;
					newFixture.Team2ID = newFixture._awayTeam.ClubID;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
			else
			{
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "I_C1";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture.Team1ID = -1;
					newFixture.Team2ID = -1;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
		}
		
		dates = GetTargetDates("S_C1");
		teams = DataManager.Instance.Clubs.FindAll(x => x.Country == Country.Spain && x.Tier < 4);
		Utils.Shuffle(teams);
		foreach(TargetDate date in dates)
		{
			newGameDate = weekOne.AddDays((date.targetWeek-1)*7);
			while(newGameDate.DayOfWeek != date.targetDay)
			{
				newGameDate = newGameDate.AddDays(1);
			}
			AddOccupiedDate(newGameDate,new string[]{"S_1","S_2","S_3"});
			AddOccupiedDate(newGameDate.AddDays(3),new string[]{"S_1","S_2","S_3"});
			if(date.round == 1)
			{
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "S_C1";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture._homeTeam = teams[i * 2];
					newFixture._awayTeam = teams[i * 2 + 1];
					newFixture.Team1ID = newFixture._homeTeam.ClubID;
					newFixture.Team2ID = newFixture._awayTeam.ClubID;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
			else
			{
				for(int i = 0; i < date.matchCount; i++)
				{
					Fixture newFixture = new Fixture();
					newFixture.CompetitionID = "S_C1";
					newFixture._matchDate = newGameDate;
					newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
					
					newFixture.Team1ID = -1;
					newFixture.Team2ID = -1;
					newFixture.Replay = -1;
					newFixture.Round = date.round;
					newFixture._played = false;
					
					newFixtures.Add(newFixture);
				}
			}
		}

		
		//League Fixtures

		foreach(Country country in Enum.GetValues(typeof(Country)))
		{
			// Every Country value is visited, with tiers numbered from 1; a country reporting zero
			// leagues adds nothing.
			int leagueCount = CompetitionManager.GetLeagueCountForCountry(country);
			for(int i = 1; i <= leagueCount; i++)
			{
				newFixtures.AddRange(GenerateLeagueFixtures(country,i));
			}
		}
		
		// Registers the full list with FixtureManager and also returns it to the caller.
		FixtureManager.AddFixtures(newFixtures);
		
		return newFixtures;
	}

	/// <summary>
	/// Week-index limit for a tier's league dates: once a candidate date's week index reaches this
	/// value, it is wrapped back into earlier midweeks. Tier 1 may use week indexes 0 to 44, tiers
	/// 2 to 4 up to 43, and tier 5 up to 42. Any other tier returns 0.
	/// </summary>
	int GetLeagueDuration(int tier)
	{
		switch(tier)
		{
		case 1:
			return 45;
		case 2:
			return 44;
		case 3:
			return 44;
		case 4:
			return 44;
		case 5:
			return 43;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Builds one league's regular season as a double round robin over its shuffled clubs, with one
	/// calendar slot per round, then appends playoff fixtures when the league has any. Rounds fill
	/// Saturdays first and spill into midweeks, skipping any slot the cup pass blocked for this
	/// league ID.
	/// </summary>
	List<Fixture> GenerateLeagueFixtures(Country country, int tier)
	{
		List<Fixture> fixtures = new List<Fixture>();
		// After the shuffle, the order of this list is what the seed numbers index into, so seed 0
		// is whichever club lands first.
		List<Club> teams = CompetitionManager.GetLeague(country,tier).GetLeagueTable(false);
		Utils.Shuffle(teams);
		// Gives 2*(n-1) rounds for n clubs, or 2*n when n is odd because the count is padded.
		// Example: 20 clubs give 38 rounds of 10 matches.
		int[][][] matchSeeds = GenerateMatchSeeds(teams.Count); 
		
		
		//Determine match dates
		DateTime currentDate = dayOne.AddDays(32);
		while(currentDate.DayOfWeek != DayOfWeek.Saturday)
		{
			currentDate = currentDate.AddDays(1);
		}
		// The Tuesday after the opening Saturday; both wrap-around rules below count from this
		// day.
		DateTime firstInternationalFixtureDate = currentDate.AddDays(3);
		List<DateTime> matchDates = new List<DateTime>();
		matchDates.Add(currentDate);
		// One date per round. From a Saturday the next candidate is a week later; from a Tuesday
		// it is two weeks later, so midweek rounds sit on alternate Tuesdays.
		while(matchDates.Count < matchSeeds.Length)
		{
			if(currentDate.DayOfWeek == DayOfWeek.Saturday)
			{
				currentDate = currentDate.AddDays(7);
				// When Saturdays run past the tier's limit, scheduling switches to midweeks,
				// starting 21 days after firstInternationalFixtureDate.
				if((currentDate.Subtract(weekOne).Days / 7) >= GetLeagueDuration(tier))
				currentDate = firstInternationalFixtureDate.AddDays(21);
			}
			else // Tuesday
			{
				currentDate = currentDate.AddDays(14);
				// When the alternate Tuesdays also run past the limit, a second run starts 14 days
				// after firstInternationalFixtureDate. That is one week before the first run
				// began, so its Tuesdays fall between the ones already used.
				if((currentDate.Subtract(weekOne).Days / 7) >= GetLeagueDuration(tier))
				currentDate = firstInternationalFixtureDate.AddDays(14);
			}
			// A blocked slot pushes the date on by the same step. On overflow the date is pulled
			// back: duration*7-38 days is four days more than whole weeks, so a Saturday becomes a
			// Tuesday. Example for tier 1: a Saturday at week index 45, day 319 after weekOne,
			// minus 277 days is day 42, the Tuesday of week index 6.
			while(IsDateOccupied(currentDate,CompetitionManager.GetLeagueID(country,tier)))
			{
				if(currentDate.DayOfWeek == DayOfWeek.Saturday)
				{
					currentDate = currentDate.AddDays(7);
					if((currentDate.Subtract(weekOne).Days / 7) >= GetLeagueDuration(tier))
					currentDate = currentDate.AddDays(-(GetLeagueDuration(tier) * 7 - 38));
				}
				else // Tuesday
				{
					currentDate = currentDate.AddDays(14);
					// Here duration*7-28 is a whole number of weeks, so the date stays a Tuesday
					// and moves back to week index k - duration + 4. Example for tier 1: a Tuesday
					// at week index 45 goes back 287 days, to week index 4.
					if((currentDate.Subtract(weekOne).Days / 7) >= GetLeagueDuration(tier))
					currentDate = currentDate.AddDays(-(GetLeagueDuration(tier) * 7 - 28));
				}
			}
			matchDates.Add(currentDate);
		}
		// Wrapped midweek dates are earlier than later Saturdays, so sorting restores calendar
		// order; round i+1 is then played on matchDates[i] or the day after.
		matchDates.Sort(delegate(DateTime a, DateTime b) {return a.CompareTo(b);});
		
		//Add fixtures
		for(int i=0;i<matchSeeds.Length;i++)
		{
			for(int j=0;j<matchSeeds[i].Length;j++)
			{
				// A seed can equal teams.Count only when the club count is odd. That padding seed
				// stands for a bye, and pairs containing it are skipped, so one club sits out each
				// round. Example: 19 clubs are seeded as 20, and every pair with seed 19 is
				// dropped.
				if(matchSeeds[i][j][0] >= teams.Count || matchSeeds[i][j][1] >= teams.Count)
				continue;
				
				Fixture newFixture = new Fixture();
				newFixture.CompetitionID = CompetitionManager.GetLeagueID(country,tier);
				// In the final round, all of a league's games share one day: the slot's own day or
				// the day after, depending on country and tier.
				if(i == matchSeeds.Length - 1) // final dates for each comp, when all games are played
				{
					switch(country)
					{
					case Country.England:
						switch(tier)
						{
						case 1:
							newFixture._matchDate = matchDates[i];
							break;
						case 2:
							newFixture._matchDate = matchDates[i];
							break;
						case 3:
							newFixture._matchDate = matchDates[i];
							break;
						case 4:
							newFixture._matchDate = matchDates[i];
							break;
						case 5:
							newFixture._matchDate = matchDates[i];
							break;
						}
						break;
					case Country.France:
						switch(tier)
						{
						case 1:
							newFixture._matchDate = matchDates[i];
							break;
						case 2:
							newFixture._matchDate = matchDates[i].AddDays(1);
							break;
						}
						break;
					case Country.Germany:
						switch(tier)
						{
						case 1:
							newFixture._matchDate = matchDates[i];
							break;
						case 2:
							newFixture._matchDate = matchDates[i].AddDays(1);
							break;
						case 3:
							newFixture._matchDate = matchDates[i].AddDays(1);
							break;
						}
						break;
					case Country.Italy:
						switch(tier)
						{
						case 1:
							newFixture._matchDate = matchDates[i].AddDays(1);
							break;
						case 2:
							newFixture._matchDate = matchDates[i];
							break;
						case 3:
							newFixture._matchDate = matchDates[i].AddDays(1);
							break;
						}
						break;
					case Country.Spain:
						switch(tier)
						{
						case 1:
							newFixture._matchDate = matchDates[i].AddDays(1);
							break;
						case 2:
							newFixture._matchDate = matchDates[i];
							break;
						case 3:
							newFixture._matchDate = matchDates[i].AddDays(1);
							break;
						}
						break;
					}
				}
				else // the rest of the matchdates
				{
					// In other rounds, some matches move to the following day (Saturday to Sunday,
					// Tuesday to Wednesday), chosen by their position j in the round. Which
					// positions move depends on country and tier. Example for England tier 1:
					// positions 0 to 2 move and the rest stay.
					switch(country)
					{
					case Country.England:
						switch(tier)
						{
						case 1:
							if(j < 3)
							{
								newFixture._matchDate = matchDates[i].AddDays(1);
							}
							else
							{
								newFixture._matchDate = matchDates[i];
							}
							break;
						case 2:
							if(j == 0)
							{
								newFixture._matchDate = matchDates[i].AddDays(1);
							}
							else
							{
								newFixture._matchDate = matchDates[i];
							}
							break;
						case 3:
							newFixture._matchDate = matchDates[i];
							break;
						case 4:
							newFixture._matchDate = matchDates[i];
							break;
						case 5:
							newFixture._matchDate = matchDates[i];
							break;
						}
						break;
					case Country.France:
						switch(tier)
						{
						case 1:
							// Works in blocks of five: positions 0–2 of each block stay on the day
							// and positions 3–4 move. Example: j = 8 gives 8 % 5 = 3, so that
							// match moves to the next day.
							if(j%5 < 3)
							{
								newFixture._matchDate = matchDates[i];
							}
							else
							{
								newFixture._matchDate = matchDates[i].AddDays(1);
							}
							break;
						case 2:
							// Odd positions stay on the day and even positions move to the next
							// day.
							if(j%2 == 1)
							{
								newFixture._matchDate = matchDates[i];
							}
							else
							{
								newFixture._matchDate = matchDates[i].AddDays(1);
							}
							break;
						}
						break;
					case Country.Germany:
						switch(tier)
						{
						case 1:
							if(j < 2)
							{
								newFixture._matchDate = matchDates[i].AddDays(1);
							}
							else
							{
								newFixture._matchDate = matchDates[i];
							}
							break;
						case 2:
							if(j >= 2)
							{
								newFixture._matchDate = matchDates[i].AddDays(1);
							}
							else
							{
								newFixture._matchDate = matchDates[i];
							}
							break;
						case 3:
							if(j >= 2)
							{
								newFixture._matchDate = matchDates[i].AddDays(1);
							}
							else
							{
								newFixture._matchDate = matchDates[i];
							}
							break;
						}
						break;
					case Country.Italy:
						switch(tier)
						{
						case 1:
							newFixture._matchDate = matchDates[i].AddDays(1);
							break;
						case 2:
							if(j < 2)
							{
								newFixture._matchDate = matchDates[i].AddDays(1);
							}
							else
							{
								newFixture._matchDate = matchDates[i];
							}
							break;
						case 3:
							newFixture._matchDate = matchDates[i].AddDays(1);
							break;
						}
						break;
					case Country.Spain:
						switch(tier)
						{
						case 1:
							if(j >= 2)
							{
								newFixture._matchDate = matchDates[i].AddDays(1);
							}
							else
							{
								newFixture._matchDate = matchDates[i];
							}
							break;
						case 2:
							if(j >= 4)
							{
								newFixture._matchDate = matchDates[i].AddDays(1);
							}
							else
							{
								newFixture._matchDate = matchDates[i];
							}
							break;
						case 3:
							newFixture._matchDate = matchDates[i].AddDays(1);
							break;
						}
						break;
					}
				}
				// Set only after _matchDate is final, so the text form and the DateTime agree.
				newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
				newFixture._homeTeam = teams[matchSeeds[i][j][0]];
				newFixture.Team1ID = newFixture._homeTeam.ClubID;
				newFixture._awayTeam = teams[matchSeeds[i][j][1]];
				newFixture.Team2ID = newFixture._awayTeam.ClubID;
				// Round numbers start at 1 and follow the seed row; the second leg of round r is
				// round r + (n-1).
				newFixture.Round = i+1;
				newFixture.Replay = -1;
				newFixture._played = false;

				fixtures.Add(newFixture);
			}
		}
		
		//Playoff fixtures, teams are filled in once the league is finished
		TargetDate[] dates = GetPlayoffDates(country,tier);
		// GetPlayoffDates returns null for leagues without playoffs, and then nothing is appended.
		if(dates != null)
		{
			for(int i=0;i<dates.Length;i++)
			{
				Fixture newFixture = new Fixture();
				// Playoff fixtures take the league ID with "_P" appended and carry -1 club IDs,
				// like later cup rounds.
				newFixture.CompetitionID = CompetitionManager.GetLeagueID(country,tier) + "_P";
				// Uses the same week-and-weekday conversion as the cup dates.
				currentDate = weekOne.AddDays((dates[i].targetWeek-1)*7);
				while(currentDate.DayOfWeek != dates[i].targetDay)
				{
					currentDate = currentDate.AddDays(1);
				}
				newFixture._matchDate = currentDate;
				newFixture.GameDate = newFixture._matchDate.ToString("M/d/yyyy");
				newFixture.Team1ID = -1;
				newFixture.Team2ID = -1;
				newFixture.Replay = -1;
				// The round comes from the date's position, not from the round stored in the
				// table: the first four dates become round 1 and the fifth becomes round 2.
				// Germany's two dates are therefore both round 1.
				if(i<4)
				{
					newFixture.Round = 1;
				}
				else
				{
					newFixture.Round = 2;
				}
				newFixture._played = false;
				fixtures.Add(newFixture);
			}
		}
		
		return fixtures;
	}

	/// <summary>
	/// Returns a double round robin as seed pairs, result[round][match] = {home, away}, where seeds
	/// are positions in a club list. It uses the circle method: one seed stays fixed while the
	/// others rotate each round.
	/// </summary>
	int[][][] GenerateMatchSeeds(int teams)
	{
		// An odd count gets one extra seed so that every round pairs everybody; callers treat that
		// seed as a bye.
		if(teams % 2 == 1)
		{
			teams++;
		}
		
		int roundsPerLeg = teams - 1;
		int matchesPerRound = teams / 2;
		int[][][] fixtures = new int[roundsPerLeg*2][][];
		
		for(int i=0;i<(roundsPerLeg*2);i++) // initiate 3-dimension array
		{
				fixtures[i] = new int [matchesPerRound][];
				for(int j=0;j<matchesPerRound;j++)
				{
					fixtures[i][j] = new int[2];
				}
		}
		
		for(int i=0;i<roundsPerLeg;i++)
		{
			for(int j=0;j<matchesPerRound;j++)
			{
				//formulae used to generate pairs of hometeam/awayteam for match j on round i
				int home = (i + j) % (teams - 1);
				int away = (teams - 1 - j + i) % (teams - 1);
				if (j == 0)
				{
					// The fixed seed takes the away side of match 0 in every first-leg round; the
					// odd-round swap further down then alternates it.
					away = teams - 1;
				}
				//place the two teams in the array
				fixtures[i][j][0] = home;
				fixtures[i][j][1] = away;
			}
		}
		
		// The second-leg rows allocated here are the ones filled by the mirroring loop at the end.
		int[][][] shuffledFixtures = new int[roundsPerLeg*2][][];
		
		for(int i=0;i<(roundsPerLeg*2);i++) // initiate 3-dimension array
		{
				shuffledFixtures[i] = new int [matchesPerRound][];
				for(int j=0;j<matchesPerRound;j++)
				{
					shuffledFixtures[i][j] = new int[2];
				}
		}
		
		int second=0;
		// second walks the first half of the generated rounds, and x walks the second half,
		// starting at n/2.
		int x = teams/2; // a temp variable to alternate between 2 halves
		
		for(int i=0;i<roundsPerLeg;i++)
		{

			// Even positions take rounds 0, 1, 2, … and odd positions take rounds n/2, n/2+1, …;
			// with 4 seeds the order becomes 0, 2, 1. There are n/2 even positions and n/2-1 odd
			// ones, so each first-leg round is used exactly once.
			if(i%2==0) // i.e. an even row
			{
				// Rows are shared by reference with the first array, not copied.
				shuffledFixtures[i] = fixtures[second++];
			}
			else
			{
				shuffledFixtures[i] = fixtures[x++];
			}
		}
		
		// From here, fixtures refers to the reordered rows.
		fixtures = shuffledFixtures;
		
		//Switch left and right around every alternate rows to avoid same teams being left right every time
		int temp=0;
		// In every odd round, the fixed seed's match has home and away swapped. With 4 seeds,
		// reordered round 1 becomes (3,2) and (0,1).
		for(int i=0;i<roundsPerLeg;i++)
		{
			if(i%2==1) // i.e. an odd row then switch, next row does not swich
			{
				temp = fixtures[i][0][0];
				fixtures[i][0][0] = fixtures[i][0][1];
				fixtures[i][0][1]=temp;
			}
		}
		
		// generate reverse fixture, i.e the first half of the season fixtures are created,
		// just reverse the left and right teams to populate the rest of the season fixtures
		for(int i=roundsPerLeg;i<(roundsPerLeg*2); i++)
		{
			// Round r + (n-1) replays round r with the sides swapped, so each pair meets once at
			// each ground.
			for(int j=0;j<matchesPerRound;j++)
			{
				// 0 is left, 1 is right
				fixtures[i][j][0] = fixtures[i-roundsPerLeg][j][1];
				fixtures[i][j][1] = fixtures[i-roundsPerLeg][j][0];
			}
		}
		return fixtures;
	}

	/// <summary>
	/// Returns a fixed calendar for each cup ID; any other ID returns null. When a round has two
	/// entries, such as Champions League round 7 in weeks 33 and 36, each entry creates its own
	/// fixtures under the same round number.
	/// </summary>
	TargetDate[] GetTargetDates(string competitionID)
	{
		
		switch(competitionID)
		{
		case "UEFA_1"://UEFA CL
			
			// Rounds 1–6 have 16 matches each, which GenerateFixtures fills from the group seeds;
			// the entries for rounds 7–10 are created with -1 club IDs.
			TargetDate[] UEFACLTargetDates = new TargetDate[13];
			
			UEFACLTargetDates[0].SetData(11,DayOfWeek.Tuesday,16,1);
			UEFACLTargetDates[1].SetData(13,DayOfWeek.Tuesday,16,2);
			UEFACLTargetDates[2].SetData(16,DayOfWeek.Tuesday,16,3);
			UEFACLTargetDates[3].SetData(18,DayOfWeek.Tuesday,16,4);
			UEFACLTargetDates[4].SetData(21,DayOfWeek.Tuesday,16,5);
			UEFACLTargetDates[5].SetData(23,DayOfWeek.Tuesday,16,6);
			UEFACLTargetDates[6].SetData(33,DayOfWeek.Tuesday,8,7);
			UEFACLTargetDates[7].SetData(36,DayOfWeek.Tuesday,8,7);
			UEFACLTargetDates[8].SetData(40,DayOfWeek.Tuesday,4,8);
			UEFACLTargetDates[9].SetData(41,DayOfWeek.Tuesday,4,8);
			UEFACLTargetDates[10].SetData(43,DayOfWeek.Wednesday,2,9);
			UEFACLTargetDates[11].SetData(44,DayOfWeek.Wednesday,2,9);
			UEFACLTargetDates[12].SetData(47,DayOfWeek.Saturday,1,10);
			
			return UEFACLTargetDates;
			
		// Europa and the domestic cups list one entry per round, apart from the two-entry rounds
		// in E_C2, E_C3 and E_C4.
		case "UEFA_2"://Europa
			
			TargetDate[] UEFAETargetDates = new TargetDate[6];
			
			UEFAETargetDates[0].SetData(16,DayOfWeek.Thursday,16,1);
			UEFAETargetDates[1].SetData(21,DayOfWeek.Thursday,8,2);
			UEFAETargetDates[2].SetData(33,DayOfWeek.Thursday,8,3);
			UEFAETargetDates[3].SetData(40,DayOfWeek.Thursday,4,4);
			UEFAETargetDates[4].SetData(44,DayOfWeek.Thursday,2,5);
			UEFAETargetDates[5].SetData(47,DayOfWeek.Thursday,1,6);
			
			return UEFAETargetDates;
			
		case "E_C1"://FA Cup
			
			TargetDate[] ECATargetDates = new TargetDate[8];
			
			ECATargetDates[0].SetData(18,DayOfWeek.Saturday,40,1);
			ECATargetDates[1].SetData(22,DayOfWeek.Saturday,20,2);
			ECATargetDates[2].SetData(27,DayOfWeek.Saturday,32,3);
			ECATargetDates[3].SetData(30,DayOfWeek.Saturday,16,4);
			ECATargetDates[4].SetData(33,DayOfWeek.Saturday,8,5);
			ECATargetDates[5].SetData(36,DayOfWeek.Saturday,4,6);
			ECATargetDates[6].SetData(42,DayOfWeek.Saturday,2,7);
			ECATargetDates[7].SetData(46,DayOfWeek.Saturday,1,8);
			
			return ECATargetDates;
			
		case "E_C2"://Carabao
			
			TargetDate[] ECBTargetDates = new TargetDate[8];
			
			ECBTargetDates[0].SetData(6,DayOfWeek.Tuesday,36,1);
			ECBTargetDates[1].SetData(8,DayOfWeek.Tuesday,24,2);
			ECBTargetDates[2].SetData(12,DayOfWeek.Tuesday,16,3);
			ECBTargetDates[3].SetData(17,DayOfWeek.Tuesday,8,4);
			ECBTargetDates[4].SetData(22,DayOfWeek.Tuesday,4,5);
			ECBTargetDates[5].SetData(27,DayOfWeek.Tuesday,2,6);
			ECBTargetDates[6].SetData(30,DayOfWeek.Wednesday,2,6);
			ECBTargetDates[7].SetData(34,DayOfWeek.Sunday,1,7);
			
			return ECBTargetDates;
			
		case "E_C3"://EFL
			
			TargetDate[] ECCTargetDates = new TargetDate[7];
			
			ECCTargetDates[0].SetData(9,DayOfWeek.Tuesday,16,1);
			ECCTargetDates[1].SetData(14,DayOfWeek.Tuesday,16,2);
			ECCTargetDates[2].SetData(20,DayOfWeek.Tuesday,8,3);
			ECCTargetDates[3].SetData(24,DayOfWeek.Tuesday,4,4);
			ECCTargetDates[4].SetData(29,DayOfWeek.Tuesday,2,5);
			ECCTargetDates[5].SetData(31,DayOfWeek.Thursday,2,5);
			ECCTargetDates[6].SetData(39,DayOfWeek.Sunday,1,6);
			
			return ECCTargetDates;
			
		case "E_C4"://National
			
			TargetDate[] ECDTargetDates = new TargetDate[6];
			
			ECDTargetDates[0].SetData(16,DayOfWeek.Tuesday,16,1);
			ECDTargetDates[1].SetData(32,DayOfWeek.Tuesday,8,2);
			ECDTargetDates[2].SetData(35,DayOfWeek.Tuesday,4,3);
			ECDTargetDates[3].SetData(36,DayOfWeek.Tuesday,2,4);
			ECDTargetDates[4].SetData(40,DayOfWeek.Tuesday,2,4);
			ECDTargetDates[5].SetData(47,DayOfWeek.Sunday,1,5);
			
			return ECDTargetDates;
			
		case "F_C1"://Coupe de France
			
			TargetDate[] FCTargetDates = new TargetDate[6];
			
			FCTargetDates[0].SetData(27,DayOfWeek.Saturday,12,1);
			FCTargetDates[1].SetData(30,DayOfWeek.Saturday,16,2);
			FCTargetDates[2].SetData(33,DayOfWeek.Saturday,8,3);
			FCTargetDates[3].SetData(36,DayOfWeek.Saturday,4,4);
			FCTargetDates[4].SetData(42,DayOfWeek.Saturday,2,5);
			FCTargetDates[5].SetData(46,DayOfWeek.Saturday,1,6);
			
			return FCTargetDates;
			
		case "G_C1"://DFB-Pokal
			
			TargetDate[] GCTargetDates = new TargetDate[6];
			
			GCTargetDates[0].SetData(27,DayOfWeek.Saturday,32,1);
			GCTargetDates[1].SetData(30,DayOfWeek.Saturday,16,2);
			GCTargetDates[2].SetData(33,DayOfWeek.Saturday,8,3);
			GCTargetDates[3].SetData(36,DayOfWeek.Saturday,4,4);
			GCTargetDates[4].SetData(42,DayOfWeek.Saturday,2,5);
			GCTargetDates[5].SetData(46,DayOfWeek.Saturday,1,6);
			
			return GCTargetDates;
			
		case "I_C1"://Coppa Italia
			
			TargetDate[] ICTargetDates = new TargetDate[6];
			
			ICTargetDates[0].SetData(27,DayOfWeek.Saturday,32,1);
			ICTargetDates[1].SetData(30,DayOfWeek.Saturday,16,2);
			ICTargetDates[2].SetData(33,DayOfWeek.Saturday,8,3);
			ICTargetDates[3].SetData(36,DayOfWeek.Saturday,4,4);
			ICTargetDates[4].SetData(42,DayOfWeek.Saturday,2,5);
			ICTargetDates[5].SetData(46,DayOfWeek.Saturday,1,6);
			
			return ICTargetDates;
			
		case "S_C1"://Copa del Rey
			
			TargetDate[] SCTargetDates = new TargetDate[6];
			
			SCTargetDates[0].SetData(27,DayOfWeek.Saturday,32,1);
			SCTargetDates[1].SetData(30,DayOfWeek.Saturday,16,2);
			SCTargetDates[2].SetData(33,DayOfWeek.Saturday,8,3);
			SCTargetDates[3].SetData(36,DayOfWeek.Saturday,4,4);
			SCTargetDates[4].SetData(42,DayOfWeek.Saturday,2,5);
			SCTargetDates[5].SetData(46,DayOfWeek.Saturday,1,6);
			
			return SCTargetDates;
		}
		return null;
	}

	/// <summary>
	/// No playoffs for tier 1 or for any French tier. Germany gets two dates in week 46, tiers 2 to
	/// 5 elsewhere get five, and any other tier returns null. The caller reads only the week and
	/// weekday of each entry.
	/// </summary>
	TargetDate[] GetPlayoffDates(Country country, int tier)
	{
		if(tier == 1 || country == Country.France) // no playoffs for first tier.
		{
			return null;
		}
		TargetDate[] dates;
		
		if(country == Country.Germany)
		{
			dates = new TargetDate[2];
			dates[0].SetData(46,DayOfWeek.Tuesday,1,1);
			dates[1].SetData(46,DayOfWeek.Thursday,1,1);
			return dates;
		}
		dates = new TargetDate[5];
		
		switch(tier)
		{
		case 2:
			dates[0].SetData(45,DayOfWeek.Friday,1,1);
			dates[1].SetData(45,DayOfWeek.Saturday,1,1);
			dates[2].SetData(45,DayOfWeek.Monday,1,2);
			dates[3].SetData(46,DayOfWeek.Tuesday,1,2);
			dates[4].SetData(47,DayOfWeek.Saturday,1,3);
			return dates;
		case 3:
			dates[0].SetData(45,DayOfWeek.Saturday,1,1);
			dates[1].SetData(45,DayOfWeek.Sunday,1,1);
			dates[2].SetData(46,DayOfWeek.Thursday,1,2);
			dates[3].SetData(46,DayOfWeek.Friday,1,2);
			dates[4].SetData(47,DayOfWeek.Sunday,1,3);
			return dates;
		case 4:
			dates[0].SetData(45,DayOfWeek.Thursday,1,1);
			dates[1].SetData(45,DayOfWeek.Saturday,1,1);
			dates[2].SetData(45,DayOfWeek.Sunday,1,2);
			dates[3].SetData(46,DayOfWeek.Wednesday,1,2);
			dates[4].SetData(47,DayOfWeek.Monday,1,3);
			return dates;
		case 5:
			// Tier 5 repeats two of its dates, so two fixtures are created on each of those days.
			dates[0].SetData(44,DayOfWeek.Wednesday,1,1);
			dates[1].SetData(44,DayOfWeek.Wednesday,1,1);
			dates[2].SetData(44,DayOfWeek.Sunday,1,2);
			dates[3].SetData(44,DayOfWeek.Sunday,1,2);
			dates[4].SetData(45,DayOfWeek.Sunday,1,3);
			return dates;
		}
		return null;
	}

	/// <summary>
	/// The week index is whole weeks since weekOne. Tuesday to Thursday go into that week's midweek
	/// list; Friday to Monday go into its weekend list. IDs already present are not added again, so
	/// repeated calls for one date change nothing. Example: weekOne plus 11 days is a Saturday,
	/// which lands in week index 1's weekend list.
	/// </summary>
	void AddOccupiedDate(DateTime date, string[] leaguesAffected)
	{
		int gameWeek = (date.Subtract(weekOne).Days) / 7;
		if(date.DayOfWeek == DayOfWeek.Tuesday||date.DayOfWeek == DayOfWeek.Wednesday||date.DayOfWeek == DayOfWeek.Thursday)
		{
			for(int i=0;i<leaguesAffected.Length;i++)
			{
				if(!_midWeek[gameWeek].Contains(leaguesAffected[i]))
					_midWeek[gameWeek].Add(leaguesAffected[i]);
			}
		}
		else
		{
			for(int i=0;i<leaguesAffected.Length;i++)
			{
				if(!_weekends[gameWeek].Contains(leaguesAffected[i]))
					_weekends[gameWeek].Add(leaguesAffected[i]);
			}
		}
	}

	/// <summary>
	/// Uses the same week index and day grouping as AddOccupiedDate, so blocking a Saturday also
	/// makes that week's Friday, Sunday and Monday occupied for the league.
	/// </summary>
	bool IsDateOccupied(DateTime date, string league)
	{
		int gameWeek = (date.Subtract(weekOne).Days) / 7;
		if(date.DayOfWeek == DayOfWeek.Tuesday||date.DayOfWeek == DayOfWeek.Wednesday||date.DayOfWeek == DayOfWeek.Thursday)
		{
			if(_midWeek[gameWeek].Contains(league))return true;
		}
		else
		{
			if(_weekends[gameWeek].Contains(league))return true;
		}
		return false;
	}
}
