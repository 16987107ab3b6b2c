/*
 * Fills a job-offer toggle with a club's name, league, current position, targets, colours and
 * country flag. The club comes from SetTeam, either directly or by looking up an ID in the
 * DataManager club list. When its toggle turns on, the button reports the club to its parent
 * JobsPanel. SetParentPanel must be called before that report can happen.
 */
using UnityEngine;
using UnityEngine.UI;

public class JobButton : MonoBehaviour
{
    public Text clubName;
    public Text clubLeague;
    public Text clubLeaguePos;
    public Text clubExpectations;
    public Text requiredTier;
    public Image[] primaryColParts;
    public Image[] secondaryColParts;

    public int teamID;
    public JobsPanel _parentPanel;
    public Toggle _toggle;

    Club team = null;
    public Sprite[] _countryIcons;
    public Image _countryImage;

    public Toggle GetToggle()
    {
        return _toggle;
    }

    public void UpdateButton()
    {
        // Both a positive ID and a resolved club are required. A button whose club was never set,
        // or whose ID is zero, keeps its existing text.
        if (teamID > 0 && team != null)
        {
            clubName.text = team.ClubName;
            clubLeague.text = League.GetLeagueName(team.GetCurrentLeague()._country, team.GetCurrentLeague()._tier);
            clubLeaguePos.text = "(" + team.GetCurrentPositionString() + ")";
            clubExpectations.text = I2.Loc.ScriptLocalization.Targets + " " + team.GetExpectedFinishAsString();

            var manager = team.GetStaffMember(StaffType.Manager);

            if (requiredTier != null)
            {
                if (!DataManager.Instance.CurrentUser.CanApplyForJob(team))
                {
                    // The shown requirement is the club rating minus six. For example, a club
                    // rated 10 displays 4.
                    requiredTier.text = string.Format(I2.Loc.ScriptLocalization.RatingOfRequired, (team.GetClubRating() - 6f));
                }
                else
                {
                    requiredTier.text = string.Empty;
                }
            }

            //Colour club colours.
            if (primaryColParts != null)
            {
                for (int i = 0; i < primaryColParts.Length; i++)
                {
                    primaryColParts[i].color = Utils.HexToColor(team.Color1);
                }
            }

            if (secondaryColParts != null)
            {
                for (int i = 0; i < secondaryColParts.Length; i++)
                {
                    secondaryColParts[i].color = Utils.HexToColor(team.Color2);
                }
            }

            // The icon array is indexed in the order England, France, Germany, Italy, Spain, so it
            // needs at least five entries. Any other country leaves the previous sprite in place.
            switch(team.Country)
            {
                case Country.England:
                    _countryImage.sprite = _countryIcons[0];
                    break;
                case Country.France:
                    _countryImage.sprite = _countryIcons[1];
                    break;
                case Country.Germany:
                    _countryImage.sprite = _countryIcons[2];
                    break;
                case Country.Italy:
                    _countryImage.sprite = _countryIcons[3];
                    break;
                case Country.Spain:
                    _countryImage.sprite = _countryIcons[4];
                    break;
                default:
                    break;
            }
        }
    }

    public void SetTeam(Club newTeam)
    {
        // A null club is ignored, so the button keeps its previous club and ID.
        if (newTeam != null)
        {
            team = newTeam;
            teamID = newTeam.ClubID;
            UpdateButton();
        }
    }

    public void SetTeam(int newTeamID)
    {
        // Find returns null when no club has this ID, and the overload above then leaves the
        // button unchanged.
        var newTeam = DataManager.Instance.Clubs.Find((Club c) => c.ClubID == newTeamID);
        SetTeam(newTeam);
    }

    public void SetParentPanel(JobsPanel parentPanel)
    {
        _parentPanel = parentPanel;
    }

    public void OnToggle()
    {
        if (_parentPanel != null)
        {
            // Toggles fire on both on and off. Only the switch to on selects the club, so
            // deselecting never sends a club.
            if (_toggle.isOn)
            {
                _parentPanel.SelectClub(team);
            }
        }
    }
}
