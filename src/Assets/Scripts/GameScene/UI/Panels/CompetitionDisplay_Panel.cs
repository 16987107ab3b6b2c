/*
 * Shows either a domestic league table or the Champions League groups, driven by a country
 * dropdown and a competition dropdown. Country index 0–4 picks a country, and that country's tier
 * names fill the competition dropdown. Index 5 hides the league table and fills the group entries
 * instead. When the manager calls BringIn, the country dropdown is filled once. The country and
 * tier then come from a club queued with SetStartLeague, else the player's club, else, on the
 * first opening only, the user's preferred country at tier 1. CountryChanged rebuilds the
 * competition list; CompetitionChanged only refreshes what is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using I2.Loc;

public class CompetitionDisplay_Panel : BasePanel 
{
	[SerializeField] Dropdown _countryDropdown;
	[SerializeField] Dropdown _competitionDropdown;
	
	[SerializeField] LeagueTable_Display _leagueDisplay;
	public GameObject _leagueDisplayHolder;

	public GameObject _clGroupsHolder;
	/// <summary>
	/// Up to eight group entries. The fill loops also stop at the array length, so a shorter array
	/// fills fewer groups, and group numbers passed on are 1-based (i+1).
	/// </summary>
	public CLGroup_Entry[] _clGroups = new CLGroup_Entry[8];

	List<string> countryOptions;

	/// <summary>
	/// One-shot choice of club: the next manager BringIn reads it and sets it back to null, so
	/// later openings fall back to the player's club.
	/// </summary>
	public Club startWithLeagueForClub = null;
	
	/// <summary>
	/// Becomes true after the first manager BringIn. From then on, with no club, both dropdowns
	/// keep their previous selection instead of being reset to the preferred country and first
	/// tier.
	/// </summary>
	bool initialised = false;

	#region BasePanel
	public override void Awake()
	{
		// The order here must match GetCountryForIndex and GetCountryIndex: indices 0–4 are the
		// five countries, and 5 is the Champions League.
		countryOptions = new List<string>() 
		{ ScriptLocalization.England, 
			ScriptLocalization.France, 
			ScriptLocalization.Germany, 
			ScriptLocalization.Italy, 
			ScriptLocalization.Spain,
			ScriptLocalization.ChampionsLeague };
		
		base.Awake();
	}
    #endregion

    public void SetStartLeague(Club startClub)
    {
        this.startWithLeagueForClub = startClub;
    }

	public void CountryChanged()
	{
		_competitionDropdown.ClearOptions();

		// Any index above 4 takes the group view; the competition dropdown is left empty in that
		// branch.
		if(_countryDropdown.value > 4)
		{
			if(_countryDropdown.value == 5)
			{
				for(int i=0; i<8 && i<_clGroups.Length; i++)
				{
					_clGroups[i].SetGroup(CompetitionManager.GetChampionsLeagueGroup(i+1).ToArray());
                }
			}
			if(_leagueDisplayHolder.activeSelf)
			{
				_leagueDisplayHolder.SetActive(false);
			}
			if(!_clGroupsHolder.activeSelf)
			{
				_clGroupsHolder.SetActive(true);
			}
			return;
		}
			
		if(!_leagueDisplayHolder.activeSelf)
		{
			_leagueDisplayHolder.SetActive(true);
		}
		if(_clGroupsHolder != null && _clGroupsHolder.activeSelf)
		{
			_clGroupsHolder.SetActive(false);
		}
		
		// Builds tier names 1..leagueCount, so dropdown index 0 is the top tier.
		Country c = GetCountryForIndex(_countryDropdown.value);
		
		int leagueCount = CompetitionManager.GetLeagueCountForCountry(c);
		List<string> leagueNames = new List<string>();
		for(int i=0; i<leagueCount; i++)
		{
			leagueNames.Add(League.GetLeagueName(c, i+1));
		}
		
		_competitionDropdown.AddOptions(leagueNames);
		_competitionDropdown.value = 0;

		// Refreshes explicitly after selecting index 0, so the table matches the newly chosen
		// country.
		UpdateLeagueDisplay();
	}
	
	public void CompetitionChanged()
	{
		if(_countryDropdown.value > 4)
		{
			if(_countryDropdown.value == 5)
			{
				for(int i=0; i<8 && i<_clGroups.Length; i++)
				{
					_clGroups[i].SetGroup(CompetitionManager.GetChampionsLeagueGroup(i+1).ToArray());
				}
			}
			return;
		}
		
		UpdateLeagueDisplay();
		
	}

	void UpdateLeagueDisplay()
	{
		if(_leagueDisplay != null)
		{
			Country c = GetCountryForIndex(_countryDropdown.value);
				
			_leagueDisplay.SetCountry(c);
			// Dropdown indices are 0-based and tiers 1-based: index 1 shows tier 2.
			_leagueDisplay.SetTier(_competitionDropdown.value+1);
        }
    }

    void SetupCountryOptions()
    {
        // Fills the list only while it is empty, so repeated openings do not append duplicate
        // entries.
        if (_countryDropdown.options.Count == 0)
        {
            _countryDropdown.ClearOptions();
            _countryDropdown.AddOptions(countryOptions);
        }
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
            Club myClub = null;

            SetupCountryOptions();

            if (startWithLeagueForClub != null)
            {
                myClub = startWithLeagueForClub;
                startWithLeagueForClub = null;
            }
            else
            {
                myClub = GameManager.Instance.GetMyClub();
            }

            if (myClub != null)
            {
                // Countries outside the five listed map to index 0, so such a club opens on
                // England at its own tier index.
                _countryDropdown.value = GetCountryIndex(myClub.Country);
            }
            else if (!initialised)
            {
                _countryDropdown.value = GetCountryIndex(DataManager.Instance.CurrentUser.prefCountry);
            }

            _competitionDropdown.ClearOptions();

            Country c = GetCountryForIndex(_countryDropdown.value);
            int leagueCount = CompetitionManager.GetLeagueCountForCountry(c);
            List<string> leagueNames = new List<string>();
            for (int i = 0; i < leagueCount; i++)
            {
                leagueNames.Add(League.GetLeagueName(c, i + 1));
            }

            _competitionDropdown.AddOptions(leagueNames);
            if (myClub != null)
            {
                // A tier 2 club selects index 1.
                _competitionDropdown.value = myClub.Tier - 1;
            }
            else if (!initialised)
            {
                _competitionDropdown.value = 0;
            }

            UpdateLeagueDisplay();

            initialised = true;
        }
    }
	
	/// <summary>
	/// Inverse of GetCountryForIndex for the five listed countries; any other country gives 0.
	/// </summary>
	int GetCountryIndex(Country country)
	{
		switch(country)
		{
		case Country.England:
			return 0;
		case Country.France:
			return 1;
		case Country.Germany:
			return 2;
		case Country.Italy:
			return 3;
		case Country.Spain:
			return 4;
		default:
			return 0;
		}
	}

	Country GetCountryForIndex(int idx)
	{
		switch(idx)
		{
		case 0:
			return Country.England;
		case 1:
			return Country.France;
		case 2:
			return Country.Germany;
		case 3:
			return Country.Italy;
		case 4:
			return Country.Spain;
        default:
			// Any index outside 0–4, including the Champions League entry, yields Austria.
			return Country.Austria;
		}
	}
}
