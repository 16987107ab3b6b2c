/*
 * Builds the fixture list shown in a ManagedScrollList. It picks fixtures by date mode, filters
 * them by competition and optionally by the player's club, sorts them by match date and hands them
 * to the list. A date change only sets a flag, and the rebuild happens in LateUpdate. So several
 * changes in one frame cause a single rebuild, which uses the stored competition ID and my-team
 * setting.
 */
using UnityEngine;
using System.Collections.Generic;

public class FixtureList : MonoBehaviour
{
    [SerializeField]
    private string _competitionID = string.Empty;

    public bool _fromCurrentDate;
    public bool _todayOnly;
    public bool _myTeamOnly;
    public int _maxCount = -1;
    private bool _awaitingUpdate;

    public ManagedScrollList _fixtureDisplay;

    void OnEnable()
    {
        DateManager.DateChanged += NeedsUpdate;
    }

    void OnDisable()
    {
        DateManager.DateChanged -= NeedsUpdate;
    }

    public void SetCompetitionID(string ID)
    {
        _competitionID = ID;
    }

    public void NeedsUpdate()
    {
        _awaitingUpdate = true;
    }

    void LateUpdate()
    {
        if (_awaitingUpdate)
        {
            OnChangeLeague(_competitionID, _myTeamOnly);
            _awaitingUpdate = false;
        }
    }

    public void OnChangeLeague(string leagueID, bool yourClubOnly = false)
    {
        _fixtureDisplay.ClearList(true);

        // If the player has no club, the list is left cleared and empty.
        if (yourClubOnly && GameManager.Instance.GetMyClub() == null)
            return;

        List<Fixture> fixtures = new List<Fixture>();
        // _fromCurrentDate takes priority over _todayOnly. With neither set, every fixture is
        // used.
        if (_fromCurrentDate)
        {
            fixtures = FixtureManager.GetFixturesFromDate(DateManager.GetDate());
        }
        else if (_todayOnly)
        {
            fixtures = FixtureManager.GetFixturesForDate(DateManager.GetDate());
        }
        else
        {
            fixtures = FixtureManager.GetAllFixtures();
        }

        // An empty leagueID skips the competition filter, leaving only the optional club filter.
        if (leagueID.Length > 0)
        {
            if (yourClubOnly)
            {
                Club myTeam = GameManager.Instance.GetMyClub();

                fixtures = fixtures.FindAll(c => c.CompetitionID == leagueID && (c._homeTeam == myTeam || c._awayTeam == myTeam));
            }
            else
            {
                fixtures = fixtures.FindAll(c => c.CompetitionID == leagueID);
            }
        }
        else
        {
            Club myTeam = GameManager.Instance.GetMyClub();
            if (yourClubOnly)
            {
                fixtures = fixtures.FindAll(c => c._homeTeam == myTeam || c._awayTeam == myTeam);
            }
        }

        fixtures.Sort((p1, p2) => p1._matchDate.CompareTo(p2._matchDate));

        _fixtureDisplay.SetListData(fixtures);
    }

    public void OnChangeCup(Country country, int tier)
    {
        // A country with no leagues returns before the list is cleared, so the previous contents
        // stay. A competition with no fixtures leaves the list cleared.
        if (CompetitionManager.GetLeagueCountForCountry(country) <= 0)
            return;

        string competitionID = CompetitionManager.GetLeagueID(country, tier);

        _fixtureDisplay.ClearList(true);

        List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(competitionID);
        if (fixtures.Count > 0)
        {
            fixtures.Sort((p1, p2) => p1._matchDate.CompareTo(p2._matchDate));
            _fixtureDisplay.SetListData(fixtures);
        }
    }
}
