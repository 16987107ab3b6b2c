/*
 * Holds the game's transfer-market state in static collections and runs the daily and per-tick
 * logic that acts on it. DailyUpdate ages bids, the shortlist and the global history.
 * TransferWindowUpdate and OutOfTransferWindowUpdate share s_searchDay as a five-step cycle: step
 * 1 sets up, steps 2 to 4 run searches, and step 5 wraps back to 0 (inside the window it first
 * resolves offers). AI club searches turn into offers through MakeOffer. ProcessOffers settles
 * those offers with Hire and then prunes s_activeOffers. Save writes most of the collections to
 * one JSON file, and Load restores them and rebinds club and player references by ID.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class TransferMarket
{
    /// <summary>
    /// Players on the transfer list. Save does not write it; Load rebuilds it from every player
    /// whose IsTransferListed() returns true.
    /// </summary>
    public static List<Player> s_transferList = new List<Player>();

    /// <summary>
    /// Counter behind GetNextRequestID. Post-increment makes the first ID handed out 0. HardReset
    /// and WipeSearches set it back to 0, and Save/Load carry it.
    /// </summary>
    public static int s_IDIter = 0;

    /// <summary>
    /// Step in the five-call cycle shared by both window updates. Each call increments it first, so
    /// the code sees values 1 to 5, and step 5 sets it back to 0.
    /// </summary>
    static int s_searchDay = 0;

    /// <summary>
    /// Club search requests grouped by playing position. A position key can stay with an empty list
    /// after WipeSearches. TransferWindowUpdate walks each list from the end because requests are
    /// removed while it iterates.
    /// </summary>
    public static Dictionary<PlayingPosition, List<PlayerSearchRequest>> s_searchRequests = new Dictionary<PlayingPosition, List<PlayerSearchRequest>>();

    /// <summary>
    /// Pending offers keyed by PlayerID. Each PlayerOfferList gathers every offer made for one
    /// player until ProcessOffers picks a winner and ClearActiveOffers prunes the entry.
    /// </summary>
    static Dictionary<int, PlayerOfferList> s_activeOffers = new Dictionary<int, PlayerOfferList>();

    /// <summary>
    /// Human club's bid progress keyed by PlayerID: bid count, state (none, feeAccepted or
    /// wagesProposed), last fee and the date of the last change. UpdatePlayerBids and
    /// ClearPlayerBids remove entries.
    /// </summary>
    static Dictionary<int, PlayerBidDetails> openPlayerBids = new Dictionary<int, PlayerBidDetails>();

    /// <summary>
    /// Scout searches for the human club, at most one per position. AddScoutSearch refuses a second
    /// search for a position that already has one.
    /// </summary>
    public static Dictionary<PlayingPosition, PlayerSearchRequest> s_scoutSearches = new Dictionary<PlayingPosition, PlayerSearchRequest>();

    /// <summary>
    /// Daily cap on offers. Once offersMadeToday reaches it, HasReachedMaxDailyOffers is true and
    /// NeedToAdvanceNow may return true.
    /// </summary>
    const int maxDailyOffers = 4;
    /// <summary>
    /// Counts offers made today through PlayerOrStaffOfferMade. DailyUpdate sets it back to 0
    /// through ResetDailyOffers.
    /// </summary>
    static int offersMadeToday = 0;

    // *** SEARCH FUNCTIONS ***

    static List<SearchRequest> _prevManagerRequests = new List<SearchRequest>();
    /// <summary>
    /// Current manager signing request. IsManagerReqActive treats a non-negative playerID as
    /// active, and clearing replaces the object with a new SearchRequest rather than resetting its
    /// fields.
    /// </summary>
    static SearchRequest _currentManagerRequest = new SearchRequest();
    /// <summary>
    /// Ticks left before the manager request lapses. SetManagerRequest sets it to 5, and
    /// TransferWindowUpdate decrements it only on cycle steps 2 to 4.
    /// </summary>
    static int _manReqDeadline = 0;

    /// <summary>
    /// Transfers recorded through AddToTransferHistory. HasPlayerBeenSoldByUsThisSeason reads it,
    /// and only ClearTransferHistory or HardReset empties it.
    /// </summary>
    static List<TransferHistory> transferHistory = new List<TransferHistory>();
    /// <summary>
    /// Recent transfers filtered by league relevance in AddToGlobalTransferHistory.
    /// UpdateGlobalTransferHistory drops entries older than seven whole days.
    /// </summary>
    static List<TransferHistory> globalTransferHistory = new List<TransferHistory>();
    /// <summary>
    /// Shortlisted players keyed by PlayerID. The first staff type to shortlist a player is kept,
    /// because AddShortlistedPlayer ignores players already present.
    /// </summary>
    static Dictionary<int, ShortlistInfo> playerShortlist = new Dictionary<int, ShortlistInfo>();

    /// <summary>
    /// Serialized snapshot of the static state. Its searchRequests field carries
    /// _prevManagerRequests, not s_searchRequests, which travels in _searchRequests instead.
    /// </summary>
    public class TransferSaveData
    {
        public Dictionary<PlayingPosition, List<PlayerSearchRequest>> _searchRequests;
        public Dictionary<int, PlayerOfferList> _activeOffers;
        public Dictionary<int, PlayerBidDetails> _openPlayerBids;
        public int IDIter;
        public int searchDay;
        public List<SearchRequest> searchRequests = new List<SearchRequest>();
        public Dictionary<PlayingPosition, PlayerSearchRequest> _scoutSearches;
        public List<TransferHistory> transferHistory = new List<TransferHistory>();
        public List<TransferHistory> globalTransferHistory = new List<TransferHistory>();
        public Dictionary<int, ShortlistInfo> playerShortlist = new Dictionary<int, ShortlistInfo>();
    }

    /// <summary>
    /// Partial reset. It restarts the tick cycle and forgets earlier manager requests, but leaves
    /// offers, bids, searches, histories and the shortlist untouched.
    /// </summary>
    public static void Reset()
    {
        s_searchDay = 0;
        _prevManagerRequests.Clear();
    }

    /// <summary>
    /// Full reset of every static collection and counter. Each collection is null-checked before
    /// clearing, since Load assigns several of them directly from deserialized data.
    /// </summary>
    public static void HardReset()
    {
        if (s_transferList != null)
        {
            s_transferList.Clear();
        }
        s_IDIter = 0;
        s_searchDay = 0;
        if (s_searchRequests != null)
        {
            s_searchRequests.Clear();
        }
        if (s_activeOffers != null)
        {
            s_activeOffers.Clear();
        }
        if (openPlayerBids != null)
        {
            openPlayerBids.Clear();
        }
        if (s_scoutSearches != null)
        {
            s_scoutSearches.Clear();
        }
        offersMadeToday = 0;
        if (_prevManagerRequests != null)
        {
            _prevManagerRequests.Clear();
        }
        if (_currentManagerRequest != null)
        {
            _currentManagerRequest = new SearchRequest();
        }
        _manReqDeadline = 0;
        if (transferHistory != null)
        {
            transferHistory.Clear();
        }
        if (globalTransferHistory != null)
        {
            globalTransferHistory.Clear();
        }
        if (playerShortlist != null)
        {
            playerShortlist.Clear();
        }
    }

    /// <summary>
    /// Sets every scout search's elapsed count to the current search duration. The next
    /// UpdateScoutSearches increment then pushes it past the duration, so each search is evaluated
    /// on its next run. Example: duration 6, elapsed set to 6, next tick makes it 7, and 7 &gt; 6.
    /// </summary>
    public static void ExpediteScoutSearches()
    {
        foreach (var search in s_scoutSearches)
        {
            if (search.Value != null)
            {
                search.Value._searchDuration = GetSearchDuration();
            }
        }
    }

    /// <summary>
    /// Looks up playerID in the current request and then in the last two entries of
    /// _prevManagerRequests. SetManagerRequest appends the current request to that list, so the
    /// last entry is often the current one. On a false result, priority is left as FirstString.
    /// </summary>
    public static bool WasPlayerRecentManagerRequest(int playerID, out TransferPrio priority)
    {
        priority = TransferPrio.FirstString;

        if (_currentManagerRequest.playerID == playerID)
        {
            priority = _currentManagerRequest.priority;
            return true;
        }
        else
        {
            if (_prevManagerRequests.Count > 0 && _prevManagerRequests[_prevManagerRequests.Count - 1].playerID == playerID)
            {
                priority = _prevManagerRequests[_prevManagerRequests.Count - 1].priority;
                return true;
            }

            if (_prevManagerRequests.Count > 1 && _prevManagerRequests[_prevManagerRequests.Count - 2].playerID == playerID)
            {
                priority = _prevManagerRequests[_prevManagerRequests.Count - 2].priority;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Active means the current request holds a player ID of 0 or more. ClearManagerRequest and
    /// HardReset replace the request with a new SearchRequest.
    /// </summary>
    public static bool IsManagerReqActive()
    {
        return _currentManagerRequest.playerID >= 0;
    }

    /// <summary>
    /// Starts a manager request for target. It records the request in the history, sets a five-tick
    /// deadline, mails the human club from its manager according to priority, and shortlists the
    /// target under StaffType.Manager. Priorities without a case send no mail.
    /// </summary>
    public static void SetManagerRequest(Player target, TransferPrio status)
    {
        _currentManagerRequest = new SearchRequest();
        _currentManagerRequest.playerID = target.PlayerID;
        _currentManagerRequest.priority = status;

        // The same object is stored as current and in the history, so later edits to
        // _currentManagerRequest also show up in the history entry. The history grows until Reset,
        // HardReset or WipeSearches.
        _prevManagerRequests.Add(_currentManagerRequest); 

        // Counts down only on steps 2 to 4 of TransferWindowUpdate's cycle. The five decrements
        // therefore span about two cycles before ClearManagerRequest(true) runs.
        _manReqDeadline = 5;

        // Mail
        switch (status)
        {
            case TransferPrio.FirstString:
                MailManager.AddMail(Mail.MailType.ManagerSigningReq1stString, GameManager.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Manager).Name, 5, 0, -1, target);
                break;
            case TransferPrio.FirstStringUpgrade:
                MailManager.AddMail(Mail.MailType.ManagerSigningReq1stStringUpgrade, GameManager.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Manager).Name, 5, 0, -1, target);
                break;
            case TransferPrio.Reserve:
                MailManager.AddMail(Mail.MailType.ManagerSigningReqReserve, GameManager.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Manager).Name, 5, 0, -1, target);
                break;
            case TransferPrio.ReserveUpgrade:
                MailManager.AddMail(Mail.MailType.ManagerSigningReqReserveUpgrade, GameManager.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Manager).Name, 5, 0, -1, target);
                break;
            default:
                break;
        }

        _currentManagerRequest.playerID = target.PlayerID;
        _currentManagerRequest.priority = status;

        // Shortlists the target with Manager as the lister, unless the player is already
        // shortlisted by someone.
        AddShortlistedPlayer(target, StaffType.Manager);
    }

    /// <summary>
    /// Ends the current manager request. With adjustMorale, the manager gains 0.25 morale if the
    /// requested player is now in the human squad and loses 0.25 otherwise. Without a human club it
    /// returns before touching the request or the deadline.
    /// </summary>
    public static void ClearManagerRequest(bool adjustMorale)
    {
        if (GameManager.Instance.GetMyClub() == null)
        {
            return;
        }

        if (adjustMorale)
        {
            if (GameManager.Instance.GetMyClub()._squadController.GetPlayers().FirstOrDefault((Player p) => p.PlayerID == _currentManagerRequest.playerID) != null)
            {
                GameManager.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Manager).AdjustMorale(0.25f);
            }
            else
            {
                GameManager.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Manager).AdjustMorale(-0.25f);
            }
        }

        _currentManagerRequest = new SearchRequest();
        _manReqDeadline = 0;
    }

    /// <summary>
    /// Ticks a scout search needs: 5 plus half of (club rating minus scout rating), using integer
    /// division that truncates toward zero, with a floor of 1. Example: club 70 and scout 60 gives
    /// 5 + 10/2 = 10. Club 60 and scout 75 gives 5 + (-15)/2 = 5 - 7 = -2, which is raised to 1.
    /// </summary>
    public static int GetSearchDuration()
    {
        Club c = GameManager.Instance.GetMyClub();

        Staff scout = c.GetStaffMember(StaffType.Scout);

        int dur = 5 + (c.GetClubRating() - scout.Rating) / 2;

        if (dur < 1)
        {
            dur = 1;
        }

        return dur;
    }

    public static void CancelScoutSearch(PlayingPosition position)
    {
        if (s_scoutSearches.ContainsKey(position))
        {
            s_scoutSearches.Remove(position);
        }
    }

    /// <summary>
    /// Adds duration minus one to the elapsed count, so the search reaches its threshold sooner.
    /// Example: duration 10 and elapsed 2 becomes 11, and the next tick's increment to 12 exceeds
    /// 10, so results are checked then.
    /// </summary>
    public static void OptimizeScoutSearch(PlayingPosition position)
    {
        if (s_scoutSearches.ContainsKey(position))
        {
            Debug.Log("Search optimized");
            s_scoutSearches[position]._searchDuration += GetSearchDuration() - 1;
        }
    }

    public static bool DoesScoutSearchAlreadyExist(PlayingPosition position)
    {
        if (s_scoutSearches.ContainsKey(position))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Registers a scout search under its position. A duplicate position shows the scout's warning
    /// panel and leaves the existing search in place.
    /// </summary>
    public static void AddScoutSearch(PlayerSearchRequest request)
    {
        if (DoesScoutSearchAlreadyExist(request._position))
        {
            PanelManager.Instance.ShowWarning(I2.Loc.ScriptLocalization.SearchAlreadyActive, I2.Loc.ScriptLocalization.AlreadySearchingForPlayersChangeCriteria, GameManager.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Scout)._avatarID, false, false);
            return;
        }

        s_scoutSearches.Add(request._position, request);
    }

    public static int GetActiveScoutSearchCount()
    {
        return s_scoutSearches.Count;
    }

    /// <summary>
    /// Search capacity from scout rating divided by 30, using integer division. Ratings 0 to 29
    /// give 0 searches, 59 gives 1, 60 gives 2 and 90 gives 3. With no club or no scout the
    /// capacity is 0.
    /// </summary>
    public static int GetMaxScoutSearches()
    {
        if(GameManager.Instance.GetMyClub() == null)
        {
            return 0;
        }

        Staff s = GameManager.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Scout);

        if (s != null)
        {
            return s.Rating / 30;
        }

        return 0;
    }

    /// <summary>
    /// Can be negative when more searches are active than the current scout's rating allows.
    /// </summary>
    public static int GetRemainingScoutSearches()
    {
        return GetMaxScoutSearches() - GetActiveScoutSearchCount(); 
    }

    /// <summary>
    /// Records a fee bid on player. The first bid creates an entry with numBids 1, and later calls
    /// add one only when newBid is true. The state becomes feeAccepted or none, and the date and
    /// fee are overwritten each time.
    /// </summary>
    public static void PlayerTransferBidMade(Player player, int fee, bool accepted, bool newBid)
    {
        if (!openPlayerBids.ContainsKey(player.PlayerID))
        {
            openPlayerBids.Add(player.PlayerID, new PlayerBidDetails());
            openPlayerBids[player.PlayerID].numBids = 1;
        }
        else
        {
            if (newBid)
            {
                openPlayerBids[player.PlayerID].numBids++;
            }
        }

        if (accepted)
        {
            openPlayerBids[player.PlayerID].state = PlayerBidState.feeAccepted;
        }
        else
        {
            openPlayerBids[player.PlayerID].state = PlayerBidState.none;
        }

        openPlayerBids[player.PlayerID].timeStamp = DateManager.GetDate();
        openPlayerBids[player.PlayerID].fee = fee;

    }

    /// <summary>
    /// Forces the bid count to 3. Players without a bid entry are left alone.
    /// </summary>
    public static void StopPlayerTransferBidsThisWindow(Player player)
    {
        if (openPlayerBids.ContainsKey(player.PlayerID))
        {
            openPlayerBids[player.PlayerID].numBids = 3;
        }
    }

    public static void ResetDailyOffers()
    {
        offersMadeToday = 0;
    }

    public static void PlayerOrStaffOfferMade()
    {
        offersMadeToday++;
    }

    /// <summary>
    /// Returns true only when the daily offer cap is reached, no mail has _requiresAction equal to
    /// -1 or 0, and the human club has no unplayed fixture today. Fixtures are checked only outside
    /// June and July (months 6 and 7).
    /// </summary>
    public static bool NeedToAdvanceNow()
    {
        if (offersMadeToday >= maxDailyOffers)
        {
            bool isAdvancingAllow = true;

            // Have Mail to deal with?
            Mail actionMail = MailManager.GetMail(false).FirstOrDefault(m => m._requiresAction == -1 || m._requiresAction == 0);
            if (actionMail != null)
            {
                isAdvancingAllow = false;
            }
            else
            {
                // Check fixtures
                DateTime date = DateManager.GetDate();

                // Month > 7 or Month < 6 excludes exactly June and July. During those months no
                // fixture can block advancing.
                if(date.Month > 7 || date.Month < 6)
                { 
                    List<Fixture> f = FixtureManager.GetFixturesForDate(date);

                    if (f.Count > 0)
                    {
                        for (int i = 0; i < f.Count; ++i)
                        {
                            // Fixtures missing either team are ignored, as are fixtures already
                            // played.
                            if (!f[i]._played && f[i]._homeTeam != null && f[i]._awayTeam != null)
                            {
                                if (f[i]._homeTeam == GameManager.Instance.GetMyClub() || f[i]._awayTeam == GameManager.Instance.GetMyClub())
                                {

                                    // Our team is playing today
                                    isAdvancingAllow = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return isAdvancingAllow;
        }

        return false;
    }

    public static bool HasReachedMaxDailyOffers()
    {
        return offersMadeToday >= maxDailyOffers;
    }

    /// <summary>
    /// Moves a bid into the wage stage. A missing entry is created with state none and 0 bids. From
    /// none, it stamps the date, zeroes the fee, counts a bid and becomes wagesProposed, or stays
    /// none if rejectedOutright. From feeAccepted it becomes wagesProposed without counting. From
    /// wagesProposed nothing changes.
    /// </summary>
    public static void PlayerWagesProposed(Player player, bool rejectedOutright = false)
    {
        if (!openPlayerBids.ContainsKey(player.PlayerID))
        {
            openPlayerBids.Add(player.PlayerID, new PlayerBidDetails());
            openPlayerBids[player.PlayerID].state = PlayerBidState.none;
            openPlayerBids[player.PlayerID].numBids = 0;
        }

        if (openPlayerBids[player.PlayerID].state == PlayerBidState.none)
        {
            openPlayerBids[player.PlayerID].timeStamp = DateManager.GetDate();
            openPlayerBids[player.PlayerID].fee = 0;
            openPlayerBids[player.PlayerID].numBids++;

            if (rejectedOutright)
            {
                openPlayerBids[player.PlayerID].state = PlayerBidState.none;
            }
            else
            {
                openPlayerBids[player.PlayerID].state = PlayerBidState.wagesProposed;
            }
        }
        else if (openPlayerBids[player.PlayerID].state == PlayerBidState.feeAccepted)
        {
            openPlayerBids[player.PlayerID].state = PlayerBidState.wagesProposed;
        }
    }

    /// <summary>
    /// Undoes a wage proposal. A player with no club drops back to none, because no fee was
    /// involved. A player at a club returns to feeAccepted, so the agreed fee still stands.
    /// </summary>
    public static void PlayerWagesRejected(Player player)
    {
        if (openPlayerBids.ContainsKey(player.PlayerID))
        {
            if (openPlayerBids[player.PlayerID].state == PlayerBidState.wagesProposed)
            {
                if (player.GetClub() == null)
                {
                    openPlayerBids[player.PlayerID].state = PlayerBidState.none;
                }
                else
                {
                    openPlayerBids[player.PlayerID].state = PlayerBidState.feeAccepted;
                }

            }
        }
    }

    public static int GetNumPlayerBids(Player player)
    {
        if (openPlayerBids.ContainsKey(player.PlayerID))
        {
            return openPlayerBids[player.PlayerID].numBids;
        }

        return 0;
    }

    /// <summary>
    /// True for feeAccepted and wagesProposed, since the wage stage is only reached once the fee is
    /// settled or the player has no club.
    /// </summary>
    public static bool HasHadBidAccepted(Player player)
    {
        if (openPlayerBids.ContainsKey(player.PlayerID))
        {
            if (openPlayerBids[player.PlayerID].state == PlayerBidState.feeAccepted || openPlayerBids[player.PlayerID].state == PlayerBidState.wagesProposed)
            {
                return true;
            }
        }

        return false;
    }

    public static int GetLastPlayerBidAmount(Player player)
    {
        if (openPlayerBids.ContainsKey(player.PlayerID))
        {
            return openPlayerBids[player.PlayerID].fee;
        }

        return 0;
    }

    /// <summary>
    /// Sets the bid state to none but keeps the entry, so numBids still counts earlier attempts. If
    /// the player is not at the human club and was one of the recent manager requests, a roll of 41
    /// to 99 from Range(0, 100) (59 of 100 outcomes) shows the manager's displeasure message.
    /// </summary>
    public static void ClearPlayerBid(Player player)
    {
        if (openPlayerBids.ContainsKey(player.PlayerID))
        {
            openPlayerBids[player.PlayerID].state = PlayerBidState.none;

            TransferPrio prio;
            // The random roll comes before WasPlayerRecentManagerRequest, so prio is only
            // assigned, and only read, when the roll passes.
            if (player.GetClub() != GameManager.Instance.GetMyClub() && UnityEngine.Random.Range(0, 100) > 40
                && WasPlayerRecentManagerRequest(player.PlayerID, out prio))
            {
                Staff s = GameManager.Instance.GetMyClub().GetStaffMember(StaffType.Manager);

                // First-team priorities show the unhappy message; reserve priorities show the
                // milder disappointed message.
                if (prio == TransferPrio.FirstString || prio == TransferPrio.FirstStringUpgrade)
                {
                    PanelManager.Instance.ShowTickerTapeMessage(s, TickerTapeEntry.TickerTapePanelType.ManagerUnhappyNoSigning, null, I2.Loc.ScriptLocalization.ButtonOkay, 1, player.PlayerID, -1, -1);
                }
                else
                {
                    PanelManager.Instance.ShowTickerTapeMessage(s, TickerTapeEntry.TickerTapePanelType.ManagerDisapointedNoSigning, null, I2.Loc.ScriptLocalization.ButtonOkay, 1, player.PlayerID, -1, -1);
                }
            }
        }
    }

    /// <summary>
    /// Open means an entry exists in a state other than none. bidState reports that state and stays
    /// none otherwise.
    /// </summary>
    public static bool IsPlayerBidOpen(Player player, out PlayerBidState bidState)
    {
        bidState = PlayerBidState.none;

        if (openPlayerBids.ContainsKey(player.PlayerID))
        {
            if (openPlayerBids[player.PlayerID].state != PlayerBidState.none)
            {
                bidState = openPlayerBids[player.PlayerID].state;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// End-of-window cleanup. Entries in state none are dropped. Entries in other states are
    /// dropped only when the player is found and has a club, so open bids on club-less players
    /// survive. Keys are copied first because removing from a Dictionary during its own enumeration
    /// throws.
    /// </summary>
    public static void ClearPlayerBids()
    {
        List<int> remIDs = new List<int>(openPlayerBids.Keys);

        foreach (int playerID in remIDs)
        {
            if (openPlayerBids[playerID].state != PlayerBidState.none)
            {
                Player player = DataManager.Instance.Players.Find(p => p.PlayerID == playerID);
                if (player != null && player.GetClub() != null)
                {
                    openPlayerBids.Remove(playerID);
                }
            }
            else
            {
                openPlayerBids.Remove(playerID);
            }
        }
    }

    /// <summary>
    /// Expires idle bids. It selects entries not in state none whose last change is more than 3
    /// whole days old (TimeSpan.Days truncates, so 4 or more days) and whose player has no pending
    /// offer. The human club's own players are removed silently. Players at another club get a
    /// board "transfer failed" mail, removal, and a possible manager message. Club-less players are
    /// left as they are.
    /// </summary>
    public static void UpdatePlayerBids()
    {
        // Handle mails from idle player bids

        Club myClub = GameManager.Instance.GetMyClub();

        List<int> remIDs = new List<int>(openPlayerBids.Keys);

        foreach (int playerID in remIDs)
        {
            if (openPlayerBids[playerID].state != PlayerBidState.none)
            {
                if ((DateManager.GetDate() - openPlayerBids[playerID].timeStamp).Days > 3)
                {
                    Player player = DataManager.Instance.Players.Find(p => p.PlayerID == playerID);

                    if (!HasOfferBeenMadeForPlayer(player))
                    {
                        if (player.GetClub() == myClub)
                        {
                            openPlayerBids.Remove(playerID);
                        }
                        else
                        {
                            if (player.GetClub() != null)
                            {
                                string byLine = string.Format(I2.Loc.ScriptLocalization.The_Board, new System.Object[0]);
                                MailManager.AddMail(Mail.MailType.YourTransferFailed, byLine, 30, 0, -2, player, null, null, 0);
                                openPlayerBids.Remove(playerID);

                                TransferPrio prio;
                                // Same 59-in-100 roll and recent-request check as ClearPlayerBid.
                                // The message differs only in the argument passed as 0 here
                                // instead of 1.
                                if (UnityEngine.Random.Range(0, 100) > 40 && WasPlayerRecentManagerRequest(playerID, out prio))
                                {
                                    Staff s = GameManager.Instance.GetMyClub().GetStaffMember(StaffType.Manager);

                                    if (prio == TransferPrio.FirstString || prio == TransferPrio.FirstStringUpgrade)
                                    {
                                        PanelManager.Instance.ShowTickerTapeMessage(s, TickerTapeEntry.TickerTapePanelType.ManagerUnhappyNoSigning, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, playerID, -1, -1);
                                    }
                                    else
                                    {
                                        PanelManager.Instance.ShowTickerTapeMessage(s, TickerTapeEntry.TickerTapePanelType.ManagerDisapointedNoSigning, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, playerID, -1, -1);
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds a searchable pool. A null filter returns ClubID 159 players plus the transfer list,
    /// unfiltered. Otherwise the status chooses the pool (All: both; Free: ClubID 159; Listed or
    /// Loanable: the transfer list), an unmatched status returns null, and the predicate below
    /// narrows the pool.
    /// </summary>
    public static List<Player> GetAvailablePlayers(PlayerFilter filter)
    {
        if (filter == null)
        {
            List<Player> allFree = DataManager.Instance.Players.FindAll(p => p.ClubID == 159);
            allFree.AddRange(s_transferList);
            return allFree;
        }

        List<Player> pool = null;

        switch (filter._status)
        {
            case PlayerFilterStatus.All:
                pool = DataManager.Instance.Players.FindAll(p => p.ClubID == 159);
                pool.AddRange(s_transferList);
                break;
            case PlayerFilterStatus.Free:
                pool = DataManager.Instance.Players.FindAll(p => p.ClubID == 159);
                break;
            case PlayerFilterStatus.Listed:
            case PlayerFilterStatus.Loanable:
                // The pool refers to s_transferList itself, but the FindAll below returns a new
                // list, so callers never receive the static list.
                pool = s_transferList;
                break;
            default:
                break;
        }

        if (pool == null)
        {
            return null;
        }

        return pool.FindAll(p =>
        {
            // Excludes the human club's own players, but only when a human club exists.
            if (p.GetClub() == GameManager.Instance.GetMyClub() && GameManager.Instance.GetMyClub() != null)
            {
                return false;
            }

            // string.Contains is an ordinal, case-sensitive match, so "smith" does not match
            // "Smith".
            if (!string.IsNullOrEmpty(filter._name) && !p.PlayerName.Contains(filter._name))
            {
                return false;
            }

            // With the interest flag set, Loanable requires the player to be loanable by the human
            // club, Listed and Free require attraction to it, and All accepts either. Without the
            // flag, only Loanable applies its own generic loanability test.
            if (filter._interested)
            {
                switch (filter._status)
                {
                    case PlayerFilterStatus.Loanable:
                        if (!p.IsPlayerLoanableByClub(GameManager.Instance.GetMyClub(), false))
                        {
                            return false;
                        }
                        break;
                    case PlayerFilterStatus.Listed:
                    case PlayerFilterStatus.Free:
                        if (!p.IsPlayerAttractedToClub(GameManager.Instance.GetMyClub()))
                        {
                            return false;
                        }
                        break;
                    default:
                        if (!p.IsPlayerAttractedToClub(GameManager.Instance.GetMyClub()) && !p.IsPlayerLoanableByClub(GameManager.Instance.GetMyClub(), false))
                        {
                            return false;
                        }
                        break;
                }

            }
            else if (filter._status == PlayerFilterStatus.Loanable && !p.IsPlayerLoanable())
            {
                return false;
            }

            // Rating bounds are applied only when narrowed from the 0 to 100 defaults, and both
            // ends are inclusive. Example: min 70 and max 80 keeps 70 and 80 but drops 69.
            if (filter._minRating > 0 || filter._maxRating < 100)
            {
                float rating = p.GetRoundedOverallRating();
                if (rating < filter._minRating || rating > filter._maxRating)
                {
                    return false;
                }
            }

            // Age bounds follow the same rule: inclusive, and skipped while left at 0 and 100.
            if (filter._minAge > 0 || filter._maxAge < 100)
            {
                int age = p.GetAge();
                if (age < filter._minAge || age > filter._maxAge)
                {
                    return false;
                }
            }

            if (filter._playingPosition != PlayingPosition.None)
            {
                if (p.Position != filter._playingPosition)
                {
                    return false;
                }
            }

            return true;
        });
    }

    public static void ListPlayer(Player player)
    {
        s_transferList.Add(player);
    }

    public static int GetNextRequestID()
    {
        return s_IDIter++;
    }

    /// <summary>
    /// Adds request to its position list and creates the list on first use for that position. If
    /// the requestee's squad controller does not hold this request as its active one, an error is
    /// logged and the request is still added.
    /// </summary>
    public static void AddSearchRequest(PlayerSearchRequest request)
    {
        if (request == null || request._requestee == null)
        {
            Debug.Log("Null request");
        }

        if (!request._requestee._squadController.IsActiveRequest(request))
        {
            Debug.LogError("Additional club search created");
        }

        if (!s_searchRequests.ContainsKey(request._position))
        {
            s_searchRequests.Add(request._position, new List<PlayerSearchRequest>());
        }

        s_searchRequests[request._position].Add(request);
    }

    /// <summary>
    /// Takes request out of its position list and clears the club's active search when it matches.
    /// A null request is ignored, which lets ProcessOffers pass offers with no linked request. The
    /// position indexer expects a list to exist for request._position.
    /// </summary>
    public static void RemoveSearchRequest(PlayerSearchRequest request)
    {
        if (request != null)
        {
            if (s_searchRequests[request._position].Contains(request))
            {
                s_searchRequests[request._position].Remove(request);
            }

            if (request._requestee._squadController.IsActiveRequest(request))
            {
                request._requestee._squadController.ClearActiveSearch();
            }
            else
            {
                Debug.LogError("Request for club detected that is not current active request: " + request._requestee.ClubName);
            }
        }
    }

    /// <summary>
    /// Moves request to its backup position. If the backup equals the current position nothing
    /// happens, so a request can swap at most once. The request is re-added through
    /// AddSearchRequest and keeps its _searchDuration. If the backup position has a higher index,
    /// TransferWindowUpdate's position loop visits the request again on the same tick.
    /// </summary>
    public static void SwapToBackupSearch(PlayerSearchRequest request)
    {
        if (request._backupPosition == request._position)
        {
            return;
        }

        if (s_searchRequests[request._position].Contains(request))
        {
            s_searchRequests[request._position].Remove(request);
        }

        request._position = request._backupPosition;

        AddSearchRequest(request);
    }

    /// <summary>
    /// Submits an offer for a randomly picked player of the human club from the club with ClubID 2.
    /// The offer has no linked request, and its wage comes from GetWageEstimateForClub.
    /// </summary>
    static void MakeDebugPlayerBid()
    {
        // DEBUG

        Club myClub = GameManager.Instance.GetMyClub();
        Club southampton = DataManager.Instance.Clubs.Find(c => c.ClubID == 2);

        List<Player> players = myClub._squadController.GetPlayers();
        Player p = null;

        for (int i = 0; i < players.Count; ++i)
        {
            if (players[i] != null && players[i]._squadStatus == SquadStatus.FirstString)
            {
                p = players[i];
                break;
            }
        }

        p = players[UnityEngine.Random.Range(0, players.Count)];

        if (p != null)
        {
            PlayerTransferOffer offer = new PlayerTransferOffer();
            offer._linkedRequestID = -1;
            offer._linkedRequest = null;
            offer._clubID = southampton.ClubID;
            offer._club = southampton;

            offer._wageAmount = p.GetWageEstimateForClub(offer._club);

            MakeOffer(p, offer);
        }
    }

    /// <summary>
    /// Advances each scout search once per call over positions 0 to 8, skipping None. An eligible
    /// search shortlists up to three random matches and ends. A search with no matches ends with a
    /// no-results message once it runs two ticks past its duration. FirstString priority searches
    /// poachable players; every other priority searches loanable ones.
    /// </summary>
    public static void UpdateScoutSearches(List<Player> freeAgents)
    {
        for (int i = 0; i < 9; ++i)
        {
            PlayingPosition position = (PlayingPosition)i;

            if (position == PlayingPosition.None)
            {
                continue;
            }

            if (s_scoutSearches.ContainsKey(position))
            {
                // listed holds transfer-listed players at this position. coiparcs holds poachable
                // players at this position whose ClubID is positive and not 159.
                List<Player> listed = s_transferList.FindAll(p => p.Position == position);
                List<Player> coiparcs = DataManager.Instance.Players.FindAll(p => (p.Position == position && p.IsPoachable() && p.ClubID != 159 && p.ClubID > 0));
                List<Player> found = null;

                List<Player> possibles = new List<Player>();
                List<Player> suitablePlayers = new List<Player>();

                int bestRating = 0;

                if (s_scoutSearches != null)
                {
                    if (s_scoutSearches.ContainsKey(position))
                    {
                        // The elapsed count rises on every call, including calls made after the
                        // duration has passed.
                        s_scoutSearches[position]._searchDuration++;

                        // A _requestID of -1 skips the wait. Otherwise evaluation begins once
                        // elapsed exceeds the current GetSearchDuration(), which is recomputed on
                        // each call and shifts when club or scout ratings change.
                        if (s_scoutSearches[position]._requestID == -1 || s_scoutSearches[position]._searchDuration > GetSearchDuration())
                        {
                            if (s_scoutSearches[position]._requestPriority == TransferPrio.FirstString)
                            {
                                // bestRating is 0 at this point, so this holds for any target
                                // above 1. The next step lifts the floor to the search's
                                // _minRating.
                                if (bestRating < (s_scoutSearches[position]._targetRating - 1))
                                {
                                    //  Poachable players
                                    if (suitablePlayers.Count == 0 || s_scoutSearches[position]._maxPrice > (suitablePlayers[0].GetBaseValueToClub(s_scoutSearches[position]._requestee) * 1.1f))
                                    {
                                        if (bestRating < s_scoutSearches[position]._minRating)
                                        {
                                            bestRating = s_scoutSearches[position]._minRating;
                                        }

                                        Club humanClub = GameManager.Instance.GetMyClub();
                                        possibles = coiparcs.FindAll(p => {

                                            // Strict bounds on both sides. Example: min 65 and
                                            // target 75 admit an Overall of 70 but not 65 or 75.
                                            // The selling club must keep more than 18 players, and
                                            // players the requestee owns or last owned are
                                            // excluded.
                                            return p.Overall > bestRating &&
                                            p.Overall < s_scoutSearches[position]._targetRating &&
                                            p.GetListedValue() < s_scoutSearches[position]._maxPrice &&
                                            p.ClubID != s_scoutSearches[position]._requestee.ClubID &&
                                            p.LastClubID != s_scoutSearches[position]._requestee.ClubID &&
                                            p.GetClub()._squadController.GetPlayerCount() > 18;
                                        });

                                        // The backup-position field doubles as an age filter: CB
                                        // keeps players older than 20, FB keeps players younger
                                        // than 21, and any other value applies no age test. Every
                                        // branch also requires listed value below base value to
                                        // the requestee and attraction to the human club.
                                        switch (s_scoutSearches[position]._backupPosition)
                                        {
                                            case PlayingPosition.CB:
                                                possibles = possibles.FindAll(p => p.GetListedValue() < p.GetBaseValueToClub(s_scoutSearches[position]._requestee) && p.IsPlayerAttractedToClub(humanClub) && p.GetAge() > 20);
                                                break;
                                            case PlayingPosition.FB:
                                                possibles = possibles.FindAll(p => p.GetListedValue() < p.GetBaseValueToClub(s_scoutSearches[position]._requestee) && p.IsPlayerAttractedToClub(humanClub) && p.GetAge() < 21);
                                                break;
                                            default:
                                                possibles = possibles.FindAll(p => p.GetListedValue() < p.GetBaseValueToClub(s_scoutSearches[position]._requestee) && p.IsPlayerAttractedToClub(humanClub));
                                                break;
                                        }

                                        if (possibles.Count > 0)
                                        {
                                            suitablePlayers.Clear();

                                            for (int j = 0; j < possibles.Count; ++j)
                                            {
                                                suitablePlayers.Add(possibles[j]);
                                            }
                                        }
                                    }
                                }

                                if (suitablePlayers.Count > 0)
                                {
                                    PanelManager.Instance.ShowTickerTapeMessage(GameManager.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Scout),
                                        TickerTapeEntry.TickerTapePanelType.ScoutSearchResults, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.PlayerShortlists, 0, (int)position, -1, -1);
                                    // Shuffling and then taking the first three gives a random
                                    // pick of up to three. AddShortlistedPlayer skips players
                                    // already shortlisted, so fewer may be added.
                                    Utils.Shuffle(suitablePlayers);
                                    for (int j = 0; j < suitablePlayers.Count && j < 3; ++j)
                                    {
                                        AddShortlistedPlayer(suitablePlayers[j], StaffType.Scout);
                                    }
                                    s_scoutSearches.Remove(position);
                                }
                                else
                                {
                                    // Gives up once elapsed exceeds duration plus 2. Example:
                                    // duration 5 evaluates at elapsed 6, 7 and 8, and removes the
                                    // search at 8 if nothing matched.
                                    if (s_scoutSearches[position]._searchDuration > GetSearchDuration() + 2)
                                    {
                                        // Search ended and nothing found
                                        PanelManager.Instance.ShowTickerTapeMessage(GameManager.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Scout),
                                            TickerTapeEntry.TickerTapePanelType.ScoutSearchNoResults, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, (int)position, -1, -1);
                                        s_scoutSearches.Remove(position);
                                    }
                                }
                            }
                            else
                            {
                                //  Loanable listed players
                                if (found == null)
                                {
                                    // found is built lazily from the loanable players among
                                    // coiparcs and listed.
                                    found = coiparcs.FindAll(p => p.IsPlayerLoanable());
                                    found.AddRange(listed.FindAll(p => p.IsPlayerLoanable()));
                                }
                                // The wage ceiling is five times _maxPrice. Example: _maxPrice
                                // 2000 allows current wages below 10000.
                                int maxWage = s_scoutSearches[position]._maxPrice * 5;

                                possibles = found.FindAll(p =>
                                {
                                    // The loan window uses the same strict bounds, club exclusions
                                    // and 18-player squad floor as the poach search, but with no
                                    // price test.
                                    return p.Overall > s_scoutSearches[position]._minRating &&
                                    p.Overall < s_scoutSearches[position]._targetRating &&
                                    p.ClubID != s_scoutSearches[position]._requestee.ClubID &&
                                    p.LastClubID != s_scoutSearches[position]._requestee.ClubID &&
                                    p.GetClub()._squadController.GetPlayerCount() > 18;
                                });

                                switch (s_scoutSearches[position]._backupPosition)
                                {
                                    case PlayingPosition.CB:
                                        possibles = possibles.FindAll(p =>
                                        {
                                            return p.GetAge() > 20;
                                        });
                                        break;
                                    case PlayingPosition.FB:
                                        possibles = possibles.FindAll(p =>
                                        {
                                            return p.GetAge() < 21;
                                        });
                                        break;
                                    default:
                                        break;
                                }

                                Club humanClub = GameManager.Instance.GetMyClub();

                                // Excludes players who already have pending offers, wages at or
                                // above the ceiling, and players not loanable by the human club.
                                suitablePlayers = possibles.FindAll(p => {
                                    return !s_activeOffers.ContainsKey(p.PlayerID) && p.Wage < maxWage && p.IsPlayerLoanableByClub(humanClub, true);
                                });

                                if (suitablePlayers.Count > 0)
                                {
                                    PanelManager.Instance.ShowTickerTapeMessage(GameManager.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Scout), TickerTapeEntry.TickerTapePanelType.ScoutSearchResults, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.PlayerShortlists, 0, (int)position, -1, -1);
                                    Utils.Shuffle<Player>(suitablePlayers);
                                    for (int j = 0; j < suitablePlayers.Count && j < 3; j++)
                                    {
                                        AddShortlistedPlayer(suitablePlayers[j], StaffType.Scout);
                                    }
                                    s_scoutSearches.Remove(position);
                                }
                                else
                                {
                                    if (s_scoutSearches[position]._searchDuration > GetSearchDuration() + 2)
                                    {
                                        // Search ended and nothing found
                                        PanelManager.Instance.ShowTickerTapeMessage(GameManager.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Scout), TickerTapeEntry.TickerTapePanelType.ScoutSearchNoResults, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, (int)position, -1, -1);
                                        s_scoutSearches.Remove(position);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Outside the window only scout searches progress. Step 1 returns, step 5 resets the cycle to
    /// 0, and steps 2 to 4 run UpdateScoutSearches, so three of every five calls do work.
    /// </summary>
    public static void OutOfTransferWindowUpdate()
    {
        s_searchDay++;

        if (s_searchDay == 1)
        {
            return;
        }

        if (s_searchDay == 5)
        {
            s_searchDay = 0;
            return;
        }

        List<Player> freeAgents = DataManager.Instance.Players.FindAll(p => p.ClubID == 159);

        UpdateScoutSearches(freeAgents);
    }

    /// <summary>
    /// Window tick. Step 1 lets every club update its squad plans, step 5 resolves offers and
    /// restarts the cycle, and steps 2 to 4 age the manager request, run scout searches and then
    /// run club searches per position.
    /// </summary>
    public static void TransferWindowUpdate()
    {
        s_searchDay++;

        if (s_searchDay == 1)
        {
            for (int i = 0; i < DataManager.Instance.Clubs.Count; ++i)
            {
                DataManager.Instance.Clubs[i]._squadController.TransferWindowUpdate();
            }

            return;
        }

        if (s_searchDay == 5)
        {
            ProcessOffers(false);
            s_searchDay = 0;

            return;
        }

        // The deadline only runs down while a request is active. Reaching 0 clears the request
        // with the morale adjustment.
        if (IsManagerReqActive() && _manReqDeadline > 0)
        {
            _manReqDeadline--;

            if (_manReqDeadline == 0)
            {
                ClearManagerRequest(true);
            }
        }

        List<Player> freeAgents = DataManager.Instance.Players.FindAll(p => p.ClubID == 159);

        UpdateScoutSearches(freeAgents);

        // Positions 0 to 8, skipping None and positions with no request list.
        for (int i = 0; i < 9; ++i)
        {
            PlayingPosition type = (PlayingPosition)i;

            if (type == PlayingPosition.None)
            {
                continue;
            }

            if (!s_searchRequests.ContainsKey(type))
            {
                continue;
            }

            if (s_searchRequests[type] != null || s_scoutSearches.ContainsKey(type))
            {
                // Candidate pools are built once per position and shared by every request at that
                // position in this tick.
                List<Player> free = freeAgents.FindAll(p => p.Position == type);
                List<Player> listed = s_transferList.FindAll(p => p.Position == type);
                List<Player> coiparcs = DataManager.Instance.Players.FindAll(p => (p.Position == type && p.IsPoachable() && p.ClubID != 159 && p.ClubID > 0));
                List<Player> found = null;

                List<Player> possibles = new List<Player>();
                List<Player> suitablePlayers = new List<Player>();

                // Descending Overall order lets the free-agent scan stop at the first player who
                // is too weak.
                free.Sort((p1, p2) => { return p2.Overall.CompareTo(p1.Overall); });

                List<Player> bestPlayers = new List<Player>();
                int bestRating = 0;

                // Runs backwards because RemoveSearchRequest and SwapToBackupSearch remove entries
                // from this list mid-loop. Removing index j leaves lower indices in place. When
                // nothing is found, the branches below try loans at durations 6 to 9, swap to the
                // backup at 10 and give up at 20.
                for (int j = s_searchRequests[type].Count - 1; j >= 0; --j)
                {
                    // Step 2 reactivates every request, including AI requests paused after an
                    // offer. A request still listed after ProcessOffers therefore searches again
                    // in the next cycle.
                    if (s_searchDay == 2)
                    {
                        s_searchRequests[type][j]._active = true;
                    }

                    if (s_searchRequests[type][j]._active)
                    {
                        // Duration counts only active ticks, so a paused request does not age.
                        s_searchRequests[type][j]._searchDuration++;

                        bestPlayers.Clear();
                        bestRating = 0;

                        // Search free agents first
                        for (int k = 0; k < free.Count; ++k)
                        {
                            if (free[k].Overall < s_searchRequests[type][j]._targetRating)
                            {
                                if (free[k].Overall < bestRating - 1 || free[k].Overall < s_searchRequests[type][j]._minRating)
                                {
                                    break;
                                }

                                //  Soft rating bound based on bestRating
                                bestPlayers.Add(free[k]);
                                if (free[k].Overall > bestRating)
                                {
                                    bestRating = (int)free[k].Overall;
                                }
                            }
                        }

                        //  If fee not 0 
                        {
                            // Paid options are considered only with a positive budget, and only
                            // when no free candidate exists or the budget exceeds the top free
                            // candidate's base value to the requestee.
                            if (s_searchRequests[type][j]._maxPrice > 0 && (bestPlayers.Count == 0 || s_searchRequests[type][j]._maxPrice > bestPlayers[0].GetBaseValueToClub(s_searchRequests[type][j]._requestee)))
                            {
                                //  Listed players
                                possibles.Clear();
                                // Paid players are searched only while the best rating found is
                                // below target minus 1, so a free agent within one point of target
                                // ends the search.
                                if (bestRating < (s_searchRequests[type][j]._targetRating - 1))
                                {
                                    // Listed players must beat the free agents (Overall at least
                                    // max(best + 1, min)), stay below target, cost no more than
                                    // the budget, and not belong to or have last played for the
                                    // requestee.
                                    possibles = listed.FindAll(p => p.Overall >= UnityEngine.Mathf.Max((bestRating + 1), s_searchRequests[type][j]._minRating) &&
                                    p.Overall < s_searchRequests[type][j]._targetRating &&
                                    p.GetListedValue() <= s_searchRequests[type][j]._maxPrice && p.ClubID != s_searchRequests[type][j]._requestee.ClubID && p.LastClubID != s_searchRequests[type][j]._requestee.ClubID);

                                    possibles.Sort((p1, p2) => { return p2.Overall.CompareTo(p1.Overall); });

                                    if (possibles.Count > 0)
                                    {
                                        bestPlayers.Clear();

                                        // Listed finds replace the free candidates. Each kept
                                        // player resets bestRating, and the walk stops at a player
                                        // more than 2 below the last kept. Example: 74 then 71
                                        // stops at 71, because 71 < 74 - 2.
                                        for (int k = 0; k < possibles.Count; ++k)
                                        {
                                            if (possibles[k].Overall < bestRating - 2)
                                            {
                                                break;
                                            }

                                            bestPlayers.Add(possibles[k]);
                                            bestRating = (int)possibles[k].Overall;
                                        }
                                    }

                                    //  Poachable players
                                    if (bestRating < (s_searchRequests[type][j]._targetRating - 1))
                                    {
                                        // Poaching needs either no candidates or a budget above
                                        // 1.1 times the top candidate's base value. Example: a
                                        // base value of 1,000,000 requires _maxPrice above
                                        // 1,100,000.
                                        if (bestPlayers.Count == 0 || s_searchRequests[type][j]._maxPrice > (bestPlayers[0].GetBaseValueToClub(s_searchRequests[type][j]._requestee) * 1.1f))
                                        {
                                            if(bestRating < s_searchRequests[type][j]._minRating)
                                            {
                                                bestRating = s_searchRequests[type][j]._minRating;
                                            }

                                            possibles = coiparcs.FindAll(p => p.Overall > bestRating &&
                                            p.Overall < s_searchRequests[type][j]._targetRating &&
                                            p.GetListedValue() < s_searchRequests[type][j]._maxPrice && 
                                            p.ClubID != s_searchRequests[type][j]._requestee.ClubID && 
                                            p.LastClubID != s_searchRequests[type][j]._requestee.ClubID && 
                                            p.GetClub()._squadController.GetPlayerCount() > 18);

                                            // Keeps only poach targets whose listed value is below
                                            // their worth to the requestee.
                                            possibles = possibles.FindAll(p => {
                                                return p.GetListedValue() < p.GetBaseValueToClub(s_searchRequests[type][j]._requestee);
                                            });

                                            if (possibles.Count > 0)
                                            {
                                                // Poach finds replace earlier candidates entirely
                                                // rather than being added to them.
                                                bestPlayers.Clear();

                                                for (int k = 0; k < possibles.Count; ++k)
                                                {
                                                    bestPlayers.Add(possibles[k]);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (bestPlayers.Count > 0)
                            {
                                bool isHuman = s_searchRequests[type][j]._requestee == GameManager.Instance.GetMyClub();

                                // Remove those that manager refuses to sign
                                if (isHuman)
                                {
                                    // For the human club, players already named in past manager
                                    // requests (the current one included) are dropped, so the
                                    // manager does not request the same player twice.
                                    for (int k = bestPlayers.Count - 1; k >= 0; --k)
                                    {
                                        for (int p = 0; p < _prevManagerRequests.Count; ++p)
                                        {
                                            if (_prevManagerRequests[p].playerID == bestPlayers[k].PlayerID)
                                            {
                                                bestPlayers.RemoveAt(k);
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (bestPlayers.Count > 0)
                                {
                                    if (isHuman)
                                    {
                                        // A human request becomes a manager request for a random
                                        // candidate, and the search ends. No offer is made
                                        // automatically.
                                        Player p = bestPlayers[UnityEngine.Random.Range(0, bestPlayers.Count)];
                                        SetManagerRequest(p, s_searchRequests[type][j]._requestPriority);
                                        RemoveSearchRequest(s_searchRequests[type][j]);
                                    }
                                    else
                                    {
                                        // An AI club offers for a random candidate. The offer is
                                        // linked to the request so ProcessOffers can check its
                                        // budget and close it, and the request pauses until step 2
                                        // reactivates it.
                                        Player p = bestPlayers[UnityEngine.Random.Range(0, bestPlayers.Count)];

                                        PlayerTransferOffer offer = new PlayerTransferOffer();

                                        // Logs an error when the chosen player is more than 25
                                        // below the requesting club's rating.
                                        if(p.Overall < s_searchRequests[type][j]._requestee.GetClubRating() - 25)
                                        {
                                            Debug.LogError("Club bidding for low player");
                                        }

                                        offer._linkedRequest = s_searchRequests[type][j];
                                        offer._linkedRequestID = s_searchRequests[type][j]._requestID;
                                        offer._club = s_searchRequests[type][j]._requestee;
                                        offer._clubID = offer._club.ClubID;
                                        offer._wageAmount = p.GetWageEstimateForClub(offer._club);

                                        MakeOffer(p, offer);

                                        if(offer._linkedRequest != null)
                                        {
                                            offer._linkedRequest._active = false;
                                        }
                                    }
                                }
                            }
                            else if ((s_searchRequests[type][j]._searchDuration > 5 && s_searchRequests[type][j]._searchDuration < 10) ||
                                    (s_searchRequests[type][j]._searchDuration > 5 && s_searchRequests[type][j]._searchDuration < 10))
                            {
                                // Target loanable Players
                                if (GameManager.Instance.GetMyClub() != s_searchRequests[type][j]._requestee && s_searchRequests[type][j]._requestee._squadController.CanLoan())
                                {
                                    // The loan pool is built once per position and shared with
                                    // later requests at that position.
                                    if (found == null)
                                    {
                                        found = coiparcs.FindAll(p => p.IsPlayerLoanable());
                                        found.AddRange(listed.FindAll(p => p.IsPlayerLoanable()));
                                    }
                                    possibles = found.FindAll(p =>
                                    {
                                        return p.Overall > s_searchRequests[type][j]._minRating &&
                                        p.Overall < s_searchRequests[type][j]._targetRating &&
                                        p.ClubID != s_searchRequests[type][j]._requestee.ClubID &&
                                        p.LastClubID != s_searchRequests[type][j]._requestee.ClubID &&
                                        p.GetClub()._squadController.GetPlayerCount() > 18 &&
                                        !p.IsOnLoan();
                                    });

                                    List<Player> poss = possibles.FindAll(p => !s_activeOffers.ContainsKey(p.PlayerID));
                                    List<Player> sortedPlayers = poss.OrderByDescending(p => p.Overall).ToList();

                                    float chosenWage = 0;
                                    float ratingFactor = 0;

                                    if (sortedPlayers.Count > 0)
                                    {
                                        // Wage offer per candidate, strongest first. The step is
                                        // Wage/20, the offer is 1.3 times the wage estimate
                                        // rounded to that step, and it must reach both the minimum
                                        // wage and 4 steps. It is capped at 40 steps, rounded
                                        // again by size band, and finally capped at the current
                                        // wage. Example: Wage 10000 gives a step of 500, a floor
                                        // of 2000 and a ceiling of 20000.
                                        for (int k = 0; k < sortedPlayers.Count; ++k)
                                        {
                                            ratingFactor = sortedPlayers[k].Wage / 20;
                                            chosenWage = Utils.RoundToIncrement(sortedPlayers[k].GetWageEstimateForClub(s_searchRequests[type][j]._requestee) * 1.3f, ratingFactor);

                                            if (chosenWage < sortedPlayers[k].GetMinimumWage())
                                            {
                                                continue;
                                            }

                                            if (chosenWage < ratingFactor * 4)
                                            {
                                                continue;
                                            }

                                            if ((int)(chosenWage / ratingFactor) > 40)
                                            {
                                                chosenWage = ratingFactor * 40;
                                            }

                                            // Band rounding: above 100000 to the nearest 5000,
                                            // above 10000 to 500, above 1000 to 100, otherwise to
                                            // 50.
                                            if (chosenWage > 100000)
                                            {
                                                chosenWage = Utils.RoundToIncrement(chosenWage, 5000);
                                            }
                                            else if (chosenWage > 10000)
                                            {
                                                chosenWage = Utils.RoundToIncrement(chosenWage, 500);
                                            }
                                            else if (chosenWage > 1000)
                                            {
                                                chosenWage = Utils.RoundToIncrement(chosenWage, 100);
                                            }
                                            else
                                            {
                                                chosenWage = Utils.RoundToIncrement(chosenWage, 50);
                                            }

                                            // The final offer never exceeds the player's current
                                            // wage.
                                            if (chosenWage > sortedPlayers[k].Wage)
                                            {
                                                chosenWage = sortedPlayers[k].Wage;
                                            }

                                            Player ply = sortedPlayers[k];

                                            // Removes the player from the listed or poachable pool
                                            // used by later requests at this position in this
                                            // tick. found was built as a separate list and still
                                            // holds the player.
                                            if (ply.IsTransferListed())
                                            {
                                                listed.Remove(ply);
                                            }
                                            else
                                            {
                                                coiparcs.Remove(ply);
                                            }

                                            // For a human-owned player, a loan enquiry mail goes
                                            // to the human club. Its rating value is the
                                            // percentage of the current wage offered, for example
                                            // 7500 of 10000 gives 75, or 100 when the offer is not
                                            // lower. AI-owned players are loaned at once and the
                                            // request closes.
                                            if (ply.GetClub() == GameManager.Instance.GetMyClub())
                                            {
                                                // For human player send enquiry mail
                                                Staff s = s_searchRequests[type][j]._requestee.GetStaffMember(StaffType.Manager);

                                                int rating = 100;

                                                if (chosenWage < ply.Wage)
                                                {
                                                    rating = (int)((chosenWage / ply.Wage) * 100);
                                                }

                                                MailManager.AddMail(Mail.MailType.LoanEnquiryPlayer, s.Name, 7, 0, 0, ply, null, s_searchRequests[type][j]._requestee, rating, null, (int)chosenWage);
                                            }
                                            else
                                            {
                                                s_searchRequests[type][j]._requestee._squadController.Loan(ply, (int)chosenWage);
                                                RemoveSearchRequest(s_searchRequests[type][j]);
                                            }

                                            // Only the first candidate that passes the wage checks
                                            // is tried per request per tick.
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (s_searchRequests[type][j]._searchDuration == 10)
                            {
                                // Swap backups
                                SwapToBackupSearch(s_searchRequests[type][j]);
                            }
                            else if (s_searchRequests[type][j]._searchDuration == 20)
                            {
                                // Give up
                                RemoveSearchRequest(s_searchRequests[type][j]);
                            }
                            
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sends loan enquiries for player. Each search request at its position whose club rating is
    /// within 5 of the player's active rating, and whose remaining wage budget covers 60% of the
    /// wage, mails a random 20%, 40% or 60% wage share. Example: wage 10000 needs a budget of 6000
    /// and offers 2000, 4000 or 6000.
    /// </summary>
    public static void FindLoanTargetsForPlayer(Player player)
    {
        float minBenchWageRemaining = player.Wage * 0.6f;
        int possClubs = 0;

        // The ContainsKey test sits in the loop condition, so a position with no requests runs
        // zero iterations.
        for (int i = 0; s_searchRequests.ContainsKey(player.Position) && i < s_searchRequests[player.Position].Count; i++)
        {
            if(UnityEngine.Mathf.Abs(s_searchRequests[player.Position][i]._requestee.GetClubRating() - player.GetActiveRating()) <= 5 && s_searchRequests[player.Position][i]._requestee._financeController.GetRemainingWageBudget(false) >= minBenchWageRemaining)
            {
                Staff authorStaff = s_searchRequests[player.Position][i]._requestee.GetStaffMember(StaffType.Manager);

                switch (UnityEngine.Random.Range(0, 3))
                {
                    case 0:
                        MailManager.AddMail(Mail.MailType.LoanEnquiryPlayer, authorStaff.Name, 7, 1, 0, player, null, s_searchRequests[player.Position][i]._requestee, 20, null, (int)(player.Wage * 0.2f));
                        break;
                    case 1:
                        MailManager.AddMail(Mail.MailType.LoanEnquiryPlayer, authorStaff.Name, 7, 1, 0, player, null, s_searchRequests[player.Position][i]._requestee, 40, null, (int)(player.Wage * 0.4f));
                        break;
                    case 2:
                        MailManager.AddMail(Mail.MailType.LoanEnquiryPlayer, authorStaff.Name, 7, 1, 0, player, null, s_searchRequests[player.Position][i]._requestee, 60, null, (int)(player.Wage * 0.6f));
                        break;
                    default:
                        break;
                }

                possClubs++;
            }
        }

        // Fallback when no club matched and the active rating is under 60: one random club whose
        // Tier equals the human country's league count plus one sends a single enquiry with the
        // same random share.
        if(possClubs == 0 && player.GetActiveRating() < 60)
        {
            Club c = GameManager.Instance.GetMyClub();

            if(c != null)
            {
                int rating = UnityEngine.Random.Range(0, 3);

                List<Club> possibleClubs = DataManager.Instance.Clubs.FindAll(club => (club.Tier == CompetitionManager.GetLeagueCountForCountry(c.Country) + 1));

                if (possibleClubs != null && possibleClubs.Count > 0)
                {
                    Club c1 = possibleClubs[UnityEngine.Random.Range(0, possibleClubs.Count)];
                    Staff authorStaff = c1.GetStaffMember(StaffType.Manager);

                    switch (rating)
                    {
                        case 0:
                            MailManager.AddMail(Mail.MailType.LoanEnquiryPlayer, authorStaff.Name, 7, 1, 0, player, null, c1, 20, null, (int)(player.Wage * 0.2f));
                            break;
                        case 1:
                            MailManager.AddMail(Mail.MailType.LoanEnquiryPlayer, authorStaff.Name, 7, 1, 0, player, null, c1, 40, null, (int)(player.Wage * 0.4f));
                            break;
                        case 2:
                            MailManager.AddMail(Mail.MailType.LoanEnquiryPlayer, authorStaff.Name, 7, 1, 0, player, null, c1, 60, null, (int)(player.Wage * 0.6f));
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Mails the human club a loan offer for one random young prospect. The player must be under
    /// 22, rated strictly between the manager's rating and that rating plus 5, match the manager's
    /// preferred playstyle, be at a club in the same country, be neither listed nor on loan, and be
    /// affordable with wage budget above 60% of the wage. The fee is 20%, 40% or 60% of the wage.
    /// </summary>
    public static void FindLoaneeOffer()
    {
        Club c = GameManager.Instance.GetMyClub();

        if (c != null)
        {
            Staff manager = c.GetStaffMember(StaffType.Manager);

            if (manager != null)
            {
                int wageBudgetRem = c._financeController.GetRemainingWageBudget(true);

                List<Player> playerSigns = DataManager.Instance.Players.FindAll(p =>
                p.GetAge() < 22 &&
                p.GetActiveRating() > manager.Rating &&
                p.GetActiveRating() < (manager.Rating + 5) &&
                p.PreferredPlaystyle == manager.PreferredPlaystyle &&
                p._squadStatus == SquadStatus.Prospects &&
                p.GetClub() != null &&
                p.GetClub().Country == c.Country &&
                !p.IsTransferListed() &&
                wageBudgetRem > p.Wage * 0.6f &&
                !p.IsOnLoan()
                );

                if (playerSigns != null && playerSigns.Count > 0)
                {
                    Player p = playerSigns[UnityEngine.Random.Range(0, playerSigns.Count)];

                    Staff s = p.GetClub().GetStaffMember(StaffType.Manager);

                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            MailManager.AddMail(Mail.MailType.LoanOfferClub, s.Name, 7, 0, 0, p, null, p.GetClub(), (int)(p.Wage * 0.2f));
                            break;
                        case 1:
                            MailManager.AddMail(Mail.MailType.LoanOfferClub, s.Name, 7, 0, 0, p, null, p.GetClub(), (int)(p.Wage * 0.4f));
                            break;
                        case 2:
                            MailManager.AddMail(Mail.MailType.LoanOfferClub, s.Name, 7, 0, 0, p, null, p.GetClub(), (int)(p.Wage * 0.6f));
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Has the scout recommend one random under-18 player rated at or below the scout's rating. The
    /// player must have under 365 contract days left, be valued below the remaining transfer
    /// budget, be at another club and not be on loan.
    /// </summary>
    public static void FindYouthPlayerToRecommend()
    {
        Club c = GameManager.Instance.GetMyClub();

        if (c != null)
        {
            Staff s = c.GetStaffMember(StaffType.Scout);

            if (s != null)
            {
                int remainingBudget = c._financeController.GetRemainingTransferBudget(true);

                List<Player> playerSigns = DataManager.Instance.Players.FindAll(p =>
                p.GetAge() < 18 &&
                p.GetActiveRating() <= s.Rating &&
                p.GetRemainingContractDays() < 365 &&
                p.GetGenericPlayerValuation() < remainingBudget &&
                p.ClubID > 0 &&
                p.GetClub() != null &&
                p.GetClub().ClubID != c.ClubID &&
                !p.IsOnLoan()
                );

                if (playerSigns != null && playerSigns.Count > 0)
                {
                    Player p = playerSigns[UnityEngine.Random.Range(0, playerSigns.Count)];
                    MailManager.AddMail(Mail.MailType.ScoutYouthPlayerRecommend2, s.Name, 7, 0, 0, p);
                }
            }
        }
    }

    /// <summary>
    /// Resolves every pending offer list, then prunes the offers. Listed players go to the highest
    /// wage offer at their listed value, club-less players go to the highest wage offer with no
    /// fee, and other players go to the highest computed fee. Loaned players and the human club's
    /// own players are skipped, because the human answers offers for its players through mail.
    /// </summary>
    public static void ProcessOffers(bool endOfWindow = false)
    {
        Club myClub = GameManager.Instance.GetMyClub();

        foreach (KeyValuePair<int, PlayerOfferList> kp in s_activeOffers)
        {
            if (kp.Value.offeree != null)
            {
                int maxWage = 0;
                int maxOfferIndex = -1;
                int maxTransferOffer = 0;

                // && binds tighter than ||, so this reads: on loan, or (owned by the human club
                // and that club exists).
                if (kp.Value.offeree.IsOnLoan() || kp.Value.offeree.GetClub() == myClub && myClub != null)
                {
                    continue;
                }

                if (kp.Value.offeree.IsTransferListed())
                {
                    bool humanBidder = false;

                    for (int i = 0; i < kp.Value.offers.Count; ++i)
                    {
                        if (!humanBidder && kp.Value.offers[i]._club == GameManager.Instance.GetMyClub())
                        {
                            humanBidder = true;
                        }

                        float val = kp.Value.offeree.GetBaseValueToClub(kp.Value.offers[i]._club);

                        // Strict > means ties keep the earlier offer, and an offer of wage 0 never
                        // wins.
                        if (kp.Value.offers[i]._wageAmount > maxWage)
                        {
                            maxWage = kp.Value.offers[i]._wageAmount;
                            maxOfferIndex = i;
                        }
                    }

                    if (maxOfferIndex >= 0)
                    {
                        kp.Value.offers[maxOfferIndex]._club._squadController.Hire(kp.Value.offeree, kp.Value.offers[maxOfferIndex]._wageAmount, kp.Value.offeree.GetListedValue());
                        RemoveSearchRequest(kp.Value.offers[maxOfferIndex]._linkedRequest);

                        InformMyClubIfNeeded(kp.Value.offers[maxOfferIndex]._club, humanBidder, kp.Value.offeree);

                    }
                    else if (humanBidder)
                    {
                        InformMyClubIfNeeded(null, humanBidder, kp.Value.offeree);
                    }
                }
                else if (kp.Value.offeree.GetClub() == null)
                {
                    bool humanBidder = false;

                    for (int i = 0; i < kp.Value.offers.Count; ++i)
                    {
                        if (!humanBidder && kp.Value.offers[i]._club == GameManager.Instance.GetMyClub())
                        {
                            humanBidder = true;
                        }

                        if (kp.Value.offers[i]._wageAmount > maxWage)
                        {
                            maxWage = kp.Value.offers[i]._wageAmount;
                            maxOfferIndex = i;
                        }
                    }

                    if (maxOfferIndex >= 0)
                    {
                        kp.Value.offers[maxOfferIndex]._club._squadController.Hire(kp.Value.offeree, kp.Value.offers[maxOfferIndex]._wageAmount);

                        // Human player
                        if (kp.Value.offers[maxOfferIndex]._club != GameManager.Instance.GetMyClub())
                        {
                            RemoveSearchRequest(kp.Value.offers[maxOfferIndex]._linkedRequest);
                        }

                        InformMyClubIfNeeded(kp.Value.offers[maxOfferIndex]._club, humanBidder, kp.Value.offeree);
                    }
                    else if (humanBidder)
                    {
                        InformMyClubIfNeeded(null, humanBidder, kp.Value.offeree);
                    }
                }
                else
                {
                    bool humanBidder = false;

                    // Asking fee for an owned, unlisted player, the base for every computed bid
                    // below.
                    float minTransferFee = kp.Value.offeree.GetMinTransferFee(false);

                    for (int i = 0; i < kp.Value.offers.Count; ++i)
                    {
                        if (!humanBidder && kp.Value.offers[i]._club == GameManager.Instance.GetMyClub())
                        {
                            humanBidder = true;
                        }

                        // Drops offers whose linked search budget cannot reach the asking fee.
                        if (kp.Value.offers[i]._linkedRequest != null && minTransferFee > kp.Value.offers[i]._linkedRequest._maxPrice)
                        {
                            continue;
                        }

                        float clubVal = kp.Value.offeree.GetBaseValueToClub(kp.Value.offers[i]._club);

                        if (clubVal > minTransferFee)
                        {
                            // The formula reduces to asking fee plus a tenth of the player's value
                            // to the bidder. Example: fee 1,000,000 and value 2,000,000 gives
                            // 1,000,000 × (0.2 + 1) = 1,200,000, capped by the linked budget and
                            // then rounded. Offers where the value does not exceed the fee are
                            // skipped.
                            maxTransferOffer = (int)(minTransferFee * ((clubVal / minTransferFee / 10) + 1));

                            if (kp.Value.offers[i]._linkedRequest != null)
                            {
                                if (maxTransferOffer > kp.Value.offers[i]._linkedRequest._maxPrice)
                                {
                                    maxTransferOffer = kp.Value.offers[i]._linkedRequest._maxPrice;
                                }
                            }

                            maxTransferOffer = (int)Utils.RoundToSignificantFigure(maxTransferOffer);

                            // In this branch maxWage holds the best fee so far, so the highest
                            // computed fee wins, not the highest wage.
                            if (maxTransferOffer > maxWage)
                            {
                                maxWage = maxTransferOffer;
                                maxOfferIndex = i;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }

                    if (maxOfferIndex >= 0)
                    {
                        kp.Value.offers[maxOfferIndex]._club._squadController.Hire(kp.Value.offeree, kp.Value.offers[maxOfferIndex]._wageAmount, maxWage);

                        // Remove ref in search request
                        RemoveSearchRequest(kp.Value.offers[maxOfferIndex]._linkedRequest);

                        InformMyClubIfNeeded(kp.Value.offers[maxOfferIndex]._club, humanBidder, kp.Value.offeree);
                    }
                    else
                    {
                        // With no winner, InformMyClubIfNeeded still sends an outbid mail if the
                        // human club bid.
                        InformMyClubIfNeeded(null, humanBidder, kp.Value.offeree);
                    }
                }
            }
        }

        // Pruning happens after the loop, because removing from s_activeOffers inside its foreach
        // would throw.
        ClearActiveOffers(endOfWindow);
    }

    /// <summary>
    /// At the end of the window, every offer is dropped. Otherwise only entries for players owned
    /// by the human club survive, since they wait on the human's mail response. Entries with a null
    /// offeree are removed.
    /// </summary>
    static void ClearActiveOffers(bool endOfWindow)
    {
        Club myClub = GameManager.Instance.GetMyClub();

        if (endOfWindow)
        {
            s_activeOffers.Clear();
        }
        else
        {
            List<int> remIDs = new List<int>(s_activeOffers.Keys);

            foreach (int id in remIDs)
            {
                if (s_activeOffers[id].offeree == null || s_activeOffers[id].offeree.GetClub() != myClub)
                {
                    s_activeOffers.Remove(id);
                }
            }

        }
    }

    /// <summary>
    /// Mails the human club from the player's agent. A human signing gets an acceptance mail; a
    /// losing human bid gets an outbid mail and the bid is reset through ClearPlayerBid.
    /// </summary>
    static void InformMyClubIfNeeded(Club joiningClub, bool anyBidsFromOurClub, Player player)
    {
        if (joiningClub != null && joiningClub == GameManager.Instance.GetMyClub())
        {
            // Mail
            string mailAuthor = Utils.GetAgentName((PlayStyle)player.PreferredPlaystyle);
            MailManager.AddMail(Mail.MailType.ContractOfferAccepted, mailAuthor, 30, 0, -1, player);
        }
        else
        {
            if (anyBidsFromOurClub)
            {
                // Mail
                string mailAuthor = Utils.GetAgentName((PlayStyle)player.PreferredPlaystyle);
                MailManager.AddMail(Mail.MailType.ContractRejectedOutBid, mailAuthor, 30, 0, -1, player);
                ClearPlayerBid(player);
            }
        }
    }

    /// <summary>
    /// Packs references to the live collections into TransferSaveData and writes one JSON file. The
    /// current manager request, its deadline and the daily offer count are not part of the data.
    /// </summary>
    public static void Save()
    {
        TransferSaveData data = new TransferSaveData();

        data._searchRequests = s_searchRequests;
        data._activeOffers = s_activeOffers;
        data._openPlayerBids = openPlayerBids;

        data.IDIter = s_IDIter;
        data.searchDay = s_searchDay;

        data.searchRequests = _prevManagerRequests;

        data._scoutSearches = s_scoutSearches;

        data.transferHistory = transferHistory;
        data.globalTransferHistory = globalTransferHistory;
        data.playerShortlist = playerShortlist;

        JsonSerializerSettings jsonS = new JsonSerializerSettings();
        // TypeNameHandling.All embeds a type name for every object, so polymorphic entries keep
        // their concrete type in the file.
        jsonS.TypeNameHandling = TypeNameHandling.All;
        jsonS.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
        // Members equal to their type default (0, false) are omitted, so on load they take
        // whatever the class initializer sets rather than 0.
        jsonS.DefaultValueHandling = DefaultValueHandling.Ignore;
        jsonS.NullValueHandling = NullValueHandling.Ignore;

        string str = JsonConvert.SerializeObject(data, Formatting.None, jsonS);
        DataManager.Instance.WriteDataFile("PlayerTransfers.txt", str, delegate (bool success)
        {
        });
    }

    /// <summary>
    /// Replaces the static state from the save file inside the existence callback. Missing
    /// collections become empty, and stored IDs are turned back into club and player references.
    /// The transfer list is rebuilt from player flags after the FileExists call, whether or not a
    /// file exists.
    /// </summary>
    public static void Load()
    {
        DataManager.Instance.FileExists("PlayerTransfers.txt", delegate (bool exists)
        {
            if (exists)
            {

                TransferSaveData data = JsonConvert.DeserializeObject<TransferSaveData>(DataManager.Instance.ReadTextFile("PlayerTransfers.txt"));

                s_searchRequests = data._searchRequests;
                s_scoutSearches = data._scoutSearches;

                s_activeOffers = data._activeOffers;
                openPlayerBids = data._openPlayerBids;

                if (s_searchRequests == null)
                {
                    s_searchRequests = new Dictionary<PlayingPosition, List<PlayerSearchRequest>>();
                }

                if (s_scoutSearches == null)
                {
                    s_scoutSearches = new Dictionary<PlayingPosition, PlayerSearchRequest>();
                }

                if (s_activeOffers == null)
                {
                    s_activeOffers = new Dictionary<int, PlayerOfferList>();
                }

                if (openPlayerBids == null)
                {
                    openPlayerBids = new Dictionary<int, PlayerBidDetails>();
                }

                foreach (KeyValuePair<PlayingPosition, List<PlayerSearchRequest>> kp in s_searchRequests)
                {
                    if (kp.Value != null)
                    {
                        for (int i = 0; i < kp.Value.Count; ++i)
                        {
                            // Rebinds the requesting club by ID and registers the request as that
                            // club's active search, restoring the link RemoveSearchRequest checks.
                            kp.Value[i]._requestee = DataManager.Instance.Clubs.Find(c => c.ClubID == kp.Value[i]._requesteeID);
                            kp.Value[i]._requestee._squadController.SetActiveSearch(kp.Value[i]);
                        }
                    }
                }

                foreach (KeyValuePair<PlayingPosition, PlayerSearchRequest> kp in s_scoutSearches)
                {
                    if (kp.Value != null)
                    {
                        // Scout searches rebind only their club and are not registered with any
                        // squad controller.
                        kp.Value._requestee = DataManager.Instance.Clubs.Find(c => c.ClubID == kp.Value._requesteeID);
                    }
                }

                foreach (KeyValuePair<int, PlayerOfferList> kp in s_activeOffers)
                {

                    // The offeree is found by the dictionary key. Each offer's linked request is
                    // looked up by ID in the offeree's position list and is null when absent.
                    kp.Value.offeree = DataManager.Instance.Players.Find(p => p.PlayerID == kp.Key);

                    for (int i = 0; i < kp.Value.offers.Count; ++i)
                    {
                        kp.Value.offers[i]._club = DataManager.Instance.Clubs.Find(c => c.ClubID == kp.Value.offers[i]._clubID);
                        kp.Value.offers[i]._linkedRequest = s_searchRequests.ContainsKey(kp.Value.offeree.Position) ? s_searchRequests[kp.Value.offeree.Position].FirstOrDefault(r => r._requestID == kp.Value.offers[i]._linkedRequestID) : null;
                    }
                }

                s_IDIter = data.IDIter;
                s_searchDay = data.searchDay;

                // The current manager request is not saved, so after Load only this history can
                // match in WasPlayerRecentManagerRequest.
                _prevManagerRequests = data.searchRequests;

                transferHistory = data.transferHistory;
                globalTransferHistory = data.globalTransferHistory;
                playerShortlist = data.playerShortlist;

                for (int idx = 0; idx < transferHistory.Count; idx++)
                {
                    transferHistory[idx].player = DataManager.Instance.Players.Find(p => p.PlayerID == transferHistory[idx].playerID);

                    // A club ID of -1 marks a missing club and maps to null.
                    if (transferHistory[idx].fromClubID != -1)
                    {
                        transferHistory[idx].from = DataManager.Instance.Clubs.Find(p => p.ClubID == transferHistory[idx].fromClubID);
                    }
                    else
                    {
                        transferHistory[idx].from = null;
                    }

                    if (transferHistory[idx].toClubID != -1)
                    {
                        transferHistory[idx].to = DataManager.Instance.Clubs.Find(p => p.ClubID == transferHistory[idx].toClubID);
                    }
                    else
                    {
                        transferHistory[idx].to = null;
                    }
                }

                for (int idx = 0; idx < globalTransferHistory.Count; idx++)
                {
                    // No -1 check here. List.Find returns null when no club has the ID, so the
                    // result is the same unless a club uses -1.
                    globalTransferHistory[idx].player = DataManager.Instance.Players.Find(p => p.PlayerID == globalTransferHistory[idx].playerID);
                    globalTransferHistory[idx].from = DataManager.Instance.Clubs.Find(p => p.ClubID == globalTransferHistory[idx].fromClubID);
                    globalTransferHistory[idx].to = DataManager.Instance.Clubs.Find(p => p.ClubID == globalTransferHistory[idx].toClubID);
                }
            }
        }
        );

        // Rebuilt from each player's own listed flag rather than saved state.
        s_transferList = DataManager.Instance.Players.FindAll(p => p.IsTransferListed());
    }

    public static void UnlistPlayer(Player player)
    {
        if (s_transferList.Contains(player))
        {
            s_transferList.Remove(player);
        }
    }

    public static bool IsPlayerTransferListed(Player player)
    {
        return s_transferList.Contains(player);
    }

    /// <summary>
    /// Empties every position's request list but keeps the keys. It also drops offers and past
    /// manager requests and restarts request IDs. Scout searches, bids, the current manager request
    /// and the clubs' own active-search links are left as they are.
    /// </summary>
    public static void WipeSearches()
    {
        foreach (KeyValuePair<PlayingPosition, List<PlayerSearchRequest>> kp in s_searchRequests)
        {
            kp.Value.Clear();
        }

        s_activeOffers.Clear();
        s_IDIter = 0;
        _prevManagerRequests.Clear();
    }

    /// <summary>
    /// Queues offer for offeree. A second or later offer for a player owned by the human club is
    /// discarded. The first offer for such a player mails the human club and may trigger manager
    /// and player ticker messages. Offers for other players simply accumulate.
    /// </summary>
    public static void MakeOffer(Player offeree, PlayerTransferOffer offer)
    {
        if (s_activeOffers.ContainsKey(offeree.PlayerID))
        {
            if (offeree.GetClub() == GameManager.Instance.GetMyClub() && offeree.GetClub() != null)
            {
                return;
            }

            s_activeOffers[offeree.PlayerID].offers.Add(offer);
        }
        else
        {
            s_activeOffers.Add(offeree.PlayerID, new PlayerOfferList());
            s_activeOffers[offeree.PlayerID].offeree = offeree;
            s_activeOffers[offeree.PlayerID].offers.Add(offer);

            Club c = GameManager.Instance.GetMyClub();

            if (c != null && offeree.GetClub() == c)
            {
                // Club offer mail
                string byLine = Mail.GetManagerAtClubAddressLine(offer._club);

                int val;

                if (offeree.IsTransferListed())
                {
                    // Listed players quote their minimum fee; otherwise the value shown is the
                    // player's worth to the bidding club. modify is a random 0, 1 or 2 passed with
                    // the mail.
                    val = offeree.GetMinTransferFee(offeree.IsTransferListed());
                }
                else
                {
                    val = offeree.GetBaseValueToClub(offer._club);
                }

                int modify = UnityEngine.Random.Range(0, 3);

                MailManager.AddMail(Mail.MailType.TransferOfferReceived1, byLine, 30, 0, -1, offeree, null, offer._club, val, null, offer._wageAmount, modify);

                // Manager message - don't sell player
                if (offeree._squadStatus == SquadStatus.FirstString)
                {
                    Staff s = c.GetStaffMember(StaffType.Manager);

                    PanelManager.Instance.ShowTickerTapeMessage(s, TickerTapeEntry.TickerTapePanelType.ManagerDontSellPlayer, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.PlayerProfile, 0, offeree.PlayerID, -1, -1);
                }
                else if (offeree._squadStatus == SquadStatus.Reserves && offeree.GetActiveRating() > (c.GetClubRating() - 4))
                {
                    Staff s = c.GetStaffMember(StaffType.Manager);

                    PanelManager.Instance.ShowTickerTapeMessage(s, TickerTapeEntry.TickerTapePanelType.ManagerDontSellPlayerRes, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.PlayerProfile, 0, offeree.PlayerID, -1, -1);
                }

                // Player notice
                if (offer._club.GetClubRating() > (c.GetClubRating() + 8))
                {
                    PanelManager.Instance.ShowTickerTapeMessage(offeree, TickerTapeEntry.TickerTapePanelType.PlayerWantsToJoinClub, null, I2.Loc.ScriptLocalization.ButtonOkay, 0, offer._club.ClubID, -1, -1);
                }
            }
        }
    }

    /// <summary>
    /// The human club's board forces a sale when the balance is below -4 times the fanbase,
    /// FinancialHealth and BoardStyle are both above thresholds, the offer exceeds twice the
    /// generic valuation, and the player is not on loan. Example: fanbase 10000 needs a balance
    /// below -40000. The sale is completed immediately through Hire.
    /// </summary>
    public static bool AreBoardSellingPlayer(Club biddingClub, Player player, int offer, int wage, int term)
    {
        Club c = GameManager.Instance.GetMyClub();

        if (c._financeController.Balance < (c.Fanbase * -4) &&
            c._financeController.FinancialHealth > 2 &&
            c.BoardStyle > 1 &&
            offer > (player.GetGenericPlayerValuation() * 2) &&
            !player.IsOnLoan())
        {
            biddingClub._squadController.Hire(player, wage, offer, term);
            return true;
        }

        return false;
    }

    public static bool HasOfferBeenMadeForPlayer(Player player)
    {
        if (s_activeOffers.ContainsKey(player.PlayerID))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The local variable shadows the static field, hence the TransferMarket qualification on the
    /// add.
    /// </summary>
    public static void AddToTransferHistory(Player transferPlayer, DateTime transferDate, Club transferFrom, Club transferTo, int transferFee)
    {
        TransferHistory transferHistory = new TransferHistory();
        transferHistory.AddTransfer(transferPlayer, transferDate, transferFrom, transferTo, transferFee);
        TransferMarket.transferHistory.Add(transferHistory);
    }

    /// <summary>
    /// Checks history entries for this player sold by the human club. &amp;&amp; binds tighter than
    /// ||, so the test reads (month after February and under 70 days) or under 220 days. Example: a
    /// sale 100 days ago returns true.
    /// </summary>
    public static bool HasPlayerBeenSoldByUsThisSeason(Player transferPlayer)
    {
        for (int i = 0; i < transferHistory.Count; i++)
        {
            if (transferHistory[i].playerID == transferPlayer.PlayerID)
            {
                if (transferHistory[i].from == GameManager.Instance.GetMyClub())
                {
                    TimeSpan ts = DateManager.GetDate() - transferHistory[i].timeStamp;
                    if (DateManager.GetDate().Month > 2 && ts.TotalDays < 70.0 || ts.TotalDays < 220.0)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public static void ClearTransferHistory()
    {
        transferHistory.Clear();
    }

    /// <summary>
    /// Records a transfer into global history when it has a destination and either league is in the
    /// reference country or is tier 1. The reference is the human club's current league, or
    /// England's tier-1 league when there is no human club.
    /// </summary>
    public static void AddToGlobalTransferHistory(Player transferPlayer, DateTime transferDate, Club transferFrom, Club transferTo, int transferFee)
    {
        if (transferTo == null)
        {
            return;
        }

        League myLeague;
        if (GameManager.Instance.GetMyClub() != null)
        {
            myLeague = GameManager.Instance.GetMyClub().GetCurrentLeague();
        }
        else
        {
            myLeague = CompetitionManager.GetLeague(Country.England, 1);
        }

        League transferToLeague = null;
        if (transferTo != null)
        {
            transferToLeague = transferTo.GetCurrentLeague();
        }

        League transferFromLeague = null;
        if (transferFrom != null)
        {
            transferFromLeague = transferFrom.GetCurrentLeague();
        }

        if ((transferToLeague != null && (myLeague._country == transferToLeague._country || transferToLeague._tier == 1))
            || (transferFromLeague != null && (myLeague._country == transferFromLeague._country || transferFromLeague._tier == 1)))
        {
            TransferHistory transferHistory = new TransferHistory();
            transferHistory.AddTransfer(transferPlayer, transferDate, transferFrom, transferTo, transferFee);
            TransferMarket.globalTransferHistory.Add(transferHistory);
        }
    }

    /// <summary>
    /// Drops entries more than 7 whole days old, iterating backwards so removals do not skip
    /// entries.
    /// </summary>
    public static void UpdateGlobalTransferHistory()
    {
        if (globalTransferHistory.Count > 0)
        {
            for (int i = globalTransferHistory.Count - 1; i >= 0; i--)
            {
                TimeSpan ts = DateManager.GetDate() - globalTransferHistory[i].timeStamp;
                if (ts.Days > 7)
                {
                    globalTransferHistory.Remove(globalTransferHistory[i]);
                }
            }
        }
    }

    public static void ClearGlobalTransferHistory()
    {
        globalTransferHistory.Clear();
    }

    /// <summary>
    /// True when the player has any entry, which after daily pruning means a transfer within about
    /// the last week.
    /// </summary>
    public static bool HasPlayerJoinedAClubRecently(Player player)
    {
        for (int i = 0; i < globalTransferHistory.Count; i++)
        {
            if (globalTransferHistory[i].playerID == player.PlayerID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the live list, so changes by callers alter market state.
    /// </summary>
    public static List<TransferHistory> GetGlobalTransferHistory()
    {
        return globalTransferHistory;
    }

    public static List<TransferHistory> GetTransferHistory()
    {
        return transferHistory;
    }

    /// <summary>
    /// Returns a copy of the keys, so callers can change the shortlist while iterating the result.
    /// </summary>
    public static List<int> GetShortlistedPlayerIDs()
    {
        List<int> players = new List<int>(playerShortlist.Keys);

        return players;
    }

    /// <summary>
    /// The first shortlister and date are kept; repeat calls for the same player do nothing.
    /// </summary>
    public static void AddShortlistedPlayer(Player player, StaffType staff)
    {
        if (!playerShortlist.ContainsKey(player.PlayerID))
        {
            ShortlistInfo shortlist = new ShortlistInfo();
            shortlist.AddShortlist(staff, DateManager.GetDate());
            playerShortlist.Add(player.PlayerID, shortlist);
        }
    }

    public static void RemoveShortlistedPlayer(Player player)
    {
        if (playerShortlist.ContainsKey(player.PlayerID))
        {
            playerShortlist.Remove(player.PlayerID);
        }
    }

    public static void ClearShortlistedPlayers()
    {
        playerShortlist.Clear();
    }

    public static bool IsShortlisted(Player player)
    {
        if (playerShortlist.ContainsKey(player.PlayerID))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// StaffType.Max signals that the player is not shortlisted.
    /// </summary>
    public static StaffType GetShortlistedBy(Player player)
    {
        if (playerShortlist.ContainsKey(player.PlayerID))
        {
            return playerShortlist[player.PlayerID].listedBy;
        }

        return StaffType.Max;
    }

    /// <summary>
    /// Daily Update
    /// </summary>
    public static void DailyUpdate()
    {
        // Daily order: idle bids are expired, the offer counter is reset, stale manual shortlist
        // entries are pruned, and then the global history is pruned.
        UpdatePlayerBids();
        ResetDailyOffers();

        UpdateShortListedPlayers();
        UpdateGlobalTransferHistory();
    }

    /// <summary>
    /// Removes shortlist entries whose lister is StaffType.None once they are more than 14 whole
    /// days old. Entries added by the manager or the scout stay. Keys are copied first so entries
    /// can be removed during the loop.
    /// </summary>
    public static void UpdateShortListedPlayers()
    {
        List<int> remList = new List<int>(playerShortlist.Keys);

        foreach (int id in remList)
        {
            if (playerShortlist[id].listedBy == StaffType.None)
            {
                if ((DateManager.GetDate() - playerShortlist[id].timeStamp).Days > 14)
                {
                    playerShortlist.Remove(id);
                }
            }
        }
    }
}
