/*
 * Scroll list row that shows one Fixture: the team names, date, competition and round name, and
 * then the score, the penalty counts or nothing. ManagedScrollItem supplies each row's data
 * through UpdateData, which passes it to SetFixture. Every Text field is optional and is skipped
 * when unassigned, so one script can serve row layouts that show different subsets.
 */
using UnityEngine;
using UnityEngine.UI;

public class FixtureEntry : ManagedScrollItem
{
    public Text _homeTeam;
    public Text _awayTeam;
    public Text _date;
    public Text _homeScore;
    public Text _awayScore;
    public Text _competitionName;
    public Text _roundName;
    public RectTransform _rect;

    private Fixture _fixture;

    public override RectTransform GetRect()
    {
        return _rect;
    }

    /// <summary>
    /// Non-null data that is not a Fixture becomes null through the cast, and SetFixture then
    /// returns without changing anything.
    /// </summary>
    public override void UpdateData<T>(T data)
    {
        if (data != null)
        {
            SetFixture(data as Fixture);
        }
    }

    public override void Destroy()
    {
        Destroy(gameObject);
    }

    public void SetFixture(Fixture fixture)
    {
        if (fixture == null)
            return;

        _fixture = fixture;

        if (_homeTeam != null)
        {
            // A missing club shows "???" instead of a name.
            if (fixture._homeTeam != null)
            {
                _homeTeam.text = fixture._homeTeam.ClubName;
            }
            else
            {
                _homeTeam.text = "???";
            }
        }
        if (_awayTeam != null)
        {
            if (fixture._awayTeam != null)
            {
                _awayTeam.text = fixture._awayTeam.ClubName;
            }
            else
            {
                _awayTeam.text = "???";
            }
        }

        if (_date != null)
        {
            _date.text = fixture.GameDate;
        }

        if (_competitionName != null)
        {
            _competitionName.text = CompetitionManager.GetCompetitionName(fixture.CompetitionID);
        }

        if (_roundName != null)
        {
            // Round names appear only for competition IDs longer than three characters and not
            // exactly five long. For example, a four- or six-character ID shows the round, while a
            // three- or five-character ID clears the field.
            if (fixture.CompetitionID.Length > 3 && fixture.CompetitionID.Length != 5)
            {
                _roundName.text = CompetitionManager.GetRoundName(fixture.CompetitionID, fixture.Round).ToString();
            }
            else
            {
                _roundName.text = string.Empty;
            }
        }

        if (fixture._played)
        {
            // When the fixture went to penalties, the score fields show the penalty counts in
            // parentheses, such as "(4)", instead of the goals. Unplayed fixtures clear both score
            // fields.
            if (fixture.WentToPenalties())
            {
                if (_homeScore != null)
                {
                    _homeScore.text = string.Format("({0})", fixture._homePenalties.ToString());
                }
                if (_awayScore != null)
                {
                    _awayScore.text = string.Format("({0})", fixture._awayPenalties.ToString());
                }
            }
            else
            {
                if (_homeScore != null)
                {
                    _homeScore.text = fixture._homeScore.ToString();
                }
                if (_awayScore != null)
                {
                    _awayScore.text = fixture._awayScore.ToString();
                }
            }
        }
        else
        {
            if (_homeScore != null)
            {
                _homeScore.text = string.Empty;
            }
            if (_awayScore != null)
            {
                _awayScore.text = string.Empty;
            }
        }
    }

    public void OutputFixtureLog()
    {
        _fixture.LogFixtureStats();
    }
}
