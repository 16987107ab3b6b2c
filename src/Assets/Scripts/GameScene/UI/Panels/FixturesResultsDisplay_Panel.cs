/*
 * Lets the player browse fixtures and results by their own club, one of five countries, the
 * Champions League or the UEFA Cup. Every method first converts the country dropdown index to one
 * layout: 0 is the player's club, 1–5 the countries, 6 the Champions League and 7 the UEFA Cup.
 * When _includeMyClub is false, the "Your Club" entry is absent, so 1 is added to the index. The
 * competition dropdown is rebuilt for the selection, and competitionIDs holds the ID behind each
 * entry in the same order. The selected ID is handed to the fixture list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using I2.Loc;

public class FixturesResultsDisplay_Panel : BasePanel 
{
	public Dropdown countryDropdown;
	public Dropdown competitionDropdown;
	
	public FixtureList fixtureList;
    /// <summary>
    /// Read in Awake to build the option list, so it must be set before Awake; changing it later
    /// would shift every index mapping against the listed options.
    /// </summary>
    public bool _includeMyClub = true;

	List<string> countryOptions;
	/// <summary>
	/// Parallel to the competition dropdown's options: entry i of the dropdown has
	/// competitionIDs[i] as its ID.
	/// </summary>
	List<string> competitionIDs = new List<string>();

	#region BasePanel
	public override void Awake()
	{
		if(_includeMyClub)
		{
			countryOptions = new List<string>() 
			{
			ScriptLocalization.Your_Club,
			ScriptLocalization.England, 
			ScriptLocalization.France, 
			ScriptLocalization.Germany, 
			ScriptLocalization.Italy, 
			ScriptLocalization.Spain,
			ScriptLocalization.ChampionsLeague,
			ScriptLocalization.UEFACup};
		}
		else
		{
			countryOptions = new List<string>() 
			{
			ScriptLocalization.England, 
			ScriptLocalization.France, 
			ScriptLocalization.Germany, 
			ScriptLocalization.Italy, 
			ScriptLocalization.Spain,
			ScriptLocalization.ChampionsLeague,
			ScriptLocalization.UEFACup};

		}
		base.Awake();
	}
	#endregion

    #region Interface
    public void CountryChanged(bool updateFixtures = true)
	{
        // Converts to the common layout; for example, without the club entry, raw index 0
        // (England) becomes 1.
        int value = countryDropdown.value;
        if (!_includeMyClub)
            value++;

		competitionDropdown.ClearOptions();

		if(value == 0)
		{
			competitionDropdown.gameObject.SetActive(true);
			AddTeamOptions();
		}
		else if(value < 6)
		{
			competitionDropdown.gameObject.SetActive(true);
			AddCountryOptions();
		}
		else
		{
			// The Champions League and UEFA Cup need no second choice, so the competition dropdown
			// is hidden.
			competitionDropdown.gameObject.SetActive(false);
		}

        // Passing false lets BringIn pick a competition before triggering a single refresh.
        if(updateFixtures)
		    UpdateFixturesResultsDisplay();
	}
	
	public void CompetitionChanged()
	{
		UpdateFixturesResultsDisplay();
	}
    #endregion

	void UpdateFixturesResultsDisplay()
	{
		if(fixtureList != null)
		{
            int value = countryDropdown.value;
            if (!_includeMyClub)
                value++;

            if (value == 0)
			{
				// The team view passes true; its "all competitions" entry has an empty ID.
				fixtureList.OnChangeLeague(GetLeagueIDForTeam(), true);
			}
			else
			{
				fixtureList.OnChangeLeague(GetLeagueID(), false);
			}
		}
	}

	string GetLeagueID()
	{
        int value = countryDropdown.value;
        if (!_includeMyClub)
            value++;

        switch (value)
		{
		case 0:
			return string.Empty;
		case 1: //England
		case 2: //France
		case 3: //Germany
		case 4: //Italy
		case 5: //Spain
			// Countries use the ID list built by AddCountryOptions, indexed by the chosen
			// competition.
			return competitionIDs[competitionDropdown.value];
		case 6: //ChampionsLeague
			return "UEFA_1";
		case 7: //UEFA Cup
			return "UEFA_2";
		default:
			return string.Empty;
		}
	}
	
	string GetLeagueIDForTeam()
	{
		// The list is empty when there is no club, so any index would be out of range; an empty ID
		// is returned instead.
		if(competitionDropdown.value >= competitionIDs.Count)
			return string.Empty;
		return competitionIDs[competitionDropdown.value];
	}

	void SetupCountryOptions()
	{
		if(countryDropdown.options.Count == 0)
		{
			countryDropdown.ClearOptions();
			countryDropdown.AddOptions(countryOptions);
		}
	}

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
            SetupCountryOptions();

            // With a club, or when the list has no club entry, index 0 is selected: the team view
            // in one case and England in the other.
            if (GameManager.Instance.GetMyClub() != null || !_includeMyClub)
            {
                countryDropdown.value = 0;
                CountryChanged(true);
            }
            else
            {
                // With a club entry but no club, England is selected, then competition index 1.
                // That is England's second league if it has two or more, otherwise its first cup.
                countryDropdown.value = 1;
                CountryChanged(false);
                competitionDropdown.value = 1;
                CompetitionChanged();
            }
        }
    }
	
	void AddCountryOptions()
	{
		competitionIDs.Clear();
		competitionDropdown.gameObject.SetActive(true);

		Country selectedCountry = GetSelectedCountry();

		int leagueCount = CompetitionManager.GetLeagueCountForCountry(selectedCountry);
		List<string> leagueNames = new List<string>();
		for(int i=0; i<leagueCount; i++)
		{
			leagueNames.Add(League.GetLeagueName(selectedCountry, i+1));
			// Leagues are added first and then cups, with IDs appended in the same order so the
			// two lists stay aligned.
			competitionIDs.Add(CompetitionManager.GetLeagueID(selectedCountry, i+1));
		}
		
		int cupCount = CompetitionManager.GetCupCountForCountry(selectedCountry);
		for(int i=0; i<cupCount; i++)
		{
			leagueNames.Add(CompetitionManager.GetCompetitionName(CompetitionManager.GetCupID(selectedCountry, i+1)));
			competitionIDs.Add(CompetitionManager.GetCupID(selectedCountry, i+1));
		}

		competitionDropdown.AddOptions(leagueNames);
		competitionDropdown.value = 0;
	}
	
	public Country GetSelectedCountry()
	{
        int value = countryDropdown.value;
        if (!_includeMyClub)
            value++;

        switch (value)
		{
		case 1: 		
			return Country.England;
		case 2:
			return Country.France;
		case 3:
			return Country.Germany;
		case 4:
			return Country.Italy;
		case 5:
			return Country.Spain;
		default:
			// Indices 0, 6 and 7 also give England.
			return Country.England;
		}
	}
	
	void AddTeamOptions()
	{
		competitionIDs.Clear();
		competitionDropdown.gameObject.SetActive(true);
		
		List<string> comps = new List<string>();
		
		Club club = GameManager.Instance.GetMyClub();

		// These defaults only apply when a club exists, in which case they are overwritten; with
		// no club the method returns an empty dropdown.
		Country country = Country.England;
		int DomesticTier = 1;
		if( club != null )
		{
			country = club.Country;
			DomesticTier = club.Tier;
		}
		else
		{
			competitionDropdown.ClearOptions();
			return;
		}

		//First add in the league
		comps.Add(ScriptLocalization.Allcomps);
		// The "all competitions" entry comes first, with an empty ID.
		competitionIDs.Add(string.Empty);
		comps.Add(League.GetLeagueName(country, DomesticTier));
		competitionIDs.Add(CompetitionManager.GetLeagueID(country, DomesticTier));

		//Now we have to go through domestic competitions this team is in
		int cupCount = CompetitionManager.GetCupCountForCountry(country);
		for(int i=0; i<cupCount; i++)
		{
			// A cup is listed only if the club has at least one fixture in it.
			List<Fixture> f = FixtureManager.GetAllFixturesForCompetition(CompetitionManager.GetCupID(country, i+1));
			if(club != null)
				f = f.FindAll(delegate(Fixture x)	{ return x._homeTeam == club || x._awayTeam == club; });
			
			if(f.Count > 0)
			{
				competitionIDs.Add(CompetitionManager.GetCupID(club.Country, i+1));
				comps.Add(CompetitionManager.GetCompetitionName(CompetitionManager.GetCupID(club.Country, i+1)));
			}
		}
		
		//Finally, are we in the Champions League/UEFA Cup

		List<Fixture> cf = FixtureManager.GetAllFixturesForCompetition("UEFA_1");
		if(club != null)
			cf = cf.FindAll(delegate(Fixture x)	{ return x._homeTeam == club || x._awayTeam == club; });
		
		if(cf.Count > 0)
		{
			competitionIDs.Add("UEFA_1");
			comps.Add(CompetitionManager.GetCompetitionName("UEFA_1"));
		}

		cf = FixtureManager.GetAllFixturesForCompetition("UEFA_2");
		if(club != null)
			cf = cf.FindAll(delegate(Fixture x)	{ return x._homeTeam == club || x._awayTeam == club; });
		
		if(cf.Count > 0)
		{
			competitionIDs.Add("UEFA_2");
			comps.Add(CompetitionManager.GetCompetitionName("UEFA_2"));
		}

		competitionDropdown.AddOptions(comps);
		competitionDropdown.value = 0;
	}
	
	/// <summary>
	/// Returns an index in the common layout (1–5, others 0), not a raw dropdown value; when
	/// _includeMyClub is false, the raw index is one less.
	/// </summary>
	int GetCountryIndex(Country country)
	{
		switch(country)
		{
		case Country.England:
			return 1;
		case Country.France:
			return 2;
		case Country.Germany:
			return 3;
		case Country.Italy:
			return 4;
		case Country.Spain:
			return 5;
		default:
			return 0;
		}
	}
}
