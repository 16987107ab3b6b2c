/*
 * Holds one side's lineup, reserves, staff and tactical settings for a match, and turns them into
 * ratings. Slot i of _activePlayers is tied to formation position i through FormationManager, so
 * UpdateActivePlayers and every rating method read positions the same way. The defensive,
 * possession and attack ratings are weighted averages over slots 1 to 10, and they return 0 until
 * _initialised is set. GetStaffMod caches its result in _staffMod on first use. The substitution
 * helpers pick a reserve by location rating and swap it into an active slot, moving the outgoing
 * player into _reserves.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Data container class for team data used within a match. Coordinates and players etc
/// </summary>
public class MatchSquad
{
    /// <summary>
    /// Fixed at 11 slots, where a null slot is an empty position; every rating loop starts at index
    /// 1, so slot 0 never counts toward defence, possession or attack.
    /// </summary>
    public Player[] _activePlayers = new Player[11];
    public List<Player> _reserves = new List<Player>();
    public Staff _manager;
    public Staff _assManager;
    public Staff _coach;
    public FormationID _formation = FormationID._442;
    public PlayStyle _playStyle = PlayStyle.Balanced;
    public DefensiveTactic _defenseTactic = DefensiveTactic.Zonal;
    public Mentality _mentality = Mentality.Balanced;
    public bool _initialised = false;
    /// <summary>
    /// Zero means not yet calculated; GetStaffMod stores its unclamped result here.
    /// </summary>
    float _staffMod = 0;

    float _attackRating = 0f;
    float _possessionRating = 0f;
    float _defenseRating = 0f;

    public int _injuries = 0;

    public MatchStats _stats = new MatchStats();

    /// <summary>
    /// Update player active positions on the pitch
    /// </summary>
    public void UpdateActivePlayers()
    {
        for(int i = 0; i < _activePlayers.Length; ++i)
        {
            if(_activePlayers[i] != null)
            {
                // Null slots are skipped, and the slot index alone picks the position origin from
                // the current formation.
                _activePlayers[i].SetActivePosition(i, FormationManager.GetPositionOrigin(this._formation, i));
            }
        }
    }

    /// <summary>
    /// Just work out the players abilities for AI decisions 
    /// </summary>
    public void UpdateRatings()
    {
        // Attack uses GetOffenseRating, which mixes in finishing, and all three calls pass false,
        // so neither in-match modifiers nor the tactic or mentality offsets apply.
        _attackRating = GetOffenseRating(false, false);
        _possessionRating = GetMidRating(false, false);
        _defenseRating = GetDefensiveRating(false, false);
    }

    public float GetStaffMod()
    {
        // Once a non-zero value is stored it is reused, so lineup or staff changes after the first
        // call do not alter it.
        if (_staffMod == 0)
        {
            //work out the updated staff mod if one has not been calculated yet
            float staffRating = 0;
            float avgSquadRating = 0;

            float styleMod = 0;

            for (int i = 0; i < 11; ++i)
            {
                if (_activePlayers[i] != null)
                    avgSquadRating += _activePlayers[i].Overall;
            }

            // Always divides by 11, so empty slots count as zero and pull the average down.
            avgSquadRating /= 11;

            // With any of the three staff missing, staffRating and styleMod stay 0 and the result
            // becomes 1 minus a hundredth of the squad average, which the clamp pulls to 0.94 for
            // any average of 6 or more.
            if (_manager != null && _assManager != null && _coach != null)
            {
                //If the force managers is active in the options then there should be no penalty for the manager not liking your play style. 
                //This stops the bug where the estimated rating mods false wildly.
                if (DataManager.Instance.CurrentUser.ForceManagerToMatchYourPlayStyle == (int)ForceManagerOrCoachOption.No)
                {
                    staffRating = (_manager.Rating * 5.0f + _assManager.Rating * 3.0f + _coach.Rating * 2.0f) / 10.0f;
                }
                else
                {
                    staffRating = (_manager.Rating * 0.95f * 5.0f + _assManager.Rating * 3.0f + _coach.Rating * 2.0f) / 10.0f;
                }

                //add up play style bonuses
                if (_assManager.PreferredPlaystyle == _manager.PreferredPlaystyle)
                {
                    styleMod += 0.25f;
                }
                else
                {
                    styleMod -= 0.25f;
                }

                if (_coach.PreferredPlaystyle == _manager.PreferredPlaystyle)
                {
                    styleMod += 0.25f;
                }
                else
                {
                    styleMod -= 0.25f;
                }

                // Each active player adds or removes 0.225 depending on whether their play style
                // matches the manager's, so a full eleven can move styleMod by up to 2.475.
                for (int i = 0; i < 11; ++i)
                {
                    if (_activePlayers[i] != null)
                    {
                        if (_activePlayers[i].PreferredPlaystyle == _manager.PreferredPlaystyle)
                        {
                            styleMod += 0.225f;
                        }
                        else
                        {
                            styleMod -= 0.225f;
                        }
                    }
                }
            }

            // Example: a manager at 70, an assistant at 60 and a coach at 50 with the option set
            // to No give 63; a squad average of 60, both staff matching and 8 of 11 players
            // matching give styleMod 0.5 + 1.125, so the result is (3 + 1.625) * 0.01 + 1 =
            // 1.04625.
            _staffMod = staffRating - avgSquadRating;
            _staffMod += styleMod;
            _staffMod *= 0.01f;
            _staffMod += 1f;
        }

        // Only the returned value is clamped to 0.94..1.06; _staffMod keeps the raw figure.
        return Mathf.Clamp(_staffMod, 0.94f, 1.06f);
    }

    public int GetFitnessRating()
    {
        float fitness = 0;

        for (int i = 0; i < _activePlayers.Length; ++i)
        {
            if (_activePlayers[i] != null)
                fitness += _activePlayers[i].Fitness;
        }

        // Divides by the array length, so an empty slot counts as zero fitness: ten players at 90
        // give 81.
        return (int)(fitness / _activePlayers.Length);
    }

    /// <summary>
    /// Get the defensive rating of the squad
    /// </summary>
    /// <param name="withMods">If true, gets the rating with in match modifiers ie fatigue</param>
    /// <returns></returns>
    public float GetDefensiveRating(bool withMods, bool useDefTactic = true)
    {
        // All three positional ratings return 0 before the squad is marked initialised.
        if (!_initialised)
            return 0;

        float maxRating = 0;
        float defenseRating = 0;

        float weighting = 0;

        for (int i = 1; i < 11; ++i)
        {
            // An empty slot adds to maxRating but not to defenseRating. Its weight is 2 at depth y
            // 7 or less and falls as 1.135^(y-7) grows, bottoming out at 0.15 once the power
            // reaches its 2.85 cap.
            if (_activePlayers[i] == null)
            {
                //An empty position gets an equivalent defense rating and max position at the cost of encouraging risky passes into the area
                if (useDefTactic)
                    maxRating += 2 - (Mathf.Min(2.85f, Mathf.Pow(1.135f, Mathf.Max(FormationManager.GetPositionOrigin(_formation, i, _defenseTactic).y - 7, 0))) - 1);
                else
                    maxRating += 2 - (Mathf.Min(2.85f, Mathf.Pow(1.135f, Mathf.Max(FormationManager.GetPositionOrigin(_formation, i).y - 7, 0))) - 1);
            }
            else
            {
                if (useDefTactic)
                    weighting = _activePlayers[i].GetDefensiveWeighting(FormationManager.GetPositionOrigin(_formation, i, _defenseTactic).y);
                else
                    weighting = _activePlayers[i].GetDefensiveWeighting(FormationManager.GetPositionOrigin(_formation, i).y);
                    defenseRating += _activePlayers[i].GetDefense(withMods) * weighting;

                    maxRating += weighting;
            }
        }

        // The weighted average of player defence is scaled by (maxRating + 20) / 30.0603, so the
        // total weight also raises or lowers the result.
        return (defenseRating / maxRating) * ((maxRating + 20) / 30.0603f);
    }

    public float GetMidRating(bool withMods, bool useMentality = true)
    {
        if (!_initialised)
            return 0;

        float maxRating = 0;
        float possessionRating = 0;

        float weighting = 0;

        for (int i = 1; i < 11; ++i)
        {
            // The empty-slot weight is 3 at y 14 and falls with 1.28 raised to the distance from
            // 14, down to 0.2 when the power hits its 3.8 cap.
            if (_activePlayers[i] == null)
            {
                //An empty position gets an equivalent possession rating and max rating
                if (useMentality)
                    maxRating += 3 - (Mathf.Min(3.8f, Mathf.Pow(1.28f, Mathf.Max(Mathf.Abs(14 - FormationManager.GetPositionOrigin(_formation, i, _mentality).y), 0))) - 1);
                else
                    maxRating += 3 - (Mathf.Min(3.8f, Mathf.Pow(1.28f, Mathf.Max(Mathf.Abs(14 - FormationManager.GetPositionOrigin(_formation, i).y), 0))) - 1);
            }
            else
            {
                if (useMentality)
                    weighting = _activePlayers[i].GetPossessionWeighting(FormationManager.GetPositionOrigin(_formation, i, _mentality).y);
                else
                    weighting = _activePlayers[i].GetPossessionWeighting(FormationManager.GetPositionOrigin(_formation, i).y);

                possessionRating += _activePlayers[i].GetPossession(withMods) * weighting;

                maxRating += weighting;
            }
        }

        return (possessionRating / maxRating) * ((maxRating + 20) / 31.70238f);
    }

    public float GetAttackRating(bool withMods, bool useMentality = true)
    {
        if (!_initialised)
            return 0;

        float maxRating = 0;
        float attackRating = 0;

        float weighting = 0;

        for (int i = 1; i < 11; ++i)
        {
            // The exponent 28 - (y + 7) equals 21 - y, so the empty-slot weight is 2 at y 21 or
            // beyond and drops to 0.25 at the 2.75 cap further back.
            if (_activePlayers[i] == null)
            {
                //An empty position gets an equivalent attack rating and max rating at the cost of encouraging positions further forward
                if (useMentality)
                    maxRating += 2 - (Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (FormationManager.GetPositionOrigin(_formation, i, _mentality).y + 7), 0))) - 1);
                else
                    maxRating += 2 - (Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (FormationManager.GetPositionOrigin(_formation, i).y + 7), 0))) - 1);
            }
            else
            {
                if (useMentality)
                    weighting = _activePlayers[i].GetAttackWeighting(FormationManager.GetPositionOrigin(_formation, i, _mentality).y);
                else
                    weighting = _activePlayers[i].GetAttackWeighting(FormationManager.GetPositionOrigin(_formation, i).y);

                attackRating += (_activePlayers[i].GetAttacking(withMods)) * weighting;

                maxRating += weighting;
            }
        }

        return (attackRating / maxRating) * ((maxRating + 20) / 27.453041f);
    }

    public float GetOffenseRating(bool withMods, bool useMentality)
    {
        if (!_initialised)
            return 0;

        float maxRating = 0;
        float attackRating = 0;

        float weighting = 0;

        for (int i = 1; i < 11; ++i)
        {
            if (_activePlayers[i] == null)
            {
                //An empty position gets an equivalent attack rating and max rating at the cost of encouraging positions further forward
                if (useMentality)
                    maxRating += 2 - (Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (FormationManager.GetPositionOrigin(_formation, i, _mentality).y + 7), 0))) - 1);
                else
                    maxRating += 2 - (Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (FormationManager.GetPositionOrigin(_formation, i).y + 7), 0))) - 1);
            }
            else
            {
                if (useMentality)
                    weighting = _activePlayers[i].GetAttackWeighting(FormationManager.GetPositionOrigin(_formation, i, _mentality).y);
                else
                    weighting = _activePlayers[i].GetAttackWeighting(FormationManager.GetPositionOrigin(_formation, i).y);

                // Unlike GetAttackRating, each player's contribution is the mean of attacking and
                // finishing, with the same weights and scale divisor.
                attackRating += (_activePlayers[i].GetAttacking(withMods) + _activePlayers[i].GetFinishing(withMods)) * 0.5f * weighting;

                maxRating += weighting;
            }
        }

        return (attackRating / maxRating) * ((maxRating + 20) / 27.453041f);
    }

    public bool IsSubAvailable(PlayingPosition pos)
    {
        // True when at least one non-null reserve lists exactly this position.
        if (_reserves.FirstOrDefault(p => p != null && p.Position == pos) != null)
            return true;

        return false;
    }

    public Player GetBestSub(PitchCoord pos)
    {
        // Starts at 0 and needs a strictly higher rating, so reserves rated 0 or below are never
        // chosen and ties keep the earlier reserve; null is returned when none qualify.
        float bestRating = 0;
        float rating = 0;
        Player bestSub = null;

        if(_reserves == null)
        {
            Debug.LogError("Null Reserves");
            return null;
        }

        for (int i = 0; i < _reserves.Count;i ++)
        {
            if(_reserves[i] == null)
            {
                Debug.Log("Null entry in reserves");
                continue;
            }

            // A missing stats record is replaced with a new one so the _endTime check below can
            // run.
            if(_reserves[i]._lastMatchStats == null)
            {
                Debug.LogError("Reserve has null last match stats");
                _reserves[i]._lastMatchStats = new PlayerMatchStats();
            }

            if (_reserves[i]._lastMatchStats._endTime >= 0)
            {
                //get rid of injured reserves
                continue;
            }

            rating = _reserves[i].GetRatingForLocation(pos, true);

            if (rating > bestRating)
            {
                bestRating = rating;
                bestSub = _reserves[i];
            }
        }

        return bestSub;
    }

    public void SubstitutePlayer(int index, Player sub)
    {
        // Does nothing unless sub is already in _reserves.
        if (!_reserves.Contains(sub))
            return;

        // The outgoing player, even a null slot, is appended before sub is removed, so the reserve
        // count is unchanged.
        this._reserves.Add(_activePlayers[index]);

        _activePlayers[index] = sub;

        this._reserves.Remove(sub);
    }
}
