/*
 * Fills the head scout's report on a player. It covers how the player's rating compares with the
 * user's club, whether their playing style matches the manager's, their squad status at another
 * club, whether they are attracted to the club and whether a loan is possible. Each part is filled
 * only when its UI element is assigned, and nothing is filled when the user has no club.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// The report of the scout on the main page. Includes info regarding whether the player is attracted to your club, if they're worth looking into and more.
/// </summary>
public class ScoutReport : BasePanel
{
    [SerializeField]
    private Image attractedToYourClubImg;
    [SerializeField]
    private Image notAttractedToYourClubImg;
    [SerializeField]
    private Text attractedToYourClubText;
    [SerializeField]
    private Text headScoutQualityText;
    [SerializeField]
    private Text headScoutStyleText;
    [SerializeField]
    private Text headScoutStatusText;
    [SerializeField]
    private Button _loanButton;

    public void SetPlayer(Player p)
    {
        Club myclub = GameManager.Instance.GetMyClub();
        if(myclub == null)
        {
            Debug.LogError("User has no club");
            return;
        }
        if (headScoutQualityText != null)
        {
            // With a club rating of 70, players rated 70 or more add quality, 66 to 69 strengthen
            // the squad, and 65 or lower won't improve it.
            if(p.GetRoundedOverallRating() >= myclub.GetClubRating())
            {
                headScoutQualityText.text = ScriptLocalization.ScoutReportAddQuality;
            }
            else if(p.GetRoundedOverallRating() >= myclub.GetClubRating() - 4)
            {
                headScoutQualityText.text = ScriptLocalization.ScoutReportStrengthen;
            }
            else
            {
                headScoutQualityText.text = ScriptLocalization.ScoutReportWontImprove;
            }
        }
        if (headScoutStyleText != null)
        {
            Staff manager = myclub.GetStaffMember(StaffType.Manager);
            // The two styles are compared through their display strings, not their enum values.
            if(Utils.GetPlayingStyleString(p.PreferredPlaystyle).Equals(Utils.GetPlayingStyleString(manager.PreferredPlaystyle)))
            {
                headScoutStyleText.text = ScriptLocalization.ScoutReportPlayStyleSame;
            }
            else
            {
                headScoutStyleText.text = ScriptLocalization.ScoutReportPlayStyleDifferent;
            }
        }
        if (headScoutStatusText != null)
        {
            if (p.GetClub() == null)
                headScoutStatusText.text = ScriptLocalization.ScoutReportPlayerWithoutClub;
            else if ((object)p.GetClub() != (object)GameManager.Instance.GetMyClub())
            {
                // Squad status is described only for players at other clubs; players of the user's
                // own club get an empty line.
                switch (p._squadStatus)
                {
                    case SquadStatus.FirstString:
                        headScoutStatusText.text = ScriptLocalization.ScoutReportImportantFirstTeam;
                        break;
                    case SquadStatus.Reserves:
                        headScoutStatusText.text = ScriptLocalization.ScoutReportSquadPlayerFeatures;
                        break;
                    case SquadStatus.Prospects:
                        headScoutStatusText.text = ScriptLocalization.ScoutReportGoodPotential;
                        break;
                    case SquadStatus.Surplus:
                        headScoutStatusText.text = ScriptLocalization.ScoutReportSquadPlayerDoesntFeature;
                        break;
                    default:
                        headScoutStatusText.text = string.Empty;
                        break;
                }
            }
            else
            {
                headScoutStatusText.text = string.Empty;
            }
        }
        if (attractedToYourClubText != null)
        {
            // One value drives both images in opposite states, so exactly one of them is active
            // when both are assigned.
            bool attracted = p.IsPlayerAttractedToClub(myclub);
            if (attractedToYourClubImg != null)
            {
                attractedToYourClubImg.gameObject.SetActive(attracted);
            }
            if (notAttractedToYourClubImg != null)
            {
                notAttractedToYourClubImg.gameObject.SetActive(!attracted);
            }
            if (attracted)
            {
                attractedToYourClubText.text = ScriptLocalization.ScoutReportInterested;
            }
            else
            {
                attractedToYourClubText.text = ScriptLocalization.ScoutReportNotInterested;
            }
        }
        if (_loanButton != null)
        {
            _loanButton.interactable = p.IsPlayerLoanableByClub(myclub, true);
        }
    }
}
