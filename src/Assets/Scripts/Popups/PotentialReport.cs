/*
 * Fills a popup that projects a player's attributes at their potential and gives a verdict on the
 * level they could reach. It also enables a loan button when a loan from another club is allowed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PotentialReport : BasePanel
{
    [SerializeField]
    private Text _overall;
    [SerializeField]
    private Text _goalkeeping;
    [SerializeField]
    private Text _defending;
    [SerializeField]
    private Text _midfielding;
    [SerializeField]
    private Text _attacking;
    [SerializeField]
    private Text _finishing;
    [SerializeField]
    private Button _loanButton;
    [SerializeField]
    private Text _thoughts;

    public void SetPlayer(Player p)
    {
        // Each attribute below is multiplied by this ratio of potential to current overall and
        // then rounded down.
        float overallIncrease = p.Potential / p.Overall;
        _goalkeeping.text = Mathf.Floor((float)p.Goalkeeping * overallIncrease).ToString();
        _defending.text = Mathf.Floor((float)p.Defending * overallIncrease).ToString();
        _midfielding.text = Mathf.Floor((float)p.Midfielding * overallIncrease).ToString();
        _attacking.text = Mathf.Floor((float)p.Attacking * overallIncrease).ToString();
        _finishing.text = Mathf.Floor((float)p.Finishing * overallIncrease).ToString();

        // Thresholds are checked from highest down, so the first match wins. A potential of 80 or
        // more gives the highest-level text, 72 gives top leagues, 71 gives second tier, and 49 or
        // less gives non-league.
        if (p.Potential > 79)
        {
            _thoughts.text = I2.Loc.ScriptLocalization.PotentialReportHighestLevel;
        }
        else if (p.Potential > 71)
        {
            _thoughts.text = I2.Loc.ScriptLocalization.PotentialReportTopLeagues;
        }
        else if (p.Potential > 63)
        {
            _thoughts.text = I2.Loc.ScriptLocalization.PotentialReportSecondTier;
        }
        else if (p.Potential > 56)
        {
            _thoughts.text = I2.Loc.ScriptLocalization.PotentialReportThirdTier;
        }
        else if (p.Potential > 49)
        {
            _thoughts.text = I2.Loc.ScriptLocalization.PotentialReportFourthTier;
        }
        else
        {
            _thoughts.text = I2.Loc.ScriptLocalization.PotentialReportNonLeague;
        }

        Club myClub = GameManager.Instance.GetMyClub();

        if (_loanButton != null)
        {
            // The loan button is enabled only for a player at another club, and only when both
            // clubs exist. Players of the user's club, or players without a club, get a disabled
            // button.
            if (p.GetClub() != myClub && p.GetClub() != null && myClub != null)
            {
                _loanButton.interactable = p.IsPlayerLoanableByClub(GameManager.Instance.GetMyClub(), true);
            }
            else
            {
                _loanButton.interactable = false;
            }
        }
    }
}
