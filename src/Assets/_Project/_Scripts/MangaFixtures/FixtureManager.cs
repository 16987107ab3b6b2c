/*
 * Keeps one shared, static list of fixtures for the whole game and answers club, competition and
 * date queries against it. Fixtures come in two ways. SetFixtures takes a ready-made list,
 * initialises each fixture and sorts the list by date. GenerateFixtures clears the list and runs a
 * new FixtureGenerator; AddFixture and AddFixtures append fixtures and stamp each with the next
 * GameId from a shared counter. The "next fixture" lookups return the first unplayed match in list
 * order, which is date order once SetFixtures has sorted it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public static class FixtureManager
{
    /// <summary>
    /// SetFixtures swaps in the caller's list itself, so later changes to that list show up here
    /// too.
    /// </summary>
    private static List<Fixture> AllFixtures = new List<Fixture>();
    private static bool Initialised = false;
    /// <summary>
    /// Next GameId to hand out; HardReset and GenerateFixtures set it back to 0.
    /// </summary>
    private static int FixtureCount = 0;


    public static void HardReset()
    {
        if (AllFixtures != null)
        {
            AllFixtures.Clear();
        }

        Initialised = false;
        FixtureCount = 0;
    }

    /// <summary>
    /// Sorts by match date ascending after initialising, so first-match lookups find the earliest
    /// fixture.
    /// </summary>
    public static void SetFixtures(List<Fixture> fixtures)
    {
        AllFixtures = fixtures;

        for (int i = 0; i < AllFixtures.Count; i++)
        {
            AllFixtures[i].Initialise();
        }

        AllFixtures.Sort(delegate (Fixture p1, Fixture p2)
        {
            return p1._matchDate.CompareTo(p2._matchDate);
        });

        Initialised = true;
    }

    /// <summary>
    /// Passes each played fixture to CompetitionManager.ReportResult in list order; unplayed
    /// fixtures are skipped.
    /// </summary>
    public static void ReportLoadedFixtures()
    {
        for (int i = 0; i < AllFixtures.Count; i++)
        {
            if (AllFixtures[i]._played)
            {
                CompetitionManager.ReportResult(AllFixtures[i]);
            }
        }
    }

    /// <summary>
    /// The counter and list are cleared before the generator runs, so new fixtures get GameIds
    /// starting from 0. Promotion and relegation are applied only when this is not the first
    /// season.
    /// </summary>
    public static void GenerateFixtures(bool firstSeason = false)
    {
        FixtureCount = 0;

        CompetitionManager.InitialiseEuropeanLeagues(firstSeason);

        if (!firstSeason)
        {
            CompetitionManager.HandlePromotionRelegation();
        }

        AllFixtures.Clear();

        FixtureGenerator generator = new FixtureGenerator();

        generator.GenerateFixtures(firstSeason);
    }

    /// <summary>
    /// GameIds are given in list order: with the counter at 10, three new fixtures get 10, 11 and
    /// 12, and the counter ends at 13.
    /// </summary>
    public static void AddFixtures(List<Fixture> newFixtures)
    {
        for (int i = 0; i < newFixtures.Count; i++)
        {
            newFixtures[i].GameId = FixtureCount;
            FixtureCount++;
        }

        AllFixtures.AddRange(newFixtures);
    }

    public static void AddFixture(Fixture newFixture)
    {
        newFixture.GameId = FixtureCount;
        FixtureCount++;

        AllFixtures.Add(newFixture);
    }

    public static Fixture GetNextFixtureForClub(Club club)
    {
        if (club == null)
        {
            return null;
        }

        // Matches on the Club references themselves; the ID overload below matches on Team1ID and
        // Team2ID instead.
        return AllFixtures.FirstOrDefault(f => (f._homeTeam == club || f._awayTeam == club) && !f._played);
    }

    public static Fixture GetNextFixtureForClub(int clubID)
    {
        return AllFixtures.FirstOrDefault(f => (f.Team1ID == clubID || f.Team2ID == clubID) && !f._played);
    }

    public static List<Fixture> GetAllFixturesForClub(Club club)
    {
        if (club == null)
        {
            return null;
        }

        return AllFixtures.FindAll(f => (f._homeTeam == club || f._awayTeam == club));
    }

    public static List<Fixture> GetAllFixturesForClub(int clubID)
    {
        return AllFixtures.FindAll(f => (f.Team1ID == clubID || f.Team2ID == clubID));
    }

    public static List<Fixture> GetFixturesForClubFromDate(Club club, DateTime date)
    {
        if (club == null)
        {
            return null;
        }

        // Compares calendar dates only, so a fixture earlier on the same day as date still counts.
        return AllFixtures.FindAll(f => (f._homeTeam == club || f._awayTeam == club) && f._matchDate.Date >= date.Date);
    }

    public static List<Fixture> GetFixturesForClubForMonth(Club club, int month)
    {
        if (club == null)
        {
            return null;
        }

        return AllFixtures.FindAll(f => (f._homeTeam == club || f._awayTeam == club) 
                                        && f._matchDate.Date.Month == month);
    }
    
    public static List<Fixture> GetFixturesForClubFromDate(int clubID, DateTime date)
    {
        // Unlike the Club overload, this compares full date and time, so a fixture at 15:00 is
        // left out when date is 18:00 on the same day.
        return AllFixtures.FindAll(f => (f.Team1ID == clubID || f.Team2ID == clubID) && f._matchDate >= date);
    }

	public static Fixture GetFixture(int fixtureID)
	{
		return AllFixtures.FirstOrDefault(f => f.GameId == fixtureID);
	}

    public static List<Fixture> GetLastXFixturesForClub(int clubID, int count)
    {
        // Played games for the club, newest first. With count 5 and eight games, the newest five
        // are returned; with fewer games than count, all of them are returned.
        List<Fixture> lastGames = AllFixtures.FindAll(f => (f.Team1ID == clubID || f.Team2ID == clubID) && f._played).OrderByDescending(f => f._matchDate).ToList();

        if (lastGames.Count > count)
        {
            return lastGames.GetRange(0, count);
        }

        return lastGames;
    }

    public static List<Fixture> GetLastXFixturesForClubAndCompetition(int clubID, string CompetitionID, int count)
    {
        List<Fixture> lastGames = AllFixtures.FindAll(f => (f.Team1ID == clubID || f.Team2ID == clubID) && f._played && f.CompetitionID.Equals(CompetitionID)).OrderByDescending(f => f._matchDate).ToList();

        if (lastGames.Count > count)
        {
            return lastGames.GetRange(0, count);
        }

        return lastGames;
    }

    public static List<Fixture> GetFixturesFromDate(DateTime date)
    {
        return AllFixtures.FindAll(f => f._matchDate >= date );
    }

    /// <summary>
    /// Outside May and June this always returns true. In those months it returns false once no
    /// fixture is dated at or after the current date and time.
    /// </summary>
    public static bool AnyRemainingSeasonFixtures()
    {
        DateTime currentDate = DateManager.GetDate();

        if (currentDate.Month == 5 || currentDate.Month == 6)
        {
            List<Fixture> fixtures = FixtureManager.GetFixturesFromDate(DateManager.GetDate());

            if (fixtures == null || fixtures.Count == 0)
            {
                return false;
            }
        }

        return true;
    }

    public static bool AnyRemainingSeasonFixturesForClub(int clubID)
    {
        DateTime currentDate = DateManager.GetDate();

        if (currentDate.Month == 5 || currentDate.Month == 6)
        {
            List<Fixture> fixtures = FixtureManager.GetFixturesForClubFromDate(clubID, DateManager.GetDate());

            if (fixtures == null || fixtures.Count == 0)
            {
                return false;
            }
        }

        return true;
    }

    public static bool MatchPlayedInLastXDaysForClub(int days, int clubID)
    {
        // The window includes both ends: with days = 3 and a current date of the 10th, it runs
        // from the same time on the 7th up to now.
        DateTime startDate = DateManager.GetDate().Subtract(new TimeSpan(days, 0, 0, 0));
        DateTime endDate = DateManager.GetDate();
        List<Fixture> matches = AllFixtures.FindAll(p => p._matchDate >= startDate && p._matchDate <= endDate && (p._homeTeam.ClubID == clubID || p._awayTeam.ClubID == clubID));

        if (matches != null && matches.Count > 0)
        {
            return true;
        }

        return false;
    }

    public static List<Fixture> GetFixturesForDate(DateTime date)
    {
        // Matches the calendar day by year and day of year, so the time of day makes no
        // difference.
        return AllFixtures.FindAll(f => f._matchDate.Year == date.Year && f._matchDate.DayOfYear == date.DayOfYear);
    }

    public static List<Fixture> GetAllFixtures()
    {
        // Returns the live list, not a copy, so any change a caller makes alters the manager's
        // state.
        return AllFixtures;
    }

    public static List<Fixture> GetAllFixturesForCompetition(string compID)
    {
        return AllFixtures.FindAll(p => p.CompetitionID == compID);
    }

    public static List<Fixture> GetFixturesForCompetitionForDate(string compID, DateTime date)
    {
        return AllFixtures.FindAll(f => f.CompetitionID == compID 
                                        && f._matchDate.Year == date.Year 
                                        && f._matchDate.DayOfYear == date.DayOfYear);
    }
}
