/*
 * Fills a league name label and league table with the country and tier of the player's own club
 * when the panel's manager brings it in, and hands over to the press conference panel on request.
 */
using UnityEngine;
using UnityEngine.UI;

public class PMLeagueTable_Panel : BasePanel
{
    [SerializeField]
    Text _leagueName;
    [SerializeField]
    LeagueTable_Display _leagueTable;

    [SerializeField]
    PMPressConference_Panel _pressConference;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            Club c = GameManager.Instance.GetMyClub();

            _leagueName.text = League.GetLeagueName(c.Country, c.Tier);
            _leagueTable.SetCountry(c.Country);
            _leagueTable.SetTier(c.Tier);
        }
    }

    public void OnGoToPressConference()
    {
        _pressConference.SetNextTeam(true);
        _pressConference.BringIn();
        Dismiss();
    }
}
