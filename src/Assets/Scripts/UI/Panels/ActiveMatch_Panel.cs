/*
 * Runs the live match screen. On a manager BringIn with no engine yet, it builds a MatchEngine for
 * today's fixture, hooks its update, goal, half-end and end events, fills in names, score and
 * clock, hands the engine to each display panel and starts play. A later manager BringIn, such as
 * a return from the changes panel, tells the display panels that changes were made and resumes a
 * paused engine. The end of a half pauses play and opens the changes panel. The end of the match
 * shows full time and brings in the post-match summary.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class ActiveMatch_Panel : BasePanel
{
    public MatchDisplayPanel[] _displayPanels;
    public MatchChangesPanel _changesPanel;
    public PostMatchSummary_Panel _postMatchPanel;

    public Text _homeTeamName;
    public Text _awayTeamName;
    public Text _homeTeamScore;
    public Text _awayTeamScore;
    public Text _matchTimeText;

    /// <summary>
    /// Set once, on the first manager BringIn; whether it is null decides between starting and
    /// resuming.
    /// </summary>
    private MatchEngine _engine;

    public MatchEngine GetEngine()
    {
        return _engine;
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
            if (_engine == null)
            {
                Fixture fixture = GameManager.Instance.GetTodaysFixture();

                // The engine is a component on a new GameObject of its own, not under the panel.
                _engine = new GameObject().AddComponent<MatchEngine>();
                _engine.PrepFixture(fixture);
                // The handlers are attached before StartMatch below, so everything the engine
                // raises once started reaches them.
                _engine.MatchUpdated_Event += MatchUpdated;
                _engine.GoalScored_Event += GoalScored;
                _engine.EndOfHalf_Event += EndOfHalf;
                _engine.MatchEnded_Event += MatchEnded;

                _homeTeamName.text = fixture._homeTeam.ClubName;
                _awayTeamName.text = fixture._awayTeam.ClubName;
                _homeTeamScore.text = _engine.GetHomeScore().ToString();
                _awayTeamScore.text = _engine.GetAwayScore().ToString();
                _matchTimeText.text = _engine.GetMatchTimeString(true);

                for (int i = 0; i < _displayPanels.Length; i++)
                {
                    _displayPanels[i].SetEngine(_engine);
                }

                _engine.StartMatch();
            }
            else
            {
                for (int i = 0; i < _displayPanels.Length; i++)
                {
                    _displayPanels[i].ChangesMade();
                }

                // Resumes only a paused engine; a BringIn not called by the manager skips both
                // branches.
                if (_engine.IsPaused())
                    _engine.Resume();
            }
        }
    }

    public void MakeChanges()
    {
        _engine.Pause();
        _changesPanel.BringIn();
    }

    void MatchUpdated()
    {
        _matchTimeText.text = _engine.GetMatchTimeString(true);
    }

    void GoalScored(Player scorer, ShotType shotType)
    {
        _homeTeamScore.text = _engine.GetHomeScore().ToString();
        _awayTeamScore.text = _engine.GetAwayScore().ToString();
    }

    void EndOfHalf(int half)
    {
        // Half 1 shows the half-time text; any other half shows the end-of-half text.
        if (half == 1)
            _matchTimeText.text = ScriptLocalization.Half_Time;
        else
            _matchTimeText.text = ScriptLocalization.End_Of_Half;

        // Every half-end pauses the engine and opens the changes panel.
        MakeChanges();
    }

    void MatchEnded()
    {
        _matchTimeText.text = ScriptLocalization.FT;
        _postMatchPanel.BringIn();
    }
}
