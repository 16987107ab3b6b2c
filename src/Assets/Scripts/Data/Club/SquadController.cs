/*
 * Keeps one club's roster in _allPlayers and moves players in and out of it through Hire,
 * ReleasePlayer and the loan methods, which also call into other clubs' SquadControllers so each
 * player sits in exactly one club's list while _loanedOut remembers players lent away. Initialise
 * must run first, because it sets _parentClub, which many methods read for ratings, staff and
 * finances. AutoSelectSquad fills the shared _matchSquad. StoreMatchLineup snapshots that squad,
 * and PostMatchUpdate later uses the snapshot to apply stats and yellow-card bans.
 * UpdateSquadStatuses and TransferWindowUpdate both sort players into FirstString, Reserves,
 * Surplus and Prospects from the manager's formation. The contract, release and transfer-listing
 * decisions then act on those statuses.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;

public class SquadController
{

	/// <summary>
	/// One MatchSquad object is reused for every match. AutoSelectSquad overwrites its active slots
	/// and reserves in place and sets _initialised, which GetActiveSquadRating checks before it
	/// reads any rating.
	/// </summary>
	MatchSquad _matchSquad = new MatchSquad(); 

	/// <summary>
	/// Assigned by AutoSelectSquad to the same list object that holds the available players left
	/// over after the eleven and the bench are picked.
	/// </summary>
	List<Player> _backupPlayers = new List<Player>();
	/// <summary>
	/// Players registered here, including players borrowed on loan. A player this club lends out is
	/// removed from this list and kept in _loanedOut until RetrieveLoans adds him back. Initialise
	/// replaces the whole list.
	/// </summary>
	List<Player> _allPlayers = new List<Player>();
	Club _parentClub;

	static public int overrated = 0;


	/// <summary>
	/// Players owned by this club but playing elsewhere. LoanOutPlayer and ReregisterLoan append to
	/// it, RetrieveLoans empties it, and the contract methods still walk it so these players are
	/// not forgotten while away.
	/// </summary>
	List<Player> _loanedOut = new List<Player>();

	/// <summary>
	/// Snapshot taken by StoreMatchLineup, so that PostMatchUpdate and the WasPlayer queries still
	/// see the match's lineup after _matchSquad has been reselected.
	/// </summary>
	List<Player> _lastStartingEleven = new List<Player>();
    List<Player> _lastStartingSubs = new List<Player>();

    /// <summary>
    /// At most one outstanding transfer search. SetActiveSearch never replaces an existing one,
    /// TransferWindowUpdate returns before creating a new one while this is set, and only
    /// ClearActiveSearch resets it to null.
    /// </summary>
    PlayerSearchRequest _activeSearch = null;

	public SquadController()
    {
    }

    /// <summary>
    /// Returns the snapshot list itself, so a caller that changes it changes what PostMatchUpdate
    /// will process.
    /// </summary>
    public List<Player> GetLastStartingEleven()
    {
        return _lastStartingEleven;
    }

    public List<Player> GetLastStartingSubs()
    {
        return _lastStartingSubs;
    }

    /// <summary>
    /// Must run after AutoSelectSquad and before the match is played. Per-match stats are wiped
    /// here so that the match records only its own events, and PostMatchUpdate later reads the same
    /// lists.
    /// </summary>
    public void StoreMatchLineup()
    {
        // ToList builds a new list, so later writes to _activePlayers do not alter the snapshot.
        // The subs list is instead cleared and refilled in place.
        _lastStartingEleven = _matchSquad._activePlayers.ToList<Player>();
        _lastStartingSubs.Clear();
        _lastStartingSubs.AddRange(_matchSquad._reserves);

        for (int i = 0; i < _lastStartingEleven.Count; i++)
        {
            _lastStartingEleven[i].ClearLastMatchStats();
            // Starters are stamped with a start time of zero, which passes the "start time zero or
            // more" test in PostMatchUpdate. Subs keep whatever start time ClearLastMatchStats
            // leaves, so only subs whose start time becomes zero or more are credited.
            _lastStartingEleven[i]._lastMatchStats._startTime = 0;
        }

        for (int i = 0; i < _lastStartingSubs.Count; i++)
        {
            _lastStartingSubs[i].ClearLastMatchStats();
        }
    }

    /// <summary>
    /// The first loop covers the whole roster, so a suspended player who was not selected still
    /// serves one match of his ban. New bans are issued only after that loop, so a ban given for
    /// this match is not shortened by this same match.
    /// </summary>
    public void PostMatchUpdate()
    {
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            _allPlayers[i].UpdateAvailabilityStat();

            if (_allPlayers[i].IsSuspended())
            {
                _allPlayers[i].DecrementSuspension();
            }
        }

        for (int i = 0; i < _lastStartingEleven.Count; i++)
        {
            if (_lastStartingEleven[i] != null)
            {
                // A negative start time marks a listed player who never took part, so his season
                // stats and card count are left alone.
                if (_lastStartingEleven[i]._lastMatchStats._startTime >= 0)
                {
                    // Season totals are updated first, so the yellow-card checks below see a total
                    // that includes this match.
                    _lastStartingEleven[i].UpdateSeasonStats();

                    if (_lastStartingEleven[i]._lastMatchStats._yellowCards > 0)
                    {
                        // A ban is issued only when the season total equals exactly 5, 10 or 15,
                        // giving a ban of one, two or three matches. The last argument repeats the
                        // threshold. For example, a player on 4 yellows who is booked once reaches
                        // 5 and is banned for one match.
                        if (_lastStartingEleven[i].GetSeasonStats()._yellowCards == 5)
                        {
                            _lastStartingEleven[i].SuspendPlayer(1, false, 5);
                        }
                        else if (_lastStartingEleven[i].GetSeasonStats()._yellowCards == 10)
                        {
                            _lastStartingEleven[i].SuspendPlayer(2, false, 10);
                        }
                        else if (_lastStartingEleven[i].GetSeasonStats()._yellowCards == 15)
                        {
                            _lastStartingEleven[i].SuspendPlayer(3, false, 15);
                        }
                    }

                    // Per-match stats are cleared once they have been merged, so a second call
                    // does not add them twice to the season totals.
                    _lastStartingEleven[i].ClearLastMatchStats();
                }
            }
        }

        // The bench gets the same stat merge and yellow-card thresholds as the starters.
        for (int i = 0; i < _lastStartingSubs.Count; i++)
        {
            if (_lastStartingSubs[i] != null)
            {
                if (_lastStartingSubs[i]._lastMatchStats._startTime >= 0)
                {
                    _lastStartingSubs[i].UpdateSeasonStats();

                    if (_lastStartingSubs[i]._lastMatchStats._yellowCards > 0)
                    {
                        if (_lastStartingSubs[i].GetSeasonStats()._yellowCards == 5)
                        {
                            _lastStartingSubs[i].SuspendPlayer(1, false, 5);
                        }
                        else if (_lastStartingSubs[i].GetSeasonStats()._yellowCards == 10)
                        {
                            _lastStartingSubs[i].SuspendPlayer(2, false, 10);
                        }
                        else if (_lastStartingSubs[i].GetSeasonStats()._yellowCards == 15)
                        {
                            _lastStartingSubs[i].SuspendPlayer(3, false, 15);
                        }
                    }

                    _lastStartingSubs[i].ClearLastMatchStats();
                }
            }
        }
    }

    /// <summary>
    /// Sums fitness as a float and truncates the mean. For example, fitness values of 80, 85 and 91
    /// give 256 / 3 = 85.33, returned as 85.
    /// </summary>
    public int GetAverageSquadFitness()
    {
        float rating = 0;

        for (int i = 0; i < _allPlayers.Count; i++)
        {
            rating += _allPlayers[i].Fitness;
        }

        return (int)(rating / _allPlayers.Count);
    }

    /// <summary>
    /// Injured players are skipped, so their fitness stays unchanged while everyone else is set to
    /// 100.
    /// </summary>
    public void BoostSquadFitness()
    {
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (!_allPlayers[i].IsInjured())
            {
                _allPlayers[i].Fitness = 100;
            }
        }
    }

    /// <summary>
    /// Every player, injured or not, gets +20 through AdjustMorale. Any clamping is left to Player.
    /// </summary>
    public void BoostSquadMorale()
    {
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            _allPlayers[i].AdjustMorale(20);
        }
    }

    /// <summary>
    /// Sets morale directly to 100, unlike BoostSquadMorale, and skips null entries.
    /// </summary>
    public void MaxSquadMorale()
    {
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (_allPlayers[i] != null)
            {
                _allPlayers[i].Morale = 100;
            }
        }
    }

    /// <summary>
    /// Replaces the whole roster with a random draw from players whose ClubID is 159 and whose
    /// Overall lies in [min, max]. The integer Random.Range excludes its upper bound, so the draw
    /// takes 1–2 keepers, 6–7 defenders, 7–8 midfielders and 4–5 forwards, each count capped by how
    /// many candidates exist. Wages are then set from the club's average wage.
    /// </summary>
    public void RandomizeRoster(int min, int max)
    {
        // Walks backwards because ReleasePlayer removes the player from _allPlayers. No severance
        // is paid.
        for (int i = _allPlayers.Count - 1; i >= 0; i--)
        {
            ReleasePlayer(_allPlayers[i], false);
        }

        List<Player> listedPlayers = new List<Player>();
        List<Player> availablePlayers = DataManager.Instance.Players.FindAll(p => p.ClubID == 159 && p.Overall >= min && p.Overall <= max);
        int index = 0;

        float avg = 0;
        
        List<Player> choices = availablePlayers.FindAll(p => p.GetRole() == PlayerRole.GoalKeeper);
        // Yields 1 or 2, because the integer overload excludes its maximum.
        int numberOfPlayers = UnityEngine.Random.Range(1, 3);
        if (numberOfPlayers > choices.Count)
            numberOfPlayers = choices.Count;

        for (int i = 0; i < numberOfPlayers; i++)
        {
            // Picks a random remaining candidate and removes it from choices, so no player is
            // drawn twice for the same role.
            index = UnityEngine.Random.Range(0, choices.Count);
            listedPlayers.Add(choices[index]);
            avg += choices[index].Overall;
            choices.RemoveAt(index);
        }

        choices = availablePlayers.FindAll(p => p.GetRole() == PlayerRole.Defender);
        index = 0;
        numberOfPlayers = UnityEngine.Random.Range(6, 8);
        if (numberOfPlayers > choices.Count)
            numberOfPlayers = choices.Count;

        for (int i = 0; i < numberOfPlayers; i++)
        {
            index = UnityEngine.Random.Range(0, choices.Count);
            listedPlayers.Add(choices[index]);
            avg += choices[index].Overall;
            choices.RemoveAt(index);
        }

        choices = availablePlayers.FindAll(p => p.GetRole() == PlayerRole.Midfielder);
        index = 0;
        numberOfPlayers = UnityEngine.Random.Range(7, 9);
        if (numberOfPlayers > choices.Count)
            numberOfPlayers = choices.Count;

        for (int i = 0; i < numberOfPlayers; i++)
        {
            index = UnityEngine.Random.Range(0, choices.Count);
            listedPlayers.Add(choices[index]);
            avg += choices[index].Overall;
            choices.RemoveAt(index);
        }

        choices = availablePlayers.FindAll(p => p.GetRole() == PlayerRole.Forward);
        index = 0;
        numberOfPlayers = UnityEngine.Random.Range(4, 6);
        if (numberOfPlayers > choices.Count)
            numberOfPlayers = choices.Count;

        for (int i = 0; i < numberOfPlayers; i++)
        {
            index = UnityEngine.Random.Range(0, choices.Count);
            listedPlayers.Add(choices[index]);
            avg += choices[index].Overall;
            choices.RemoveAt(index);
        }

        // The threshold becomes the mean Overall plus 3. For example, a drawn mean of 70 gives a
        // threshold of 73, and only players above 73 get the steeper wage formula.
        avg /= listedPlayers.Count;
        avg += 3;

        for (int i = 0; i < listedPlayers.Count; i++)
        {
            if (listedPlayers[i].Overall > avg)
            {
                // Players above the threshold get a premium. For example, with an average wage of
                // 1000, Overall 78 and a threshold of 73, the wage is 1000 × ~1.26 × clamp(1 + 5 ×
                // ~0.105, 0.1, 3) ≈ 1000 × 1.26 × 1.525 ≈ 1921.
                Hire(listedPlayers[i], (int)(_parentClub._financeController.GetAverageWage() * UnityEngine.Random.Range(1.24f, 1.28f) * Mathf.Clamp(1 + (listedPlayers[i].Overall - avg) * UnityEngine.Random.Range(0.1f, 0.11f), 0.1f, 3)), 0);
            }
            else
            {
                // Players at or below the threshold earn around the average wage, scaled down. For
                // example, Overall 68 against a threshold of 73 gives 1000 × ~1.0 × clamp(1 − 5 ×
                // ~0.0475, 0.1, 1.9) ≈ 762. Fee 0 and the default contract term are used.
                Hire(listedPlayers[i], (int)(_parentClub._financeController.GetAverageWage() * UnityEngine.Random.Range(0.98f, 1.02f) * Mathf.Clamp(1 + (listedPlayers[i].Overall - avg) * UnityEngine.Random.Range(.045f, .05f), 0.1f, 1.9f)), 0);
            }
        }
    }

    /// <summary>
    /// FindAll returns a new list, so removing entries from it does not affect the roster.
    /// </summary>
    public List<Player> GetInjuredPlayers()
    {
        return _allPlayers.FindAll(p => p.IsInjured());
    }

    /// <summary>
    /// Uses reference equality against the stored snapshot, not against the current _matchSquad.
    /// </summary>
    public bool WasPlayerInLastStartingEleven(Player player)
    {
        for(int i = 0; i < _lastStartingEleven.Count; i++)
        {
            if (player == _lastStartingEleven[i])
                return true;
        }

        return false;
    }

    public bool WasPlayerOnLastSubsBench(Player player)
    {
        for (int i = 0; i < _lastStartingSubs.Count; i++)
        {
            if (player == _lastStartingSubs[i])
                return true;
        }

        return false;
    }

    /// <summary>
    /// Adopts every player in DataManager whose ClubID matches this club, binds him to the club and
    /// sets up his contract. _parentClub is assigned here first because the filter and most later
    /// methods read it.
    /// </summary>
    public void Initialise(Club parentClub)
    {
        _parentClub = parentClub;
        _allPlayers = DataManager.Instance.Players.FindAll(p => p.ClubID == _parentClub.ClubID);

        for (int i = 0; i < _allPlayers.Count; i++)
        {
            _allPlayers[i].SetClub(_parentClub);
            _allPlayers[i].InitialiseContract();
        }
    }

    /// <summary>
    /// For each player here on loan, looks up the owning club by LastClubID and has that club's
    /// controller add him to its _loanedOut and loanee wage. ReregisterLoan appends without
    /// checking for an existing entry.
    /// </summary>
    public void ReregisterLoans()
    {
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (_allPlayers[i].IsOnLoan())
            {
                Club parentClub = DataManager.Instance.Clubs.Find(p => p.ClubID == _allPlayers[i].LastClubID);
                parentClub._squadController.ReregisterLoan(_allPlayers[i]);
            }
        }
    }

    public int GetPlayerCount()
    {
        return _allPlayers.Count;
    }

    /// <summary>
    /// Only accepts a request when none is active. A later request is silently ignored until
    /// ClearActiveSearch runs.
    /// </summary>
    public void SetActiveSearch(PlayerSearchRequest request)
    {
        if (_activeSearch == null)
        {
            _activeSearch = request;
        }
    }

    /// <summary>
    /// Truncates the mean age. For example, ages 20, 25 and 26 give 71 / 3 = 23.67, returned as 23.
    /// </summary>
    public int GetSquadAvarageAge()
    {
        float totalAge = 0;
        float numberOfPlayers = 0;

        for (int i = 0; i < _allPlayers.Count; i++)
        {
            totalAge += _allPlayers[i].GetAge();
            numberOfPlayers++;
        }

        return (int)(totalAge / numberOfPlayers);
    }

    /// <summary>
    /// Averages the Overall of the best 15 players, or of all players when there are fewer. For
    /// example, a 20-player squad whose top 15 sum to 1110 rates 74.
    /// </summary>
    public int GetClubRating()
    {
        float rating = 0;

        // OrderByDescending builds a sorted copy, so _allPlayers keeps its order.
        List<Player> topPlayers = _allPlayers.OrderByDescending(p => p.Overall).ToList();
        int numberOfPlayersToConsider = 15;
        if (topPlayers.Count < numberOfPlayersToConsider)
            numberOfPlayersToConsider = topPlayers.Count;

        for (int i = 0; i < numberOfPlayersToConsider; i++)
        {
            rating += topPlayers[i].Overall;
        }

        rating /= numberOfPlayersToConsider;

        return (int)rating;
    }

    /// <summary>
    /// Picks a squad first if none has been selected, then rounds the mean of the defensive,
    /// midfield and attacking ratings after scaling by the staff modifier. For example, ratings of
    /// 70, 75 and 80 with a modifier of 1.04 give round(75 × 1.04) = 78.
    /// </summary>
    public int GetActiveSquadRating()
    {
        if (_matchSquad._initialised == false)
        {
            AutoSelectSquad();
        }

        float rating = 0;

        rating += _matchSquad.GetDefensiveRating(true, true);
        rating += _matchSquad.GetMidRating(true, true);
        rating += _matchSquad.GetOffenseRating(true, true);

        return Mathf.RoundToInt((rating / 3f) * _matchSquad.GetStaffMod());
    }

	/// <summary>
	/// Shortcut that also resets formation, play style, tactic and mentality to the manager's
	/// preferences.
	/// </summary>
	public void AutoSelectSquad()
	{
		AutoSelectSquad ( 3, true );
	}

	/// <summary>
	/// Builds the matchday squad in a fixed order: top up the pool to 18 fit players, pick the
	/// keeper, fill the ten outfield slots of _formation greedily, then choose up to seven subs by
	/// role and by Overall. With resetPrefs, the formation and tactics are copied from the manager.
	/// The method ends by marking the squad as initialised.
	/// </summary>
	public void AutoSelectSquad (int method, bool resetPrefs)
    {
        // A player is available only with no _injury object and no active suspension.
        List<Player> availablePlayers = _allPlayers.FindAll(p => p._injury == null && !p.IsSuspended());
        List<Player> currentSquad = new List<Player>();

        // Eighteen covers eleven starters plus seven subs. For example, 15 available players give
        // promosNeeded = 3.
        if (availablePlayers.Count < 18)
        {
            int promosNeeded = 18 - availablePlayers.Count;
            // For the user's club, academy players from YouthManager are signed first on one-year
            // terms at their wage estimate. Each non-null slot is hired until promosNeeded reaches
            // zero.
            if ( _parentClub == GameManager.Instance.GetMyClub())
            {
                for (int i = 0; i < YouthManager._youthPlayers.Length; i++)
                {
                    if (promosNeeded > 0 && YouthManager._youthPlayers[i] != null)
                    {
                        Hire(YouthManager._youthPlayers[i], YouthManager._youthPlayers[i].GetWageEstimateForClub(GameManager.Instance.GetMyClub()) ,0, 1);
                        promosNeeded--;
                    }
                }
            }

            // Any shortfall left over is filled with newly generated players of random role,
            // through PromoteYouthPlayer.
            for (;promosNeeded > 0; promosNeeded--)
            {
                PromoteYouthPlayer(PlayerRole.None);
            }

            // Hires add to _allPlayers but not to the earlier snapshot, so the pool is queried
            // again.
            availablePlayers = _allPlayers.FindAll(p => p._injury == null && !p.IsSuspended());
        }

        for (int i = 0; i < availablePlayers.Count; i++)
        {
            // Every candidate is linked to this squad and has its match modifiers refreshed before
            // any rating below is read.
            availablePlayers[i]._squadRef = _matchSquad;
            availablePlayers[i].UpdateMatchModifiers();
        }

        // The injury count here uses IsInjured, and is then adjusted. For example, 22 players with
        // 2 injured keep 20 fit, so the count stays 2 and is raised to the floor of 4. With 20
        // players and 3 injured, only 17 are fit, so the count becomes 6.
        _matchSquad._injuries = _allPlayers.FindAll(p => p.IsInjured()).Count;
        if (_allPlayers.Count - _matchSquad._injuries < 18)
        {
            _matchSquad._injuries = 6;
        }
        if (_matchSquad._injuries < 4)
        {
            _matchSquad._injuries = 4;
        }

        //GK
        List<Player> role = availablePlayers.FindAll(p => p.Position == PlayingPosition.GK);
        // With no natural keeper, a generated goalkeeper is hired. He joins _allPlayers but not
        // availablePlayers, so this call falls back to the best goalkeeping score among the
        // outfielders, and the new keeper is eligible from the next selection onwards.
        if (role.Count == 0)
        {
            PromoteYouthPlayer(PlayerRole.GoalKeeper);
            role = availablePlayers;
        }

        // Compares goalkeeping through ToBigInt. On a tie, First returns whoever comes first in
        // list order.
        int max = role.Max(p => p.GetGoalkeeping().ToBigInt());
        Player cur = role.First(p => p.GetGoalkeeping().ToBigInt() == max);
        cur._squadRef = _matchSquad;

        // The keeper always takes slot 0 with the origin of slot 0 in the 343 layout, whatever
        // _formation is set to.
        cur.SetActivePosition(0, FormationManager.GetPositionOrigin(FormationID._343, 0));

        _matchSquad._activePlayers[0] = cur;
        availablePlayers.Remove(cur);
        currentSquad.Add(cur);

        // Reserves are rebuilt from scratch on every call. Slots 1–10 of _activePlayers are
        // overwritten by the loop below, so neither keeps stale entries.
        _matchSquad._reserves.Clear();


        // Staff are fetched on every call. With resetPrefs, a manager must be present, because his
        // preferred formation, play style, tactic and mentality are read.
        _matchSquad._manager = _parentClub._staffController.GetStaffMember(StaffType.Manager);
        _matchSquad._assManager = _parentClub._staffController.GetStaffMember(StaffType.AssistantManager);
        _matchSquad._coach = _parentClub._staffController.GetStaffMember(StaffType.Coach);

        if (resetPrefs)
            _matchSquad._formation = _matchSquad._manager.PreferredFormation;

        // Slots are filled in order. Only the keeper has been removed from availablePlayers so
        // far, so the top-rated player for a slot may already sit in an earlier slot, and that
        // case is resolved below.
        for (int i = 1; i < 11; i++)
        {
            PitchCoord pos = FormationManager.GetPositionOrigin(_matchSquad._formation, i);

            max = availablePlayers.Max(p => p.GetSelectionRating(pos));
            cur = availablePlayers.FirstOrDefault(p => p.GetSelectionRating(pos) == max);
            if(cur == null)
            {
                Debug.Log("No valid player");
            }
            // The best candidate already holds an earlier slot, so two options are compared.
            // Option A keeps him there and puts the best unplaced player here (newMax plus his old
            // rating). Option B moves him here and puts the best unplaced player in his old slot
            // (origMax plus max). For example, with him at 80 old and 82 here, and the best
            // unplaced at 75 old and 70 here, A = 150 and B = 157, so he moves. A tie also moves
            // him.
            if (currentSquad.Contains(cur))
            {

                PitchCoord originalPos = cur.GetLastActivePosition();
                // Both queries need at least one available player not yet in currentSquad.
                float origMax = availablePlayers.Where(p => !currentSquad.Contains(p)).Max(p => p.GetSelectionRating(originalPos));
                float newMax = availablePlayers.Where(p => !currentSquad.Contains(p)).Max(p => p.GetSelectionRating(pos));

                if (newMax + cur.GetSelectionRating(originalPos) > origMax + max)
                {
                    // Option A: this slot goes to the best unplaced player, and the moved-from
                    // player stays where he was.
                    cur = availablePlayers.First(p => !currentSquad.Contains(p) && p.GetSelectionRating(pos) == newMax);
                }
                else
                {
                    // Option B: the best unplaced player for the vacated position takes the old
                    // index and position, and cur is placed in the current slot below.
                    Player post = availablePlayers.First(p => p.GetSelectionRating(originalPos) == origMax && !currentSquad.Contains(p));

                    _matchSquad._activePlayers[cur.GetLastActiveIndex()] = post;
                    currentSquad.Add(post);

                    post._squadRef = _matchSquad;
                    post.SetActivePosition(cur.GetLastActiveIndex(), originalPos);
                }
            }



            _matchSquad._activePlayers[i] = cur;
            // The Contains check keeps a player who moved between slots from being counted twice.
            if (!currentSquad.Contains(cur))
            {
                currentSquad.Add(cur);
            }

            cur._squadRef = _matchSquad;
            cur.SetActivePosition(i, pos);
        }


        // Removes the starting eleven from the pool, so subs can only come from unselected
        // players. A null entry is logged but not removed.
        for (int i = 0; i < currentSquad.Count; i++)
        {
            if (currentSquad[i] == null)
                Debug.LogError("Null Player");
            if (availablePlayers.Contains(currentSquad[i]))
            {
                availablePlayers.Remove(currentSquad[i]);
            }
        }

        //GK sub
        if (availablePlayers.Count > 0)
        {
            max = availablePlayers.Max(p => p.GetGoalkeeping().ToBigInt());
            cur = availablePlayers.First(p => p.GetGoalkeeping().ToBigInt() == max);

            _matchSquad._reserves.Add(cur);
            currentSquad.Add(cur);
            availablePlayers.Remove(cur);
            cur._squadRef = _matchSquad;
        }

        // Two defender subs are picked by defense score. The second block repeats the first after
        // the first pick has been removed, so it takes the next-best defender.
        role = availablePlayers.FindAll(p => p.GetRole() == PlayerRole.Defender);
        if (role.Count > 0)
        {
            max = role.Max(p => p.GetDefense().ToBigInt());
            cur = role.First(p => p.GetDefense().ToBigInt() == max);

            _matchSquad._reserves.Add(cur);
            currentSquad.Add(cur);

            availablePlayers.Remove(cur);
            cur._squadRef = _matchSquad;
        }

        role = availablePlayers.FindAll(p => p.GetRole() == PlayerRole.Defender);
        if (role.Count > 0)
        {
            max = role.Max(p => p.GetDefense().ToBigInt());
            cur = role.First(p => p.GetDefense().ToBigInt() == max);

            _matchSquad._reserves.Add(cur);
            currentSquad.Add(cur);

            availablePlayers.Remove(cur);
            cur._squadRef = _matchSquad;
        }

        // Two midfield subs are picked by possession score in the same two-step way.
        role = availablePlayers.FindAll(p => p.GetRole() == PlayerRole.Midfielder);
        if (role.Count > 0)
        {
            max = role.Max(p => p.GetPossession().ToBigInt());
            cur = role.First(p => p.GetPossession().ToBigInt() == max);

            _matchSquad._reserves.Add(cur);
            currentSquad.Add(cur);

            availablePlayers.Remove(cur);
            cur._squadRef = _matchSquad;
        }

        role = availablePlayers.FindAll(p => p.GetRole() == PlayerRole.Midfielder);
        if (role.Count > 0)
        {
            max = role.Max(p => p.GetPossession().ToBigInt());
            cur = role.First(p => p.GetPossession().ToBigInt() == max);

            _matchSquad._reserves.Add(cur);
            currentSquad.Add(cur);

            availablePlayers.Remove(cur);
            cur._squadRef = _matchSquad;
        }

        // One forward sub is picked by the sum of attacking and finishing.
        role = availablePlayers.FindAll(p => p.GetRole() == PlayerRole.Forward);
        if (role.Count > 0)
        {
            max = role.Max(p => (p.GetAttacking() + p.GetFinishing()).ToBigInt());
            cur = role.First(p => (p.GetAttacking() + p.GetFinishing()).ToBigInt() == max);

            _matchSquad._reserves.Add(cur);
            currentSquad.Add(cur);

            availablePlayers.Remove(cur);
            cur._squadRef = _matchSquad;
        }

		// Tops the bench up to seven by Overall. When all six role picks succeed, this runs once.
		// With no defenders left, for example, four role picks lead to three fillers. It stops
		// early when the pool runs out.
		for (int i = _matchSquad._reserves.Count; i < 7; i++)
        {
            if (availablePlayers.Count > 0)
            {
                max = availablePlayers.Max(p => p.Overall.ToBigInt());
                cur = availablePlayers.First(p => p.Overall.ToBigInt() == max);

                _matchSquad._reserves.Add(cur);
                currentSquad.Add(cur);

                availablePlayers.Remove(cur);
                cur._squadRef = _matchSquad;
            }
            else
            {
                break;
            }
        }

        // Manager play-style values 1–4 map to Possession, Direct, LongBall and Counter. Any other
        // value leaves _playStyle as it was.
        if (resetPrefs)
        {
            switch (_matchSquad._manager.PreferredPlaystyle)
            {
                case 1:
                    {
                        _matchSquad._playStyle = PlayStyle.Possession;
                        break;
                    }
                case 2:
                    {
                        _matchSquad._playStyle = PlayStyle.Direct;
                        break;
                    }
                case 3:
                    {
                        _matchSquad._playStyle = PlayStyle.LongBall;
                        break;
                    }
                case 4:
                    {
                        _matchSquad._playStyle = PlayStyle.Counter;
                        break;
                    }
                default:
                    break;
            }

            // Tactic and mentality are cast straight from the manager's integers, so their
            // numbering must match the enums.
            _matchSquad._defenseTactic = (DefensiveTactic)_matchSquad._manager.Tactic;
            _matchSquad._mentality = (Mentality)_matchSquad._manager.Mentality;
        }

        _backupPlayers = availablePlayers;

        // A bench of fewer than three is logged, but the squad is still marked as initialised and
        // used.
        if (_matchSquad._reserves.Count < 3)
        {
            Debug.LogError("Lack of subs");
        }

        _matchSquad._initialised = true;
    }

    /// <summary>
    /// Generates and signs one new player. A random roll picks the role when none is given: 0–8 GK
    /// (9%), 9–43 defender (35%), 44–78 midfielder (35%), 79–99 forward (21%).
    /// </summary>
    public void PromoteYouthPlayer(PlayerRole role)
    {
        Player nYouth = DataManager.Instance.GetEmptyPlayer();

        if (role == PlayerRole.None)
        {
            int rval = UnityEngine.Random.Range(0, 100);
            if (rval < 9)
                role = PlayerRole.GoalKeeper;
            else if (rval < 44)
                role = PlayerRole.Defender;
            else if (rval < 79)
                role = PlayerRole.Midfielder;
            else
                role = PlayerRole.Forward;
        }

        // Target rating is the club rating plus −5 to +7, since the integer Range excludes 8. For
        // example, a club rated 70 generates players aimed at 65–77.
        nYouth.GenerateAsNewPlayer(GetClubRating() + UnityEngine.Random.Range(-5, 8), role, false);

        // Signed at his own wage estimate for this club, with no fee and the default term.
        Hire(nYouth, nYouth.GetWageEstimateForClub(_parentClub), 0);
    }

    /// <summary>
    /// Allows three players in on loan at once. For example, one loanee leaves 2. The result goes
    /// negative if more than three are held.
    /// </summary>
    public int GetAvailableLoanCount()
    {
        return 3 - _allPlayers.Count(p => p.IsOnLoan());
    }

    public bool CanLoan()
    {
        if (GetAvailableLoanCount() > 0)
        {
            return true;
        }

        return false;
    }

	public MatchSquad GetMatchDaySquad()
	{
		return _matchSquad;
	}

    public List<Player> GetPlayers()
    {
        return _allPlayers;
    }

    public List<Player> GetBackupPlayers()
    {
        return _backupPlayers;
    }

    /// <summary>
    /// For example, a FinancialHealth of 5 gives a target of 24 players. Higher health means a
    /// smaller target.
    /// </summary>
    public int GetTargetSquadSize()
    {
        return 29 - _parentClub._financeController.FinancialHealth;
    }
    
    public void PrepForTransferWindow()
    {
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            _allPlayers[i].ResetPlayerTransferState();
        }
    }

    /// <summary>
    /// AI-style window pass. It fills two sets of eleven slots (first string and reserves) from the
    /// manager's preferred formation, counts the slots it cannot fill, and sorts leftovers into
    /// Surplus and Prospects. It then transfer-lists enough of them to meet the squad size and wage
    /// targets, and unlists the rest. Finally, if no search is already running, it posts one
    /// request for the most needed position or for an upgrade of the weakest slot.
    /// </summary>
    public void TransferWindowUpdate()
    {
        int targetSquadSize = GetTargetSquadSize();

        List<Player> resolvedPlayers = new List<Player>();
        List<Player> remainingPlayers = _allPlayers.ToList<Player>();
        Staff manager = _parentClub._staffController.GetStaffMember(StaffType.Manager);

        List<PlayingPosition> firstStringReqs = new List<PlayingPosition>();
        List<PlayingPosition> firstStringReqs2 = new List<PlayingPosition>();
        List<PlayingPosition> reserveReqs = new List<PlayingPosition>();
        List<PlayingPosition> reserveReqs2 = new List<PlayingPosition>();
        // Each formation slot adds 2 (one first-string and one reserve requirement). For example,
        // a position appearing three times counts 6, which becomes the denominator of the need
        // ratio below.
        Dictionary<PlayingPosition, int> allReqsCount = new Dictionary<PlayingPosition, int>();
        Dictionary<PlayingPosition, int> unresolvedReqsCount = new Dictionary<PlayingPosition, int>();
        // The Reqs lists shrink as slots are resolved, while the Reqs2 copies keep all eleven
        // entries. The Best arrays are indexed by original slot, so Reqs2[i] always names the
        // position of Best[i].
        Player[] firstStringBest = new Player[11];
        Player[] reserveBest = new Player[11];
        List<Player> prospectList = new List<Player>();
        List<Player> surplusList = new List<Player>();

        for (int i = 0; i < 11; i++)
        {
            PlayingPosition pos = FormationManager.GetRoleForPos(manager.PreferredFormation, i);
            firstStringReqs.Add(pos);
            firstStringReqs2.Add(pos);
            reserveReqs2.Add(pos);
            reserveReqs.Add(pos);
            if (allReqsCount.ContainsKey(pos))
            {
                allReqsCount[pos] += 2;
            }
            else
            {
                allReqsCount.Add(pos, 2);
            }
        }

        List<Player> curList = new List<Player>();

        // First pass: for each slot, the highest Overall among natural-position players. Picks are
        // removed from remainingPlayers, so no player fills two slots.
        for (int i = 0; i < firstStringReqs.Count; i++)
        {
            curList.Clear();
            curList = remainingPlayers.FindAll(p => p.Position == firstStringReqs[i]);
            if (curList.Count == 0)
                continue;

            float max = curList.Max(p => p.Overall);
            Player best = curList.Find(p => p.Overall == max);

            firstStringBest[i] = best;
            remainingPlayers.Remove(best);
        }

        // Second pass runs backwards so that RemoveAt(i) never shifts slots still to be visited. A
        // slot stays in firstStringReqs only when it has no natural pick and no candidate with
        // effectiveness above 0.93. Afterwards, firstStringReqs.Count equals the number of
        // unfilled first-string slots.
        for (int i = firstStringReqs.Count - 1; i >= 0; i--)
        {
            curList = remainingPlayers.FindAll(p => p.GetPositionalEffectiveness(firstStringReqs[i]) > 0.93f);
            if (curList.Count == 0)
            {
                if (firstStringBest[i] != null)
                {
                    firstStringBest[i].SetSquadStatus(SquadStatus.FirstString);
                    firstStringReqs.RemoveAt(i);
                }
                else
                {
                    // Unfilled slots are tallied per position for the needs ratio.
                    if (unresolvedReqsCount.ContainsKey(firstStringReqs[i]))
                    {
                        unresolvedReqsCount[firstStringReqs[i]]++;
                    }
                    else
                    {
                        unresolvedReqsCount.Add(firstStringReqs[i], 1);
                    }
                }
            }
            else
            {
                float max = curList.Max(p => p.Overall);
                Player best = curList.Find(p => p.Overall == max);

                if (firstStringBest[i] != null)
                {
                    // A versatile candidate replaces the natural pick only when his rating at this
                    // position beats the pick's Overall by more than 2. For example, against a
                    // pick of 70 he needs more than 72. The displaced player goes back into the
                    // pool.
                    if (best.GetRatingForPosition(firstStringReqs[i]) > firstStringBest[i].Overall + 2)
                    {
                        remainingPlayers.Add(firstStringBest[i]);
                        firstStringBest[i] = best;
                        best.SetSquadStatus(SquadStatus.FirstString);
                        remainingPlayers.Remove(firstStringBest[i]);
                    }
                    else
                    {
                        firstStringBest[i].SetSquadStatus(SquadStatus.FirstString);
                    }
                }
                else
                {
                    firstStringBest[i] = best;
                    best.SetSquadStatus(SquadStatus.FirstString);
                    remainingPlayers.Remove(firstStringBest[i]);
                }

                firstStringReqs.RemoveAt(i);
            }
        }
        // Null entries are the unfilled slots and are left out.
        resolvedPlayers.AddRange(firstStringBest.Where(p => p != null));

        // True only for the user's club. It switches on manager messages and stops resolved
        // players from being unlisted.
        bool managerUsingTransferMarket = (GameManager.Instance.GetMyClub() == _parentClub);

        // Reserve slots repeat the same two passes over the players left after the first-string
        // picks.
        for (int i = 0; i < reserveReqs.Count; i++)
        {
            curList.Clear();
            curList = remainingPlayers.FindAll(p => p.Position == reserveReqs[i]);
            if (curList.Count == 0)
                continue;

            float max = curList.Max(p => p.Overall);
            Player best = curList.Find(p => p.Overall == max);

            reserveBest[i] = best;
            remainingPlayers.Remove(best);
        }

        for (int i = reserveReqs.Count - 1; i >= 0; i--)
        {
            curList = remainingPlayers.FindAll(p => p.GetPositionalEffectiveness(reserveReqs[i]) > 0.93f);
            if (curList.Count == 0)
            {
                if (reserveBest[i] != null)
                {
                    reserveBest[i].SetSquadStatus(SquadStatus.Reserves);
                    reserveReqs.RemoveAt(i);
                }
                else
                {
                    if (unresolvedReqsCount.ContainsKey(reserveReqs[i]))
                    {
                        unresolvedReqsCount[reserveReqs[i]]++;
                    }
                    else
                    {
                        unresolvedReqsCount.Add(reserveReqs[i], 1);
                    }
                }
            }
            else
            {
                float max = curList.Max(p => p.Overall);
                Player best = curList.Find(p => p.Overall == max);

                if (reserveBest[i] != null)
                {
                    if (best.GetRatingForPosition(reserveReqs[i]) > reserveBest[i].Overall + 2)
                    {
                        remainingPlayers.Add(reserveBest[i]);
                        reserveBest[i] = best;
                        best.SetSquadStatus(SquadStatus.Reserves);
                        remainingPlayers.Remove(reserveBest[i]);
                    }
                    else
                    {
                        reserveBest[i].SetSquadStatus(SquadStatus.Reserves);
                    }
                }
                else
                {
                    reserveBest[i] = best;
                    best.SetSquadStatus(SquadStatus.Reserves);
                    remainingPlayers.Remove(reserveBest[i]);
                }

                reserveReqs.RemoveAt(i);
            }
        }

        resolvedPlayers.AddRange(reserveBest.Where(p => p != null));


        // Leftovers over 21 become Surplus, and those 21 or under become Prospects.
        for (int i = 0; i < remainingPlayers.Count; i++)
        {
            if (remainingPlayers[i].GetAge() > 21)
            {
                remainingPlayers[i].SetSquadStatus(SquadStatus.Surplus);
                surplusList.Add(remainingPlayers[i]);
            }
            else
            {
                remainingPlayers[i].SetSquadStatus(SquadStatus.Prospects);
                prospectList.Add(remainingPlayers[i]);
            }
        }

        // AI clubs take any player they still need off the transfer list.
        if (!managerUsingTransferMarket)
        {
            for (int i = 0; i < resolvedPlayers.Count; i++)
            {
                if (resolvedPlayers[i].IsTransferListed())
                {
                    resolvedPlayers[i].Unlist();
                }
            }
        }

        // Both lists sort ascending, so the backward loops below reach the highest-Overall surplus
        // players and the highest-Potential prospects first.
        surplusList.Sort(delegate (Player p1, Player p2) { return p1.Overall.CompareTo(p2.Overall); });
        prospectList.Sort(delegate (Player p1, Player p2) { return p1.Potential.CompareTo(p2.Potential); });


        //Recording number of needed players and overall squad problems
        int averageWage = _parentClub._financeController.GetAverageWage();
        // Wage room left in the budget, counting current wages. Each player listed below adds his
        // wage to it.
        int availableWageIncCurrent = _parentClub._financeController.GetRemainingWageBudget(true);
        // Wages the club wants free for the missing players. For example, 3 unfilled slots at an
        // average wage of 1000 need 3000.
        int wagesToLoseIn = (firstStringReqs.Count + reserveReqs.Count) * averageWage;
        // Projected squad after filling gaps. For example, 22 players plus 3 gaps project to 25.
        int totalPlayersIn = _allPlayers.Count + firstStringReqs.Count + reserveReqs.Count;

        //Cull off overages, if we can't fix we dont fix, do not remove players needed

        //Surplus players
        for (int i = surplusList.Count - 1; i >= 0; i--)
        {
            // Stops once the projected squad falls below 19.
            if (totalPlayersIn < 19)
                break;

            // Transfer-locked players and players here on loan are never listed.
            if (surplusList[i].IsTransferLocked() || surplusList[i].IsOnLoan())
                continue;

            // Lists only surplus players rated more than 3 below the club. For example, a club
            // rated 72 lists players of 68 or lower. Removing them from surplusList keeps the
            // final unlist loop from undoing the listing.
            if (surplusList[i].Overall < _parentClub.GetClubRating() - 3)
            {
                if (!surplusList[i].IsTransferListed())
                {
                    surplusList[i].TransferListPlayer(surplusList[i].GetMinTransferFee(true));
                    if (managerUsingTransferMarket)
                    {
                        // For the user's club, the manager announces that a player with at least a
                        // year left on his contract is not in his plans.
                        if (surplusList[i].GetRemainingContractMonths() >= 12)
                        {
                            PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerPlayerNotInPlans, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.PlayerProfile, 0, surplusList[i].PlayerID);
                        }
                     }
                }
                availableWageIncCurrent += surplusList[i].Wage;
                surplusList.RemoveAt(i);
                totalPlayersIn--;
            }
        }


        //Too many players above target squad size
        if (totalPlayersIn > targetSquadSize -1)
        {
            for (int i = prospectList.Count - 1; i >= 2; i--)
            {
                if (totalPlayersIn <= targetSquadSize - 1)
                    break;
                if (prospectList[i].IsTransferLocked() || prospectList[i].IsOnLoan())
                    continue;
                prospectList[i].TransferListPlayer(prospectList[i].GetMinTransferFee(true));
                availableWageIncCurrent += prospectList[i].Wage;
                prospectList.RemoveAt(i);
                totalPlayersIn--;
            }
        }

        // Next come surplus players, now regardless of rating.
        if (totalPlayersIn > targetSquadSize - 1)
        {
            for (int i = surplusList.Count - 1; i >= 0; i--)
            {
                if (totalPlayersIn <= targetSquadSize - 1)
                    break;

                if (surplusList[i].IsTransferLocked() || surplusList[i].IsOnLoan())
                    continue;

                if (!surplusList[i].IsTransferListed())
                {
                    surplusList[i].TransferListPlayer(surplusList[i].GetMinTransferFee(true));
                    if (managerUsingTransferMarket)
                    {
                        if (surplusList[i].GetRemainingContractMonths() >= 12)
                        {
                            PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerPlayerNotInPlans, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.PlayerProfile, 0, surplusList[i].PlayerID);
                        }
                    }
                }
                availableWageIncCurrent += surplusList[i].Wage;
                surplusList.RemoveAt(i);
                totalPlayersIn--;
            }
        }

        //Too many players to afford
        if (availableWageIncCurrent < wagesToLoseIn)
        {
            for (int i = surplusList.Count - 1; i >= 0; i--)
            {
                if (totalPlayersIn < 19 || availableWageIncCurrent >= wagesToLoseIn)
                    break;
                if (surplusList[i].IsTransferLocked() || surplusList[i].IsOnLoan())
                    continue;
                if (!surplusList[i].IsTransferListed())
                {
                    surplusList[i].TransferListPlayer(surplusList[i].GetMinTransferFee(true));
                    if (managerUsingTransferMarket)
                    {
                        if (surplusList[i].GetRemainingContractMonths() >= 12)
                        {
                            PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerPlayerNotInPlans, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.PlayerProfile, 0, surplusList[i].PlayerID);
                        }
                    }
                }
                availableWageIncCurrent += surplusList[i].Wage;
                surplusList.RemoveAt(i);
                totalPlayersIn--;
            }
        }

        // Last resort: prospects again, this time including the two protected in the first
        // prospect pass.
        if (totalPlayersIn > targetSquadSize - 1)
        {
            for (int i = prospectList.Count - 1; i >= 0; i--)
            {
                if (totalPlayersIn <= targetSquadSize - 1)
                    break;
                if (prospectList[i].IsTransferLocked() || prospectList[i].IsOnLoan())
                    continue;
                prospectList[i].TransferListPlayer(prospectList[i].GetMinTransferFee(true));
                availableWageIncCurrent += prospectList[i].Wage;
                prospectList.RemoveAt(i);
                totalPlayersIn--;
            }
        }

        // Anyone still in these lists was not chosen for sale in this pass, so an existing listing
        // is removed. Listings are therefore rebuilt on every update.
        for (int i = 0; i < surplusList.Count; i++)
        {
            if (surplusList[i].IsTransferListed())
                surplusList[i].Unlist();
        }
        for (int i = 0; i < prospectList.Count; i++)
        {
            if (prospectList[i].IsTransferListed())
                prospectList[i].Unlist();
        }

        for (int i = 0; i < _allPlayers.Count; i++)
        {
            _allPlayers[i].UpdateValue();
        }

        // No new search is created while the user's manager request or this club's own search is
        // still running.
        if (managerUsingTransferMarket && TransferMarket.IsManagerReqActive())
        {
            return;
        }

        if (_activeSearch != null)
        {
            return;
        }

        // Need ratio is unfilled slots over total slots for a position. For example, a position
        // used three times (6 slots), with 1 first-string and 2 reserve gaps, scores 3 / 6 = 0.5.
        // The list is sorted highest first.
        List<KeyValuePair<PlayingPosition, float>> needsList = new List<KeyValuePair<PlayingPosition, float>>();

        foreach (KeyValuePair<PlayingPosition, int> kvp in unresolvedReqsCount)
        {
            needsList.Add(new KeyValuePair<PlayingPosition, float>(kvp.Key, (float)kvp.Value / (float)allReqsCount[kvp.Key]));
        }

        needsList.Sort(delegate (KeyValuePair<PlayingPosition, float> p1, KeyValuePair<PlayingPosition, float> p2) { return p2.Value.CompareTo(p1.Value); });

        if (needsList.Count > 0)
        {
            // Each unresolved position keeps a slot in one of the two Reqs lists, so a non-empty
            // needs list always reaches one of these identical budget reads.
            int transferBudget = 0;
            if (firstStringReqs.Count > 0)
            {
                transferBudget = _parentClub._financeController.GetRemainingTransferBudget(true);
            }
            else if (reserveReqs.Count > 0)
            {
                transferBudget = _parentClub._financeController.GetRemainingTransferBudget(true);
            }

            // Minimum rating is the club rating minus 10. For example, a club rated 72 accepts
            // players of 62 or more.
            int minReq = _parentClub.GetClubRating() - 10;
            // Several first-string gaps across at least two positions search for the top two
            // needs. A single gap searches for one position. When several first-string gaps share
            // one position, neither first-string branch matches and the reserve branches decide.
            if (firstStringReqs.Count > 1 && needsList.Count > 1)
            {
                 _activeSearch = new PlayerSearchRequest(_parentClub, needsList[0].Key, needsList[1].Key, TransferPrio.FirstString, minReq, GetTargetTransferRating(true), transferBudget);
            }
            else if (firstStringReqs.Count == 1)
            {
                _activeSearch = new PlayerSearchRequest(_parentClub, needsList[0].Key, needsList[0].Key, TransferPrio.FirstString, minReq, GetTargetTransferRating(true), transferBudget);
            }
            else if (reserveReqs.Count > 1 && needsList.Count > 1)
            {
                _activeSearch = new PlayerSearchRequest(_parentClub, needsList[0].Key, needsList[1].Key, TransferPrio.Reserve, minReq, GetTargetTransferRating(true), transferBudget);
            }
            else if (reserveReqs.Count == 1)
            {
                _activeSearch = new PlayerSearchRequest(_parentClub, needsList[0].Key, needsList[0].Key, TransferPrio.Reserve, minReq, GetTargetTransferRating(true), transferBudget);
            }

            if (_activeSearch != null)
            {
                TransferMarket.AddSearchRequest(_activeSearch);
            }
            
        }
        else
        {

            // With no gaps, a squad over 29 players gets no upgrade search.
            if (_allPlayers.Count > 29)
                return;

            // An AI club without room for one average wage may top up its wages only on the first
            // of month 1 or from day 25 onwards of month 1. It moves 55 times the shortfall from
            // the transfer budget. For example, a wage of 1000 against 600 room moves 22000, and
            // the room is then counted as 1000 higher.
            if (availableWageIncCurrent < averageWage && !managerUsingTransferMarket)
            {
                DateTime date = DateManager.GetDate();
                if (date.Month == 1 && ((date.Day == 1 || date.Day > 24)) )
                {
                    if (_parentClub._financeController.GetRemainingTransferBudget(true) > (averageWage - availableWageIncCurrent) * 55)
                    {
                        _parentClub._financeController.TransferToWageBudget((averageWage - availableWageIncCurrent) * 55);
                        availableWageIncCurrent += averageWage;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            // Reached only when no position was unresolved. Every slot in both Best arrays then
            // holds a player, so the loop below can read each Overall.
            if (totalPlayersIn < targetSquadSize)
            {
                int weakestFirstIndex = -1;
                int weakestResIndex = -1;
                float weakestFirst = 100;
                float weakestRes = 100;

                // Finds the weakest first-string and reserve picks. The strict comparison keeps
                // the first slot on ties.
                for (int i = 0; i < 11; i++)
                {
                    if (firstStringBest[i].Overall < weakestFirst)
                    {
                        weakestFirst = firstStringBest[i].Overall;
                        weakestFirstIndex = i;
                    }

                    if (reserveBest[i].Overall < weakestRes)
                    {
                        weakestRes = reserveBest[i].Overall;
                        weakestResIndex = i;
                    }
                }

                int transferBudget = _parentClub._financeController.GetRemainingTransferBudget(true);
                int overallRating = _parentClub.GetClubRating();
                int targetRating = GetTargetTransferRating(false);
                
                // First-string gaps count double. For example, with a club rated 72, a weakest
                // starter of 66 scores 12. A weakest reserve of 62 scores 10, so the starter is
                // upgraded if he is below the target rating.
                float weakestFirstDiff = (overallRating - (int)weakestFirst) * 2;
                float weakestResDiff = overallRating - (int)weakestRes;

                if (weakestResDiff < weakestFirstDiff && firstStringBest[weakestFirstIndex].Overall < targetRating)
                {
                    // The search asks for at least one point above the current holder, but no less
                    // than the target minus 8.
                    _activeSearch = new PlayerSearchRequest(_parentClub, firstStringReqs2[weakestFirstIndex], firstStringReqs2[weakestFirstIndex], TransferPrio.FirstStringUpgrade, Mathf.Max((int)firstStringBest[weakestFirstIndex].Overall + 1, targetRating - 8), targetRating, transferBudget);
                    TransferMarket.AddSearchRequest(_activeSearch);
                }
                else if ( reserveBest[weakestResIndex].Overall < targetRating)
                {
                    _activeSearch = new PlayerSearchRequest(_parentClub, reserveReqs2[weakestResIndex], reserveReqs2[weakestResIndex], TransferPrio.ReserveUpgrade, Mathf.Max((int)reserveBest[weakestResIndex].Overall + 1, targetRating - 8), targetRating, transferBudget);
                    TransferMarket.AddSearchRequest(_activeSearch);
                }
            }
        }
    }

    /// <summary>
    /// Releases, with severance, AI players whose contracts end next year. Statuses are refreshed
    /// first, even for the user's club, before the user's club and squads under 20 return early.
    /// </summary>
    public void ForceReleaseSurplus()
    {
        UpdateSquadStatuses();
        if (_allPlayers.Count < 20 || GameManager.Instance.GetMyClub() == _parentClub)
            return;

        int resolveYear = DateManager.GetDate().Year + 1;

        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (_allPlayers[i].IsOnLoan())
                continue;

            // Surplus players rated below the club rating minus 1 are released, stopping once the
            // squad falls under 20. The i-- step revisits the index, because ReleasePlayer removes
            // the current entry.
            if (_allPlayers[i]._squadStatus == SquadStatus.Surplus && _allPlayers[i].Overall < _parentClub.GetClubRating() - 1 && _allPlayers[i].GetContractExpiryYear() == resolveYear)
            {
                ReleasePlayer(_allPlayers[i], true);
                i--;
                if (_allPlayers.Count < 20)
                    break;
            }
        }

        int targetSquadSize = GetTargetSquadSize();
        if (_allPlayers.Count > targetSquadSize)
        {
            for (int i = 0; i < _allPlayers.Count; i++)
            {
                if (_allPlayers[i].IsOnLoan())
                    continue;
                // If the squad is still over target, reserves rated more than 3 below the club who
                // played fewer than 10 matches this season are released, stopping once the squad
                // is under target.
                if (_allPlayers[i]._squadStatus == SquadStatus.Reserves && _allPlayers[i].Overall < _parentClub.GetClubRating() - 3 && _allPlayers[i].GetContractExpiryYear() == resolveYear && _allPlayers[i].GetSeasonStats()._matchesPlayed < 10)
                {
                    ReleasePlayer(_allPlayers[i], true);
                    i--;
                    if (_allPlayers.Count < targetSquadSize)
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Target rating is the integer mean of the club and manager ratings plus 1, but never below
    /// the club rating minus 3. For example, a club of 74 and a manager of 71 give 145 / 2 + 1 =
    /// 73. With premBooster, a target above 80 gains 15, so 83 becomes 98.
    /// </summary>
    public int GetTargetTransferRating(bool premBooster)
    {
        int targetRating = (_parentClub.GetClubRating() + _parentClub._staffController.GetStaffMember(StaffType.Manager).Rating)/2 +1;
        if (targetRating < _parentClub.GetClubRating() - 3)
        {
            targetRating = _parentClub.GetClubRating() - 3;
        }

        if (premBooster && targetRating > 80)
            targetRating += 15;

        return targetRating;
    }

    public void ClearActiveSearch()
    {
        _activeSearch = null;
    }

    /// <summary>
    /// Compares by reference, so only the exact request object matches.
    /// </summary>
    public bool IsActiveRequest(PlayerSearchRequest request)
    {
        if (_activeSearch == request)
            return true;

        return false;
    }

    /// <summary>
    /// Same slot-filling passes as TransferWindowUpdate, but it only sets statuses. It counts no
    /// needs and lists or unlists nobody. Every player left unpicked gets Surplus or Prospects,
    /// split at age 21.
    /// </summary>
    public void UpdateSquadStatuses()
    {
        int targetSquadSize = GetTargetSquadSize();

        List<Player> validPlayers = _allPlayers.ToList<Player>();
        Staff manager = _parentClub._staffController.GetStaffMember(StaffType.Manager);

        List<PlayingPosition> firstStringReqs = new List<PlayingPosition>();
        List<PlayingPosition> reserveReqs = new List<PlayingPosition>();
        List<Player> curList = new List<Player>();

        Player[] firstStringBest = new Player[11];
        Player[] reserveBest = new Player[11];

        // Each of the eleven formation slots yields one first-string and one reserve requirement.
        for (int i = 0; i < 11; i++)
        {
            PlayingPosition pos = FormationManager.GetRoleForPos(manager.PreferredFormation, i);
            firstStringReqs.Add(pos);
            reserveReqs.Add(pos);
        }
        
        for (int i = 0; i < firstStringReqs.Count; i++)
        {
            curList.Clear();
            curList = validPlayers.FindAll(p => p.Position == firstStringReqs[i]);

            if (curList.Count == 0)
                continue;

            float max = curList.Max(p => p.Overall);
            Player best = curList.Find(p => p.Overall == max);

            firstStringBest[i] = best;
            validPlayers.Remove(best);
        }

        // Runs backwards so RemoveAt keeps unvisited indices aligned with firstStringBest. A
        // candidate must beat the natural pick's Overall by more than 2 to replace him.
        for (int i = firstStringReqs.Count - 1; i >= 0; i--)
        {
            curList = validPlayers.FindAll(p => p.GetPositionalEffectiveness(firstStringReqs[i]) > 0.93f);
            if (curList.Count == 0)
            {
                if (firstStringBest[i] != null)
                {
                    firstStringBest[i].SetSquadStatus(SquadStatus.FirstString);
                    firstStringReqs.RemoveAt(i);
                }
            }
            else
            {
                float max = curList.Max(p => p.Overall);
                Player best = curList.Find(p => p.Overall == max);

                if (firstStringBest[i] != null)
                {
                    if (best.GetRatingForPosition(firstStringReqs[i]) > firstStringBest[i].Overall + 2)
                    {
                        validPlayers.Add(firstStringBest[i]);
                        firstStringBest[i] = best;
                        best.SetSquadStatus(SquadStatus.FirstString);
                        validPlayers.Remove(firstStringBest[i]);
                    }
                    else
                    {
                        firstStringBest[i].SetSquadStatus(SquadStatus.FirstString);
                    }
                }
                else
                {
                    firstStringBest[i] = best;
                    best.SetSquadStatus(SquadStatus.FirstString);
                    validPlayers.Remove(firstStringBest[i]);
                }

                firstStringReqs.RemoveAt(i);
            }
        }

        for (int i = 0; i < reserveReqs.Count; i++)
        {
            curList.Clear();
            curList = validPlayers.FindAll(p => p.Position == reserveReqs[i]);

            if (curList.Count == 0)
                continue;

            float max = curList.Max(p => p.Overall);
            Player best = curList.Find(p => p.Overall == max);

            reserveBest[i] = best;
            validPlayers.Remove(best);
        }

        // Reserve pass with the same replacement rule. Here every pick is removed from
        // validPlayers at the end of each branch, so it cannot also end up Surplus or Prospects.
        for (int i = reserveReqs.Count - 1; i >= 0; i--)
        {
            curList = validPlayers.FindAll(p => p.GetPositionalEffectiveness(reserveReqs[i]) > 0.93f);
            if (curList.Count == 0)
            {
                if (reserveBest[i] != null)
                {
                    validPlayers.Remove(reserveBest[i]);
                    reserveBest[i].SetSquadStatus(SquadStatus.Reserves);
                    reserveReqs.RemoveAt(i);
                }
            }
            else
            {
                float max = curList.Max(p => p.Overall);
                Player best = curList.Find(p => p.Overall == max);

                if (reserveBest[i] != null)
                {
                    if (best.GetRatingForPosition(reserveReqs[i]) > reserveBest[i].Overall + 2)
                    {
                        validPlayers.Add(reserveBest[i]);
                        reserveBest[i] = best;
                        best.SetSquadStatus(SquadStatus.Reserves);
                    }
                    else
                    {
                        reserveBest[i].SetSquadStatus(SquadStatus.Reserves);
                    }
                }
                else
                {
                    reserveBest[i] = best;
                    best.SetSquadStatus(SquadStatus.Reserves);
                }

                validPlayers.Remove(reserveBest[i]);
                reserveReqs.RemoveAt(i);
            }
        }


        for (int i = 0; i < validPlayers.Count; i++)
        {
            if (validPlayers[i].GetAge() > 21)
            {
                validPlayers[i].SetSquadStatus(SquadStatus.Surplus);
            }
            else
            {
                validPlayers[i].SetSquadStatus(SquadStatus.Prospects);
            }
        }
    }


    /// <summary>
    /// Each notice fires only when the days left equal an exact offset from the player's deadline,
    /// so it must run once per day. One day inside the deadline, a player keen on a new contract
    /// sends an unhappy mail and loses morale. At +30 days he asks for a deal. At +35 days the
    /// manager weighs in.
    /// </summary>
    public void CheckForAndWarnAboutEndingContracts(Player player, Staff manager, float managerRatingCheck)
    {
        if (player != null)
        {
            int contractEndingFlag = player.GetDaysToContractDeadline();
            int daysLeft = player.GetRemainingContractDays();

            if (daysLeft == contractEndingFlag - 1)
            {
                if (player.IsPlayerAttractedToNewContract())
                {
                    string agentName = Utils.GetAgentName((PlayStyle)player.PreferredPlaystyle, false);
                    MailManager.AddMail(Mail.MailType.PlayerUnhappyNoDeal, agentName, 30, 0, -2, player);
                    MoraleManager.UpdatePlayerMoraleAfterRefusedTransferOrContract(player);
                }

            }
            else if (daysLeft == contractEndingFlag + 30)
            {
                if (player.IsPlayerAttractedToNewContract())
                {
                    string agentName = Utils.GetAgentName((PlayStyle)player.PreferredPlaystyle, false);
                    MailManager.AddMail(Mail.MailType.PlayerWantsDeal, agentName, 30, 0, -1, player);
                }
            }
            else if (daysLeft == contractEndingFlag + 35)
            {
                // For example, with a check value of 72, a non-surplus player rated 71 or more
                // prompts a renewal request. A player below 68 prompts a no-deal note. Ratings
                // from 68 up to 71 produce no mail.
                if (player._squadStatus != SquadStatus.Surplus && player.GetActiveRating() >= managerRatingCheck - 1)
                {
                    string managerName = String.Format("{0}", manager.Name);
                    MailManager.AddMail(Mail.MailType.ManagerNewPlayerDealRequest, managerName, 30, 0, -2, player);
                }
                else if (player.GetActiveRating() < managerRatingCheck - 4)
                {
                    string managerName = String.Format("{0}", manager.Name);
                    MailManager.AddMail(Mail.MailType.ManagerNoPlayerDealRequest_EmailB, managerName, 30, 0, -2, player);
                }
            }
        }
    }

    /// <summary>
    /// Uses the user club's manager whatever _parentClub is. The check is the mean of his rating
    /// and this club's rating, for example (70 + 75) / 2 = 72.5. Loaned-out players are warned as
    /// well.
    /// </summary>
    public void CheckForAndWarnAboutEndingContracts()
    {
        Club myClub = GameManager.Instance.GetMyClub();
        Staff manager = myClub._staffController.GetStaffMember(StaffType.Manager);
        float managerRatingCheck = (manager.Rating + GetClubRating()) / 2f;
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            CheckForAndWarnAboutEndingContracts(_allPlayers[i], manager, managerRatingCheck);
        }
        for (int i = 0; i < _loanedOut.Count; i++)
        {
            CheckForAndWarnAboutEndingContracts(_loanedOut[i], manager, managerRatingCheck);
        }
    }

    public bool IsLoanedOutFromThisClub(Player player)
    {
        return _loanedOut.Contains(player);
    }

    /// <summary>
    /// Players aged 33 or older who are not on loan and not already retiring roll for retirement.
    /// The chance is (age − 32) × 8% for keepers and × 15% for others. For example, an outfielder
    /// of 35 retires on a roll below 45, so 45%.
    /// </summary>
    public void DetermineRetirees()
    {
        for (int i = _allPlayers.Count - 1; i >= 0; i--)
        {
            if (_allPlayers[i] != null)
            {
                if (_allPlayers[i].IsOnLoan() || _allPlayers[i].IsRetiring())
                    continue;

                if (_allPlayers[i].GetAge() >= 33)
                {
                    int rval = UnityEngine.Random.Range(0, 100);
                    if (_allPlayers[i].Position == PlayingPosition.GK)
                    {
                        if (rval < (_allPlayers[i].GetAge() - 32) * 8)
                        {
                            _allPlayers[i].SetRetiring(true);
                        }
                    }
                    else
                    {
                        if (rval < (_allPlayers[i].GetAge() - 32) * 15)
                        {
                            _allPlayers[i].SetRetiring(true);
                        }
                    }
                }
                
            }
        }
    }

    /// <summary>
    /// AI-only renewal of contracts ending this year. numOfPlayers projects the squad: every player
    /// not renewed is subtracted, and once the projection is below 19 every expiring player is kept
    /// on two years if his wage estimate beats his minimum. Statuses are refreshed first, even for
    /// the user's club.
    /// </summary>
    public void RenegotiateContracts()
    {
        UpdateSquadStatuses();
        int numOfPlayers = _allPlayers.Count;
        int newWage = 0;

        if (_parentClub == GameManager.Instance.GetMyClub())
            return;

        for (int i = _allPlayers.Count - 1; i >= 0; i--)
        {
            if (_allPlayers[i] != null)
            {
                if (_allPlayers[i].IsOnLoan())
                    continue;

                if (_allPlayers[i].IsRetiring())
                    continue;

                if (_allPlayers[i].GetContractExpiryYear() != DateManager.GetDate().Year)
                    continue;

                // Short squad: renew anyone whose wage estimate exceeds his minimum wage, for 2
                // years at that estimate.
                if (numOfPlayers < 19)
                {
                    newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                    if (newWage > _allPlayers[i].GetMinimumWage())
                    {
                        _allPlayers[i].ExtendContract(2);
                        _allPlayers[i].Wage = newWage;
                    }
                    else
                    {
                        numOfPlayers--;
                    }
                    continue;
                }

                int prospectCommits = 0;
                switch (_allPlayers[i]._squadStatus)
                {
                    case SquadStatus.FirstString:
                        {
                            // First-stringers under 21 are judged on Potential (above club rating
                            // minus 2, 3 years). Older ones are judged on Overall (above club
                            // rating minus 5, 2 years).
                            if (_allPlayers[i].GetAge() < 21)
                            {
                                if (_allPlayers[i].Potential > _parentClub.GetClubRating() - 2)
                                {
                                    newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                    if (newWage > _allPlayers[i].GetMinimumWage())
                                    {
                                        _allPlayers[i].ExtendContract(3);
                                        _allPlayers[i].Wage = newWage;
                                    }
                                    else
                                    {
                                        numOfPlayers--;
                                    }
                                }
                                else
                                {
                                    numOfPlayers--;
                                }
                            }
                            else
                            {
                                if (_allPlayers[i].Overall > _parentClub.GetClubRating() - 5)
                                {
                                    newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                    if (newWage > _allPlayers[i].GetMinimumWage())
                                    {
                                        _allPlayers[i].ExtendContract(2);
                                        _allPlayers[i].Wage = newWage;
                                    }
                                    else
                                    {
                                        numOfPlayers--;
                                    }
                                }
                                else
                                {
                                    numOfPlayers--;
                                }
                            }

                            break;
                        }
                    case SquadStatus.Reserves:
                        {
                            // Reserves stay for 2 years only when rated above club rating minus 3.
                            if (_allPlayers[i].Overall > _parentClub.GetClubRating() - 3)
                            {
                                newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                if (newWage > _allPlayers[i].GetMinimumWage())
                                {
                                    _allPlayers[i].Wage = newWage;
                                    _allPlayers[i].ExtendContract(2);
                                }
                                else
                                {
                                    numOfPlayers--;
                                }
                            }
                            else
                            {
                                numOfPlayers--;
                            }
                            break;
                        }
                    case SquadStatus.Prospects:
                        {
                            if (prospectCommits > 2)
                                break;

                            // Prospects stay for 2 years when their Potential exceeds club rating
                            // minus 2.
                            if (_allPlayers[i].Potential > _parentClub.GetClubRating() - 2)
                            {
                                newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                if (newWage > _allPlayers[i].GetMinimumWage())
                                {
                                    _allPlayers[i].ExtendContract(2);
                                    _allPlayers[i].Wage = newWage;
                                    prospectCommits++;
                                }
                                else
                                {
                                    numOfPlayers--;
                                }
                            }
                            else
                            {
                                numOfPlayers--;
                            }
                            break;
                        }
                    case SquadStatus.Surplus:
                        {
                            // Surplus players are kept only when rated above the club itself, and
                            // then for just 1 year.
                            if (_allPlayers[i].Overall > _parentClub.GetClubRating())
                            {
                                newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                if (newWage > _allPlayers[i].GetMinimumWage())
                                {
                                    _allPlayers[i].Wage = newWage;
                                    _allPlayers[i].ExtendContract(1);
                                }
                                else
                                {
                                    numOfPlayers--;
                                }
                            }
                            else
                            {
                                numOfPlayers--;
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        // Loaned-out players ending this year follow the same short-squad rule. Otherwise,
        // under-21s are kept on Potential for 2 years and older players only when rated above the
        // club, for 1 year.
        for (int i = _loanedOut.Count - 1; i >= 0; i--)
        {
            if (_loanedOut[i] != null)
            {
                if (_loanedOut[i].IsRetiring())
                    continue;

                if (_loanedOut[i].GetContractExpiryYear() != DateManager.GetDate().Year)
                    continue;

                if (numOfPlayers < 19)
                {
                    newWage = _loanedOut[i].GetWageEstimateForClub(_parentClub);
                    if (newWage > _loanedOut[i].GetMinimumWage())
                    {
                        _loanedOut[i].ExtendContract(2);
                        _loanedOut[i].Wage = newWage;
                    }
                    else
                    {
                        numOfPlayers--;
                    }
                    continue;
                }

                if (_loanedOut[i].GetAge() < 21)
                {
                    if (_loanedOut[i].Potential > _parentClub.GetClubRating() - 2)
                    {
                        newWage = _loanedOut[i].GetWageEstimateForClub(_parentClub);
                        if (newWage > _loanedOut[i].GetMinimumWage())
                        {
                            _loanedOut[i].ExtendContract(2);
                            _loanedOut[i].Wage = newWage;
                        }
                        else
                        {
                            numOfPlayers--;
                        }
                    }
                    else
                    {
                        numOfPlayers--;
                    }
                    continue;
                }


                if (_loanedOut[i].Overall > _parentClub.GetClubRating())
                {
                    newWage = _loanedOut[i].GetWageEstimateForClub(_parentClub);
                    if (newWage > _loanedOut[i].GetMinimumWage())
                    {
                        _loanedOut[i].Wage = newWage;
                        _loanedOut[i].ExtendContract(1);
                    }
                    else
                    {
                        numOfPlayers--;
                    }
                }
                else
                {
                    numOfPlayers--;
                }
                continue;

            }
        }
    }

    /// <summary>
    /// Runs the year's contract expiry. AI clubs first try to extend non-retiring expiring players,
    /// using the same status rules as RenegotiateContracts, except that surplus players get 2
    /// years. Anyone whose contract still ends this year is then released without severance.
    /// Walking backwards keeps indices valid as ReleasePlayer removes entries.
    /// </summary>
    public void ResolveContracts()
    {
        UpdateSquadStatuses();
        int newWage = 0;

        for (int i = _allPlayers.Count - 1; i >= 0; i--)
        {
            if (_allPlayers[i] != null)
            {
                if (_allPlayers[i].GetContractExpiryYear() == DateManager.GetDate().Year)
                {                   
                    if (_parentClub != GameManager.Instance.GetMyClub() && !_allPlayers[i].IsRetiring())
                    {
                        int prospectCommits = 0;
                        switch (_allPlayers[i]._squadStatus)
                        {
                            case SquadStatus.FirstString:
                                {
                                    if (_allPlayers[i].GetAge() < 21)
                                    {
                                        if (_allPlayers[i].Potential > _parentClub.GetClubRating() - 2)
                                        {
                                            newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                            if (newWage > _allPlayers[i].GetMinimumWage())
                                            {
                                                _allPlayers[i].ExtendContract(3);
                                                _allPlayers[i].Wage = newWage;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (_allPlayers[i].Overall > _parentClub.GetClubRating() - 5)
                                        {
                                            newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                            if (newWage > _allPlayers[i].GetMinimumWage())
                                            {
                                                _allPlayers[i].ExtendContract(2);
                                                _allPlayers[i].Wage = newWage;
                                            }
                                        }
                                    }

                                    break;
                                }
                            case SquadStatus.Reserves:
                                {
                                    if (_allPlayers[i].Overall > _parentClub.GetClubRating() - 3)
                                    {
                                        newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                        if (newWage > _allPlayers[i].GetMinimumWage())
                                        {
                                            _allPlayers[i].Wage = newWage;
                                            _allPlayers[i].ExtendContract(2);
                                        }
                                    }
                                    break;
                                }
                            case SquadStatus.Prospects:
                                {
                                    if (prospectCommits > 2)
                                        break;

                                    if (_allPlayers[i].Potential > _parentClub.GetClubRating() - 2)
                                    {
                                        newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                        if (newWage > _allPlayers[i].GetMinimumWage())
                                        {
                                            _allPlayers[i].ExtendContract(2);
                                            _allPlayers[i].Wage = newWage;
                                            prospectCommits++;
                                        }
                                    }
                                    break;
                                }
                            case SquadStatus.Surplus:
                                {
                                    if (_allPlayers[i].Overall > _parentClub.GetClubRating() )
                                    {
                                        newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                                        if (newWage > _allPlayers[i].GetMinimumWage())
                                        {
                                            _allPlayers[i].ExtendContract(2);
                                            _allPlayers[i].Wage = newWage;
                                        }
                                    }
                                    break;
                                }
                            default:
                                break;
                        }
                    }

                    // Re-checked after the attempt, so a successful extension avoids release. For
                    // the user's club no extension is tried here, so only contracts extended
                    // earlier survive.
                    if (_allPlayers[i].GetContractExpiryYear() == DateManager.GetDate().Year)
                    {
                        ReleasePlayer(_allPlayers[i], false);
                    }
                }
                else if (_parentClub.LastTier != _parentClub.Tier)
                {
                    newWage = _allPlayers[i].GetWageEstimateForClub(_parentClub);
                    if (newWage > _allPlayers[i].GetMinimumWage())
                    {
                        _allPlayers[i].Wage = newWage;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Signs a player: pays the selling club, removes him from its roster, binds him here, and sets
    /// wage and contract. The fee is credited to the user's sales stat when the user sells. A term
    /// of −1 picks a length by age.
    /// </summary>
    public void Hire(Player hiree, int wage, int fee = 0, int term = -1)
    {

        Club prevClub = hiree.GetClub();
        // Read before the player is moved to this club.
        bool youthPlayer = hiree.ClubID == -10;

        if ( prevClub != null)
        {
            if (prevClub == GameManager.Instance.GetMyClub())
            {
                DataManager.Instance.CurrentUser.playerSales += fee;
            }

            // Fee is paid while hiree.GetClub() is still the seller. The seller then releases him
            // with this club passed as the destination, so his club is not cleared to null.
            _parentClub._financeController.PayTransferFee(hiree.GetClub(), fee, false);
            prevClub._squadController.ReleasePlayer(hiree, false, _parentClub, fee);
        }

        hiree.BlockTransfers();
        hiree.SetClub(_parentClub);
        hiree.Wage = wage;
        hiree.ResetSeasonStats();
        _allPlayers.Add(hiree);

        // Default term is 1 year above age 32, 2–4 years under 22, and 2–3 years otherwise. The
        // integer Range excludes its upper bound.
        if (term == -1)
        {
            if (hiree.GetAge() > 32)
            {
                term = 1;
            }
            else if (hiree.GetAge() < 22)
            {
                term = UnityEngine.Random.Range(2, 5);
            }
            else
            {
                term = UnityEngine.Random.Range(2, 4);
            }
        }

        // The contract ends on a fixed month and day, term years after the current year.
        hiree.SetContract(DateManager.GetDate(), new System.DateTime(DateManager.GetDate().Year + term, 7, 1));
		// Agent fee is wage × term × 12 / 10 in integer maths. For example, a wage of 1000 over 3
		// years gives 36000 / 10 = 3600.
		_parentClub._financeController.PayAgentFee( GetAgentFee(wage, term));
		// Only the user's club gets stats, status refresh, morale, headlines, manager reactions,
		// history, shortlist cleanup and search updates.
		if (GameManager.Instance.GetMyClub() == _parentClub)
		{
			DataManager.Instance.CurrentUser.playerPurchases += fee;
			UpdateSquadStatuses ();

			MoraleManager.UpdateMoraleAfterHiringPlayer (hiree);

			Staff manager = GameManager.Instance.GetMyClub().GetStaffMember(StaffType.Manager);

            // Headline choice: youth promotion first, then a big signing (rated above club rating
            // plus 1), then a weak signing (below club rating minus 2).
            if (youthPlayer)
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.YouthPlayerPromoted, hiree.PlayerID, null, 1);
            }
            else if (hiree.GetActiveRating() > _parentClub.GetClubRating() + 1)
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.NewSigningFans1, hiree.PlayerID, null, 1);
            }
            else if (hiree.GetActiveRating() < _parentClub.GetClubRating() - 2)
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.NewSigningFans3, hiree.PlayerID, null, 1);
            }

            TransferPrio prio;
            if (TransferMarket.WasPlayerRecentManagerRequest(hiree.PlayerID, out prio))
            {
                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerHappyPlayerSigned, null, I2.Loc.ScriptLocalization.ButtonOkay, 1, hiree.PlayerID);
            }
            else if (hiree.GetActiveRating() >= manager.Rating + 3)
            {
                PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerLikesNewSigning, null, I2.Loc.ScriptLocalization.ButtonOkay, 1, hiree.PlayerID);
            }
            

            TransferMarket.AddToTransferHistory(hiree, DateManager.GetDate(), prevClub, _parentClub, fee);
            if (TransferMarket.IsShortlisted(hiree))
            {
                TransferMarket.RemoveShortlistedPlayer(hiree);
            }
            // A signing at the search's main position ends the search. A signing at the backup
            // position folds the backup onto the main position.
            if (_activeSearch != null)
            {
                if (_activeSearch._position == hiree.Position)
                {
                    TransferMarket.RemoveSearchRequest(_activeSearch);
                }
                else if (_activeSearch._backupPosition == hiree.Position)
                {
                    _activeSearch._backupPosition = _activeSearch._position;
                }
            }
		}

        // Every hire, for any club, goes into the global history and refreshes the club rating.
        TransferMarket.AddToGlobalTransferHistory(hiree, DateManager.GetDate(), prevClub, _parentClub, fee);
        _parentClub.UpdateClubRating();
	}

    /// <summary>
    /// Borrows a player. The owner's LoanOutPlayer moves him from its roster to its _loanedOut
    /// before he joins here with wagePortion as his wage. Loans are recorded with a fee of −1.
    /// </summary>
    public void Loan(Player loanee, int wagePortion)
    {
        if (loanee.GetClub() != null)
        {
            loanee.LoanOut();
            loanee.GetClub()._squadController.LoanOutPlayer(loanee, wagePortion);
        }
        else
        {
            Debug.LogError("Loaning player with no club");
            return;
        }

        // Still the owning club, because LoanOutPlayer does not change the player's club.
        Club lastClub = loanee.GetClub();
        loanee.SetClub(_parentClub);
        loanee.Wage = wagePortion;
        loanee.ResetSeasonStats();
        _allPlayers.Add(loanee);

        if (_parentClub == GameManager.Instance.GetMyClub())
        {
            TransferMarket.AddToTransferHistory(loanee, DateManager.GetDate(), lastClub, _parentClub, -1);

            MailManager.AddMail(Mail.MailType.LoanOfferClubAccept, I2.Loc.ScriptLocalization.The_Board, 30, 0, -1, loanee, null, lastClub);
            if (TransferMarket.IsShortlisted(loanee))
            {
                TransferMarket.RemoveShortlistedPlayer(loanee);
            }

            if (_activeSearch != null)
            {
                if (_activeSearch._position == loanee.Position)
                {
                    TransferMarket.RemoveSearchRequest(_activeSearch);
                }
                else if (_activeSearch._backupPosition == loanee.Position)
                {
                    _activeSearch._backupPosition = _activeSearch._position;
                }
            }
        }

        TransferMarket.AddToGlobalTransferHistory(loanee, DateManager.GetDate(), lastClub, _parentClub, -1);
        _parentClub.UpdateClubRating();
    }

    /// <summary>
    /// The owner keeps paying the part of the listed value not covered by the borrower, never below
    /// zero. For example, 1500 listed with 1000 paid by the borrower leaves 500.
    /// </summary>
    void LoanOutPlayer(Player loanee, int wagePortion)
    {
		_parentClub._financeController.AddLoaneeWage(Mathf.Max ( loanee.GetListedValue() - wagePortion, 0 ) );
        _loanedOut.Add(loanee);
        if (_allPlayers.Contains(loanee))
        {
            _allPlayers.Remove(loanee);
        }
        else
        {
            Debug.LogError("Trying to loan player from club he doesn't play at");
        }

    }

    /// <summary>
    /// Rebuilds the same loanee wage as LoanOutPlayer, since Loan set the player's Wage to the
    /// borrower's portion.
    /// </summary>
    void ReregisterLoan(Player loanee)
    {
        _parentClub._financeController.AddLoaneeWage(Mathf.Max(loanee.GetListedValue() - loanee.Wage, 0));
        _loanedOut.Add(loanee);
    }

    /// <summary>
    /// Brings every loaned-out player home. The borrowing club's ReturnLoanee runs before SetClub,
    /// while GetClub still names the borrower. The player's wage is then reset to his listed value.
    /// </summary>
    public void RetrieveLoans()
    {
        for (int i = 0; i < _loanedOut.Count; i++)
        {
            // When the user's club was the borrower, it gets an expiry mail and the player is
            // shortlisted by its scout.
            if (_loanedOut[i].GetClub() == GameManager.Instance.GetMyClub() && GameManager.Instance.GetMyClub() != null)
            {
                MailManager.AddMail(Mail.MailType.LoanExpired, I2.Loc.ScriptLocalization.The_Board, 30, 0, -1, _loanedOut[i], null, _parentClub);
                TransferMarket.AddShortlistedPlayer(_loanedOut[i], StaffType.Scout);
            }

            _parentClub._financeController.RemoveLoaneeWage ( _loanedOut[i].GetListedValue() - _loanedOut[i].Wage);
            _loanedOut[i].GetClub()._squadController.ReturnLoanee(_loanedOut[i]);
            _loanedOut[i].SetClub(_parentClub);
            _loanedOut[i].Wage = _loanedOut[i].GetListedValue();
            _loanedOut[i].RemoveFromLoan();
            _allPlayers.Add(_loanedOut[i]);
        }

        _loanedOut.Clear();
        _parentClub.UpdateClubRating();
    }

    void ReturnLoanee(Player loanee)
    {
        if (_allPlayers.Contains(loanee))
        {
            _allPlayers.Remove(loanee);
        }
        else
        {
            Debug.LogError("Trying to retrieve loaned player from club who doesn't have him");
        }
        _parentClub.UpdateClubRating();
    }

    /// <summary>
    /// Integer maths: one tenth of the wage times term times 12.
    /// </summary>
    public int GetAgentFee(int wage, int term)
    {
		return (wage * term * 12 / 10);
    }

    /// <summary>
    /// Severance is remaining weeks × half the wage × a morale factor, then rounded by
    /// Utils.RoundSeverence.
    /// </summary>
    public int GetDefaultSeverence(Player player)
    {
        float severance;

        // Morale factor runs from 0.25 upwards. For example, morale 60 gives 0.6, and morale 10 is
        // raised to 0.25.
        float moraleMod = Mathf.Max(player.Morale / 100f, 0.25f);

        // wage / 2 is integer division, so 1001 halves to 500. For example, 20 weeks × 500 × 0.6 =
        // 6000 before rounding.
        severance = player.GetRemainingContractWeeks() * (float)(player.Wage / 2);
        severance *= moraleMod;
        severance = Utils.RoundSeverence(severance);
        
        return (int)severance;
    }

    /// <summary>
    /// Removes a player from this roster and settles his exit. If he is not found in _allPlayers,
    /// the retirement, status and history steps below still run.
    /// </summary>
    public void ReleasePlayer(Player firee, bool severance, Club movingToClub = null, int feePaid = 0)
    {
        if (firee == null)
            return;

        for (int i = _allPlayers.Count - 1; i >= 0; i--)
        {
            if (_allPlayers[i] == firee)
            {
                if (severance)
                {
                    _parentClub._financeController.PaySeverance(GetDefaultSeverence(firee));
                }

                // For the user's club, pending loan enquiries and transfer offers about the player
                // are cleared.
                if (firee.GetClub() != null && firee.GetClub() == GameManager.Instance.GetMyClub())
                {
                    MailManager.ClearMailForPlayer(Mail.MailType.LoanEnquiryPlayer, firee);
                    MailManager.ClearMailForPlayer(Mail.MailType.TransferOfferReceived1, firee);
                    MailManager.ClearMailForPlayer(Mail.MailType.TransferOfferReceived2, firee);
                    MailManager.ClearMailForPlayer(Mail.MailType.TransferOfferReceived3, firee);
                }

                if (firee.IsTransferListed())
                {
                    firee.Unlist();
                }

                firee.ClearValue();
                firee.Wage = 0;

                // A player moving to another club keeps his club reference, because Hire rebinds
                // him. A free release leaves him clubless.
                if (movingToClub == null)
                    _allPlayers[i].SetClub(null);

                _allPlayers.RemoveAt(i);
                break;
            }
        }

        // A retiring player leaving the user's club retires. Otherwise, a free agent aged 33 or
        // more rolls with twice the chances used in DetermineRetirees. For example, an outfielder
        // of 34 retires on a roll below 60.
        if (_parentClub == GameManager.Instance.GetMyClub() && firee.IsRetiring())
        {
            firee.Retire();
        }
        else if (movingToClub == null && firee.GetAge() >= 33)
        {
            int rval = UnityEngine.Random.Range(0, 100);
            if (firee.Position == PlayingPosition.GK)
            {
                if (rval < (firee.GetAge() - 32) * 16)
                {
                    firee.Retire();
                }
            }
            else
            {
                if (rval < (firee.GetAge() - 32) * 30)
                {
                    firee.Retire();
                }
            }
        }

        // Status and retiring flag are reset whatever happened above, so the player starts clean
        // at his next club.
        firee.SetSquadStatus(SquadStatus.None);
        firee.SetRetiring(false);
        _parentClub.UpdateClubRating();
        if (_parentClub == GameManager.Instance.GetMyClub())
        {
            MoraleManager.UpdateMoraleAfterLosingPlayer(firee);
            TransferMarket.AddToTransferHistory(firee, DateManager.GetDate(), _parentClub, movingToClub, feePaid);
            TickerTapeList.RemoveEntriesFromPlayer(firee);

            // Headline only for a sale of a player rated above club rating plus 1.
            if (firee.GetActiveRating() > _parentClub.GetClubRating() + 1 && movingToClub != null)
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.PlayerSold, firee.PlayerID, null, 1);
            }
        }
    }

    /// <summary>
    /// Filters by the status last set by UpdateSquadStatuses or TransferWindowUpdate, so a stale
    /// status gives a stale list.
    /// </summary>
    public List<Player> GetFirstStringPlayers()
    {
        List<Player> firstStrings = new List<Player>();
		for (int i = 0; i < _allPlayers.Count; i++) {
			if (_allPlayers [i]._squadStatus == SquadStatus.FirstString) {
				firstStrings.Add (_allPlayers [i]);
			}
		}

        return firstStrings;
    }

    /// <summary>
    /// Counts players per style index 0–3. A higher count wins. An equal count wins only when it is
    /// the manager's style. For example, counts {3, 5, 5, 1} with the manager on 2 return 2. If no
    /// player has a style in 0–3 and the manager prefers none of them, the result is 4.
    /// </summary>
    public PlayStyle GetSquadsPrefferedPlayStyle()
    {
        int numOfPlayers = _allPlayers.Count;

        int styleCount = 0;
        int tempMax = 0;
        int updatedPlaystyle = 4;

        Staff manager = _parentClub.GetStaffMember(StaffType.Manager);
        int managerPlayStyle = manager.PreferredPlaystyle;

        for (int i = 0; i < 4; i++)
        {
            styleCount = 0;
            for (int j = 0; j < numOfPlayers; j++)
            {
                if (_allPlayers[j].PreferredPlaystyle == i)
                    styleCount++;
            }

            if (styleCount > tempMax || (styleCount == tempMax && managerPlayStyle == i))
            {
                updatedPlaystyle = i;
                tempMax = styleCount;
            }
        }

        return (PlayStyle)updatedPlaystyle;
    }

    /// <summary>
    /// Adds 0.25 per assistant or coach sharing the manager's style and subtracts 0.25 per one who
    /// does not. It then adds or subtracts 0.225 for each of the first eleven roster entries. For
    /// example, both staff agreeing and 7 of 11 matching gives 0.5 + 7 × 0.225 − 4 × 0.225 = 1.175.
    /// </summary>
    public float GetStyleRating()
    {
        float rating = 0;
        Staff manager = _parentClub._staffController.GetStaffMember(StaffType.Manager);

        Staff ass = _parentClub._staffController.GetStaffMember(StaffType.AssistantManager);
        Staff coach = _parentClub._staffController.GetStaffMember(StaffType.Coach);

        if (manager != null)
        {
            if (ass != null)
            {
                if (ass.PreferredPlaystyle == manager.PreferredPlaystyle)
                {
                    rating += 0.25f;
                }
                else
                {
                    rating -= 0.25f;
                }
            }

            if (coach != null)
            {
                if (coach.PreferredPlaystyle == manager.PreferredPlaystyle)
                {
                    rating += 0.25f;
                }
                else
                {
                    rating -= 0.25f;
                }
            }
			
			// Reads roster indices 0–10 in list order, not the match squad, so the roster needs at
			// least eleven players.
			for (int i = 0; i < 11; i++)
			{
				List<Player> squad = GetPlayers();
				if (squad[i] != null)
				{
					if (squad[i].PreferredPlaystyle == ((int)manager.PreferredPlaystyle))
					{
						rating += 0.225f;
					}
					else
					{
						rating -= 0.225f;
					}
				}
			}
        }

        return rating;
    }

    /// <summary>
    /// Uninjured players gain 80% of their current fitness, capped at 100. For example, 50 becomes
    /// 90 and 60 becomes 100.
    /// </summary>
    public void SendPlayersToFitnessCamp()
    {
        for (int i = 0; i < _allPlayers.Count; i++)
        {
            if (!_allPlayers[i].IsInjured())
            {
                float fitGain = _allPlayers[i].Fitness + (_allPlayers[i].Fitness * .8f);
                if (fitGain > 100)
                {
                    fitGain = 100;
                }
                _allPlayers[i].Fitness = fitGain;
            }
        }
    }
}
