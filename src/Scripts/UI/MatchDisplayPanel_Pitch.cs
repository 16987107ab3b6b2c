/*
 * Shows which team has the ball and how far it has advanced, using two fading chevron groups with
 * labelled arrows, plus the share of play in the left, middle and right thirds. SetEngine or
 * BringIn attach handlers to the engine's match, shot, goal, corner, foul, substitution, kickoff
 * and shootout events, and Dismiss removes them. UpdateChevrons runs on each match update. The
 * event handlers set arrow labels and raise skipUpdate, so the next update leaves chevrons and
 * arrows as they are. Delayed labels and fades run as coroutines, and a penalty shootout stops
 * them, clears the chevrons and ends position tracking.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class MatchDisplayPanel_Pitch : MatchDisplayPanel {

    /// <summary>
    /// Faded by Fade: a possession switch brings one team's group in, and kickoff sets both to
    /// zero.
    /// </summary>
    public CanvasGroup _homeChevronContainer;
    public CanvasGroup _awayChevronContainer;

    /// <summary>
    /// Indexed 0 to 2 by how far the ball has advanced. Slot 2 also anchors every event arrow
    /// (shots, goals, corners, penalties), so each array needs at least three entries.
    /// </summary>
    public Image[] _homeChevrons;
    public Image[] _awayChevrons;

    public Image _homeBaseChevron;
    public Image _awayBaseChevron;

    public DisplayArrow _homeArrow;
    public DisplayArrow _awayArrow;

    public PitchDisplay_Sub _subDisplay;
    public PitchDisplay_Card _cardDisplay;

    /// <summary>
    /// Team whose chevron group is showing: 0 home, 1 away, or -1 for none, which forces the next
    /// update to switch.
    /// </summary>
    private int _teamInPos = -1;
    /// <summary>
    /// Set by event handlers. The next UpdateChevrons still counts the thirds, but it returns
    /// before touching chevrons, arrows or the switch, and then clears this flag.
    /// </summary>
    private bool skipUpdate = false;

    public GameObject _kickoffDisplay;
    public Text _leftThird;
    public Text _middleThird;
    public Text _rightThird;
    /// <summary>
    /// Count of match updates per third. They are only ever incremented, and each label shows one
    /// count as a share of their sum.
    /// </summary>
    private int _leftThirdCount;
    private int _middleThirdCount;
    private int _rightThirdCount;
    /// <summary>
    /// Once true, it stays true for this panel, and BringIn then no longer reattaches the position,
    /// corner, foul, substitution or kickoff handlers.
    /// </summary>
    private bool _shootout;

    public override void SetEngine(MatchEngine engine)
    {
        base.SetEngine(engine);
        // The arrow labels use the club names of squads 0 and 1.
        _homeArrow.SetTeam(engine.GetTeam(0)._manager.GetClub().ClubName);
        _awayArrow.SetTeam(engine.GetTeam(1)._manager.GetClub().ClubName);
        // Draws the current state once before any events arrive.
        UpdateChevrons();
        engine.MatchUpdated_Event += UpdateChevrons;
        engine.ShotMade_Event += ShotMade;
        engine.GoalScored_Event += GoalScored;
        engine.CornerGiven_Event += CornerGiven;
        engine.FoulEvent += FoulEvent;
        engine.SubstitutionEvent += SubMade;
        engine.Kickoff_Event += Kickoff;
        engine.PenaltyShootout_Event += PenaltyShootout;
    }

	public override void BringIn (bool calledByManager)
    {
        base.BringIn(calledByManager);
        // Handlers are attached only on manager calls. Dismiss removes them either way, and
        // removing a handler that is not attached does nothing.
        if (calledByManager)
        {
            _homeArrow.SetTeam(engine.GetTeam(0)._manager.GetClub().ClubName);
            _awayArrow.SetTeam(engine.GetTeam(1)._manager.GetClub().ClubName);
            UpdateChevrons();
            // After a shootout has begun, only the shot, goal and shootout handlers are
            // reattached, which keeps possession tracking off.
            if (!_shootout)
            {
                engine.MatchUpdated_Event += UpdateChevrons;
                engine.CornerGiven_Event += CornerGiven;
                engine.FoulEvent += FoulEvent;
                engine.SubstitutionEvent += SubMade;
                engine.Kickoff_Event += Kickoff;
            }
            engine.ShotMade_Event += ShotMade;
            engine.GoalScored_Event += GoalScored;
            engine.PenaltyShootout_Event += PenaltyShootout;
        }
    }

    public override void Dismiss(bool calledByManager)
    {
        base.Dismiss(calledByManager);
        engine.MatchUpdated_Event -= UpdateChevrons;
        engine.ShotMade_Event -= ShotMade;
        engine.GoalScored_Event -= GoalScored;
        engine.CornerGiven_Event -= CornerGiven;
        engine.FoulEvent -= FoulEvent;
        engine.SubstitutionEvent -= SubMade;
        engine.Kickoff_Event -= Kickoff;
        engine.PenaltyShootout_Event -= PenaltyShootout;
    }

    void UpdateChevrons()
    {
        //0 - 28
        int ballPos = engine.GetBallPos(true).y;
        // Team on the ball. Any value other than 0 is counted in the thirds as team 1, but only 0
        // or 1 enters a chevron block below.
        int team = engine._teamOnBall;

        // Home readings map straight onto the thirds: below 10 is left, 10 to 17 is middle, and 18
        // or more is right. The away branch mirrors this, so an away reading of 5 counts toward
        // the right third.
        if(team == 0)
        {
            if (ballPos < 10)
                ++_leftThirdCount;
            else if (ballPos < 18)
                ++_middleThirdCount;
            else
                ++_rightThirdCount;
        }
        else
        {
            if (ballPos < 10)
                ++_rightThirdCount;
            else if (ballPos < 18)
                ++_middleThirdCount;
            else
                ++_leftThirdCount;
        }

        // After the increment above the sum is at least 1, so the division is never by zero.
        // Integer division truncates, so the shares can total under 100: counts of 3, 2 and 1 show
        // 50%, 33% and 16%.
        int _3rdCountSum = (_leftThirdCount + _middleThirdCount + _rightThirdCount);
        _leftThird.text = ((_leftThirdCount * 100) / _3rdCountSum).ToString() + "%";
        _middleThird.text = ((_middleThirdCount * 100) / _3rdCountSum).ToString() + "%";
        _rightThird.text = ((_rightThirdCount * 100) / _3rdCountSum).ToString() + "%";

        // The flag is consumed here, after the tally, so a skipped update still counts toward the
        // percentages.
        if (skipUpdate)
        {
            skipUpdate = false;
            return;
        }

        // switchDelay marks a possession change in this update. index holds the highest chevron
        // newly lit in this update, or -1 if none was lit.
        bool switchDelay = false;
        int index = -1;

        if(team == 0)
        {
            // On a possession change, this team's group fades in, the other team's arrow is
            // hidden, and this team's chevrons are cleared so they relight from the current
            // position.
            if (_teamInPos != 0)
            {
                SwitchTo(0);
                _teamInPos = 0;
                switchDelay = true;
                _awayArrow.Hide();

                for (int a = 0; a < _homeChevrons.Length; a++)
                    _homeChevrons[a].enabled = false;
            }

            // Thresholds of 8, 14 and 21 light chevrons 0, 1 and 2 in turn, and lit chevrons stay
            // lit until possession changes. For example, with none lit and ballPos at 16, chevrons
            // 0 and 1 light and index ends at 1.
            if (ballPos > 8)
            {
                if (!_homeChevrons[0].enabled)
                {
                    _homeChevrons[0].enabled = true;
                    index = 0;
                }
                if (ballPos > 14)
                {
                    if (!_homeChevrons[1].enabled)
                    {
                        _homeChevrons[1].enabled = true;
                        index = 1;
                    }
                    if (ballPos > 21)
                    {
                        if (!_homeChevrons[2].enabled)
                        {
                            _homeChevrons[2].enabled = true;
                            index = 2;
                        }
                    }
                }
            }

            // A newly lit chevron 0 shows Possession and a newly lit chevron 1 shows Attacking.
            // Index 2 or -1 leaves the arrow unchanged.
            if(index == 0)
            {
                _homeArrow.SetEvent(_homeChevrons[index].transform, DisplayArrow.DisplayEvent.Possession);
            }
            else if(index == 1)
            {
                _homeArrow.SetEvent(_homeChevrons[index].transform, DisplayArrow.DisplayEvent.Attacking);
            }
            
            
        }
        else if(team == 1)
        {
            if (_teamInPos != 1)
            {
                SwitchTo(1);
                _teamInPos = 1;
                switchDelay = true;
                _homeArrow.Hide();

                for (int a = 0; a < _awayChevrons.Length; a++)
                    _awayChevrons[a].enabled = false;
            }

            // Uses the same thresholds as the home side.
            if (ballPos > 8)
            {
                if (!_awayChevrons[0].enabled)
                {
                    _awayChevrons[0].enabled = true;
                    index = 0;
                }
                if (ballPos > 14)
                {
                    if (!_awayChevrons[1].enabled)
                    {
                        _awayChevrons[1].enabled = true;
                        index = 1;
                    }
                    if (ballPos > 21)
                    {
                        if (!_awayChevrons[2].enabled)
                        {
                            _awayChevrons[2].enabled = true;
                            index = 2;
                        }
                    }
                }
            }
            else
            {
                // At a reading of 8 or below, the away arrow is hidden.
                _awayArrow.Hide();
            }

            if (index == 0)
            {
                _awayArrow.SetEvent(_awayChevrons[index].transform, DisplayArrow.DisplayEvent.Possession);
            }
            else if(index == 1)
            {
                _awayArrow.SetEvent(_awayChevrons[index].transform, DisplayArrow.DisplayEvent.Attacking);
            }
        }

        // After a possession switch, a delay of 0.2 is added through the engine while the fade
        // coroutine runs.
        if(switchDelay)
            engine.AddDelay(0.2f);
    }

    void Kickoff()
    {
        // Both groups are blanked and _teamInPos is reset, so the first chevron update after
        // kickoff switches to whichever team has the ball.
        skipUpdate = true;
        _kickoffDisplay.SetActive(true);
        _homeChevronContainer.alpha = 0.0f;
        _awayChevronContainer.alpha = 0.0f;
        _teamInPos = -1;
        StartCoroutine(KickoffDelay());
    }

    IEnumerator KickoffDelay()
    {
        yield return new WaitForSeconds(0.8f);

        _kickoffDisplay.SetActive(false);
        // This call consumes skipUpdate if no match update has done so yet, so chevrons resume on
        // the update after it.
        UpdateChevrons();
    }

    void PenaltyShootout()
    {
        _shootout = true;
        // Cancels any pending delayed labels, fades and kickoff delay started by this component.
        StopAllCoroutines();
        _homeChevronContainer.alpha = 1.0f;
        _awayChevronContainer.alpha = 1.0f;
        _homeBaseChevron.enabled = false;
        _awayBaseChevron.enabled = false;

        // Both groups stay visible, but every chevron, including the base ones, is switched off.
        for (int a = 0; a < _awayChevrons.Length; a++)
            _awayChevrons[a].enabled = false;

        for (int a = 0; a < _homeChevrons.Length; a++)
            _homeChevrons[a].enabled = false;

        _homeArrow.Hide();
        _awayArrow.Hide();
        // Detaching this handler ends position tracking, and BringIn keeps it off through
        // _shootout.
        engine.MatchUpdated_Event -= UpdateChevrons;
    } 

    void CornerGiven (int teamIndex)
    {
        if(teamIndex == 0)
        {
            // The corner arrow anchors to chevron 2 of the team given the corner.
            _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.Corner);
        }
        else
        {
            _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.Corner);
        }
        // Keeps the next update from replacing the corner label.
        skipUpdate = true;
    }

    void FoulEvent (bool isPenalty, int card, Player challenger, Player victim)
    {
        // The side is taken from the fouled player, so a penalty arrow appears on the fouled
        // player's side.
        bool isHometeam = engine.GetTeam(0) == victim._squadRef;
        // A positive card value shows the card display for the challenger with that value.
        if(card > 0)
        {
            _cardDisplay.ShowCardDisplay(challenger, card);
        }
        if(isPenalty)
        {
            if(isHometeam)
            {
                _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyGiven);
            }
            else
            {
                _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyGiven);
            }
        }
    }

    public void SwitchTo (int team)
    {
        // Values other than 0 and 1 start no fade.
        if (team == 0)
            StartCoroutine(Fade(_homeChevronContainer, _awayChevronContainer));
        else if (team == 1)
            StartCoroutine(Fade(_awayChevronContainer, _homeChevronContainer));
    }

    /// <summary>
    /// Fades fadeOut to zero first, but only if it is visible, and then fades fadeIn from 0 to 1.
    /// Each loop advances by frame time, clamps the tweened value at 1, yields one frame, and ends
    /// once the value reaches 1.
    /// </summary>
    IEnumerator Fade (CanvasGroup fadeIn, CanvasGroup fadeOut)
    {
        float val = 0.0f;
        float time = 0;

        if(fadeOut.alpha > 0.0f)
        {
            while (val < 1.0f)
            {
                time += Time.deltaTime;
                val = Tweener.Tween(Tweener.Type.None, time, 0.0f, 1.0f, 0.1f, 0.0f, 0.0f);

                if (val > 1.0f)
                    val = 1.0f;

                fadeOut.alpha = 1.0f - val;

                yield return null;
            }
        }

        val = 0;
        time = 0;

        while (val < 1.0f)
        {
            time += Time.deltaTime;
            val = Tweener.Tween(Tweener.Type.None, time, 0.0f, 1.0f, 0.1f, 0.0f, 0.0f);

            if (val > 1.0f)
                val = 1.0f;

            fadeIn.alpha = val;

            yield return null;
        }

        yield break;
    }

    void ShotMade (Player striker, bool onTarget, ShotType shotType)
    {
        // Raised for every shot so the next match update does not overwrite the shot labels.
        skipUpdate = true;
        // The side is chosen by comparing the striker's squad reference with squad 0.
        bool hometeam = (engine.GetTeam(0) == striker._squadRef);

        if (shotType == ShotType.Penalty)
        {
            // In a shootout only the taker's arrow shows. The outcome follows after 1.0s, Save if
            // on target and Miss otherwise, and the method returns.
            if(_shootout)
            {
                if(hometeam)
                {
                    _awayArrow.Hide();
                    _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + striker.PlayerName);
                }
                else
                {
                    _homeArrow.Hide();
                    _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + striker.PlayerName);
                }

                if(onTarget)
                {
                    StartCoroutine(DelayedChange(hometeam, DisplayArrow.DisplayEvent.Save, 1.0f));
                }
                else
                {
                    StartCoroutine(DelayedChange(hometeam, DisplayArrow.DisplayEvent.Miss, 1.0f));
                }

                return;
            }
            else
            {
                // Outside a shootout, the penalty label falls through to the shared 0.5s outcome
                // below.
                if (hometeam)
                {
                    _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + striker.PlayerName);
                }
                else
                {
                    _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + striker.PlayerName);
                }
            }
        }
        else if(shotType == ShotType.Corner)
        {
            // Both coroutines start now, so Shot appears after 0.75s and the outcome appears 0.75s
            // later, at 1.5s.
            StartCoroutine(DelayedChange(hometeam, DisplayArrow.DisplayEvent.Shot, 0.75f, " - " + striker.PlayerName));

            if (onTarget)
            {
                StartCoroutine(DelayedChange(hometeam, DisplayArrow.DisplayEvent.Save, 1.5f));
            }
            else
            {
                StartCoroutine(DelayedChange(hometeam, DisplayArrow.DisplayEvent.Miss, 1.5f));
            }

            return;
        }
        else
        {
            if (hometeam)
            {
                _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.Shot, " - " + striker.PlayerName);
            }
            else
            {
                _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.Shot, " - " + striker.PlayerName);
            }
        }
        

        // For open-play shots and penalties outside a shootout, an on-target shot is labelled Save
        // and any other shot Miss, 0.5s after the first label.
        if (onTarget)
        {
            StartCoroutine(DelayedChange(hometeam, DisplayArrow.DisplayEvent.Save, 0.5f));
        }
        else
        {
            StartCoroutine(DelayedChange (hometeam, DisplayArrow.DisplayEvent.Miss, 0.5f));
        }
    }

    void GoalScored (Player scorer, ShotType shotType)
    {
        bool hometeam = (engine.GetTeam(0) == scorer._squadRef);

        // Follows ShotMade with Goal as the outcome. A shootout penalty shows Goal after 1.0s, a
        // corner goal shows Shot at 0.75s and then Goal at 1.0s, and any other goal shows its
        // first label at once and Goal after 0.5s.
        if (shotType == ShotType.Penalty)
        {
            if (shotType == ShotType.Penalty)
            {
                if (_shootout)
                {
                    if (hometeam)
                    {
                        _awayArrow.Hide();
                        _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + scorer.PlayerName);
                    }
                    else
                    {
                        _homeArrow.Hide();
                        _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + scorer.PlayerName);
                    }

                    StartCoroutine(DelayedChange(hometeam, DisplayArrow.DisplayEvent.Goal, 1.0f, " - " + scorer.PlayerName));
                    return;
                }
                else
                {
                    if (hometeam)
                    {
                        _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + scorer.PlayerName);
                    }
                    else
                    {
                        _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + scorer.PlayerName);
                    }
                }
            }
            else
            {
                if (hometeam)
                {
                    _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + scorer.PlayerName);
                }
                else
                {
                    _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + scorer.PlayerName);
                }
            }
        }
        else if (shotType == ShotType.Corner)
        {
            StartCoroutine(DelayedChange(hometeam, DisplayArrow.DisplayEvent.Shot, 0.75f, " - " + scorer.PlayerName));
            // Both delays count from now, so Goal follows Shot by 0.25s.
            StartCoroutine(DelayedChange(hometeam, DisplayArrow.DisplayEvent.Goal, 1.0f, " - " + scorer.PlayerName));
            return;
        }
        else
        {
            if (hometeam)
            {
                _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.Shot, " - " + scorer.PlayerName);
            }
            else
            {
                _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.Shot, " - " + scorer.PlayerName);
            }
        }
        StartCoroutine(DelayedChange(hometeam, DisplayArrow.DisplayEvent.Goal, 0.5f, " - " + scorer.PlayerName));
    }

    /// <summary>
    /// The label always anchors to chevron 2 of the chosen side. When extraText is omitted, nothing
    /// is appended.
    /// </summary>
    IEnumerator DelayedChange (bool home, DisplayArrow.DisplayEvent evt, float delay, string extraText = "")
    {
        yield return new WaitForSeconds(delay);

        if (home)
            _homeArrow.SetEvent(_homeChevrons[2].transform, evt, extraText);
        else
            _awayArrow.SetEvent(_awayChevrons[2].transform, evt, extraText);
    }

    void SubMade (Player on, Player off)
    {
        // Keeps the next match update from changing chevrons and arrows.
        skipUpdate = true;
        bool hometeam = (engine.GetTeam(0) == on._squadRef);

        _subDisplay.ShowSubDisplay(on, off);
    }
}
