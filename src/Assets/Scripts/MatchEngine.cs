/*
 * Simulates a football match as a chain of ticks, each worth six seconds of match time, on a grid
 * of columns 0 to 20 and rows 0 to 28. The ball position is stored relative to the side in
 * possession, with high rows toward the goal it attacks, and is mirrored to (20 - x, 28 - y)
 * whenever possession changes. A live match needs PrepFixture and then StartMatch; after that,
 * Update calls MatchFrame whenever the tick delay has passed, and MatchFrame counts ticks and
 * moves the match through injury time, halves, extra time and a penalty shootout. QuickSimFixture
 * and SkipToEnd run the simulation without waiting. Each MatchUpdate settles any set piece flagged
 * on the previous tick, then substitutions, fitness and injuries, and then dispatches on the
 * ball's row to an Action_ method that ends in SwitchPossession, KeeperSave or GoalScored.
 * MatchEnded writes the result into the fixture, the clubs and the user records, and the public
 * Action fields let a view follow each event.
 */
using UnityEngine;
using System;

public class MatchEngine : MonoBehaviour
{
    /// <summary>
    /// Durations are in ticks; at six seconds per tick, 900 ticks make 90 minutes and 300 ticks
    /// make 30 minutes. HalfTime adds ExtraTimeDur to MatchDur, and ResetMatchData restores both
    /// values.
    /// </summary>
    private int MatchDur = 900;
    private int ExtraTimeDur = 300;
    /// <summary>
    /// Tick at which the current period ends. MatchFrame first pushes it forward by the injury
    /// time, and HalfTime then moves it to the next boundary (900, 1050 or 1200).
    /// </summary>
    private int _halfTime = 450;
    /// <summary>
    /// Rows run from 0 to 28, so PitchLength - y gives the shot distance; for example, row 26 gives
    /// 3.
    /// </summary>
    private const int PitchLength = 29;
    /// <summary>
    /// Real seconds over which the 900 regular ticks are played; the tick delay is this value
    /// divided by 900, so 150 gives about 0.167 s per tick.
    /// </summary>
    private float _realMatchLength = 150f;
    private int _speedModifier = 1;
    /// <summary>
    /// GetAreaForZone maps the ball's row to one of these areas, and MatchUpdate runs the matching
    /// Action_ method.
    /// </summary>
    public enum ActionArea
    {
        Defense,
        Possession,
        Penetrate,
        AttackingLong,
        AttackingMid,
        CrossLong,
        AttackingShort,
        CrossShort,
        Shooting
    }

    /// <summary>
    /// Bit flags that SelectPlayer tests with a bitwise AND, so they can be combined; for example,
    /// Defending | Finishing (9) adds both the defense and the finishing rating to a player's
    /// weight.
    /// </summary>
    private const int Defending = 1;
    private const int Midfielding = 2;
    private const int Attacking = 4;
    private const int Finishing = 8;
    /// <summary>
    /// Only the PitchCoord overload of SwitchPossession sets this to the previous holder.
    /// GoalScored reads it to credit assists on short shots.
    /// </summary>
    private Player _lastPlayer;
    private Player _currentPlayer;
    /// <summary>
    /// Stored in the frame of the side on the ball. Row 0 is that side's own end, and (10,14) is
    /// the centre spot, which mirrors onto itself.
    /// </summary>
    private PitchCoord _ballLoc;
    /// <summary>
    /// Number of ticks left in a counter-attack window, set when possession changes. MatchUpdate
    /// lowers it by one each tick, and while it is positive GetSquadModifier weakens the side
    /// without the ball by 5%.
    /// </summary>
    private int _activeCounter;
    private int _hGoals;
    private int _aGoals;
    /// <summary>
    /// The set-piece and rebound flags below are raised by one tick's action. MatchUpdate consumes
    /// them on the next tick, in the order kickoff, free kick, penalty, rebound, corner.
    /// </summary>
    private bool _freekickGiven;
    private bool _penaltyGiven;
    private bool _cornerGiven;
    private bool _reboundShot;
    private bool _isHalfTime;
    private bool _inInjuryTime;
    private bool _inExtraTime;
    private bool _isShootOut;

    /// <summary>
    /// Index 0 is the home squad and index 1 the away squad throughout the class.
    /// </summary>
    private MatchSquad[] _teams = new MatchSquad[2];
    public int _teamOnBall { get; private set; }
    /// <summary>
    /// During play this is the period number (1 and 2 for normal time, 3 and 4 for extra time). In
    /// a shootout it is reset to 1 and counts kicks; the kicking side is _stateIndex % 2, so odd
    /// kicks go to the away side and even kicks to the home side.
    /// </summary>
    private int _stateIndex = 1;
    public System.Action MatchUpdated_Event;
    public System.Action MatchEnded_Event;
    /// <summary>
    /// Receives the period number that has just ended, from 1 to 4.
    /// </summary>
    public System.Action<int> EndOfHalf_Event;
    public System.Action PenaltyShootout_Event;
    public System.Action Kickoff_Event;
    public System.Action<int> CornerGiven_Event;
    public System.Action<Player> PlayerInjured_Event;
    public System.Action<Player, bool, ShotType> ShotMade_Event;
    public System.Action<Player, ShotType> GoalScored_Event;
    /// <summary>
    /// Arguments are whether a penalty was given, the card code (0 none, 1 yellow, 2 straight red,
    /// 3 second yellow), the fouler and the fouled player.
    /// </summary>
    public System.Action<bool, int, Player, Player> FoulEvent;
    public System.Action<Player, Player> SubstitutionEvent;
    /// <summary>
    /// -1 means no kickoff is pending. Otherwise it holds the index of the side that kicks off at
    /// the start of the next MatchUpdate.
    /// </summary>
    private int _kickoff = -1;

    private bool _matchPrepped = false;
    private bool _matchActive = false;
    /// <summary>
    /// Kept as a count rather than a bool, so each Pause call needs its own Resume before the match
    /// runs again.
    /// </summary>
    private int _matchPaused = 0;
    private int _matchTicks = 0;
    /// <summary>
    /// Starts very large so that the first Update after StartMatch plays a tick at once.
    /// </summary>
    private float _timeSinceLastUpdate = 100000f;
    private float _tickDelay = 0f;
    /// <summary>
    /// Tick at which each side next considers a substitution. PrepFixture seeds it,
    /// ProcessSubstitution pushes it later, and MatchUpdate slips it one tick while that side has
    /// the ball.
    /// </summary>
    private int[] _nextSubFrame = new int[2];

    private Fixture _activeFixture;

    private bool _isNeutral;

    public void Pause()
    {
        // IsPaused stays true while this count is above zero; Update then skips both the delay
        // countdown and the ticks.
        _matchPaused += 1;
    }

    public void Resume()
    {
        _matchPaused -= 1;
    }

    private float _delay = 0f;

    public void AddDelay(float duration)
    {
        // Delays add up: Update spends the whole total before it plays another tick.
        _delay += duration;
    }

    int _speed = 2;
    /// <summary>
    /// Maps a speed level to the real length of the match and derives the tick delay. For example,
    /// level 3 gives 30 / 900, about 0.033 s per tick; unknown levels fall back to 150 s.
    /// </summary>
    public void SetSpeed(int level)
    {
        _speed = level;
        switch (_speed)
        {
            case 0:
                _realMatchLength = 300f;
                break;
            case 1:
                _realMatchLength = 150f;
                break;
            case 2:
                _realMatchLength = 60f;
                break;
            case 3:
                _realMatchLength = 30f;
                break;
            default:
                _realMatchLength = 150f;
                break;
        }

        _tickDelay = _realMatchLength / 900f;
    }

    public int GetSpeed()
    {
        return _speed;
    }

    public MatchSquad GetTeam(int index)
    {
        return _teams[index];
    }

    public MatchStats GetTeamStats(bool homeTeam)
    {
        if (homeTeam)
        {
            return _teams[0]._stats;
        }
        else
        {
            return _teams[1]._stats; ;
        }
    }

    /// <summary>
    /// Ticks added at the last boundary, in tens per minute. GetMatchTimeString shows it as "+n"
    /// minutes.
    /// </summary>
    private int _injuryTimeAmount = 0;

    /// <summary>
    /// Settles a fixture with a single-goal result drawn from club ratings, with no tick
    /// simulation. Squads are auto-selected and stats cleared so that MatchEnded records a
    /// consistent state.
    /// </summary>
    public int DebugSkipSim(Fixture fixture)
    {
        _activeFixture = fixture;

        _activeFixture._homeTeam._squadController.AutoSelectSquad();
        _activeFixture._awayTeam._squadController.AutoSelectSquad();
        _teams[0] = _activeFixture._homeTeam._squadController.GetMatchDaySquad();
        _teams[1] = _activeFixture._awayTeam._squadController.GetMatchDaySquad();
        _teams[0]._stats.Clear();
        _teams[1]._stats.Clear();

        // Clears the per-match stats of the eleven active slots only; empty slots are skipped.
        for (int i = 0; i < 11; i++)
        {
            if (_teams[0]._activePlayers[i] != null)
                _teams[0]._activePlayers[i].ClearLastMatchStats();
            if (_teams[1]._activePlayers[i] != null)
                _teams[1]._activePlayers[i].ClearLastMatchStats();
        }
        ResetMatchData();
        _isNeutral = CompetitionManager.GetRevenueType(_activeFixture) == CompetitionManager.RevenueType.Neutral;

        _activeFixture._homeTeam._financeController.AddFixtureRevenue(_activeFixture);
        _activeFixture._awayTeam._financeController.AddFixtureRevenue(_activeFixture);

        // The stronger side wins unless Range(0, 6 + d) < 3, where d is the rating gap, so the
        // weaker side wins with probability 3 / (6 + d). For example, a gap of 4 gives 3 / 10.
        // When the ratings are equal, the else branch applies and the home side has a 3 / 6
        // chance.
        if (_activeFixture._homeTeam.GetClubRating() > _activeFixture._awayTeam.GetClubRating())
        {
            if (UnityEngine.Random.Range(0, 6 + (_activeFixture._homeTeam.GetClubRating() - _activeFixture._awayTeam.GetClubRating())) < 3)
            {
                _activeFixture._homeScore = 0;
                _activeFixture._awayScore = 1;
            }
            else
            {
                _activeFixture._homeScore = 1;
                _activeFixture._awayScore = 0;
            }
        }
        else
        {
            if (UnityEngine.Random.Range(0, 6 + (_activeFixture._awayTeam.GetClubRating() - _activeFixture._homeTeam.GetClubRating())) < 3)
            {
                _activeFixture._homeScore = 1;
                _activeFixture._awayScore = 0;
            }
            else
            {
                _activeFixture._homeScore = 0;
                _activeFixture._awayScore = 1;
            }
        }

        // If CompetitionManager still asks for extra time with this score, one more goal goes to a
        // random side; Range(0, 2) returns 0 or 1.
        if (CompetitionManager.GoToExtraTime(_activeFixture))
        {
            if (UnityEngine.Random.Range(0, 2) == 1)
                _activeFixture._homeScore++;
            else
                _activeFixture._awayScore++;
        }

        MatchEnded();

        return _activeFixture.GameId;

    }

    /// <summary>
    /// Plays a whole match synchronously by calling MatchUpdate in a loop, without MatchFrame. This
    /// run has no injury time, no half-time kickoff switch and no possession counting, and the home
    /// side kicks off once at the start.
    /// </summary>
    public int QuickSimFixture(Fixture fixture)
    {
        _activeFixture = fixture;

        _activeFixture._homeTeam._squadController.AutoSelectSquad();
        _activeFixture._awayTeam._squadController.AutoSelectSquad();
        _activeFixture._homeTeam._squadController.StoreMatchLineup();
        _activeFixture._awayTeam._squadController.StoreMatchLineup();
        _teams[0] = _activeFixture._homeTeam._squadController.GetMatchDaySquad();
        _teams[1] = _activeFixture._awayTeam._squadController.GetMatchDaySquad();
        _teams[0]._stats.Clear();
        _teams[1]._stats.Clear();

        ResetMatchData();
        _isNeutral = CompetitionManager.GetRevenueType(_activeFixture) == CompetitionManager.RevenueType.Neutral;

        _activeFixture._homeTeam._financeController.AddFixtureRevenue(_activeFixture);
        _activeFixture._awayTeam._financeController.AddFixtureRevenue(_activeFixture);

        KickOff(0);

        for (int i = 0; i < MatchDur; i++)
        {
            // Mirrors the loop counter into _matchTicks so that tick-based checks, such as the
            // substitution schedule and GetMatchTime, see the simulated minute.
            _matchTicks = i;
            MatchUpdate();
        }

        // The fixture score is written before GoToExtraTime is asked, because that call reads the
        // fixture.
        _activeFixture._homeScore = _hGoals;
        _activeFixture._awayScore = _aGoals;

        if (CompetitionManager.GoToExtraTime(_activeFixture))
        {
            for (int i = 0; i < ExtraTimeDur; i++)
            {
                MatchUpdate();
            }

            _activeFixture._homeScore = _hGoals;
            _activeFixture._awayScore = _aGoals;
        }

        // Runs a shootout in the same order as MatchFrame. PenaltyShootout sets _stateIndex to 1,
        // each pass takes one kick, and the loop may stop only after at least ten kicks and right
        // after a home kick, when both sides have kicked equally often.
        if (CompetitionManager.GoToExtraTime(_activeFixture))
        {
            PenaltyShootout();
            bool penShootLoop = true;
            while (penShootLoop)
            {
                // For example, at _stateIndex 11 both sides have taken five kicks. If the tallies
                // differ the loop stops; if not, kicks 11 and 12 follow and the check runs again
                // at 13.
                if (_stateIndex > 10 && _teamOnBall == 0)
                {
                    if (_activeFixture._homePenalties != _activeFixture._awayPenalties)
                    {
                        // Shootout goals are added to the score from play so that GetWinner and
                        // ReportResult see a decisive result.
                        _activeFixture._homeScore += _activeFixture._homePenalties;
                        _activeFixture._awayScore += _activeFixture._awayPenalties;
                        break;
                    }
                }
                _teamOnBall = _stateIndex % 2;
                ShootoutPenalty();
                _stateIndex++;
            }
        }

        MatchEnded();

        return _activeFixture.GameId;
    }

    /// <summary>
    /// Finalises the active fixture: it marks it played, stops the real-time loop, notifies
    /// listeners, then updates both clubs with 1 for a win, 0 for a draw and -1 for a loss. The
    /// user club then gets morale, records and reputation changes, the result is reported,
    /// post-match messages are generated, and the squads are updated.
    /// </summary>
    void MatchEnded()
    {
        _activeFixture._played = true;
        _matchActive = false;

        if (MatchEnded_Event != null)
        {
            MatchEnded_Event();
        }

        Club homeTeam = _activeFixture._homeTeam;
        Club awayTeam = _activeFixture._awayTeam;

        Club winner = _activeFixture.GetWinner();
        Club loser = _activeFixture.GetLoser();

        int attendance = _activeFixture.GetAttendance();

        if (winner == null)
        {
            // Only the home club gets the third argument: true when the fixture's revenue type is
            // ordered before Neutral in the enum.
            homeTeam.UpdateSeasonStats(0, attendance, CompetitionManager.GetRevenueType(_activeFixture) < CompetitionManager.RevenueType.Neutral);
            awayTeam.UpdateSeasonStats(0, attendance);
        }
        else
        {
            if (winner == _activeFixture._homeTeam)
            {
                homeTeam.UpdateSeasonStats(1, attendance, CompetitionManager.GetRevenueType(_activeFixture) < CompetitionManager.RevenueType.Neutral);
                awayTeam.UpdateSeasonStats(-1, attendance);
            }
            else
            {
                homeTeam.UpdateSeasonStats(-1, attendance, CompetitionManager.GetRevenueType(_activeFixture) < CompetitionManager.RevenueType.Neutral);
                awayTeam.UpdateSeasonStats(1, attendance);
            }
        }

        _activeFixture.SetMatchStats(_teams[0]._stats, _teams[1]._stats);

        Club user = GameManager.Instance.GetMyClub();
        if (homeTeam == user || awayTeam == user)
        {
            MoraleManager.UpdateMoralePostMatch(_activeFixture);

            User activeUser = DataManager.Instance.CurrentUser;
            // Reputation moves +0.05 for a draw, +0.1 for a win and -0.75 for a loss.
            if (winner == null)
            {
                activeUser.AddResultToRecords(0, _activeFixture.CompetitionID.Length == 3);
                activeUser.AdjustReputation(0.05f);
            }
            else
            {
                if (winner == user)
                {
                    activeUser.AddResultToRecords(1, _activeFixture.CompetitionID.Length == 3);
                    activeUser.AdjustReputation(0.1f);
                }
                else
                {
                    activeUser.AddResultToRecords(-1, _activeFixture.CompetitionID.Length == 3);
                    activeUser.AdjustReputation(-0.75f);
                }
            }
        }

        // Runs after the user's records are updated and before the post-match messages are
        // checked, which keeps that order.
        CompetitionManager.ReportResult(_activeFixture);

        if (homeTeam == user || awayTeam == user)
        {
            if (winner == null)
            {
                user.CheckForPostMatchMessages(0);
            }
            else
            {
                if (winner == user)
                {
                    user.CheckForPostMatchMessages(1);
                }
                else
                {
                    user.CheckForPostMatchMessages(-1);
                }
            }
        }

        _activeFixture._homeTeam._squadController.PostMatchUpdate();
        _activeFixture._awayTeam._squadController.PostMatchUpdate();
    }

    /// <summary>
    /// Resets the score, the set-piece flags, the counter window, the period state and the
    /// durations that HalfTime may have extended. It does not touch _matchTicks, _kickoff,
    /// _teamOnBall or the fixture's shootout tallies.
    /// </summary>
    public void ResetMatchData()
    {
        _hGoals = 0;
        _aGoals = 0;
        _freekickGiven = false;
        _penaltyGiven = false;
        _cornerGiven = false;
        _reboundShot = false;
        _activeCounter = 0;
        _inInjuryTime = false;
        MatchDur = 900;
        ExtraTimeDur = 300;
        _halfTime = 450;
        _stateIndex = 1;
        _isShootOut = false;
    }

    /// <summary>
    /// Prepares a live match from whatever match-day squads the squad controllers currently hold.
    /// Unlike QuickSimFixture, it does not auto-select. StartMatch must follow before Update plays
    /// any tick.
    /// </summary>
    public void PrepFixture(Fixture fixture)
    {
        // The squads must be assigned before KickOff runs, because KickOff reads _teams.
        _teams[0] = fixture._homeTeam._squadController.GetMatchDaySquad();
        _teams[1] = fixture._awayTeam._squadController.GetMatchDaySquad();

        _activeFixture = fixture;
        _activeFixture._homeTeam._squadController.StoreMatchLineup();
        _activeFixture._awayTeam._squadController.StoreMatchLineup();

        // Each side's first substitution check falls between ticks 550 and 849 (the upper bound is
        // exclusive), that is, between minutes 55 and 85.
        _nextSubFrame[0] = UnityEngine.Random.Range(550, 850);
        _nextSubFrame[1] = UnityEngine.Random.Range(550, 850);

        ResetMatchData();
        _matchTicks = 0;
        KickOff(0);

        _tickDelay = _realMatchLength / 900f;
        _activeCounter = 0;

        _teams[0]._stats.Clear();
        _teams[1]._stats.Clear();
        _isNeutral = CompetitionManager.GetRevenueType(fixture) == CompetitionManager.RevenueType.Neutral;

        _activeFixture._homeTeam._financeController.AddFixtureRevenue(_activeFixture);
        _activeFixture._awayTeam._financeController.AddFixtureRevenue(_activeFixture);
        _matchPrepped = true;
    }

    public void StartMatch()
    {
        // Has no effect until PrepFixture has run.
        if (_matchPrepped)
        {
            _matchActive = true;
        }
    }

    public int GetHomeScore()
    {
        return _hGoals;
    }
    public int GetAwayScore()
    {
        return _aGoals;
    }

    /// <summary>
    /// Extra weight given to the goalkeeper when the given side already leads by two or more goals.
    /// It is twice the lead, so a 3-0 lead gives 6; any smaller lead gives 0. Shoot, Cross and
    /// Corner add it to the keeper's share, so further goals become harder.
    /// </summary>
    private float CatchupMod(int team)
    {
        if (team == 0)
        {
            if (_hGoals - _aGoals >= 2)
            {
                return Mathf.Max((float)(_hGoals - _aGoals) * 2, 0);
            }
        }
        else
        {
            if (_aGoals - _hGoals >= 2)
            {
                return Mathf.Max((float)(_aGoals - _hGoals) * 2, 0); ;
            }
        }
        return 0f;
    }

    public bool IsPaused()
    {
        return _matchPaused > 0;
    }

    /// <summary>
    /// Unity calls this once per frame. A pause blocks everything, a pending delay absorbs frames
    /// until it runs out, and at most one MatchFrame runs per frame. If frames are longer than the
    /// tick delay, the match therefore runs slower than the chosen speed.
    /// </summary>
    void Update()
    {
        if (IsPaused())
            return;

        if (_delay > 0)
        {
            _delay -= Time.deltaTime;
            if (_delay <= 0)
            {
                _delay = 0f;
            }
            else
            {
                return;
            }
        }

        if (_matchActive)
        {
            _timeSinceLastUpdate += Time.deltaTime;

            // In a shootout MatchFrame does not reset this timer, so a kick is taken on every
            // frame that is not paused or delayed.
            if (_timeSinceLastUpdate > _tickDelay)
            {
                MatchFrame();
            }

        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Manual substitution processing
    /// </summary>
    public void ManualSubstitution(Player on, Player off)
    {
        MatchSquad team = on._squadRef;
        on._lastMatchStats._startTime = GetMatchTime();
        off._lastMatchStats._endTime = GetMatchTime();
        team._stats._subsMade++;

        if (SubstitutionEvent != null)
        {
            SubstitutionEvent(on, off);
        }
    }

    /// <summary>
    /// Chooses and makes at most one substitution for a side. An injured player is replaced at
    /// once; otherwise the player with the highest need score is replaced if that score exceeds 45.
    /// Returns false at the limit of three substitutions or when no substitute exists, and true
    /// otherwise, even when nobody is changed.
    /// </summary>
    private bool ProcessSubstitution(int teamIndex, bool activePlay)
    {
        if (_teams[teamIndex]._stats._subsMade == 3)
            return false;

        int selectedPlayer = -1;
        int metric = 0;
        int score = 0;
        MatchSquad team = _teams[teamIndex];
        Player bestSub;
        Player currentSub = null;
        Player bestCurrentSub = currentSub;

        for (int i = 0; i < 11; i++)
        {
            if(team._activePlayers[i]==null)
            {
                continue;
            }
            // An injured player scores 1000 and ends the search, so the first injured slot always
            // wins, provided GetBestSub finds a replacement.
            if (team._activePlayers[i].IsInjured())
            {
                score = 1000;
                selectedPlayer = i;
                bestSub = team.GetBestSub(FormationManager.GetPositionOrigin(team._formation, i));

                bestCurrentSub = bestSub;
                break;
            }

            // Skips players with a start time above zero, which the substitution paths set to the
            // current match time.
            if (team._activePlayers[i]._lastMatchStats._startTime > 0)
                continue;

            // Need is (100 - fitness) plus 5 per yellow card plus 25 minus how much the player
            // outrates the substitute at that position. For example, fitness 70, one yellow and
            // ratings 68 against 65 give 30 + 5 + 25 - 3 = 57, which exceeds 45.
            metric = 100 - (int)team._activePlayers[i].Fitness;
            metric += team._activePlayers[i]._lastMatchStats._yellowCards * 5;
            bestSub = team.GetBestSub(FormationManager.GetPositionOrigin(team._formation, i));
            if (bestSub != null)
            {
                metric += 25-(int)(team._activePlayers[i].GetActiveRating()-bestSub.GetRatingForLocation(FormationManager.GetPositionOrigin(team._formation, i), true));
            }
            else
            {
                continue;
            }

            if (metric > score)
            {
                score = metric;
                selectedPlayer = i;
                bestCurrentSub = bestSub;
            }
        }

        if(bestCurrentSub == null)
        {
            Debug.LogError("No available subs");
            return false;
        }

        if (score > 45)
        {
            Player off = team._activePlayers[(int)selectedPlayer];
            _teams[teamIndex].SubstitutePlayer(selectedPlayer, bestCurrentSub);
            bestCurrentSub._lastMatchStats._startTime = GetMatchTime();
            off._lastMatchStats._endTime = GetMatchTime();
            _teams[teamIndex]._stats._subsMade++;

            if(SubstitutionEvent != null)
            {
                SubstitutionEvent(bestCurrentSub, off);
            }
        }
        // Only scheduled checks push the next one back, by 60 to 119 ticks; substitutions after an
        // injury leave the schedule alone.
        if (activePlay)
            _nextSubFrame[teamIndex] += UnityEngine.Random.Range(60, 120);

        return true;
    }

    /// <summary>
    /// Gives the kicks remaining in the first ten for a side, with _stateIndex holding the number
    /// of the next kick. For example, at _stateIndex 9, after the home side's fourth kick, team 0
    /// gets 6 - 4 = 2. At _stateIndex 8, after the away side's fourth kick, team 1 gets 6 - 9 / 2 =
    /// 2.
    /// </summary>
    private int GetRemainingPenalties(int team)
    {
        if(team==0)
        {
            return 6 - _stateIndex / 2;
        }
        return 6 - (_stateIndex + 1) / 2;
    }

    /// <summary>
    /// Plays one tick. In a shootout it checks whether the result is settled and otherwise takes
    /// the next kick. In play it counts possession, runs MatchUpdate, advances the clock and
    /// handles period boundaries, where the first arrival adds injury time and the second calls
    /// HalfTime.
    /// </summary>
    private void MatchFrame()
    {
        if(_isShootOut)
        {
            if (_stateIndex < 11)
            {
                // _teamOnBall still names the side that took the last kick. Within the first ten
                // kicks, the shootout ends once that side's lead is larger than
                // GetRemainingPenalties for it.
                if (_teamOnBall == 0)
                {
                    if (GetRemainingPenalties(_teamOnBall) < _activeFixture._homePenalties - _activeFixture._awayPenalties)
                    {
                        if(_activeFixture._homePenalties!=_activeFixture._awayPenalties)
                        {
                            _activeFixture._homeScore += _activeFixture._homePenalties;
                            _activeFixture._awayScore += _activeFixture._awayPenalties;
                            MatchEnded();
                            return;
                        }
                    }
                }
                else
                {
                    if (GetRemainingPenalties(_teamOnBall) < _activeFixture._awayPenalties - _activeFixture._homePenalties)
                    {
                        if (_activeFixture._homePenalties != _activeFixture._awayPenalties)
                        {
                            _activeFixture._homeScore += _activeFixture._homePenalties;
                            _activeFixture._awayScore += _activeFixture._awayPenalties;
                            MatchEnded();
                            return;
                        }
                    }
                }
            }
            else
            {
                // After ten kicks, the result is checked only when the home side has just kicked,
                // so each pair of kicks completes before a winner is declared.
                if (_teamOnBall == 0)
                {
                    if (_activeFixture._homePenalties != _activeFixture._awayPenalties)
                    {
                        _activeFixture._homeScore += _activeFixture._homePenalties;
                        _activeFixture._awayScore += _activeFixture._awayPenalties;
                        MatchEnded();
                        return;
                    }
                }
            }
            _teamOnBall = _stateIndex % 2;
            ShootoutPenalty();
            _stateIndex++;
        }
        else
        {
            // Possession counts ticks started with the ball, before MatchUpdate can move it.
            _teams[_teamOnBall]._stats._possession++;
            MatchUpdate();

            if (MatchUpdated_Event != null)
                MatchUpdated_Event();

            _timeSinceLastUpdate = 0f;
            _matchTicks++;

            // Reaching the boundary for the first time enters injury time and moves _halfTime
            // forward. The return keeps play going until the extended boundary, where the second
            // match calls HalfTime.
            if (_matchTicks == _halfTime)
            {
                if (_inInjuryTime == false)
                {
                    _inInjuryTime = true;
                    int foulMetric = 0;
                    switch (_stateIndex)
                    {
                        case 1: //Half-time
                            // Fouls are cumulative over the match. For example, 12 fouls give
                            // foulMetric 2, Range(1, 5) gives 1 to 4, and times 10 that is 1 to 4
                            // minutes of added time.
                            foulMetric = (_teams[0]._stats._foulsMade + _teams[1]._stats._foulsMade) / 6;
                            _injuryTimeAmount = UnityEngine.Random.Range(1, 3 + foulMetric) * 10;
                            _halfTime += _injuryTimeAmount;
                            break;
                        case 2: //Full-time
                            foulMetric = (_teams[0]._stats._foulsMade + _teams[1]._stats._foulsMade) / 6;
                            _injuryTimeAmount = UnityEngine.Random.Range(1, 3 + foulMetric) * 10;
                            _halfTime += _injuryTimeAmount;
                            break;
                        case 3: //Extra-time half 1
                            foulMetric = (_teams[0]._stats._foulsMade + _teams[1]._stats._foulsMade) / 8;
                            _injuryTimeAmount = UnityEngine.Random.Range(1, 2 + foulMetric) * 10;
                            _halfTime += _injuryTimeAmount;
                            break;
                        case 4: //Extra-time half 2
                            foulMetric = (_teams[0]._stats._foulsMade + _teams[1]._stats._foulsMade) / 10;
                            _injuryTimeAmount = UnityEngine.Random.Range(1, 2 + foulMetric) * 10;
                            _halfTime += _injuryTimeAmount;
                            break;
                    }

                    return;
                }

                // When no case extended _halfTime, this runs at the same boundary straight away.
                _inInjuryTime = false;
                HalfTime();
                return;
            }
        }
    }

    /// <summary>
    /// Runs frames back to back until MatchEnded clears _matchActive. It ignores pause, delay and
    /// the tick timer, and returns at once if the match is not active.
    /// </summary>
    public void SkipToEnd()
    {
        while (_matchActive)
        {
            MatchFrame();
        }
    }

    /// <summary>
    /// Multiplier applied to a side's ratings in duels. It adds 0.1 for each filled outfield slot,
    /// so a full side has 1.0 and a side with one player sent off has 0.9. It is then scaled by
    /// 0.95 for the defending side during a counter window, by 1.025 for the home side at a
    /// non-neutral ground, and by the staff modifier.
    /// </summary>
    private float GetSquadModifier(int teamIndex)
    {
        float mod = 0f;
        for (int i = 1; i < _teams[teamIndex]._activePlayers.Length; i++)
        {
            if (_teams[teamIndex]._activePlayers[i] != null)
            {
                mod += 0.1f;
            }
        }
        if (teamIndex != _teamOnBall && _activeCounter > 0)
        {
            mod = mod * 0.95f;
        }
        if (!_isNeutral && teamIndex == 0)
        {
            mod *= 1.025f;
        }
        mod *= _teams[teamIndex].GetStaffMod();
        return mod;
    }

    /// <summary>
    /// Converts ticks to match seconds at six seconds per tick, so tick 450 is 2700 s, minute 45.
    /// </summary>
    public int GetMatchTime()
    {
        return _matchTicks * 6;
    }

    /// <summary>
    /// The short form shows the current minute as ticks / 10 + 1, and in injury time shows the
    /// period's end minute with the added minute; tick 455 gives 45"+1. The long form shows minutes
    /// and seconds, so tick 457 gives 45:42, plus "(+n)" for the announced injury minutes.
    /// </summary>
    public string GetMatchTimeString(bool abbr)
    {
        if (abbr)
        {
            if (_inInjuryTime)
            {
                // The thresholds are tested from the latest downward so that each tick falls under
                // the highest boundary it has passed. Injury time before tick 450 yields an empty
                // string.
                if (_matchTicks >= 1200)
                {
                    return "120\"+" + ((_matchTicks - 1200) / 10 + 1).ToString();
                }
                else if (_matchTicks >= 1050)
                {
                    return "105\"+" + ((_matchTicks - 1050) / 10 + 1).ToString();
                }
                else if (_matchTicks >= 900)
                {
                    return "90\"+" + ((_matchTicks - 900) / 10 + 1).ToString();
                }
                else if (_matchTicks >= 450)
                {
                    return "45\"+" + ((_matchTicks - 450) / 10 + 1).ToString();
                }
                return string.Empty;
            }
            else
            {
                return (_matchTicks / 10 + 1).ToString() + "\"";
            }
        }
        else
        {
            if (_inInjuryTime)
            {
                return string.Format("{0}:{1}(+{2})",
                    _matchTicks / 10, (_matchTicks * 6 % 60).ToString("00"), _injuryTimeAmount / 10);
            }
            else
            {
                return (_matchTicks / 10).ToString() + ":" + (_matchTicks * 6 % 60).ToString("00");
            }
        }
    }

    /// <summary>
    /// Index of the side without the ball, the counterpart of _teamOnBall.
    /// </summary>
    public int OOPIndex()
    {
        if (_teamOnBall == 1)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// Resolves a pass. The target is passDist rows ahead (capped at row 28) in a random column.
    /// Each outfield player of both sides gets a weight from the receiver value and the distance
    /// from his formation origin to the target, and one draw over the summed weights decides
    /// between a clean pass and a challenge. In a challenge, ProcessChallenge decides between
    /// interception, completion and foul.
    /// </summary>
    public void CheckForChallenge(int passDist, bool reduceDistPenalty)
    {
        PitchCoord targetLoc;
        targetLoc.y = Mathf.Min(_ballLoc.y + passDist, 28);
        targetLoc.x = UnityEngine.Random.Range(0, 21);

        PitchCoord oopTarget = targetLoc;
        // Opponents measure the target in their own frame, so the target is mirrored for them.
        oopTarget.x = 20 - targetLoc.x;
        oopTarget.y = 28 - targetLoc.y;

        float oopDistFalloff = 0f;
        float distFalloff = 0f;

        if (reduceDistPenalty == false)
        {
            // Steepness of the distance penalty for teammates grows with pass length. For example,
            // passDist 3 gives .0035 * 2.4^3 ≈ .048. With reduceDistPenalty, four rows are taken
            // off first, so passDist 6 uses exponent 2 and gives ≈ .020.
            distFalloff = .0035f * Mathf.Pow(2.4f, passDist);
        }
        else
        {
            distFalloff = .0035f * Mathf.Pow(2.4f, Mathf.Max(1f, passDist - 4));
        }

        // The opponents' penalty per cell of distance grows with how far the target is from their
        // own goal. Mirrored row 5 gives .002 + 1 / 100 = .012, row 0 is clamped up to .005 and
        // row 28 is clamped down to .1.
        oopDistFalloff = Mathf.Clamp(.0020f + Mathf.Pow(oopTarget.y * .2f, 2) / 100f, 0.005f, 0.1f);
        // Ratio of the midfield ratings, clamped to 0.6 to 1.4. For example, 1.2 scales teammates
        // by 1.2 and opponents by 2 - 1.2 = 0.8.
        float modifier = Mathf.Clamp((_teams[_teamOnBall].GetMidRating(true) / _teams[OOPIndex()].GetMidRating(true)), 0.6f, 1.4f);

        float stepFalloff = distFalloff + .02f;

        float totalRatingTm = 0f;
        float totalRatingOpp = 0f;
        float runningTotal = 0f;
        float temp = 0f;
        // Cumulative weights: slots 0 to 9 belong to teammates in positions 1 to 10, and slots 10
        // to 19 to opponents in positions 1 to 10. An empty slot or the passer repeats the
        // previous total, so its band has zero width.
        float[] metrics = new float[20];
        int m = 0;

        int dist = 2;
        MatchSquad team = _teams[_teamOnBall];
        MatchSquad opp = _teams[OOPIndex()];
        for (int i = 1; i < 11; i++)
        {
            if (team._activePlayers[i] != null && team._activePlayers[i] != _currentPlayer)
            {
                // Distance is increased by 1, so a player standing on the target still loses one
                // step of falloff. For example, with step .068 a player at distance 6 keeps 1 - 6
                // * .068 ≈ .59 of his value.
                dist = FormationManager.GetPositionOrigin(team._formation, i, team._mentality).Distance(targetLoc) + 1;

                temp = Mathf.Clamp(team._activePlayers[i].GetReceiverValue(targetLoc.y, GetSquadModifier(_teamOnBall)) * (1f - (dist * stepFalloff)), 0.1f, 200f) * modifier;

                totalRatingTm += temp;

                runningTotal += temp;
                metrics[m++] = runningTotal;
            }
            else
            {
                metrics[m++] = runningTotal;
            }
        }
        for (int i = 1; i < 11; i++)
        {
            if (opp._activePlayers[i] != null)
            {
                dist = FormationManager.GetPositionOrigin(opp._formation, i, opp._defenseTactic).Distance(oopTarget) + 1;
                temp = Mathf.Clamp(opp._activePlayers[i].GetReceiverValue(oopTarget.y, GetSquadModifier(OOPIndex())) * (1f - (dist * oopDistFalloff)), 0.1f, 200f) * (2f - modifier);

                totalRatingOpp += temp;
                runningTotal += temp;

                metrics[m++] = runningTotal;
            }
            else
            {
                metrics[m++] = runningTotal;
            }
        }

        float rand = UnityEngine.Random.Range(0f, runningTotal);

        Player recipient = null;

        // A draw above the teammates' total lands in an opponent's band, and that opponent
        // challenges. A second draw over the teammates' total alone picks the intended receiver.
        if (rand > totalRatingTm)
        {
            _teams[OOPIndex()]._stats._attemptedChallenges++;
            Player challenger=null;
            for (int j = 10; j < 20; j++)
            {
                if (opp._activePlayers[j - 9] != null)
                {
                    if (rand <= metrics[j])
                    {
                        challenger = opp._activePlayers[j - 9];
                        break;
                    }
                }
            }
            rand = UnityEngine.Random.Range(0f, totalRatingTm);
            for (int j = 0; j < 10; j++)
            {
                if (team._activePlayers[j + 1] != null)
                {
                    if (rand <= metrics[j])
                    {
                        recipient = team._activePlayers[j + 1];
                        break;
                    }
                }
            }

            if(challenger==null || recipient==null)
            {
                Debug.LogError("Invalid challenger or recipient");
                return;
            }

            // ProcessChallenge returns 1 for an interception, 0 for a completed pass and 2 for a
            // foul. After a foul the ball stays with the passer and the set piece follows next
            // tick.
            int chalResult = ProcessChallenge(challenger, recipient, targetLoc, passDist);
            if (chalResult == 1)
            {
                _teams[OOPIndex()]._stats._successfulChallenges++;
                team._stats._failedPasses++;
                _currentPlayer._lastMatchStats._failedPasses++;
                // The target is in the passer's frame; SwitchPossession mirrors it for the new
                // holder.
                SwitchPossession(challenger, targetLoc);
                return;
            }
            else if (chalResult == 0)
            {
                team._stats._successfulPasses++;
                _currentPlayer._lastMatchStats._successfulPasses++;
                SwitchPossession(recipient, targetLoc);
                return;
            }
            else
            {
                Foul(_currentPlayer, challenger);
            }
            return;
        }
        else
        {
            for (int j = 0; j < 10; j++)
            {
                if (team._activePlayers[j + 1] != null)
                {
                    if (rand <= metrics[j])
                    {
                        recipient = team._activePlayers[j + 1];
                        _currentPlayer._lastMatchStats._successfulPasses++;
                        team._stats._successfulPasses++;
                        SwitchPossession(recipient, targetLoc);
                        break;
                    }
                }
            }
            return;
        }
    }

    /// <summary>
    /// Closes the current period. It resets the clock to the period's nominal end so the
    /// injury-time ticks are dropped, sets the next boundary and who kicks off, and decides between
    /// extra time, a shootout or the end of the match from the fixture score.
    /// </summary>
    private void HalfTime()
    {
        switch (_stateIndex)
        {
            case 1:
                _matchTicks = 450;
                _halfTime = 900;
                // The away side kicks off the second half and the second half of extra time; the
                // home side kicks off extra time.
                _kickoff = 1;
                if (EndOfHalf_Event != null)
                {
                    EndOfHalf_Event(_stateIndex);
                }
                break;
            case 2:
                _matchTicks = 900;
                _halfTime = 1050;
                _activeFixture._homeScore = _hGoals;
                _activeFixture._awayScore = _aGoals;
                if (CompetitionManager.GoToExtraTime(_activeFixture))
                {
                    _kickoff = 0;
                    // Extends the total duration so that further code sees 1200 ticks.
                    MatchDur += ExtraTimeDur;
                    if (EndOfHalf_Event != null)
                    {
                        EndOfHalf_Event(_stateIndex);
                    }
                }
                else
                {
                    MatchEnded();
                }
                break;
            case 3:
                _matchTicks = 1050;
                _halfTime = 1200;
                _kickoff = 1;
                if (EndOfHalf_Event != null)
                {
                    EndOfHalf_Event(_stateIndex);
                }
                break;
            case 4:
                _matchTicks = 1200;
                _halfTime = 450;
                _activeFixture._homeScore = _hGoals;
                _activeFixture._awayScore = _aGoals;
                if (CompetitionManager.GoToExtraTime(_activeFixture))
                {
                    if (EndOfHalf_Event != null)
                    {
                        EndOfHalf_Event(_stateIndex);
                    }
                    // Returns before _stateIndex++ so that the kick counter keeps the value 1 that
                    // PenaltyShootout set.
                    PenaltyShootout();
                    return;
                }

                MatchEnded();
                break;
        }
        _stateIndex++;
    }

    /// <summary>
    /// Switches MatchFrame into shootout mode and reuses _stateIndex as the kick counter.
    /// </summary>
    private void PenaltyShootout()
    {
        if (PenaltyShootout_Event != null)
        {
            PenaltyShootout_Event();
        }

        _stateIndex = 1;
        _isShootOut = true;
    }

    /// <summary>
    /// With teamRelative true, returns the stored position in the possessing side's frame.
    /// Otherwise returns it in the home frame, so an away ball at (3,20) is reported as (17,8).
    /// </summary>
    public PitchCoord GetBallPos(bool teamRelative)
    {
        if (teamRelative)
        {
            return _ballLoc;
        }
        if (_teamOnBall == 0)
        {
            return _ballLoc;
        }
        else
        {
            PitchCoord loc = _ballLoc;
            loc.x = 20 - _ballLoc.x;
            loc.y = 28 - _ballLoc.y;
            return loc;
        }
    }

    /// <summary>
    /// Static tallies shared by all engines and all matches since load; they feed only
    /// DebugOutputGoalSources, and nothing in this class resets them.
    /// </summary>
    static int shortShots = 0;
    static int longShots = 0;
    static int crossesMade = 0;
    static int cornersGiven = 0;

    static int cornerGoals = 0;
    static int lsGoals = 0;
    static int ssGoals = 0;
    static int crossGoals = 0;
    static int fkGoals = 0;
    static int penGoals = 0;
    static int rebounds = 0;

    public static void DebugOutputGoalSources()
    {
        Debug.Log("Crosses Made: " + crossesMade);
        Debug.Log("Corners Given: " + cornersGiven);
        Debug.Log("Long Shots tried: " + longShots);
        Debug.Log("Short Shots tried: " + shortShots);

        Debug.Log("Corners: " + cornerGoals);
        Debug.Log("Long Shots: " + lsGoals);
        Debug.Log("Short Shots: " + ssGoals);
        Debug.Log("Crosses: " + crossGoals);
        Debug.Log("Freekicks: " + fkGoals);
        Debug.Log("Penalties: " + penGoals);
        Debug.Log("Rebounds: " + rebounds);
    }

    /// <summary>
    /// Records a goal. It updates the tally for the goal type, may credit an assist, adds to the
    /// running score (also in a shootout, where the fixture's penalty tally rises too), and sets
    /// the conceding side to kick off next tick. Team and player goal stats are kept only outside a
    /// shootout.
    /// </summary>
    private void GoalScored(Player scorer, ShotType shotType)
    {
        switch (shotType)
        {
            case ShotType.Corner:
                cornerGoals++;
                break;
            case ShotType.LongShot:
                lsGoals++;
                break;
            case ShotType.ShortShot:
                // A short-shot goal credits the previous holder with an assist half of the time,
                // but only when he plays for the scorer's club and is not the scorer.
                if(_lastPlayer.ClubID == scorer.ClubID && _lastPlayer != scorer)
                {
                    if(UnityEngine.Random.Range(0, 2) == 1)
                    {
                        _lastPlayer._lastMatchStats._assists++;
                    }
                }
                ssGoals++;
                break;
            case ShotType.Penalty:
                penGoals++;
                break;
            case ShotType.Freekick:
                fkGoals++;
                break;
            case ShotType.Cross:
                crossGoals++;
                break;
            case ShotType.Rebound:
                rebounds++;
                break;
        }

        if (_teamOnBall == 0)
        {
            if (_isShootOut)
            {
                _activeFixture._homePenalties++;
            }
            _hGoals++;
        }
        else
        {
            if (_isShootOut)
            {
                _activeFixture._awayPenalties++;
            }
            _aGoals++;
        }

        if (!_isShootOut)
        {
            _teams[_teamOnBall]._stats._goals++;
            _teams[OOPIndex()]._stats._conceeded++;

            scorer._lastMatchStats._goals++;
        }

        if (GoalScored_Event != null)
        {
            GoalScored_Event(scorer, shotType);
        }

        _kickoff = OOPIndex();
    }

    /// <summary>
    /// Gives the ball at the centre spot to the highest-numbered filled outfield slot of the given
    /// side, searching from slot 10 down. Because (10,14) mirrors onto itself, a change of side
    /// leaves the spot where it is.
    /// </summary>
    private void KickOff(int teamRef)
    {
        for (int i = 10; i > 0; i--)
        {
            if (_teams[teamRef]._activePlayers[i] != null)
            {
                SwitchPossession(_teams[teamRef]._activePlayers[i], (int)10, 14); //switch posession to attacking player - kickoff
                break;
            }
        }

        if (Kickoff_Event != null)
        {
            Kickoff_Event();
        }
    }

    /// <summary>
    /// Settles a contested pass with one draw over the receiver's weight, twice the challenger's
    /// foul weight and the challenger's defense. The receiver's weight is divided by pass length
    /// through distMod, and for long passes the challenger's aggression term shrinks too. For
    /// example, receiver value 50 at passDist 4 gives 25, aggression 60 gives 6 * 0.5 = 3, and with
    /// defense 40 the total is 71: completion 25/71, foul 3/71, interception 43/71.
    /// </summary>
    public int ProcessChallenge(Player challenger, Player recipient, PitchCoord targetLoc, int passDist)
    {
        float posMod = 0f;
        posMod = recipient.GetReceiverValue(targetLoc.y, GetSquadModifier(_teamOnBall));

        float distMod = 1f;
        if (passDist == 0)
        {
            distMod = 4f;
        }
        else if (passDist == 1)
        {
            distMod = 2f;
        }
        else if (passDist == 2)
        {
            distMod = 1f;
        }
        else if (passDist == 3)
        {
            distMod = .75f;
        }
        else if (passDist == 4)
        {
            distMod = .5f;
        }
        else if (passDist >= 5)
        {
            distMod = .25f;
        }

        float posModOpp = 0.1f * challenger.Aggression;

        posMod *= distMod;
        if (distMod < 1)
        {
            posModOpp *= distMod;
        }

        float randVal = UnityEngine.Random.Range(0f, posMod + posModOpp * 2 + challenger.GetDefense(true, GetSquadModifier(OOPIndex())));

        if (randVal < posMod)
        {
            return 0;
        }
        else if (randVal < posMod + posModOpp)
        {
            //OOP state
            return 2;
        }
        else
        {
            //Pass intercepted. new possession at target loc
            return 1;
        }
    }

    /// <summary>
    /// Counts the filled slots, goalkeeper included. A sending-off empties a slot, which lowers
    /// this count.
    /// </summary>
    private int GetRemainingPlayers(MatchSquad squad)
    {
        int remPlayers = 0;
        for (int i = 0; i < squad._activePlayers.Length; i++)
        {
            if (squad._activePlayers[i] != null)
            {
                remPlayers++;
            }
        }

        return remPlayers;
    }

    /// <summary>
    /// Records a foul by a defender. Below row 23 in the fouled side's frame it gives a free kick,
    /// otherwise a penalty. While the fouler's squad has more than eight filled slots it may also
    /// show a card: 1 in 100 is a straight red and 14 in 100 a yellow. With eight or fewer players
    /// left, foulType stays 100 and no card is shown.
    /// </summary>
    private void Foul(Player victim, Player fouler)
    {
        fouler._squadRef._stats._foulsMade++;
        fouler._lastMatchStats._fouls++;

        if (_ballLoc.y < 23)
        {
            _freekickGiven = true;
        }
        else
        {
            _penaltyGiven = true;
        }

        int foulType = 100;
        if (GetRemainingPlayers(fouler._squadRef) > 8)
        {
            foulType = UnityEngine.Random.Range(0, 100);
        }

        if (foulType == 0)
        {
            fouler._squadRef._stats._redCards++;
            fouler._lastMatchStats._redCards++;
            // The fouler is removed from the out-of-possession side's array, since fouls come from
            // the side defending the ball.
            for (int i = 0; i < _teams[OOPIndex()]._activePlayers.Length; i++)
            {
                if (fouler == _teams[OOPIndex()]._activePlayers[i])
                {
                    _teams[OOPIndex()]._activePlayers[i] = null;
                    break;
                }
            }

            // Range(0, 2) adds 0 or 1, so a straight red suspends for three or four matches; a
            // second yellow suspends for two.
            fouler.SuspendPlayer(3 + UnityEngine.Random.Range(0, 2), true, 0);

            if(FoulEvent!=null)
            {
                FoulEvent(_penaltyGiven, 2, fouler, victim);
            }
        }
        else if (foulType < 15)
        {
            fouler._squadRef._stats._yellowCards++;
            fouler._lastMatchStats._yellowCards++;
            // A second yellow replaces the player's two yellows with one red, both in the team
            // stats and in the player's own stats.
            if (fouler._lastMatchStats._yellowCards == 2)
            {
                fouler._squadRef._stats._yellowCards -= 2;
                fouler._squadRef._stats._redCards++;
                fouler._lastMatchStats._yellowCards = 0;
                fouler._lastMatchStats._redCards++;
                for (int i = 0; i < _teams[OOPIndex()]._activePlayers.Length; i++)
                {
                    if (fouler == _teams[OOPIndex()]._activePlayers[i])
                    {
                        _teams[OOPIndex()]._activePlayers[i] = null;
                        break;
                    }
                }

                fouler.SuspendPlayer(2, true, 0);

                if (FoulEvent != null)
                {
                    FoulEvent(_penaltyGiven, 3, fouler, victim);
                }
            }
            else
            {
                if(FoulEvent!=null)
                {
                    FoulEvent(_penaltyGiven, 1, fouler, victim);
                }
            }
        }
        else
        {
            if(FoulEvent!=null)
            {
                FoulEvent(_penaltyGiven, 0, fouler, victim);
            }
        }
    }

    /// <summary>
    /// Takes a pending free kick. The flag is cleared first so the set piece is taken once. Below
    /// row 19 it becomes a pass of 1 to 6 rows with the reduced distance penalty; higher up it is a
    /// shot from 25 - y, so row 21 gives 4, or a cross, each half the time.
    /// </summary>
    private void FreeKick()
    {
        _freekickGiven = false;
        if (_ballLoc.y < 19)
        {
            CheckForChallenge(UnityEngine.Random.Range(1, 7), true);
        }
        else
        {
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                Shoot(25 - _ballLoc.y);
            }
            else
            {
                Cross();
            }
        }
    }

    /// <summary>
    /// Takes a penalty from (10,25) by the highest finisher on the pitch, the goalkeeper included.
    /// It scores 85% of the time; otherwise it is saved or missed half the time each, and a miss
    /// gives the ball to the opposing keeper.
    /// </summary>
    private void Penalty()
    {
        _penaltyGiven = false;
        _ballLoc.x = 10;
        _ballLoc.y = 25;

        float metric = 0f;
        MatchSquad team = _teams[_teamOnBall];
        for (int i = 0; i < team._activePlayers.Length; i++)
        {
            if (team._activePlayers[i] != null && team._activePlayers[i].GetFinishing(false) > metric)
            {
                _currentPlayer = team._activePlayers[i];
                metric = _currentPlayer.GetFinishing(false);
            }
        }

        int pen = UnityEngine.Random.Range(0, 100);
        if (pen < 85)
        {
            GoalScored(_currentPlayer, ShotType.Penalty);
        }
        else
        {
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                if (ShotMade_Event != null)
                {
                    ShotMade_Event(_currentPlayer, true, ShotType.Penalty);
                }
                KeeperSave();
            }
            else
            {
                if (ShotMade_Event != null)
                {
                    ShotMade_Event(_currentPlayer, false, ShotType.Penalty);
                }
                SwitchPossession(_teams[OOPIndex()]._activePlayers[0], 10, 28);
            }
        }
    }

    /// <summary>
    /// Takes one shootout kick by the best finisher who has not kicked yet, and marks him so later
    /// kicks skip him. It scores 65% of the time; the rest are saved or missed half the time each,
    /// with no change of possession after a miss.
    /// </summary>
    private void ShootoutPenalty()
    {
        _penaltyGiven = false;
        _ballLoc.x = 10;
        _ballLoc.y = 25;

        float metric = 0f;
        MatchSquad team = _teams[_teamOnBall];
        for (int i = 0; i < team._activePlayers.Length; i++)
        {
            if (team._activePlayers[i] != null && !team._activePlayers[i]._lastMatchStats._tookPenalty && team._activePlayers[i].GetFinishing(false) > metric)
            {
                _currentPlayer = team._activePlayers[i];
                metric = _currentPlayer.GetFinishing(false);
            }
        }

        _currentPlayer._lastMatchStats._tookPenalty = true;

        int pen = UnityEngine.Random.Range(0, 100);
        if (pen < 65)
        {
            GoalScored(_currentPlayer, ShotType.Penalty);
        }
        else
        {
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                if (ShotMade_Event != null)
                {
                    ShotMade_Event(_currentPlayer, true, ShotType.Penalty);
                }
                // KeeperSave may hand the ball over, so the kicking side is restored afterwards
                // for the shootout checks in MatchFrame.
                int shooter = _teamOnBall;
                KeeperSave();
                _teamOnBall = shooter;
            }
            else
            {
                if (ShotMade_Event != null)
                {
                    ShotMade_Event(_currentPlayer, false, ShotType.Penalty);
                }
            }
        }
    }

    /// <summary>
    /// Settles a shot that reached the goalkeeper with one draw over twice the attacking rating
    /// plus eight times the keeper's rating. The first share is a parry into rows 25 to 28, the
    /// second a corner, and the rest the keeper holding the ball. For example, an attacking rating
    /// of 60 against keeper value 400 gives 520 in all: parry 60/520, corner 60/520, held 400/520.
    /// </summary>
    private void KeeperSave()
    {
        //resolve shot
        float rating = _teams[_teamOnBall].GetAttackRating(true) * GetSquadModifier(_teamOnBall);
        float save = UnityEngine.Random.Range(0f, rating * 2 + (_teams[OOPIndex()]._activePlayers[0].GetGoalkeeping(true) * GetSquadModifier(OOPIndex()) * 8f));
        if (save < rating)
        {
            PitchCoord parryLoc;
            parryLoc.x = UnityEngine.Random.Range(5, 16);
            parryLoc.y = UnityEngine.Random.Range(25, PitchLength);
            Parry(parryLoc);
        }
        else
        {
            if (save < rating * 2)
            {
                AwardCorner();
            }
            else
            {
                // (10,28) lies in the shooter's frame, so after the handover the keeper holds the
                // ball at (10,0) in his own frame.
                SwitchPossession(_teams[OOPIndex()]._activePlayers[0], 10, 28);
            }
        }
    }

    /// <summary>
    /// Only sets the flag; the side in possession takes the corner on the next MatchUpdate.
    /// </summary>
    private void AwardCorner()
    {
        _cornerGiven = true;
    }

    /// <summary>
    /// Hands the ball to newPlayer at newBallLoc, which is given in the frame of the side that had
    /// the ball. If newPlayer belongs to the other squad, _teamOnBall flips and a counter window
    /// opens, sized by the new owner's play style (Counter 6, Direct 3, LongBall 2, Possession 4)
    /// and adjusted by the other side's mentality (Cautious -2, Attacking +1). The ball is then
    /// mirrored into the new frame.
    /// </summary>
    public void SwitchPossession(Player newPlayer, PitchCoord newBallLoc)
    {
        if (newPlayer == null)
        {
            Debug.LogError("Null player selected");
        }

        _lastPlayer = _currentPlayer;
        _currentPlayer = newPlayer;
        _ballLoc = newBallLoc;

        if (_currentPlayer._squadRef != _teams[_teamOnBall])
        {
            Debugger.Print("Possession lost");
            if (_teamOnBall == 0)
            {
                _teamOnBall = 1;
            }
            else
            {
                _teamOnBall = 0;
            }

            switch (_teams[_teamOnBall]._playStyle)
            {
                case PlayStyle.Counter:
                    _activeCounter = 6;
                    break;
                case PlayStyle.Direct:
                    _activeCounter = 3;
                    break;
                case PlayStyle.LongBall:
                    _activeCounter = 2;
                    break;
                case PlayStyle.Possession:
                    _activeCounter = 4;
                    break;
            }

            switch (_teams[OOPIndex()]._mentality)
            {
                case Mentality.Cautious:
                    _activeCounter -= 2;
                    break;
                case Mentality.Attacking:
                    _activeCounter += 1;
                    break;
            }

            _ballLoc.x = 20 - _ballLoc.x;
            _ballLoc.y = 28 - _ballLoc.y;
        }
    }

    /// <summary>
    /// Same handover with raw coordinates, but it leaves _lastPlayer unchanged and uses window
    /// sizes of 4 for Direct, LongBall and Possession. For example, a Counter side winning the ball
    /// from an Attacking side gets 6 + 1 = 7 ticks.
    /// </summary>
    public void SwitchPossession(Player newPlayer, int x, int y)
    {
        if (newPlayer == null)
        {
            Debug.LogError("Null player selected");
        }

        _currentPlayer = newPlayer;
        _ballLoc.x = x;
        _ballLoc.y = y;
        if (_currentPlayer._squadRef != _teams[_teamOnBall])
        {
            Debugger.Print("Possession lost");
            if (_teamOnBall == 0)
            {
                _teamOnBall = 1;
            }
            else
            {
                _teamOnBall = 0;
            }

            switch (_teams[_teamOnBall]._playStyle)
            {
                case PlayStyle.Counter:
                    _activeCounter = 6;
                    break;
                case PlayStyle.Direct:
                    _activeCounter = 4;
                    break;
                case PlayStyle.LongBall:
                    _activeCounter = 4;
                    break;
                case PlayStyle.Possession:
                    _activeCounter = 4;
                    break;
            }

            switch (_teams[OOPIndex()]._mentality)
            {
                case Mentality.Cautious:
                    _activeCounter -= 2;
                    break;
                case Mentality.Attacking:
                    _activeCounter += 1;
                    break;
            }

            _ballLoc.x = 20 - _ballLoc.x;
            _ballLoc.y = 28 - _ballLoc.y;
        }
    }

    /// <summary>
    /// Plays the contents of one tick. A pending kickoff, free kick, penalty, rebound or corner
    /// takes the whole tick and returns, in that priority. Otherwise scheduled substitutions,
    /// fitness and injuries run, and the ball's row chooses the action.
    /// </summary>
    private void MatchUpdate()
    {
        if (_activeCounter > 0)
        {
            _activeCounter--;
        }
        if (_kickoff >= 0)
        {
            KickOff(_kickoff);
            _kickoff = -1;
            return;
        }
        if (_freekickGiven == true)
        {
            FreeKick();
            return;
        }
        if (_penaltyGiven == true)
        {
            Penalty();
            return;
        }
        if (_reboundShot == true)
        {
            Shoot(PitchLength - _ballLoc.y);
            return;
        }
        if (_cornerGiven == true)
        {
            if (CornerGiven_Event != null)
            {
                CornerGiven_Event(_teamOnBall);
            }
            Corner();
            return;
        }

        // A side makes its scheduled substitution only while the opponent has the ball; otherwise
        // the check moves one tick later and is tried again.
        if (_matchTicks == _nextSubFrame[0])
        {
            if (_teamOnBall == 1)
            {
                ProcessSubstitution(0, true);
            }
            else
            {
                _nextSubFrame[0] += 1;
            }
        }
        if (_matchTicks == _nextSubFrame[1])
        {
            if (_teamOnBall == 0)
            {
                ProcessSubstitution(1, true);
            }
            else
            {
                _nextSubFrame[1] += 1;
            }
        }

        // Each filled slot loses fitness according to the distance from its formation origin to
        // the ball, with 15 added for the goalkeeper, and according to whether its side has the
        // ball. Checks stop for a side once it has six injuries.
        int injuryMetric = 0;
        for (int i = 0; i < 11; i++)
        {
            if (_teams[0]._activePlayers[i] != null && _teams[0]._injuries < 6)
            {
                if (i == 0)
                {
                    _teams[0]._activePlayers[i].ApplyFitnessChange(FormationManager.GetPositionOrigin(_teams[0]._formation, i).Distance(_ballLoc) + 15, _teamOnBall == 0);
                }
                else
                {
                    _teams[0]._activePlayers[i].ApplyFitnessChange(FormationManager.GetPositionOrigin(_teams[0]._formation, i).Distance(_ballLoc), _teamOnBall == 0);
                }

                if (_teams[0]._activePlayers[i] != _currentPlayer)
                {
                    // Injury chance per tick is (100 - fitness)^1.5 in 2,000,000. For example,
                    // fitness 60 gives about 253, roughly 1 in 7900. In the home loop the player
                    // on the ball is exempt; the away loop checks each filled slot.
                    injuryMetric = UnityEngine.Random.Range(0, 2000000); ;
                    if (injuryMetric < Mathf.Pow(100 - _teams[0]._activePlayers[i].Fitness, 1.5f))
                    {
                        _teams[0]._activePlayers[i].InjurePlayer(InjuryData.GetRandomInjury());
                        _teams[0]._injuries++;

                        ProcessSubstitution(0, false);
                    }
                }
            }

            if (_teams[1]._activePlayers[i] != null && _teams[1]._injuries < 6)
            {
                if (i == 0)
                {
                    _teams[1]._activePlayers[i].ApplyFitnessChange(FormationManager.GetPositionOrigin(_teams[1]._formation, i).Distance(_ballLoc) + 15, _teamOnBall == 1);
                }
                else
                {
                    _teams[1]._activePlayers[i].ApplyFitnessChange(FormationManager.GetPositionOrigin(_teams[1]._formation, i).Distance(_ballLoc), _teamOnBall == 1);
                }
                injuryMetric = UnityEngine.Random.Range(0, 2000000); ;
                if (injuryMetric < Mathf.Pow(100 - _teams[1]._activePlayers[i].Fitness, 1.5f))
                {
                    _teams[1]._activePlayers[i].InjurePlayer(InjuryData.GetRandomInjury());
                    _teams[1]._injuries++;

                    ProcessSubstitution(1, false);
                }
            }
        }

        // Rows are in the possessing side's frame, so the same row table serves both sides.
        switch (GetAreaForZone(_ballLoc.y))
        {
            case (ActionArea.Defense):
                Action_Defense();
                break;
            case (ActionArea.Possession):
                Action_Possession();
                break;
            case (ActionArea.Penetrate):
                Action_Penetrate();
                break;
            case (ActionArea.AttackingLong):
                Action_AttackingLong();
                break;
            case (ActionArea.AttackingMid):
                Action_AttackingMid();
                break;
            case (ActionArea.CrossLong):
                Action_CrossLong();
                break;
            case (ActionArea.AttackingShort):
                Action_AttackingShort();
                break;
            case (ActionArea.CrossShort):
                Action_CrossShort();
                break;
            case (ActionArea.Shooting):
                Action_Shooting();
                break;
            default:
                Action_Possession();
                break;
        }
    }

    /// <summary>
    /// Settles who collects a parried shot, with the same cumulative-band draw as CheckForChallenge
    /// but a fixed falloff of .02 per cell and no midfield ratio. For example, a player at distance
    /// 5 keeps 0.9 of his value. The shooter is left out of the attacking bands.
    /// </summary>
    private void Parry(PitchCoord parryLoc)
    {
        PitchCoord oopLoc = parryLoc;
        oopLoc.x = 20 - oopLoc.x;
        oopLoc.y = 28 - oopLoc.y;

        float totalRatingTm = 0f;
        float totalRatingOpp = 0f;
        float[] metrics = new float[20];
        int m = 0;

        float temp = 0f;
        float runningTotal = 0f;

        int dist = 2;
        MatchSquad team = _teams[_teamOnBall];
        MatchSquad opp = _teams[OOPIndex()];
        for (int i = 1; i < 11; i++)
        {
            if (team._activePlayers[i] != null && team._activePlayers[i] != _currentPlayer)
            {
                dist = FormationManager.GetPositionOrigin(team._formation, i, team._mentality).Distance(parryLoc) + 1;
                temp = Mathf.Clamp(team._activePlayers[i].GetReceiverValue(parryLoc.y, GetSquadModifier(_teamOnBall)) * (1f - (dist * .02f)), 0.1f, 200f);

                totalRatingTm += temp;
                runningTotal += temp;
                metrics[m++] = runningTotal;
            }
            else
            {
                metrics[m++] = runningTotal;
            }
        }
        for (int i = 1; i < 11; i++)
        {
            if (opp._activePlayers[i] != null)
            {
                dist = FormationManager.GetPositionOrigin(opp._formation, i, opp._defenseTactic).Distance(oopLoc) + 1;
                temp = Mathf.Clamp(opp._activePlayers[i].GetReceiverValue(oopLoc.y, GetSquadModifier(OOPIndex())) * (1f - (dist * .02f)), 0.1f, 200f);

                totalRatingOpp += temp;
                runningTotal += temp;
                metrics[m++] = runningTotal;
            }
            else
            {
                metrics[m++] = runningTotal;
            }
        }

        float rand = UnityEngine.Random.Range(0f, runningTotal);

        for (int j = 0; j < 10; j++)
        {
            if (team._activePlayers[j + 1] != null)
            {
                if (rand <= metrics[j])
                {
                    // A parry won by the attack sets the rebound flag, so the new holder shoots on
                    // the next tick.
                    _reboundShot = true;
                    SwitchPossession(team._activePlayers[j + 1], parryLoc);
                    return;
                }
            }
        }
        for (int j = 10; j < 20; j++)
        {
            if (opp._activePlayers[j - 9] != null)
            {
                if (rand <= metrics[j])
                {
                    SwitchPossession(opp._activePlayers[j - 9], parryLoc);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Picks a random outfield player of the given side, weighted by the ratings chosen in
    /// selectionStat, times 1 - dist * falloff, with a floor of 0.1. inPos measures from the
    /// mentality positions and otherwise from the defensive positions. For example, finishing 70 at
    /// distance 5 with falloff .03 weighs 70 * 0.85 = 59.5, and falloff 0 ignores distance.
    /// </summary>
    private Player SelectPlayer(MatchSquad team, int selectionStat, PitchCoord loc, float falloff, bool inPos)
    {
        Player player = new Player();

        float[] metrics = new float[10];
        float runningTotal = 0f;
        float distMod = 0f;

        float dist = 0f;

        for (int i = 1; i < 11; i++)
        {
            if (team._activePlayers[i] != null)
            {
                distMod = 0f;
                if ((selectionStat & Defending) > 0)
                {
                    distMod += team._activePlayers[i].GetDefense(true);
                }
                if ((selectionStat & Midfielding) > 0)
                {
                    distMod += team._activePlayers[i].GetPossession(true);
                }
                if ((selectionStat & Attacking) > 0)
                {
                    distMod += team._activePlayers[i].GetAttacking(true);
                }
                if ((selectionStat & Finishing) > 0)
                {
                    distMod += team._activePlayers[i].GetFinishing(true);
                }

                if (inPos)
                {
                    dist = FormationManager.GetPositionOrigin(team._formation, i, team._mentality).Distance(loc);
                }
                else
                {
                    dist = FormationManager.GetPositionOrigin(team._formation, i, team._defenseTactic).Distance(loc);
                }
                
                    
                runningTotal += Mathf.Max(distMod * (1 - dist * falloff), 0.1f);
                metrics[i - 1] = runningTotal;
            }
            else
            {
                // Empty slots store 0 here, but the draw below skips them, so they can never be
                // picked.
                metrics[i - 1] = 0f;
            }
        }

        float rand = UnityEngine.Random.Range(0f, runningTotal);
        for (int i = 0; i < 10; i++)
        {
            if (team._activePlayers[i + 1] != null)
            {
                if (rand <= metrics[i])
                {
                    return team._activePlayers[i + 1];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Resolves a cross. A defender chosen near the mirrored ball first contests the header, unless
    /// a free kick is pending. If the defender loses, a finisher chosen near (10,27) has one chance
    /// in four of a real attempt against the keeper; the other three quarters end in a corner, a
    /// save sequence or a keeper's ball.
    /// </summary>
    public void Cross()
    {
        if (_freekickGiven == false)
        {
            crossesMade++;
        }
        bool headerResult = false;

        MatchSquad defTeam = _teams[OOPIndex()];
        MatchSquad tmTeam = _teams[_teamOnBall];

        // The crosser's delivery is the mean of his attacking and finishing ratings.
        float passingMetric = (_currentPlayer.GetAttacking(true, GetSquadModifier(_teamOnBall)) + _currentPlayer.GetFinishing(true, GetSquadModifier(_teamOnBall))) / 2f;
        float headerMetric = 0f;

        MatchSquad team = _teams[OOPIndex()];
        PitchCoord otherPos = _ballLoc;

        otherPos.x = 20 - otherPos.x;
        otherPos.y = 28 - otherPos.y;
        Player player = SelectPlayer(team, Defending, otherPos, .04f, false);
        headerMetric = player.GetDefense(true, GetSquadModifier(OOPIndex()));

        // The defender wins the header with probability headerMetric / (headerMetric +
        // passingMetric). For example, 40 against 60 gives 40%.
        if (_freekickGiven == false)
        {
            float header = UnityEngine.Random.Range(0f, headerMetric + passingMetric);
            if (header < headerMetric)
            {
                headerResult = true;
            }
        }

        if (headerResult)
        {
            //Second contest for ball
            if (UnityEngine.Random.Range(0, 10) == 0)
            {
                AwardCorner();
                return;
            }

            SwitchPossession(player, _ballLoc);
            return;
        }

        PitchCoord loc;
        loc.x = 10; loc.y = 27;
        player = SelectPlayer(tmTeam, Finishing, loc, 0.03f, true);

        int temp = UnityEngine.Random.Range(0, 4);
        if (temp == 0)
        {
            // Goal odds are finishing / (finishing + keeper * (2 + catch-up)). For example, 60
            // against keeper 50 with no catch-up gives 60 / 160, 37.5%.
            float shotRating = UnityEngine.Random.Range(0f, player.GetFinishing(true, GetSquadModifier(_teamOnBall)) + defTeam._activePlayers[0].GetGoalkeeping(true, GetSquadModifier(OOPIndex())) * (2f + CatchupMod(_teamOnBall)));
            if (shotRating < player.GetFinishing(true, GetSquadModifier(_teamOnBall)))
            {
                //Scored
                _teams[_teamOnBall]._stats._shotsOnTarget++;
                player._lastMatchStats._shots++;
                _currentPlayer._lastMatchStats._assists++;

                if(_freekickGiven)
                {
                    GoalScored(player, ShotType.Freekick);
                }
                else
                {
                    GoalScored(player, ShotType.Cross);
                }
            }
            else
            {
                // A failed attempt is on target half the time and goes to KeeperSave; off target,
                // the keeper gets the ball.
                if (UnityEngine.Random.Range(0, 2) == 0)
                {
                    _teams[_teamOnBall]._stats._shotsOnTarget++;
                    _currentPlayer._lastMatchStats._shots++;
                    if (ShotMade_Event != null)
                    {
                        if (_freekickGiven)
                        {
                            ShotMade_Event(_currentPlayer, true, ShotType.Freekick);
                        }
                        else
                        {
                            ShotMade_Event(_currentPlayer, true, ShotType.Cross);
                        }
                    }
                    KeeperSave();
                }
                else
                {
                    _teams[_teamOnBall]._stats._shotsOffTarget++;
                    _currentPlayer._lastMatchStats._shots++;
                    if (ShotMade_Event != null)
                    {
                        if (_freekickGiven)
                        {
                            ShotMade_Event(_currentPlayer, false, ShotType.Freekick);
                        }
                        else
                        {
                            ShotMade_Event(_currentPlayer, false, ShotType.Cross);
                        }
                    }
                    SwitchPossession(defTeam._activePlayers[0], 10, 28);
                }
            }
        }
        else
        {
            // Crosses without an attempt split 1 in 10 corner, 2 in 10 save sequence and 7 in 10
            // keeper's ball.
            temp = UnityEngine.Random.Range(0, 10);
            if (temp == 0)
            {
                AwardCorner();
            }
            else if (temp <= 2)
            {
                KeeperSave();
            }
            else
            {
                SwitchPossession(defTeam._activePlayers[0], 10, 28);
            }
        }
    }

    /// <summary>
    /// Resolves a shot from the given number of rows out. One roll decides whether it is on target,
    /// from the shooter's strength against the team's defense and the distance; a second roll pits
    /// finishing against goalkeeping. A miss off target gives a corner 1 time in 10 and otherwise
    /// the keeper's ball; a save goes to KeeperSave.
    /// </summary>
    public void Shoot(int distance)
    {
        if (_freekickGiven == false)
        {
            if (distance < 6)
            {
                shortShots++;
            }
            else
            {
                longShots++;
            }
        }

        // The rebound flag is read before it is cleared, so the shot type can still say Rebound.
        bool wasRebounded = _reboundShot;
        _reboundShot = false;

        MatchSquad team = _teams[OOPIndex()];
        MatchSquad tmTeam = _teams[_teamOnBall];

        float shotMetric = (_currentPlayer.GetAttacking(true, GetSquadModifier(_teamOnBall)) + _currentPlayer.GetFinishing(true, GetSquadModifier(_teamOnBall))) / 2f;
        float defMetric = _teams[OOPIndex()].GetDefensiveRating(true) * GetSquadModifier(OOPIndex());

        // Removing 70% of the smaller rating from both makes the ratio reflect the gap. For
        // example, shot 60 and defense 50 become 25 and 15; the ratio 1.67 times 45 gives 75, then
        // the 1.8 cap allows up to 81 and the floor is 15.
        float ref_shotMetric = UnityEngine.Mathf.Min(defMetric, shotMetric)*.7f;
        defMetric -= ref_shotMetric;
        shotMetric -= ref_shotMetric;

        shotMetric = Mathf.Max(15f, Mathf.Min(1.8f, shotMetric / defMetric) * 45f);
        // Distance scales the on-target chance: distance 3 multiplies by 0.85, so 75 becomes about
        // 64. From distance 9 the factor is zero or below, and the shot can no longer be on
        // target.
        shotMetric *= 1.3f - distance * .15f;

        int temp = UnityEngine.Random.Range(0, 100);
        if (temp < shotMetric)
        {
            _teams[_teamOnBall]._stats._shotsOnTarget++;
            _currentPlayer._lastMatchStats._shots++;
            //Keeper Save metric
            float val = UnityEngine.Random.Range(0f, _currentPlayer.GetFinishing(true, GetSquadModifier(_teamOnBall)) + _teams[OOPIndex()]._activePlayers[0].GetGoalkeeping(true, GetSquadModifier(OOPIndex())) * (.6f + (distance * .3f) + CatchupMod(_teamOnBall)));
            if (val < _currentPlayer.GetFinishing(true, GetSquadModifier(_teamOnBall)))
            {
                // Goal type precedence is rebound, then free kick, then short shot under six rows,
                // then long shot; the same order labels ShotMade_Event below.
                if (wasRebounded)
                {
                    GoalScored(_currentPlayer, ShotType.Rebound);
                }
                else if (_freekickGiven)
                {
                    GoalScored(_currentPlayer, ShotType.Freekick);
                }
                else if (distance < 6)
                {
                    GoalScored(_currentPlayer, ShotType.ShortShot);
                }
                else
                {
                    GoalScored(_currentPlayer, ShotType.LongShot);
                }
            }
            else
            {
                if (ShotMade_Event != null)
                {
                    if (wasRebounded)
                    {
                        ShotMade_Event(_currentPlayer, true, ShotType.Rebound);
                    }
                    else if (_freekickGiven)
                    {
                        ShotMade_Event(_currentPlayer, true, ShotType.Freekick);
                    }
                    else if (distance < 6)
                    {
                        ShotMade_Event(_currentPlayer, true, ShotType.ShortShot);
                    }
                    else
                    {
                        ShotMade_Event(_currentPlayer, true, ShotType.LongShot);
                    }
                }
                KeeperSave();
            }
        }
        else
        {
            _teams[_teamOnBall]._stats._shotsOffTarget++;
            _currentPlayer._lastMatchStats._shots++;

            if (ShotMade_Event != null)
            {
                if (wasRebounded)
                {
                    ShotMade_Event(_currentPlayer, false, ShotType.Rebound);
                }
                else if (_freekickGiven)
                {
                    ShotMade_Event(_currentPlayer, false, ShotType.Freekick);
                }
                else if (distance < 6)
                {
                    ShotMade_Event(_currentPlayer, false, ShotType.ShortShot);
                }
                else
                {
                    ShotMade_Event(_currentPlayer, false, ShotType.LongShot);
                }
            }

            temp = UnityEngine.Random.Range(0, 10);
            if (temp == 0)
            {
                AwardCorner();
            }
            else
            {
                SwitchPossession(_teams[OOPIndex()]._activePlayers[0], 10, 28);
            }
            return;
        }
    }

    /// <summary>
    /// Takes a pending corner. The side's best possession player delivers, against the opposing
    /// defense. A good delivery lets a finisher, picked regardless of distance, face the keeper; a
    /// poor one goes straight to KeeperSave, which can itself award another corner.
    /// </summary>
    private void Corner()
    {
        _cornerGiven = false;
        cornersGiven++;
        MatchSquad team = _teams[_teamOnBall];

        team._stats._corners++;

        float maxMetric = -1f;
        float tempMetric = 0f;
        Player selectedPlayer = null;
        for (int i = 1; i < 11; i++)
        {
            if (team._activePlayers[i] != null)
            {
                tempMetric = team._activePlayers[i].GetPossession(true);
                if (tempMetric > maxMetric)
                {
                    maxMetric = tempMetric;
                    selectedPlayer = team._activePlayers[i];
                }
            }
        }

        float defMetric = _teams[OOPIndex()].GetDefensiveRating(true) * GetSquadModifier(OOPIndex());

        // Delivery succeeds with probability 0.25 * taker / (0.25 * taker + defense). For example,
        // taker 80 against defense 40 gives 20 / 60, one in three.
        float metric = UnityEngine.Random.Range(0f, selectedPlayer.GetPossession(true, GetSquadModifier(_teamOnBall)) * .25f + defMetric);
        if (metric > defMetric)
        {
            Player player = SelectPlayer(team, Finishing, _ballLoc, 0f, true);

            // The catch-up bonus scales the modifier passed to GetGoalkeeping, so a side leading
            // by two or more faces a stronger keeper.
            defMetric = _teams[OOPIndex()]._activePlayers[0].GetGoalkeeping(true, GetSquadModifier(OOPIndex()) * (1f + CatchupMod(_teamOnBall)));
            metric = UnityEngine.Random.Range(0f, player.GetFinishing(true, GetSquadModifier(_teamOnBall)) * .25f + defMetric);
            if (metric > defMetric)
            {
                // The assist goes to _currentPlayer, the player holding the ball when the corner
                // was given; selectedPlayer only sets the delivery weight.
                _currentPlayer._lastMatchStats._assists++;
                _teams[_teamOnBall]._stats._shotsOnTarget++;
                player._lastMatchStats._shots++;

                GoalScored(player, ShotType.Corner);
            }
            else
            {
                // A missed header is on target one time in three and goes to KeeperSave; otherwise
                // the keeper gets the ball.
                if (UnityEngine.Random.Range(0, 3) == 0)
                {
                    _teams[_teamOnBall]._stats._shotsOnTarget++;
                    player._lastMatchStats._shots++;
                    if (ShotMade_Event != null)
                    {
                        ShotMade_Event(player, true, ShotType.Corner);
                    }
                    KeeperSave();
                }
                else
                {
                    _teams[_teamOnBall]._stats._shotsOffTarget++;
                    player._lastMatchStats._shots++;
                    if (ShotMade_Event != null)
                    {
                        ShotMade_Event(player, false, ShotType.Corner);
                    }
                    SwitchPossession(_teams[OOPIndex()]._activePlayers[0], 10, 28);
                }
            }
        }
        else
        {
            KeeperSave();
        }
    }

    /// <summary>
    /// Maps a row of the possessing side's frame to an area: rows 0 to 10 Defense, 11 to 17
    /// Possession, 18 to 20 Penetrate, 21 to 25 one area each, and 26 to 28 Shooting. Any other
    /// value logs an error and falls back to Possession.
    /// </summary>
    private ActionArea GetAreaForZone(int zone)
    {
        switch (zone)
        {
            case 0:
                return ActionArea.Defense;
            case 1:
                return ActionArea.Defense;
            case 2:
                return ActionArea.Defense;
            case 3:
                return ActionArea.Defense;
            case 4:
                return ActionArea.Defense;
            case 5:
                return ActionArea.Defense;
            case 6:
                return ActionArea.Defense;
            case 7:
                return ActionArea.Defense;
            case 8:
                return ActionArea.Defense;
            case 9:
                return ActionArea.Defense;
            case 10:
                return ActionArea.Defense;
            case 11:
                return ActionArea.Possession;
            case 12:
                return ActionArea.Possession;
            case 13:
                return ActionArea.Possession;
            case 14:
                return ActionArea.Possession;
            case 15:
                return ActionArea.Possession;
            case 16:
                return ActionArea.Possession;
            case 17:
                return ActionArea.Possession;
            case 18:
                return ActionArea.Penetrate;
            case 19:
                return ActionArea.Penetrate;
            case 20:
                return ActionArea.Penetrate;
            case 21:
                return ActionArea.AttackingLong;
            case 22:
                return ActionArea.AttackingMid;
            case 23:
                return ActionArea.CrossLong;
            case 24:
                return ActionArea.AttackingShort;
            case 25:
                return ActionArea.CrossShort;
            case 26:
                return ActionArea.Shooting;
            case 27:
                return ActionArea.Shooting;
            case 28:
                return ActionArea.Shooting;
            default:
                Debug.LogError("Invalid action area: " + zone);
                return ActionArea.Possession;

        }
    }

    /// <summary>
    /// Deep in its own half a side always passes 3 to 6 rows forward, with the reduced distance
    /// penalty.
    /// </summary>
    private void Action_Defense()
    {
        CheckForChallenge(UnityEngine.Random.Range(3, 7), true);
    }

    /// <summary>
    /// Picks a pass length from the play style, then resolves it. For example, Possession gives 0
    /// rows 20% of the time and otherwise 4 rows 5%, 3 rows 20%, 2 rows 30% and 1 row 45%. A play
    /// style with no case passes 0 rows.
    /// </summary>
    private void Action_Possession()
    {
        int passDist = 0;
        if (_currentPlayer == null)
        {
            Debug.LogError("Null Player");
        }
        switch (_currentPlayer._squadRef._playStyle)
        {
            case PlayStyle.Possession:

                if (UnityEngine.Random.Range(0, 100) < 20)
                {
                    passDist = 0;
                    break;
                }

                int rand = UnityEngine.Random.Range(0, 100);
                if (rand < 5)
                {
                    passDist = 4;
                }
                else if (rand < 25)
                {
                    passDist = 3;
                }
                else if (rand < 55)
                {
                    passDist = 2;
                }
                else
                {
                    passDist = 1;
                }
                break;
            case PlayStyle.Direct:
                if (UnityEngine.Random.Range(0, 100) < 15)
                {
                    passDist = 0;
                    break;
                }

                int rand2 = UnityEngine.Random.Range(0, 100);
                if (rand2 < 10)
                {
                    passDist = 4;
                }
                else if (rand2 < 45)
                {
                    passDist = 3;
                }
                else if (rand2 < 80)
                {
                    passDist = 2;
                }
                else
                {
                    passDist = 1;
                }
                break;
            // LongBall has no zero-length option here and is the only style that can pass 5 rows.
            case PlayStyle.LongBall:
                int rand3 = UnityEngine.Random.Range(0, 100);
                if (rand3 < 35)
                {
                    passDist = 5;
                }
                else if (rand3 < 80)
                {
                    passDist = 4;
                }
                else if (rand3 < 95)
                {
                    passDist = 3;
                }
                else
                {
                    passDist = 2;
                }
                break;
            case PlayStyle.Counter:
                if (UnityEngine.Random.Range(0, 100) < 10)
                {
                    passDist = 0;
                    break;
                }

                int rand4 = UnityEngine.Random.Range(0, 100);

                if (rand4 < 25)
                {
                    passDist = 4;
                }
                else if (rand4 < 65)
                {
                    passDist = 3;
                }
                else if (rand4 < 90)
                {
                    passDist = 2;
                }
                else
                {
                    passDist = 1;
                }
                break;
        }

        CheckForChallenge(passDist, false);
    }

    /// <summary>
    /// Same pass-length tables as in Action_Possession, except that Direct and Counter pass 0 rows
    /// 20% of the time, and LongBall gains a 10% zero option with its longest pass cut to 4 rows.
    /// </summary>
    private void Action_Penetrate()
    {
        int ldDist = 0;
        switch (_currentPlayer._squadRef._playStyle)
        {
            case PlayStyle.Possession:

                if (UnityEngine.Random.Range(0, 100) < 20)
                {
                    ldDist = 0;
                    break;
                }

                int rand = UnityEngine.Random.Range(0, 100);
                if (rand < 5)
                {
                    ldDist = 4;
                }
                else if (rand < 25)
                {
                    ldDist = 3;
                }
                else if (rand < 55)
                {
                    ldDist = 2;
                }
                else
                {
                    ldDist = 1;
                }
                break;
            case PlayStyle.Direct:
                if (UnityEngine.Random.Range(0, 100) < 20)
                {
                    ldDist = 0;
                    break;
                }

                int rand2 = UnityEngine.Random.Range(0, 100);
                if (rand2 < 10)
                {
                    ldDist = 4;
                }
                else if (rand2 < 45)
                {
                    ldDist = 3;
                }
                else if (rand2 < 80)
                {
                    ldDist = 2;
                }
                else
                {
                    ldDist = 1;
                }
                break;
            case PlayStyle.LongBall:
                if (UnityEngine.Random.Range(0, 100) < 10)
                {
                    ldDist = 0;
                    break;
                }

                int rand3 = UnityEngine.Random.Range(0, 100);
                if (rand3 < 35)
                {
                    ldDist = 4;
                }
                else if (rand3 < 80)
                {
                    ldDist = 3;
                }
                else if (rand3 < 95)
                {
                    ldDist = 2;
                }
                else
                {
                    ldDist = 1;
                }
                break;
            case PlayStyle.Counter:
                if (UnityEngine.Random.Range(0, 100) < 20)
                {
                    ldDist = 0;
                    break;
                }

                int rand4 = UnityEngine.Random.Range(0, 100);

                if (rand4 < 25)
                {
                    ldDist = 4;
                }
                else if (rand4 < 65)
                {
                    ldDist = 3;
                }
                else if (rand4 < 90)
                {
                    ldDist = 2;
                }
                else
                {
                    ldDist = 1;
                }
                break;
        }

        CheckForChallenge(ldDist, false);
    }

    /// <summary>
    /// At row 21 a pass length of 0 means a shot from 29 - 21 = 8 rows out. Shot shares are 10% for
    /// Possession, 20% for Direct and Counter, and 30% for LongBall.
    /// </summary>
    private void Action_AttackingLong()
    {
        int passDist = 0;
        switch (_currentPlayer._squadRef._playStyle)
        {
            case PlayStyle.Possession:
                int rand = UnityEngine.Random.Range(0, 100);
                if (rand < 55)
                {
                    passDist = 2;
                }
                else if (rand < 90)
                {
                    passDist = 1;
                }
                break;
            case PlayStyle.Direct:
                int rand2 = UnityEngine.Random.Range(0, 100);
                if (rand2 < 35)
                {
                    passDist = 2;
                }

                else if (rand2 < 80)
                {
                    passDist = 1;
                }
                break;
            case PlayStyle.LongBall:
                int rand3 = UnityEngine.Random.Range(0, 100);
                if (rand3 < 30)
                {
                    passDist = 2;
                }

                else if (rand3 < 70)
                {
                    passDist = 1;
                }
                break;
            case PlayStyle.Counter:
                int rand4 = UnityEngine.Random.Range(0, 100);
                if (rand4 < 40)
                {
                    passDist = 2;
                }

                else if (rand4 < 80)
                {
                    passDist = 1;
                }
                break;
        }

        if (passDist == 0)
        {
            Shoot(PitchLength - _ballLoc.y);
        }
        else
        {
            CheckForChallenge(passDist, false);
        }
    }

    /// <summary>
    /// At row 22, shots come from 7 rows out and a 4-row pass reaches row 26, the shooting area.
    /// Shot shares are 20% for Possession, 30% for Direct and Counter, and 40% for LongBall.
    /// </summary>
    private void Action_AttackingMid()
    {
        int passDist = 0;
        switch (_currentPlayer._squadRef._playStyle)
        {
            case PlayStyle.Possession:
                int rand = UnityEngine.Random.Range(0, 100);
                if (rand < 40)
                {
                    passDist = 2;
                }
                else if (rand < 65)
                {
                    passDist = 3;
                }
                else if (rand < 80)
                {
                    passDist = 4;
                }
                break;
            case PlayStyle.Direct:
                int rand2 = UnityEngine.Random.Range(0, 100);
                if (rand2 < 30)
                {
                    passDist = 2;
                }
                else if (rand2 < 50)
                {
                    passDist = 3;
                }
                else if (rand2 < 70)
                {
                    passDist = 4;
                }
                break;
            case PlayStyle.LongBall:
                int rand3 = UnityEngine.Random.Range(0, 100);
                if (rand3 < 25)
                {
                    passDist = 2;
                }
                else if (rand3 < 45)
                {
                    passDist = 3;
                }
                else if (rand3 < 60)
                {
                    passDist = 4;
                }
                break;
            case PlayStyle.Counter:
                int rand4 = UnityEngine.Random.Range(0, 100);
                if (rand4 < 30)
                {
                    passDist = 2;
                }
                else if (rand4 < 55)
                {
                    passDist = 3;
                }
                else if (rand4 < 70)
                {
                    passDist = 4;
                }
                break;
        }

        if (passDist == 0)
        {
            Shoot(PitchLength - _ballLoc.y);
        }
        else
        {
            CheckForChallenge(passDist, false);
        }
    }

    /// <summary>
    /// Row 23 always crosses.
    /// </summary>
    private void Action_CrossLong()
    {
        Cross();
    }

    /// <summary>
    /// At row 24 a shot comes from 5 rows out and so counts as a short shot. Shot shares are 20%
    /// for Possession, 30% for Direct and Counter, and 35% for LongBall.
    /// </summary>
    private void Action_AttackingShort()
    {
        int passDist = 0;
        switch (_currentPlayer._squadRef._playStyle)
        {
            case PlayStyle.Possession:
                int rand = UnityEngine.Random.Range(0, 100);
                if (rand < 50)
                {
                    passDist = 2;
                }
                else if (rand < 80)
                {
                    passDist = 1;
                }
                break;
            case PlayStyle.Direct:
                int rand2 = UnityEngine.Random.Range(0, 100);
                if (rand2 < 30)
                {
                    passDist = 2;
                }

                else if (rand2 < 70)
                {
                    passDist = 1;
                }
                break;
            case PlayStyle.LongBall:
                int rand3 = UnityEngine.Random.Range(0, 100);
                if (rand3 < 25)
                {
                    passDist = 2;
                }

                else if (rand3 < 65)
                {
                    passDist = 1;
                }
                break;
            case PlayStyle.Counter:
                int rand4 = UnityEngine.Random.Range(0, 100);
                if (rand4 < 35)
                {
                    passDist = 2;
                }

                else if (rand4 < 70)
                {
                    passDist = 1;
                }
                break;
        }

        if (passDist == 0)
        {
            Shoot(PitchLength - _ballLoc.y);
            Debugger.Print("Shot Attempt");
        }
        else
        {
            CheckForChallenge(passDist, false);
        }
    }

    /// <summary>
    /// Row 25 always shoots, from 4 rows out.
    /// </summary>
    private void Action_CrossShort()
    {
        Shoot(PitchLength - _ballLoc.y);
    }

    /// <summary>
    /// Rows 26 to 28 always shoot, from 3, 2 or 1 rows out.
    /// </summary>
    private void Action_Shooting()
    {
        Shoot(PitchLength - _ballLoc.y);
    }

    //Morale
    private void UpdateTeamMorale(MatchSquad team, MoraleEvent evt)
    {
    }

    private void UpdateIndividualMorale(Player player, MoraleEvent evt)
    {
    }
}
