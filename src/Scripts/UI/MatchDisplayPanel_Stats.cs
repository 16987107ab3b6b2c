/*
 * Shows side-by-side match statistics for the home and away squads cached by the base panel, plus
 * a ball-position slider. When the manager calls BringIn, it writes the club names and every
 * figure once and attaches UpdateStats to match updates. UpdateStats then rewrites every figure
 * except the names, and Dismiss detaches it. Each figure is read straight from the squad's _stats,
 * and the shot and pass totals are summed from their parts.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchDisplayPanel_Stats : MatchDisplayPanel {

    /// <summary>
    /// Home-side labels. Each one pairs with an away label below that is filled from the same stat.
    /// </summary>
    public Text _homeTeamName;
    public Text _homeTeamShots;
    public Text _homeTeamOnShots;
    public Text _homeTeamOffShots;
    public Text _homeTeamPassAcc;
    public Text _homeTeamYellows;
    public Text _homeTeamReds;
    public Text _homeTeamPasses;
    public Text _homeTeamFouls;
    public Text _homeTeamPossession;
    public Text _homeCorners;

    public Text _awayTeamName;
    public Text _awayTeamShots;
    public Text _awayTeamOnShots;
    public Text _awayTeamOffShots;
    public Text _awayTeamPassAcc;
    public Text _awayTeamYellows;
    public Text _awayTeamReds;
    public Text _awayTeamPasses;
    public Text _awayTeamFouls;
    public Text _awayTeamPossession;
    public Text _awayCorners;

    /// <summary>
    /// Set only by UpdateStats, not by BringIn.
    /// </summary>
    public Slider _ballPosition;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if(calledByManager)
        {
            engine.MatchUpdated_Event += UpdateStats;
            Fixture todaysFixture = GameManager.Instance.GetTodaysFixture();
            // The initial fill repeats UpdateStats for both sides and adds the club names, which
            // UpdateStats never touches.
            _homeTeamName.text = homeTeam._manager.GetClub().ClubName;
            // Total shots are off-target plus on-target shots.
            _homeTeamShots.text = (homeTeam._stats._shotsOffTarget + homeTeam._stats._shotsOnTarget).ToString();
            _homeTeamOnShots.text = homeTeam._stats._shotsOnTarget.ToString();
            _homeTeamOffShots.text = homeTeam._stats._shotsOffTarget.ToString();
            // GetPassAccuracy is shown as returned, with a percent sign appended.
            _homeTeamPassAcc.text = homeTeam._stats.GetPassAccuracy().ToString() + "%";
            _homeTeamYellows.text = homeTeam._stats._yellowCards.ToString();
            _homeTeamReds.text = homeTeam._stats._redCards.ToString();
            // Passes attempted are failed plus successful passes.
            _homeTeamPasses.text = (homeTeam._stats._failedPasses + homeTeam._stats._successfulPasses).ToString();
            _homeTeamFouls.text = homeTeam._stats._foulsMade.ToString();
            // Possession is this side's share of both sides' combined _possession, multiplied by
            // 100 and rounded with Mathf.Round. The home and away labels use the same denominator.
            _homeTeamPossession.text = Mathf.Round((homeTeam._stats._possession / (homeTeam._stats._possession + awayTeam._stats._possession)) * 100.0f).ToString() + "%";
            _homeCorners.text = homeTeam._stats._corners.ToString();

            _awayTeamName.text = awayTeam._manager.GetClub().ClubName;
            _awayTeamShots.text = (awayTeam._stats._shotsOffTarget + awayTeam._stats._shotsOnTarget).ToString();
            _awayTeamOnShots.text = awayTeam._stats._shotsOnTarget.ToString();
            _awayTeamOffShots.text = awayTeam._stats._shotsOffTarget.ToString();
            _awayTeamPassAcc.text = awayTeam._stats.GetPassAccuracy().ToString() + "%";
            _awayTeamYellows.text = awayTeam._stats._yellowCards.ToString();
            _awayTeamReds.text = awayTeam._stats._redCards.ToString();
            _awayTeamPasses.text = (awayTeam._stats._failedPasses + awayTeam._stats._successfulPasses).ToString();
            _awayTeamFouls.text = awayTeam._stats._foulsMade.ToString();
            _awayTeamPossession.text = Mathf.Round((awayTeam._stats._possession / (homeTeam._stats._possession + awayTeam._stats._possession)) * 100.0f).ToString() + "%";
            _awayCorners.text = awayTeam._stats._corners.ToString();
        }
    }

    /// <summary>
    /// Detaches whether or not the manager made the call. Removing a handler that is not attached
    /// does nothing.
    /// </summary>
    public override void Dismiss(bool calledByManager)
    {
        base.Dismiss(calledByManager);
        engine.MatchUpdated_Event -= UpdateStats;
    }

    /// <summary>
    /// Runs on each MatchUpdated_Event while attached. It reads homeTeam and awayTeam, which
    /// SetEngine sets, so SetEngine must run first.
    /// </summary>
    void UpdateStats()
    {
        _homeTeamShots.text = (homeTeam._stats._shotsOffTarget + homeTeam._stats._shotsOnTarget).ToString();
        _homeTeamOnShots.text = homeTeam._stats._shotsOnTarget.ToString();
        _homeTeamOffShots.text = homeTeam._stats._shotsOffTarget.ToString();
        _homeTeamPassAcc.text = homeTeam._stats.GetPassAccuracy().ToString() + "%";
        _homeTeamYellows.text = homeTeam._stats._yellowCards.ToString();
        _homeTeamReds.text = homeTeam._stats._redCards.ToString();
        _homeTeamPasses.text = (homeTeam._stats._failedPasses + homeTeam._stats._successfulPasses).ToString();
        _homeTeamFouls.text = homeTeam._stats._foulsMade.ToString();
        _homeTeamPossession.text = Mathf.Round((homeTeam._stats._possession / (homeTeam._stats._possession + awayTeam._stats._possession)) * 100.0f).ToString() + "%";
        _homeCorners.text = homeTeam._stats._corners.ToString();

        _awayTeamShots.text = (awayTeam._stats._shotsOffTarget + awayTeam._stats._shotsOnTarget).ToString();
        _awayTeamOnShots.text = awayTeam._stats._shotsOnTarget.ToString();
        _awayTeamOffShots.text = awayTeam._stats._shotsOffTarget.ToString();
        _awayTeamPassAcc.text = awayTeam._stats.GetPassAccuracy().ToString() + "%";
        _awayTeamYellows.text = awayTeam._stats._yellowCards.ToString();
        _awayTeamReds.text = awayTeam._stats._redCards.ToString();
        _awayTeamPasses.text = (awayTeam._stats._failedPasses + awayTeam._stats._successfulPasses).ToString();
        _awayTeamFouls.text = awayTeam._stats._foulsMade.ToString();
        _awayTeamPossession.text = Mathf.Round((awayTeam._stats._possession / (homeTeam._stats._possession + awayTeam._stats._possession)) * 100.0f).ToString() + "%";
        _awayCorners.text = awayTeam._stats._corners.ToString();

        // Ball y divided by 28 fills the slider, so a y of 7 gives 0.25.
        _ballPosition.value = engine.GetBallPos(false).y / 28.0f;
    }
}
