/*
 * Holds the clubs of one country and tier and answers fixed per-league lookups. The constructor
 * fills the team list from the global club data by matching country and tier, and each club is
 * given a back-reference to this league. SetClubRanks sorts the held list by table order and
 * writes each club's 1-based position back into it. The static methods map a competition code, a
 * country, or a country and tier to a display name or to promotion and relegation counts; they
 * touch no instance state.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;

public class League
{
    /// <summary>
    /// Tier number within the country, where 1 is the top division; it is used together with
    /// _country to select clubs.
    /// </summary>
    public int _tier;
    public Country _country;
    /// <summary>
    /// Clubs in this league; the reference is replaced wholesale by PopulateLeague and Sort, so
    /// lists handed out earlier keep their old contents and order.
    /// </summary>
    private List<Club> _teams = new List<Club>();

    public League(Country country, int tier)
    {
        _country = country;
        _tier = tier;

        PopulateLeague();
    }

    /// <summary>
    /// Clubs already held have their league info cleared before the list is rebuilt, then every
    /// club in the global data with this country and tier is collected into a fresh list and linked
    /// back to this league; calling it again resets membership to match the data.
    /// </summary>
    public void PopulateLeague()
    {
        for (int i = 0; i < _teams.Count; ++i)
        {
            _teams[i].ClearLeagueInfo();
        }

        _teams.Clear();
        _teams = DataManager.Instance.Clubs.FindAll(x => x.Country == _country && x.Tier == _tier);

        for (int i = 0; i < _teams.Count; ++i)
        {
            _teams[i].SetCurrentLeague(this);
        }

    }

    /// <summary>
    /// A club already in the list is ignored, so repeated adds neither duplicate it nor call
    /// SetCurrentLeague twice.
    /// </summary>
    public void AddClub(Club club)
    {
        if (!_teams.Contains(club))
        {
            _teams.Add(club);
            club.SetCurrentLeague(this);
        }
    }

    /// <summary>
    /// Orders by points, then goal difference, then goals scored, all highest first; a full tie
    /// falls back to ClubName in descending string order. The result is a new list assigned to
    /// _teams.
    /// </summary>
    private void Sort()
    {
        _teams = _teams.OrderByDescending(c => c.GetLeagueInfo().points).ThenByDescending(c => c.GetLeagueInfo().goalDiff).
                        ThenByDescending(c => c.GetLeagueInfo().goalsFor).
                        ThenByDescending(c => c.ClubName).ToList();
    }

    /// <summary>
    /// Returns the held list itself, not a copy, in whatever order the last Sort or PopulateLeague
    /// left it.
    /// </summary>
    public List<Club> GetLeagueTable(bool sort)
    {
        return _teams;
    }

    /// <summary>
    /// Maps a competition code of country letter, underscore and tier to a fixed display name; an
    /// unknown code logs an error and yields an empty string.
    /// </summary>
    public static string GetLeagueName(string id)
    {
        switch(id)
        {
            case "E_1":
                return "Prem League";

            case "E_2":
                return "Championship";

            case "E_3":
                return "League One";

            case "E_4":
                return "League Two";

            case "E_5":
                return "Conference";

            case "F_1":
                return "Ligue 1";

            case "F_2":
                return "Ligue 2";

            case "F_3":
                return "Championnat National";

            case "F_4":
                return "Championnat de France Amateur";

            case "G_1":
                return "B.liga";

            case "G_2":
                return "B.liga 2";

            case "G_3":
                return "B.Liga 3";

            case "G_4":
                return "Regionalliga";

            case "I_1":
                return "Serie A";

            case "I_2":
                return "Serie B";

            case "I_3":
                return "Lega Pro";

            case "I_4":
                return "Serie D";

             case "S_1":
                return "La Liga";

            case "S_2":
                return "La Liga 2";

            case "S_3":
                return "Segunda Division";

            case "S_4":
                return "Tercera Division";

            default:
                Debug.LogError("Invalid Competition ID");
                return string.Empty;
        }
    }

    /// <summary>
    /// Country names come from the localisation table, unlike league names, which are fixed
    /// strings.
    /// </summary>
    public static string GetCountryName(Country country)
    {
        switch (country)
        {
            case Country.England:
                return ScriptLocalization.England;

            case Country.France:
                return ScriptLocalization.France;

            case Country.Germany:
                return ScriptLocalization.Germany;

            case Country.Italy:
                return ScriptLocalization.Italy;

            case Country.Netherlands:
                return ScriptLocalization.Netherlands;

            case Country.Spain:
                return ScriptLocalization.Spain;

            default:
                Debug.LogError("Invalid country");
                return string.Empty;
        }
    }

    /// <summary>
    /// Same names as the code-based overload, keyed by enum and tier. Any country or tier without a
    /// case, Netherlands included, breaks out of the switch to the error log and returns an empty
    /// string.
    /// </summary>
    public static string GetLeagueName(Country country, int tier)
    {

        switch (country)
        {
            case Country.England:
                switch (tier)
                {
                    case 1:
                        return "Prem League";

                    case 2:
                        return "Championship";

                    case 3:
                        return "League One";

                    case 4:
                        return "League Two";

                    case 5:
                        return "Conference";
                }
                break;

            case Country.France:
                switch (tier)
                {
                    case 1:
                        return "Ligue 1";

                    case 2:
                        return "Ligue 2";

                    case 3:
                        return "Championnat National";

                    case 4:
                        return "Championnat de France Amateur";
                }
                break;

            case Country.Germany:
                switch (tier)
                {
                    case 1:
                        return "B.liga";

                    case 2:
                        return "B.liga 2";

                    case 3:
                        return "B.Liga 3";

                    case 4:
                        return "Regionalliga";
                }
                break;

            case Country.Italy:
                switch (tier)
                {
                    case 1:
                        return "Serie A";

                    case 2:
                        return "Serie B";

                    case 3:
                        return "Lega Pro";

                    case 4:
                        return "Serie D";
                }
                break;


            case Country.Spain:
                switch (tier)
                {
                    case 1:
                        return "La Liga";

                    case 2:
                        return "La Liga 2";

                    case 3:
                        return "Segunda Division";

                    case 4:
                        return "Tercera Division";
                }
                break;
          
        }

        Debug.LogError("Invalid country/tier combination");
        return string.Empty;
    }

    /// <summary>
    /// Number of clubs promoted directly from this tier. Tier 1 returns 0 before any lookup; for
    /// example England tier 4 yields 3. Combinations with no case also return 0, with no error
    /// logged.
    /// </summary>
    public static int GetAutomaticPromotionCount(Country country, int tier)
    {
        if (tier == 1)
        {
            return 0;
        }

        switch (country)
        {
            case Country.England:
                switch (tier)
                {
                    case 2:
                        return 2;

                    case 3:
                        return 2;

                    case 4:
                        return 3;

                    case 5:
                        return 1;

                }
                break;

            case Country.France:
                switch (tier)
                {
                    case 2:
                        return 3;

                }
                break;

            case Country.Germany:
                switch (tier)
                {
                    case 2:
                        return 2;

                    case 3:
                        return 2;
                }
                break;

            case Country.Italy:
                switch (tier)
                {
                    case 2:
                        return 2;

                    case 3:
                        return 2;
                }
                break;

            case Country.Spain:
                switch (tier)
                {
                    case 2:
                        return 2;

                    case 3:
                        return 3;
                }
                break;

        }
    
        return 0;
    }

    /// <summary>
    /// Number of clubs relegated directly from this tier, for example 4 for England tier 3. Germany
    /// and Italy return one value for every tier; unmatched countries or tiers return 0 silently.
    /// </summary>
    public static int GetAutomaticRelegationCount(Country country, int tier)
    {
        switch (country)
        {
            case Country.England:
                switch (tier)
                {
                    case 1:
                        return 3;

                    case 2:
                        return 3;

                    case 3:
                        return 4;

                    case 4:
                        return 2;

                    case 5:
                        return 4;

                }
                break;

            case Country.France:
                switch (tier)
                {
                    case 1:
                        return 3;

                    case 2:
                        return 3;
                }
                break;

            case Country.Germany:
                return 2;
                
            case Country.Italy:
                return 3;

            case Country.Spain:
                switch (tier)
                {
                    case 1:
                        return 3;

                    case 2:
                        return 4;

                    case 3:
                        return 4;
                }
                break;
        }

        return 0;
    }

    /// <summary>
    /// Sorting must come first because ranks are taken from list position: index 0 becomes rank 1.
    /// </summary>
    public void SetClubRanks()
    {
        Sort();

        for (int i = 0; i < _teams.Count; ++i)
        {
            _teams[i].SetCurrentRank(i+1);
        }
    }

    public int GetTeamCount()
    {
        return _teams.Count;
    }

    /// <summary>
    /// Integer average that truncates: ratings 70 and 71 sum to 141 and give 70. An empty league
    /// divides by zero and throws.
    /// </summary>
    public int GetAverageSquadRating()
    {
        int total = 0;
        for (int i = 0; i < _teams.Count; ++i)
        {
            total += _teams[i].GetClubRating();
        }

        return total / _teams.Count;
    }
}
