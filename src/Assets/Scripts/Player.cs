/*
 * Holds one footballer's JSON-saved attributes, contract, transfer state, fitness, morale and
 * season statistics, and derives from them the ratings, valuations and wage demands that other
 * classes read. The club reference, the parsed contract dates and the parsed birth date are not
 * serialized. InitialiseContract rebuilds the dates from their strings, the club stays null until
 * SetClub is called, and GetAge parses DateOfBirth on first use. Before a match,
 * UpdateMatchModifiers sets the age-based fitness drain and the morale-and-fitness stat modifier
 * used by the withMods getters, GetSelectionRating and the fitness-change calls, while
 * SetActivePosition sets the positional rating. Between matches, UpdateSeasonStats folds the last
 * match into season totals, UpdateRecovery heals injuries, and ApplyGrowth moves Overall toward
 * Potential on a monthly age curve.
 */
using I2.Loc;
using Newtonsoft.Json;
using System;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class Player : IListData
{
    /// <summary>
    /// The club ID that SetAsUserYouth assigns. SetClub removes players carrying it from
    /// YouthManager, and the no-argument ApplyGrowth gives them the user club's coaching level;
    /// those methods compare against the literal -10.
    /// </summary>
    public const int YOUTH_TEAM_CLUB_ID = -10;
    /// <summary>
    /// Index values for GetKitColor: Shirt (1) selects the club's Color1, and Trim (2), like any
    /// index other than 1, selects Color2.
    /// </summary>
    public static class PlayerColor { public const int Shirt = 1, Trim = 2; }
    #region Member Data
    //-------------------------------
    //Member Data
    //-------------------------------
    [JsonProperty]
    public int PlayerID { get; set; }
    [JsonProperty]
    public string PlayerName { get; set; }
    [JsonProperty]
    public string DateOfBirth { get; set; }
    [JsonProperty]
    public string Nationality { get; set; }
    [JsonProperty]
    public int ClubID { get; private set; }
    [JsonProperty]
    public int Wage
    {
        get
        {
            return wage;
        }

        set
        {
            // Every assignment, including the value loaded from JSON, is rounded to the nearest
            // multiple of 50: 1,234 / 50 = 24.68, rounded to 25, stored as 1,250.
            wage = (int)((Mathf.Round(value / 50f)) * 50);
        }
    }
    [JsonProperty]
    public string ContractStart { get; set; }
    [JsonProperty]
    public string ContractEnd { get; set; }

    [JsonProperty]
    public PlayingPosition Position { get; set; }
    [JsonProperty]
    public int PreferredPlaystyle { get; set; }
    [JsonProperty]
    public float Morale
    {
        get
        {
            return morale;
        }
        set
        {
            morale = value;
        }
    }
    [JsonProperty]
    public float MoraleChange { get; set; }
    [JsonProperty]
    public float Aggression { get; set; }
    [JsonProperty]
    public float Potential { get; set; }
    [JsonProperty]
    public float Fitness { get; set; }
    [JsonProperty]
    public float Goalkeeping { get; set; }
    [JsonProperty]
    public float Defending { get; set; }
    [JsonProperty]
    public float Midfielding { get; set; }
    [JsonProperty]
    public float Attacking { get; set; }
    [JsonProperty]
    public float Finishing { get; set; }

    [JsonProperty]
    public float _cumulativeGrowth { get; private set; }

    [JsonProperty]
    private bool _potentialScouted;

    [JsonProperty]
    public int _avatarID { get; private set; }

    [JsonProperty]
    public float Overall { get; private set; }

    [JsonProperty]
    public int LastClubID { get; private set; }

    [JsonProperty]
    private int ListedValue;

    [JsonProperty]
    private int TransferState;

    [JsonProperty]
    private PlayerSeasonStats _seasonStats = new PlayerSeasonStats();

    [JsonProperty]
    private int _banDuration;
    [JsonProperty]
    private bool _retiring;
    [JsonProperty]
    private bool _wontRenew;

    [JsonProperty]
    public SquadStatus _squadStatus { get; private set; }

    [JsonProperty]
    public Injury _injury { get; private set; }

    [JsonProperty]
    private int _lastFitnessUpdate;
    /// <summary>
    /// Not serialized; UpdateSeasonStats reads it and ClearLastMatchStats resets it.
    /// </summary>
    public PlayerMatchStats _lastMatchStats = new PlayerMatchStats();

    /// <summary>
    /// Slot index and pitch coordinate stored by SetActivePosition; -1 means none was set since
    /// construction. The no-argument weighting methods read the stored row.
    /// </summary>
    private int _lastActiveIndex = -1;
    private PitchCoord _lastActivePos = new PitchCoord();

    /// <summary>
    /// Set by UpdateMatchModifiers as -age/100, so age 25 gives -0.25. It is 0 before that call, so
    /// DecrementFitness and the distance-based ApplyFitnessChange change nothing until then.
    /// </summary>
    private float _fitnessDecrement;

    /// <summary>
    /// Cache for GetAge and GetGrowthMonth; GenerateAsNewPlayer clears the flag after writing a new
    /// DateOfBirth so the next call reparses it.
    /// </summary>
    private DateTime _dob;
    private bool _dobInitialised = false;

    /// <summary>
    /// Not serialized, so it is null after loading until SetClub runs; valuations then return 0 and
    /// kit, healing and coaching lookups use defaults.
    /// </summary>
    private Club _currentClub = null;
    /// <summary>
    /// Not serialized; they hold DateTime.MinValue until InitialiseContract or SetContract fills
    /// them.
    /// </summary>
    private DateTime _contractStartDate;
    private DateTime _contractEndDate;

    /// <summary>
    /// Set by UpdateActiveRating for the current slot; GetActiveRating treats 0 as unset and copies
    /// Overall in.
    /// </summary>
    public float _activeRating = 0;
    /// <summary>
    /// Equals (0.0012 × Morale + 0.9) × (0.8 + 0.0025 × Fitness), recomputed by
    /// UpdateMatchModifiers and the morale and fitness change methods; it stays 1 until one of them
    /// runs. Morale 50 and fitness 100 give 0.96 × 1.05 = 1.008; morale 0 and fitness 0 give 0.72.
    /// </summary>
    private float _statModifier = 1;

    private int wage;
    private float morale;

    //used to store match rating values and modifiers during a match to refer to
    public MatchSquad _squadRef;

    //-------------------------------
    //----End of Member Data---------
    //-------------------------------
    #endregion


    public Player()
    {
    }

    public bool IsRetiring()
    {
        return _retiring;
    }

    public int GetListedValue()
    {
        return ListedValue;
    }

    public void PotentialScouted()
    {
        _potentialScouted = true;
    }

    public bool CanSeePotential()
    {
        return _potentialScouted;
    }

    public void SetSquadStatus(SquadStatus status)
    {
        _squadStatus = status;
    }

    public string GetSquadStatusString()
    {
        switch (_squadStatus)
        {
            case SquadStatus.FirstString:
                return ScriptLocalization.First_String;
            case SquadStatus.Reserves:
                return ScriptLocalization.Reserves;
            case SquadStatus.Prospects:
                return ScriptLocalization.Prospect;
            case SquadStatus.Surplus:
                return ScriptLocalization.Surplus;
            case SquadStatus.None:
            default:
                return ScriptLocalization.None;
        }
    }

    /// <summary>
    /// Clamps morale to 0–100 but records the unclamped delta. Unlike ApplyMoraleChange it leaves
    /// _statModifier alone and can flag the player as refusing renewal.
    /// </summary>
    public void AdjustMorale(float moraleChange)
    {
        morale += moraleChange;
        if (morale < 0)
        {
            morale = 0;
        }
        if (morale > 100)
        {
            morale = 100;
        }

        this.MoraleChange = moraleChange;

        // Fires once per contract: after SetWontRenewContract the flag check stops repeat ticker
        // messages until SetContract clears it. Prospects are exempt.
        if (!_wontRenew && morale < 20)
        {
            if (_squadStatus != SquadStatus.Prospects)
            {
                PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.PlayerVeryUnhappy, null, ScriptLocalization.ButtonOkay);
                SetWontRenewContract();
            }
        }
    }

    public int GetContractExpiryYear()
    {
        return _contractEndDate.Year;
    }

    /// <summary>
    /// Returns "-" while no club object is set, even if a parsed end date exists.
    /// </summary>
    public string GetContractExpiryYearString()
    {
        if (GetClub() != null)
        {
            return _contractEndDate.Year.ToString();
        }
        else
        {
            return "-";
        }
    }

    /// <summary>
    /// Fitness drops to 10. UpdateFitnessLevel then skips the player, and UpdateRecovery heals
    /// fitness up to 60, where the injury is cleared.
    /// </summary>
    public void InjurePlayer(Injury injury)
    {
        Fitness = 10;
        _injury = injury;
    }

    /// <summary>
    /// Days since the contract start by game date, or -1 for ClubID 159.
    /// </summary>
    public int GetTimeInJob()
    {
        if (ClubID == 159)
        {
            return -1;
        }

        return DateManager.GetDate().Subtract(_contractStartDate).Days;
    }

    /// <summary>
    /// A club kit style of 0 becomes 1; with no club, 1 is also returned.
    /// </summary>
    public int GetKitStyle()
    {
        if (_currentClub != null)
        {
            return _currentClub.KitStyle + 1;
        }

        return 1;

    }

    /// <summary>
    /// With no club set, index 1 gives grey and any other index gives white.
    /// </summary>
    public Color GetKitColor(int index)
    {
        if (_currentClub != null)
        {
            if(index == 1)
            {
                return Utils.HexToColor(_currentClub.Color1);
            }
            else
            {
                return Utils.HexToColor(_currentClub.Color2);
            }
        }

        if(index == 1)
        {
            return Color.gray;
        }
        else
        {
            return Color.white;
        }
    }

    /// <summary>
    /// A listed player is first taken off TransferMarket through Unlist and then locked; a loaned
    /// player also leaves state 3 here.
    /// </summary>
    public void BlockTransfers()
    {
        if (TransferState == 1)
        {
            this.Unlist();
        }
        TransferState = 2;
    }

    /// <summary>
    /// TransferMarket is notified whatever the current state.
    /// </summary>
    public void Unlist()
    {
        TransferState = 0;
        TransferMarket.UnlistPlayer(this);
    }

    /// <summary>
    /// Only state 0 or below can be listed; a blocked, loaned or already listed player stays as is
    /// and the asking price is dropped.
    /// </summary>
    public void TransferListPlayer(int askingPrice)
    {
        if (TransferState <= 0)
        {
            TransferState = 1;
            ListedValue = askingPrice;
            TransferMarket.ListPlayer(this);
        }
    }

    /// <summary>
    /// Leaves a listed player's asking price and a loaned player's stored wage untouched.
    /// </summary>
    public void UpdateValue()
    {
        if (!IsTransferListed() && !IsOnLoan())
        {
            ListedValue = GetMinTransferFee(false);
        }
    }

    public void ClearValue()
    {
        ListedValue = 0;
    }

    public bool IsTransferListed()
    {
        return (TransferState == 1);
    }

    public bool IsTransferLocked()
    {
        return (TransferState == 2 || _retiring);
    }

    public bool IsPoachable()
    {
        return (TransferState == 0 && !_retiring);
    }

    public bool IsOnLoan()
    {
        return (TransferState == 3);
    }

    /// <summary>
    /// During the loan, ListedValue holds the wage, so GetListedValue reports the wage rather than
    /// a fee.
    /// </summary>
    public void LoanOut()
    {
        if (IsTransferListed())
        {
            Unlist();
        }

        ListedValue = Wage;

        TransferState = 3;
    }

    public void RemoveFromLoan()
    {
        if (IsOnLoan())
        {
            TransferState = 0;
        }
    }

    /// <summary>
    /// Clears a block as well as a listing, but a loan stays in place.
    /// </summary>
    public void ResetPlayerTransferState()
    {
        if(TransferState == 3)
        {
            //cant unlist a player on loan
            return;
        }

        if (TransferState == 1)
        {
            Unlist();
        }

        TransferState = 0;
    }

    public void SetRetiring(bool value)
    {
        _retiring = value;
    }

    /// <summary>
    /// Drops the club reference and the retiring flag and sets ClubID to -4; LastClubID and the
    /// transfer state are left as they are.
    /// </summary>
    public void Retire()
    {
        _currentClub = null;
        _retiring = false;
        ClubID = -4;
    }

    /// <summary>
    /// A random 0–99 must fall below (age − 32) × 8 for goalkeepers or (age − 32) × 15 for others.
    /// At 35 that is a 24% or 45% chance; outfield players always retire from 39 (105) and
    /// goalkeepers from 45 (104).
    /// </summary>
    public void FreeAgentRetirementCheck()
    {
        if(GetAge() >= 33)
        {
            int r = UnityEngine.Random.Range(0, 100);
            //goalkeepers last longer
            if(Position == PlayingPosition.GK)
            {
                if (r < (GetAge() - 32) * 8)
                {
                    Retire();
                }
            }
            else
            {
                if (r < (GetAge() - 32) * 15)
                {
                    Retire();
                }
            }
        }
    }

    /// <summary>
    /// Only values from -4 to -1 move, one step toward 0 per call, so -1 becomes 0. Real IDs, 159,
    /// -10 and -11 stay unchanged.
    /// </summary>
    public void IncrementClubID()
    {
        if(ClubID < 0 && ClubID > -5)
        {
            ClubID += 1;
        }
    }

    /// <summary>
    /// Needed after loading. A string that fails to parse leaves DateTime.MinValue, which makes the
    /// remaining contract time 0.
    /// </summary>
    public void InitialiseContract()
    {
        DateTime.TryParse(ContractStart, DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out _contractStartDate);
        DateTime.TryParse(ContractEnd, DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out _contractEndDate);
    }

    /// <summary>
    /// The strings are written as month/day/year without padding. The end string always names 30
    /// June of endDate's year, while _contractEndDate keeps the exact date passed until
    /// InitialiseContract re-parses the strings. A new contract clears the won't-renew flag.
    /// </summary>
    public void SetContract(DateTime startDate, DateTime endDate)
    {
        //set start
        _contractStartDate = startDate;
        _contractEndDate = endDate;


        ContractStart = (_contractStartDate.Month) + "/" + (_contractStartDate.Day) + "/" + (_contractStartDate.Year);
        ContractEnd = "06/30/" + _contractEndDate.Year;

        _wontRenew = false;
    }

    public void SetWontRenewContract()
    {
        _wontRenew = true;
    }

    public bool GetWontRenewContract()
    {
        return _wontRenew;
    }

    /// <summary>
    /// Restarts the contract from today but adds the years to the old end date, not to today. An
    /// end two seasons away extended by 1 becomes three seasons away, stored again as 30 June.
    /// </summary>
    public void ExtendContract(int years)
    {
        _contractStartDate = DateManager.GetDate();
        ContractStart = (_contractStartDate.Month) + "/" + (_contractStartDate.Day) + "/" + (_contractStartDate.Year);

        //update end based on new start
        _contractEndDate = _contractEndDate.AddYears(years);
        ContractEnd = "06/30/" + _contractEndDate.Year;
    }

    private const int minPlayerWage = 150;
    private const float baseModifier = 2f;
    private const float baseRatingModifier = 1.4f;

    /// <summary>
    /// The modifier is (Overall − 40)/30, floored at 0, minus 1.4. Overall 70 gives −0.4, so 45000
    /// × 2^−4 + 50 = 2,862.5. Overall 82 gives 0 and takes the second branch: 45000 × (1 + 2) =
    /// 135,000. Overall 85 gives 0.1: 45000 × (2 + 2) = 180,000. At 40 or below the first branch
    /// gives about 52.7, which is lifted to 100.
    /// </summary>
    public float GetMinimumWage()
    {
        float ratingModifier = Mathf.Max((Overall - 40)/30.0f, 0) - baseRatingModifier;
        float minWage;
        if(ratingModifier < 0)
        {
            minWage = Mathf.Max((45000 * Mathf.Pow(2, 10 * (ratingModifier)) + (50)), 100);
        }
        else
        {
            minWage = Mathf.Max((45000 * (Mathf.Pow(2, 10 * (ratingModifier)) + baseModifier)), 100);
        }

        // Rounded by Utils.RoundToSignificantFigure and never below minPlayerWage (150).
        minWage = Mathf.Max(minPlayerWage, Utils.RoundToSignificantFigure(minWage));

        return minWage;
    }

    /// <summary>
    /// 0 for ClubID 159, and never negative once the end date has passed; the weeks and months
    /// versions below truncate the same day count.
    /// </summary>
    public int GetRemainingContractDays()
    {
        if(ClubID == 159)
        {
            return 0;
        }

        return Mathf.Max(_contractEndDate.Subtract(DateManager.GetDate()).Days, 0);
    }

    public int GetRemainingContractWeeks()
    {
        if (ClubID == 159)
        {
            return 0;
        }

        return Mathf.Max(_contractEndDate.Subtract(DateManager.GetDate()).Days / 7, 0);
    }

    /// <summary>
    /// Uses 30-day months, truncated: 400 days left gives 13.
    /// </summary>
    public int GetRemainingContractMonths()
    {
        if (ClubID == 159)
        {
            return 0;
        }

        return Mathf.Max(_contractEndDate.Subtract(DateManager.GetDate()).Days / 30, 0);
    }

    /// <summary>
    /// Active rating 70 at age 25 gives 110 days; GetContractStatusString shows Won't Renew once
    /// fewer days than this remain.
    /// </summary>
    public int GetDaysToContractDeadline()
    {
        float totalDays;

        totalDays = GetActiveRating()*1 + 15 + GetAge();

        return (int)(totalDays);
    }

    public void SetClub(Club club)
    {
        // The player leaves YouthManager before any ID changes.
        if(ClubID == -10)
        {
            YouthManager.RemoveYouth(this);
        }

        // The old ID goes into LastClubID and ClubID becomes 159. Morale is rerolled to a whole
        // number from 40 to 60, since the integer Range excludes 61.
        if (club == null)
        {
            LastClubID = ClubID;
            ClubID = 159;
            morale = UnityEngine.Random.Range(40, 61);
        }
        else
        {
            // LastClubID is kept when coming from 159, when the same club is set again, or when
            // the new club already is LastClubID. On a return to the previous club, it therefore
            // keeps that club's ID rather than the club just left.
            if(ClubID != 159 && ClubID != club.ClubID && LastClubID != club.ClubID)
            {
                //previous club was a real club
                LastClubID = ClubID;
            }
            ClubID = club.ClubID;
        }

        _currentClub = club;
    }

    public void SetAsUserYouth()
    {
        ClubID = -10;
    }

    public Club GetClub()
    {
        return _currentClub;
    }

    //handling of season stats
    #region Season Stats

    public void ClearLastMatchStats()
    {
        // Start and end times of -1 mark a match the player took no part in; UpdateSeasonStats
        // counts a match only when the start time is 0 or more.
        _lastMatchStats._assists = 0;
        _lastMatchStats._shots = 0;
        _lastMatchStats._successfulPasses = 0;
        _lastMatchStats._failedPasses = 0;
        _lastMatchStats._tookPenalty = false;
        _lastMatchStats._goals = 0;
        _lastMatchStats._yellowCards = 0;
        _lastMatchStats._redCards = 0;
        _lastMatchStats._startTime = -1;
        _lastMatchStats._endTime = -1;
        _lastMatchStats._fouls = 0;
    }

    /// <summary>
    /// Call before ClearLastMatchStats, since it reads the last match's numbers. A start time of 0
    /// counts as a match played, and above 0 also counts as coming on as a substitute. The counters
    /// are added even when the start time is -1.
    /// </summary>
    public void UpdateSeasonStats()
    {
        if (_lastMatchStats == null)
        {
            return;
        }

        if (_lastMatchStats._startTime >= 0)
        {
            _seasonStats._matchesPlayed++;
        }

        _seasonStats._shots += _lastMatchStats._shots;
        _seasonStats._assists += _lastMatchStats._assists;
        _seasonStats._successfulPasses += _lastMatchStats._successfulPasses;
        _seasonStats._failedPasses += _lastMatchStats._failedPasses;
        _seasonStats._goals += _lastMatchStats._goals;
        _seasonStats._yellowCards += _lastMatchStats._yellowCards;
        _seasonStats._redCards += _lastMatchStats._redCards;
        _seasonStats._fouls += _lastMatchStats._fouls;
        if(_lastMatchStats._startTime > 0)
        {
            _seasonStats._subbedOn += 1;
        }

    }

    /// <summary>
    /// Counts a match only if the player is neither suspended nor injured when this is called.
    /// </summary>
    public void UpdateAvailabilityStat()
    {
        if (!IsSuspended() && !IsInjured())
        {
            _seasonStats._matchesAvailableForSelection++;
        }
    }

    public PlayerSeasonStats GetSeasonStats()
    {
        return _seasonStats;
    }

    /// <summary>
    /// Zeroes every counter that UpdateSeasonStats and UpdateAvailabilityStat add to; NewSeason
    /// does only this.
    /// </summary>
    public void ResetSeasonStats()
    {
        _seasonStats._matchesPlayed = 0;
        _seasonStats._assists = 0;
        _seasonStats._shots = 0;
        _seasonStats._successfulPasses = 0;
        _seasonStats._failedPasses = 0;
        _seasonStats._goals = 0;
        _seasonStats._yellowCards = 0;
        _seasonStats._redCards = 0;
        _seasonStats._matchesAvailableForSelection = 0;
        _seasonStats._fouls = 0;
        _seasonStats._subbedOn = 0;
    }

    public void NewSeason()
    {
        ResetSeasonStats();
    }

    #endregion

    /// <summary>
    /// A position outside the nine listed logs an error and still returns GoalKeeper, while the
    /// string versions below return null.
    /// </summary>
    public PlayerRole GetRole()
    {
        switch (Position)
        {
            case PlayingPosition.GK:
                return PlayerRole.GoalKeeper;
            case PlayingPosition.CB:
                return PlayerRole.Defender;
            case PlayingPosition.FB:
                return PlayerRole.Defender;
            case PlayingPosition.CDM:
                return PlayerRole.Midfielder;
            case PlayingPosition.CM:
                return PlayerRole.Midfielder;
            case PlayingPosition.CAM:
                return PlayerRole.Midfielder;
            case PlayingPosition.WM:
                return PlayerRole.Midfielder;
            case PlayingPosition.CF:
                return PlayerRole.Forward;
            case PlayingPosition.WF:
                return PlayerRole.Forward;
        }

        Debug.LogError("Player has no valid role");
        return PlayerRole.GoalKeeper;

    }

    public string GetRoleString()
    {
        return GetRoleString(Position);
    }

    public static string GetRoleString(PlayingPosition position)
    {
        switch (position)
        {
            case PlayingPosition.GK:
                return ScriptLocalization.POSGK;
            case PlayingPosition.CB:
            case PlayingPosition.FB:
                return ScriptLocalization.POSDEF;
            case PlayingPosition.CDM:
            case PlayingPosition.CM:
            case PlayingPosition.WM:
            case PlayingPosition.CAM:
                return ScriptLocalization.POSMID;
            case PlayingPosition.WF:
            case PlayingPosition.CF:
                return ScriptLocalization.POSFOR;
        }

        Debug.LogError("Player has no valid role");
        return null;
    }

    public static string GetExactRoleString(PlayingPosition position)
    {
        switch (position)
        {
            case PlayingPosition.GK:
                return ScriptLocalization.GoalkeeperShort;
            case PlayingPosition.CB:
                return ScriptLocalization.CenterBackShort;
            case PlayingPosition.FB:
                return ScriptLocalization.FullBackShort;
            case PlayingPosition.CDM:
                return ScriptLocalization.CenterDefensiveMidfieldShort;
            case PlayingPosition.CM:
                return ScriptLocalization.CenterMidfieldShort;
            case PlayingPosition.CAM:
                return ScriptLocalization.CenterAttackingMidfieldShort;
            case PlayingPosition.WM:
                return ScriptLocalization.WideMidfieldShort;
            case PlayingPosition.CF:
                return ScriptLocalization.CenterForwardShort;
            case PlayingPosition.WF:
                return ScriptLocalization.WideForwardShort;
        }

        Debug.LogError("Player has no valid role");
        return null;
    }

    /// <summary>
    /// The first call parses DateOfBirth with DataManager.DateCulture and caches it. If parsing
    /// fails, it writes a fixed fallback date, logs it and retries.
    /// </summary>
    public int GetAge()
    {
        if (!_dobInitialised)
        {
            _dobInitialised = DateTime.TryParse(DateOfBirth, DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out _dob);
            if (!_dobInitialised)
            {
                DateOfBirth = "1993-03-30";
                Debug.LogError("Player " + PlayerName + " has invalid birth date of: " + DateOfBirth);
                return GetAge();
            }
        }

        // Born on day 61 of the year and now on day 32, the birthday has not come yet, so the year
        // difference is reduced by one.
        if (DateManager.GetDate().DayOfYear >= _dob.DayOfYear)
        {
            return DateManager.GetDate().Year - _dob.Year;
        }
        else
        {
            return DateManager.GetDate().Year - (_dob.Year + 1);
        }


    }

    /// <summary>
    /// Also recomputes _activeRating for the new coordinate.
    /// </summary>
    public void SetActivePosition(int index, PitchCoord pos)
    {
        _lastActiveIndex = index;
        _lastActivePos = pos;

        UpdateActiveRating(pos);
    }

    public int GetLastActiveIndex()
    {
        return _lastActiveIndex;
    }

    public PitchCoord GetLastActivePosition()
    {
        return _lastActivePos;
    }

    /// <summary>
    /// Call before a match. It sets the age-based drain, catches up the fitness regained since the
    /// last update, and then computes _statModifier from that new fitness.
    /// </summary>
    public void UpdateMatchModifiers()
    {
        _fitnessDecrement = GetAge() / -100f;

        UpdateFitnessLevel();

        _statModifier = (0.0012f * Morale + 0.9f) * (0.8f + Fitness * 0.0025f);
    }

    /// <summary>
    /// Injured players are skipped; their fitness changes only through UpdateRecovery and
    /// HalfDaysToRecovery.
    /// </summary>
    public void UpdateFitnessLevel()
    {
        if (_injury != null)
        {
            return;
        }
        int currentDayIndex = DateManager.GetDayIndex();

        // A lower day index than the stored one is taken as a year rollover, so 365 is taken off
        // the stored index to keep the difference positive.
        if (currentDayIndex < _lastFitnessUpdate)
        {
            //new year
            _lastFitnessUpdate -= 365;
        }

        // Regain is 100/age per day, so age 25 gains 4 points a day and 3 days add 12, capped at
        // 100.
        Fitness += (100.0f / GetAge()) * (currentDayIndex - _lastFitnessUpdate);

        if(Fitness > 100)
        {
            Fitness = 100;
        }

        _lastFitnessUpdate = DateManager.GetDayIndex();
    }

    /// <summary>
    /// Each call adds half the daily healing rate. At 60, fitness is held at 60 and the injury
    /// cleared, and for the user's club a message is shown if a physiotherapist is employed.
    /// </summary>
    public void UpdateRecovery()
    {
        if(_injury != null)
        {
            float healRate = GetDailyFitnessIncrease()/2f;

            Fitness += healRate;
            if(Fitness >= 60)
            {
                Fitness = 60;
                _injury = null;
                if(_currentClub != null && _currentClub == GameManager.Instance.GetMyClub())
                {
                    Staff physio = _currentClub.GetStaffMember(StaffType.Physiotherapist);
                    if(physio != null)
                    {
                        PanelManager.Instance.ShowTickerTapeMessage(physio, TickerTapeEntry.TickerTapePanelType.PhysioPlayerReturn, ScriptLocalization.ButtonOkay, ScriptLocalization.ViewInjuredPlayers, 0, PlayerID);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Any pending rehab-request ticker for this player is removed even when nothing else changes.
    /// The added amount is half the gap to 60, so fitness 20 becomes 40; the injury stays until
    /// UpdateRecovery clears it.
    /// </summary>
    public void HalfDaysToRecovery()
    {
        TickerTapeList.RemoveEntriesOfType(TickerTapeEntry.TickerTapePanelType.ManagerRequestPlayerRehab, PlayerID);
        if(_injury == null || Fitness >= 60)
        {
            return;
        }

        float dailyFitnessIncrease = GetDailyFitnessIncrease();

        float daysUntilRecovery = (60f - Fitness)/dailyFitnessIncrease;

        Fitness += dailyFitnessIncrease * (daysUntilRecovery/2f);

        Fitness = Mathf.Min(Fitness, 100);
    }

    /// <summary>
    /// Uses the full daily rate, rounded: fitness 10 with healing rate 2 and modifier 1 gives 25
    /// days.
    /// </summary>
    public int GetEstimatedDaysLeftUntilRecovery()
    {
        if(_injury == null || Fitness >= 60)
        {
            return 0;
        }

        float dailyFitnessIncrease = GetDailyFitnessIncrease();

        float daysUntilRecovery = (60f - Fitness) / dailyFitnessIncrease;

        return (int)Mathf.Round(daysUntilRecovery);
    }

    /// <summary>
    /// Up to 7 days reads as up to a week. Under 91 days reads as weeks rounded up, so 25 gives 4.
    /// From 91 on it reads as 30-day months rounded down, so 100 gives 3.
    /// </summary>
    public string GetEstimatedDaysLeftUntilRecoveryString()
    {
        float daysUntilRecovery = GetEstimatedDaysLeftUntilRecovery();

        if(daysUntilRecovery <= 7)
        {
            return string.Format(ScriptLocalization.Up_to_1_week);
        }

        if (daysUntilRecovery < 91)
        {
            int weeks = Mathf.CeilToInt(daysUntilRecovery / 7f);
            return string.Format(ScriptLocalization.Approx__0__weeks, weeks);
        }

        int months = Mathf.FloorToInt(daysUntilRecovery / 30f);
        return string.Format(ScriptLocalization.Approx__0__months, months);
    }

    public string GetReturnDate()
    {
        DateTime date = DateManager.GetDate();
        date = date.AddDays(GetEstimatedDaysLeftUntilRecovery());

        return date.ToString("M/d/yyyy");
    }

    /// <summary>
    /// Reads the injury's healing rate, so callers check _injury first; the club's healing modifier
    /// scales it, and it is 1 without a club.
    /// </summary>
    private float GetDailyFitnessIncrease()
    {
        float healingModifier = 1;
        if (_currentClub != null)
        {
            healingModifier = _currentClub.GetHealingModifier();
        }

        return _injury._healingRate * healingModifier;
    }

    /// <summary>
    /// True when a week at the full rate takes fitness from 60 or below to above 60.
    /// </summary>
    public bool WillReturnToTrainingThisWeek()
    {
        if(_injury == null)
        {
            return false;
        }

        float weeklyFitnessIncrease = GetDailyFitnessIncrease() * 7;

        if(Fitness <= 60 && Fitness + weeklyFitnessIncrease > 60)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Clamps to 0–100 and refreshes _statModifier; unlike AdjustMorale it never sets the
    /// won't-renew flag.
    /// </summary>
    public void ApplyMoraleChange(float change)
    {
        Morale += change;
        this.MoraleChange = change;
        if (Morale > 100)
        {
            Morale = 100;
        }
        else if (Morale < 0)
        {
            Morale = 0;
        }

        _statModifier = (0.0012f * Morale + 0.9f) * (0.8f + Fitness * 0.0025f);
    }

    /// <summary>
    /// Clamps to 0–100 and refreshes _statModifier so the in-match getters follow fitness.
    /// </summary>
    public void ApplyFitnessChange(float change)
    {
        Fitness += change;
        if (Fitness > 100)
        {
            Fitness = 100;
        }
        else if (Fitness < 0)
        {
            Fitness = 0;
        }

        _statModifier = (0.0012f * Morale + 0.9f) * (0.8f + Fitness * 0.0025f);
    }

    public bool IsInjured()
    {
        return _injury != null;
    }

    /// <summary>
    /// Drain grows with closeness to the ball as max(50 − distance, 1), divided by 750 in
    /// possession or 250 out of it. At age 25 and distance 10 that is 40 × −0.25 / 750 ≈ −0.013 in
    /// possession, or −0.04 without. From distance 49 on the factor stays 1.
    /// </summary>
    public void ApplyFitnessChange(int distanceFromBall, bool inPoss)
    {
        float multiplier = (float)(1.0);
        if (inPoss)
        {
            multiplier = 750;
        } else
        {
            multiplier = 250;
        }
        float mod = (Mathf.Max(50 - distanceFromBall, 1) * _fitnessDecrement) / multiplier;

        ApplyFitnessChange(mod);
    }

    public void DecrementFitness()
    {
        ApplyFitnessChange(_fitnessDecrement);
    }

    public float GetGoalkeeping(bool withMods = false)
    {
        return GetGoalkeeping(withMods, 1);
    }
    /// <summary>
    /// With mods, the raw stat is scaled by _statModifier and the caller's match factor and clamped
    /// to 0–200. Without mods, the raw value comes back and matchMod is ignored. The getters below
    /// follow the same pattern.
    /// </summary>
    public float GetGoalkeeping(bool withMods, float matchMod)
    {
        if (withMods)
        {
            return Mathf.Clamp(_statModifier * matchMod * Goalkeeping, 0f, 200f);
        }
        else
        {
            return Goalkeeping;
        }
    }

    public float GetDefense(bool withMods = false)
    {
        return GetDefense(withMods, 1);
    }
    public float GetDefense(bool withMods, float matchMod)
    {
        if (withMods)
        {
            return Mathf.Clamp(_statModifier * matchMod * Defending, 0f, 200f);
        }
        else
        {
            return Defending;
        }
    }

    public float GetPossession(bool withMods = false)
    {
        return GetPossession(withMods, 1);
    }
    public float GetPossession(bool withMods, float matchMod)
    {
        if (withMods)
        {
            return Mathf.Clamp(_statModifier * matchMod * Midfielding, 0f, 200f);
        }
        else
        {
            return Midfielding;
        }
    }

    public float GetAttacking(bool withMods = false)
    {
        return GetAttacking(withMods, 1);
    }
    public float GetAttacking(bool withMods, float matchMod)
    {
        if (withMods)
        {
            return Mathf.Clamp(_statModifier * matchMod * Attacking, 0f, 200f);
        }
        else
        {
            return Attacking;
        }
    }

    public float GetFinishing(bool withMods = false)
    {
        return GetFinishing(withMods, 1);
    }
    public float GetFinishing(bool withMods, float matchMod)
    {
        if (withMods)
        {
            return Mathf.Clamp(_statModifier * matchMod * Finishing, 0f, 200f);
        }
        else
        {
            return Finishing;
        }
    }

    /// <summary>
    /// The active rating is scaled like the stat getters but not clamped.
    /// </summary>
    public float GetReceiverValue(float zone, float matchMod)
    {
        return (_activeRating * _statModifier * matchMod);
    }

    public void UpdateOverallRating()
    {
        //NOT USED
        return;
    }

    /// <summary>
    /// Row y == 0 is taken as goalkeeper and uses Goalkeeping + 2 alone. Otherwise it is the
    /// GetRatingForLocation result rounded to a whole number and stored.
    /// </summary>
    public void UpdateActiveRating(PitchCoord pos)
    {
        if(pos.y == 0)
        {
            //goalkeeper
            _activeRating = Goalkeeping + 2;
            return;
        }
        
        // The caps keep these weights between 0.15 and 2, 0.2 and 3, and 0.25 and 2. At y = 6 they
        // are 2, 0.2 and 0.25; at y = 14 about 0.57, 3 and 0.57; at y = 21 about 0.15, 0.2 and 2.
        float defRatio = 2f - (Mathf.Min(2.85f, Mathf.Pow(1.135f, Mathf.Max(pos.y - 7, 0f))) - 1f);
        float midRatio = 3f - (Mathf.Min(3.8f, Mathf.Pow(1.28f, Mathf.Max(Mathf.Abs(14 - pos.y), 0f))) - 1f);
        float attRatio = 2f - (Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (pos.y + 7), 0f))) - 1f);
        float total = defRatio + midRatio + attRatio;

        // Dividing by the weight total makes this a weighted mean, so a player with every stat at
        // 60 rates 60 before the side adjustment.
        _activeRating = Mathf.Round((defRatio * Defending + midRatio * Midfielding + attRatio * ((Attacking + Finishing) / 2f)) / total);

        // Columns x < 4 or x > 16 count as wide. FB, WM and WF gain 2 there and lose 2 in the
        // centre; every other position does the reverse.
        if (IsWidePlayer())
        {
            if(pos.x < 4 || pos.x > 16)
            {
                //wide bonus
                _activeRating += 2;
            }
            else
            {
                //wide penalty
                _activeRating -= 2;
            }
        }
        else
        {
            if(pos.x < 17 && pos.x > 3)
            {
                //center bonus
                _activeRating += 2;
            }
            else
            {
                //center penalty
                _activeRating -= 2;
            }
        }
    }

    /// <summary>
    /// Returns 0 with no club or an unmatched squad status. With club rating 70, Overall 75, age 30
    /// and first-string status, the factor is 1 + 5 × 0.04 − 2 × 0.11 = 0.98, and × 0.8 = 0.784.
    /// The value is then average wage × 75 × 0.784 × 5, about 294 average wages, before rounding.
    /// </summary>
    public int GetGenericPlayerValuation()
    {
        int value;

        if(_currentClub == null)
        {
            value = 0;
        }
        else
        {
            float valuationFactor = 0;

            if (_squadStatus == SquadStatus.Prospects)
            {
                // Prospects use the mean of Overall and Potential and no age term; the 0.15 floor
                // becomes 0.12 after the 0.8 scaling.
                valuationFactor = Mathf.Max(0.15f, 1 + (((Overall + Potential) / 2f) - (_currentClub.GetClubRating())) * 0.02f);
            }
            else
            {
                if (Overall > _currentClub.GetClubRating())
                {
                    //good player, age less important
                    valuationFactor = Mathf.Max(0.15f, 1 + (Overall - (_currentClub.GetClubRating())) * 0.04f + Mathf.Min(0, 28 - GetAge()) * 0.11f);
                }
                else
                {
                    //bad player, age more important
                    valuationFactor = Mathf.Max(0.15f, 1 + (Overall - (_currentClub.GetClubRating())) * 0.06f + Mathf.Min(0, 28 - GetAge()) * 0.11f);
                }
            }
            
            valuationFactor *= 0.8f;

            switch (_squadStatus)
            {
                case SquadStatus.FirstString:
                    value = (int)(_currentClub._financeController.GetAverageWage() * Overall * valuationFactor * 5);
                    break;
                case SquadStatus.Reserves:
                    value = (int)(_currentClub._financeController.GetAverageWage() * Overall * valuationFactor * 5);
                    break;
                case SquadStatus.Prospects:
                    value = (int)(_currentClub._financeController.GetAverageWage() * ((Overall + Potential) / 2f) * valuationFactor * 3);
                    break;
                case SquadStatus.Surplus:
                    value = (int)(_currentClub._financeController.GetAverageWage() * Overall * valuationFactor * 5);
                    break;
                default:
                    value = 0;
                    break;
            }
        }

        //round to better values
        value = (int)Utils.RoundToSignificantFigure(value);

        return value;
    }

    /// <summary>
    /// Uses the same factor as GetGenericPlayerValuation with a 0.05 floor. Multipliers, listed
    /// then unlisted, are: first string 1.5 and 6, reserves 2 and 4, prospects 2 and 3 (on the
    /// Overall–Potential mean), surplus 2 and 3.
    /// </summary>
    public int GetMinTransferFee(bool listed)
    {
        int value;

        if (_currentClub == null)
        {
            value = 0;
        }
        else
        {
            float valuationFactor = 0;
            if (_squadStatus == SquadStatus.Prospects)
            {
                valuationFactor = Mathf.Max(0.05f, 1 + (((Overall + Potential) / 2f) - (_currentClub.GetClubRating())) * 0.02f);
            }
            else
            {
                if (Overall > _currentClub.GetClubRating())
                {
                    //good player, age less important
                    valuationFactor = Mathf.Max(0.05f, 1 + (Overall - (_currentClub.GetClubRating())) * 0.04f + Mathf.Min(0, 28 - GetAge()) * 0.11f);
                }
                else
                {
                    //bad player, age more important
                    valuationFactor = Mathf.Max(0.05f, 1 + (Overall - (_currentClub.GetClubRating())) * 0.06f + Mathf.Min(0, 28 - GetAge()) * 0.11f);
                }
            }
                
            valuationFactor *= 0.8f;

            switch (_squadStatus)
            {
                case SquadStatus.FirstString:
                    //listed represents a recently listed player so valuation is lower at first to attract interest
                    if (listed)
                    {
                        value = (int)(_currentClub._financeController.GetAverageWage() * Overall * valuationFactor * 1.5f);
                    }
                    else
                    {
                        value = (int)(_currentClub._financeController.GetAverageWage() * Overall * valuationFactor * 6);
                    }
                    break;
                case SquadStatus.Reserves:
                    if (listed)
                    {
                        value = (int)(_currentClub._financeController.GetAverageWage() * Overall * valuationFactor * 2f);
                    }
                    else
                    {
                        value = (int)(_currentClub._financeController.GetAverageWage() * Overall * valuationFactor * 4);
                    }
                    break;
                case SquadStatus.Prospects:
                    if (listed)
                    {
                        value = (int)(_currentClub._financeController.GetAverageWage() * ((Overall + Potential) / 2f) * valuationFactor * 2);
                    }
                    else
                    {
                        value = (int)(_currentClub._financeController.GetAverageWage() * ((Overall + Potential) / 2f) * valuationFactor * 3f);
                    }
                    break;
                case SquadStatus.Surplus:
                    if (listed)
                    {
                        value = (int)(_currentClub._financeController.GetAverageWage() * Overall * valuationFactor * 2f);
                    }
                    else
                    {
                        value = (int)(_currentClub._financeController.GetAverageWage() * Overall * valuationFactor * 3f);
                    }
                    break;
                default:
                    value = 0;
                    break;
            }
        }

        //round to better values
        value = (int)Utils.RoundToSignificantFigure(value);

        return value;
    }

    /// <summary>
    /// The fee is scaled by months left / 12 / 2.5 + 0.2: 0 months gives 0.2, 24 months 1.0, and 36
    /// months 1.4. A listed player uses the listed fee and is capped at the asking price, and
    /// RoundWage rounds the result to a multiple of 50.
    /// </summary>
    public int GetMinFeeThatTheClubWillAccept()
    {
        float contractFactor = (float)(GetRemainingContractMonths()/12f);

        contractFactor = contractFactor / 1f / 2.5f + 0.2f; 

        float minFee = GetMinTransferFee(IsTransferListed()) * contractFactor;

        if (IsTransferListed())
        {
            if((float)minFee > ListedValue)
            {
                minFee = ListedValue;
            }
        }

        return RoundWage(minFee, 100);
    }

    /// <summary>
    /// Rates worth to the given club, not the current one. Under 21 it uses the Overall–Potential
    /// mean × 3; older players use Overall × 5, less 0.05 per year over 29. The adjustment is
    /// floored at −0.85, so the factor never drops below 0.15.
    /// </summary>
    public int GetBaseValueToClub(Club club)
    {

        if (GetAge() < 21)
        {
            return (int)(club._financeController.GetAverageWage() * ((Overall + Potential) / 2f) * (1 + Mathf.Max(-0.85f, (((Overall + Potential) / 2f) - (club.GetClubRating())) * 0.02f)) * 3);
        }
        else
        {
            if (Overall > club.GetClubRating())
            {
                //good player, age less important
                return (int)(club._financeController.GetAverageWage() * Overall * (1 + Mathf.Max(-0.85f, (Overall - (club.GetClubRating())) * 0.03f + Mathf.Min(0, 29 - GetAge()) * 0.05f)) * 5);
            }
            else
            {
                //bad player, age more important
                return (int)(club._financeController.GetAverageWage() * Overall * (1 + Mathf.Max(-0.85f, (Overall - (club.GetClubRating())) * 0.05f + Mathf.Min(0, 29 - GetAge()) * 0.05f)) * 5);
            }
        }
    }

    public int GetRoundedOverallRating()
    {
        return Mathf.FloorToInt(Overall);
    }

    /// <summary>
    /// Random, so repeated calls differ. With average wage W, a player 10 above the club rating
    /// gets about W × 1.26 × (1 + 10 × 0.105) ≈ 2.6W, with the factor capped at 3. A player 10
    /// below gets about W × 0.525. The result is never below 150.
    /// </summary>
    public int GetWageEstimateForClub(Club club)
    {
        //this gets the wage that a player would expect from a club (AI clubs use this to estimate their bids)
        if (Overall > club.GetClubRating())
        {
            //increase wage demands if a better player
            return Mathf.Max(minPlayerWage, (int)(club._financeController.GetAverageWage() * (UnityEngine.Random.Range(1.24f, 1.28f)) * Mathf.Clamp((1 + (Overall - (club.GetClubRating())) * UnityEngine.Random.Range(0.1f, 0.11f)), 0.1f, 3f)));
        }
        else
        {
            //decrease wage demands if worse
            return Mathf.Max(minPlayerWage, (int)(club._financeController.GetAverageWage() * (UnityEngine.Random.Range(0.98f, 1.02f)) * Mathf.Clamp((1 + (Overall - (club.GetClubRating())) * UnityEngine.Random.Range(0.045f, 0.05f)), 0.1f, 1.9f)));
        }
    }

    /// <summary>
    /// biddingClub must not be null. At their own club, take wage 10,000, estimate 13,000, equal
    /// ratings, morale 50 and age 28. The reference is 12,000, moved to 12,666.7; demands are
    /// 12,666.7 × 1.4 ≈ 17,733, rounded to 17,750. The minimum takes half the remaining gap,
    /// 15,208.3, stays above the wage and rounds to 15,200.
    /// </summary>
    public void GetNewMinimumAndAgentDemands(Club biddingClub, out int agentDemands, out int minWage)
    {
        //get the reference wage that the player already has
        float referenceWage;

        //if its their own club or a loan we start from their current wage
        if (biddingClub == _currentClub || biddingClub._squadController.IsLoanedOutFromThisClub(this))
        {
            referenceWage = (wage * 1.2f);
        }
        else
        {
            //from the minimum wage
            referenceWage = GetMinimumWage() * 2;
        }

        //how much better or worse than the club is the player
        float ratingModifier = ((GetRoundedOverallRating()) - biddingClub.GetClubRating()) * 0.01f;
        // Each rating point above or below the bidding club moves the multiplier 0.01 from 1.4.
        ratingModifier += baseRatingModifier;

        //wage value can increase or decrease the agent reference max wage based on the clubs richness
        float wageValue = GetWageEstimateForClub(biddingClub) - referenceWage;
        // Moves the reference two thirds of the way toward the wage estimate for this club.
        wageValue /= 1.5f;
        referenceWage += wageValue;

        //we use the reference wage for our agent demands
        agentDemands = (int)(referenceWage * ratingModifier);
        // Floored at 1.4 × GetMinimumWage, then rounded to 50.
        agentDemands = RoundWage(Mathf.Max(agentDemands, (int)((GetMinimumWage() * baseRatingModifier))), 100);

        // At their own club, lower morale pulls the minimum toward the demands: morale 100 adds
        // nothing, morale 0 adds the whole gap.
        if (biddingClub == _currentClub || biddingClub._squadController.IsLoanedOutFromThisClub(this))
        {
            float diff = (agentDemands - referenceWage);
            //demands are affected by our form with the club
            diff *= (1 - (morale / 100f));
            referenceWage += diff;
        }

        // For other clubs the minimum is at least 80% of the demands and at least 1.4 × the
        // minimum wage.
        float agentMin = (int)(Mathf.Max((agentDemands * 0.8f), GetMinimumWage() * baseRatingModifier));

        if (biddingClub == _currentClub || biddingClub._squadController.IsLoanedOutFromThisClub(this))
        {
            float extraDemands = 0;

            // Over 30 the floor drops by 5% of the wage per year, so age 34 accepts 80% of the
            // current wage. Younger players never go below their current wage.
            if(GetAge() > 30)
            {
                //target minimum wage drops lower if a player is nearing their retirement
                extraDemands = (GetAge() - 30) * 0.05f;
                float ageReductionWage = (Wage - (Wage * extraDemands));
                referenceWage = Mathf.Max(referenceWage, ageReductionWage);
            }
            else
            {
                referenceWage = Mathf.Max(referenceWage, Wage);
            }
        }
        else
        {
            referenceWage = Mathf.Max(referenceWage, agentMin);
        }

        minWage = RoundWage(referenceWage, 50);
    }

    /// <summary>
    /// Returns 0 without a club. The wage is scaled by 1.4 plus 0.01 per rating point the
    /// interested club has over the current one, so wage 10,000 with clubs rated 80 and 70 gives
    /// 15,000.
    /// </summary>
    public int GetDisgruntledWageDemand(Club interestedClub)
    {
        if(GetClub() == null)
        {
            return 0;
        }

        //how much better or worse the interested club is than the current club
        float ratingModifier = (interestedClub.GetClubRating() - GetClub().GetClubRating()) * 0.01f;
        ratingModifier += baseRatingModifier;

        float newWage = (Wage * ratingModifier);
        return RoundWage(newWage, 50);
    }

    /// <summary>
    /// Rounds to the nearest multiple of 50, e.g. 17,733 becomes 17,750.
    /// </summary>
    private int RoundWage(float newWage, float roundBy)
    {
        newWage = (Mathf.Round(newWage / 50) * 50);

        return (int)newWage;
    }

    /// <summary>
    /// An active rating of exactly 0 is treated as unset and replaced by Overall.
    /// </summary>
    public float GetActiveRating()
    {
        if (_activeRating == 0)
        {
            _activeRating = Overall;
        }

        return _activeRating;
    }

    /// <summary>
    /// These are the depth weights from UpdateActiveRating read at the last active row; the float
    /// overloads take the row directly.
    /// </summary>
    public float GetDefensiveWeighting()
    {
        return 2f - (Mathf.Min(2.85f, Mathf.Pow(1.135f, Mathf.Max(_lastActivePos.y - 7, 0f))) - 1f);
    }

    public float GetPossessionWeighting()
    {
        return 3f - (Mathf.Min(3.8f, Mathf.Pow(1.28f, Mathf.Max(Mathf.Abs(14 - _lastActivePos.y), 0f))) - 1f);
    }

    public float GetAttackWeighting()
    {
        return 2f - (Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (_lastActivePos.y + 7), 0f))) - 1f);
    }

    public float GetDefensiveWeighting(float pos)
    {
        return 2f - (Mathf.Min(2.85f, Mathf.Pow(1.135f, Mathf.Max(pos - 7, 0f))) - 1f);
    }

    public float GetPossessionWeighting(float pos)
    {
        return 3f - (Mathf.Min(3.8f, Mathf.Pow(1.28f, Mathf.Max(Mathf.Abs(14 - pos), 0f))) - 1f);
    }

    public float GetAttackWeighting(float pos)
    {
        return 2f - (Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (pos + 7), 0f))) - 1f);
    }

    private bool IsWidePlayer()
    {
        
        if (Position == PlayingPosition.FB || Position == PlayingPosition.WM || Position == PlayingPosition.WF)
        {
            return true;
        }        

        return false;
    }

    /// <summary>
    /// Scaled by 100, so the ±200 side bonus equals ±2 rating points. The morale-and-fitness
    /// modifier applies first, then a flat 300 comes off when FormationManager assigns the slot a
    /// different position.
    /// </summary>
    public int GetSelectionRating(PitchCoord loc)
    {
        float defRatio = 2f - (Mathf.Min(2.85f, Mathf.Pow(1.135f, Mathf.Max(loc.y - 7, 0f))) - 1f);
        float midRatio = 3f - (Mathf.Min(3.8f, Mathf.Pow(1.28f, Mathf.Max(Mathf.Abs(14 - loc.y), 0f))) - 1f);
        float attRatio = 2f - (Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (loc.y + 7), 0f))) - 1f);
        float total = defRatio + midRatio + attRatio;

        float rating = Mathf.Round((defRatio * Defending + midRatio * Midfielding + attRatio * ((Attacking + Finishing) / 2f)) / total * 100);

        if (IsWidePlayer())
        {
            if (loc.x < 4 || loc.x > 16)
            {
                //wide bonus
                rating += 200;
            }
            else
            {
                //wide penalty
                rating -= 200;
            }
        }
        else
        {
            if (loc.x < 17 && loc.x > 3)
            {
                //center bonus
                rating += 200;
            }
            else
            {
                //center penalty
                rating -= 200;
            }
        }

        rating *= _statModifier;

        if (FormationManager.GetRoleForPitchCoord(loc) != Position)
        {
            return (int)(rating - 300);
        }
        else
        {
            return (int)rating;
        }
    }

    //generate a random player of given potential
    public void GenerateAsNewPlayer(float targetPotential, PlayerRole targetRole, bool myClub = false)
    {
        //fixed to the range that AI can use
        if (targetPotential > 90)
        {
            targetPotential = 90;
        }

        if (targetPotential < 45)
        {
            targetPotential = 45;
        }

        // Each role draws its main stat around the target and the rest below it; float
        // Random.Range includes both ends. A defender with Defending 80 gets Midfielding between
        // 32 and 79.
        switch (targetRole)
        {
            case PlayerRole.GoalKeeper:
                Goalkeeping = UnityEngine.Random.Range(targetPotential - 6, targetPotential + 5);
                Defending = UnityEngine.Random.Range(15f, 35f);
                Midfielding = UnityEngine.Random.Range(15f, 35f);
                Attacking = UnityEngine.Random.Range(15f, 35f);
                Finishing = UnityEngine.Random.Range(15f, 35f);
                break;
            case PlayerRole.Defender:
                Goalkeeping = UnityEngine.Random.Range(15f, 35f);
                Defending = UnityEngine.Random.Range(targetPotential - 2, targetPotential + 6);
                Midfielding = UnityEngine.Random.Range(Defending * 0.4f, Defending - 1);
                Attacking = UnityEngine.Random.Range(Defending * 0.4f, Defending - 5);
                Finishing = UnityEngine.Random.Range(Defending * 0.4f, Defending - 5);
                break;
            case PlayerRole.Midfielder:
                Goalkeeping = UnityEngine.Random.Range(15f, 35f);
                Midfielding = UnityEngine.Random.Range(targetPotential - 2, targetPotential + 6);
                Defending = UnityEngine.Random.Range(Midfielding * 0.3f, Midfielding - 1);
                Attacking = UnityEngine.Random.Range(Midfielding * 0.3f, Midfielding - 1);
                Finishing = UnityEngine.Random.Range(Attacking - 5, Mathf.Min(Attacking + 5, Midfielding - 1));
                break;
            case PlayerRole.Forward:
                Goalkeeping = UnityEngine.Random.Range(15f, 35f);
                Attacking = UnityEngine.Random.Range(targetPotential - 2, targetPotential + 6);
                Finishing = UnityEngine.Random.Range(targetPotential - 2, targetPotential + 6);
                float avg = ((Attacking + Finishing) / 2f);
                Defending = UnityEngine.Random.Range(avg * 0.4f, avg - 5);
                Midfielding = UnityEngine.Random.Range(avg * 0.4f, avg - 1);
                break;
        }

        if (targetRole == PlayerRole.GoalKeeper)
        {
            Position = PlayingPosition.GK;
            Potential = Goalkeeping + 2;
        }
        else
        {
            //determine best position
            float[] checkLocs = new float[] { 6f, 8f, 12f, 14f, 16f, 19f, 21f };
            // Tries seven rows and keeps the first row with the highest weighted rating.
            int maxIndex = 0;
            float max = 0;
            for (int i = 0; i < checkLocs.Length; i++)
            {
                float defRatio = 2f - (Mathf.Min(2.85f, Mathf.Pow(1.135f, Mathf.Max(checkLocs[i] - 7, 0f))) - 1f);
                float midRatio = 3f - (Mathf.Min(3.8f, Mathf.Pow(1.28f, Mathf.Max(Mathf.Abs(14 - checkLocs[i]), 0f))) - 1f);
                float attRatio = 2f - (Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (checkLocs[i] + 7), 0f))) - 1f);
                float total = defRatio + midRatio + attRatio;

                float checkVal = ((defRatio * Defending + midRatio * Midfielding + attRatio * ((Attacking + Finishing) / 2f)) / total);
                if (checkVal > max)
                {
                    max = checkVal;
                    maxIndex = i;
                }
            }

            //assign
            switch (maxIndex)
            {
                // Row 6 gives FB with chance 3/7, else CB. Row 14 gives WM with 3/8, else CM. Row
                // 16 goes wide one time in four, as WF if the attack mean beats Midfielding and WM
                // otherwise, else CAM. Row 21 gives WF with 3/8, else CF.
                case 0:
                    if (UnityEngine.Random.Range(0, 7) < 3)
                    {
                        Position = PlayingPosition.FB;
                    }
                    else
                    {
                        Position = PlayingPosition.CB;
                    }
                    break;
                case 1:
                    Position = PlayingPosition.FB;
                    break;
                case 2:
                    Position = PlayingPosition.CDM;
                    break;
                case 3:
                    if (UnityEngine.Random.Range(0, 8) < 3)
                    {
                        Position = PlayingPosition.WM;
                    }
                    else
                    {
                        Position = PlayingPosition.CM;
                    }
                    break;
                case 4:
                    if (UnityEngine.Random.Range(0, 4) == 0)
                    {
                        if (((Attacking + Finishing) / 2f) > Midfielding)
                        {
                            Position = PlayingPosition.WF;
                        }
                        else
                        {
                            Position = PlayingPosition.WM;
                        }
                    }
                    else
                    {
                        Position = PlayingPosition.CAM;
                    }
                    break;
                case 5:
                    Position = PlayingPosition.WF;
                    break;
                case 6:
                    if (UnityEngine.Random.Range(0, 8) < 3)
                    {
                        Position = PlayingPosition.WF;
                    }
                    else
                    {
                        Position = PlayingPosition.CF;
                    }
                    break;
            }

            // Potential is the rating at the chosen position before the stats shrink, including
            // that position's ±2 side adjustment.
            Potential = GetRatingForPosition(Position);
        }

        int dobOffset = 17;

        DateTime dob = DateManager.GetDate();
        // Sets a birth date 17 × 365 days plus 50–299 days back; clearing the flag makes the next
        // age query parse the new date.
        dob = dob.AddDays(-(365 * dobOffset + UnityEngine.Random.Range(50, 300)));
        DateOfBirth = dob.ToString("M/d/yyyy");
        _dobInitialised = false;

        //reduce current values
        float ratingFactor = 0;
        // Every stat shrinks by one factor from 0.55 to 0.85, and Overall follows with its 2-point
        // offset kept: Potential 80 and factor 0.7 give 78 × 0.7 + 2 = 56.6.
        ratingFactor = UnityEngine.Random.Range(0.55f, 0.85f);

        Goalkeeping *= ratingFactor;
        Defending *= ratingFactor;
        Midfielding *= ratingFactor;
        Attacking *= ratingFactor;
        Finishing *= ratingFactor;

        Overall = ((Potential - 2f) * ratingFactor) + 2f;

        _cumulativeGrowth = 0;

        Wage = 0;
        Fitness = 100;
        Morale = UnityEngine.Random.Range(70, 81);
        MoraleChange = 0;
        Aggression = UnityEngine.Random.Range(20, 100);
        PreferredPlaystyle = UnityEngine.Random.Range(0, 5);

        // Starts without a club under ID 159, then replays growth month by month from 192, index 0
        // of GetGrowthPercent, up to the current growth month.
        ClubID = 159;
        _currentClub = null;

        for (int i = 192; i < GetGrowthMonth(); i++)
        {
            ApplyGrowth(i);
        }

        _avatarID = Avatar.GetRandomSeed(0, 0);

        _potentialScouted = false;
    }

    public void SetAsTemp()
    {
        ClubID = -11;
        _currentClub = null;

    }

    /// <summary>
    /// Skips ClubIDs -4 to -1. Past growth month 360 the player declines instead: each stat, and
    /// Overall above its 2-point offset, loses 0.25% per call.
    /// </summary>
    public void ApplyGrowth()
    {
        //non user team youths have already had their growth applied by sim 
        if (ClubID < 0 && ClubID > -5)
        {
            return;
        }

        int currentMonth = GetGrowthMonth();
        if (currentMonth > 360)
        {
            Overall = ((Overall - 2f) * (0.9975f)) + 2f;

            Goalkeeping = Goalkeeping * 0.9975f;
            Defending = Defending * 0.9975f;
            Midfielding = Midfielding * 0.9975f;
            Attacking = Attacking * 0.9975f;
            Finishing = Finishing * 0.9975f;
            return;
        }

        if (_cumulativeGrowth >= 1f)
        {
            return;
        }

        float coachingLevel = 0;

        // A youth player of the user's club uses the user club's coaching level. Any other player
        // without a club uses Potential − 10, which makes the coaching factor 1.
        if (_currentClub == null)
        {
            if (ClubID == -10 && GameManager.Instance.GetMyClub() != null)
            {
                coachingLevel = GameManager.Instance.GetMyClub()._staffController.GetCoachingLevel();
            }
            else
            {
                //estimate a coaching level based on potential
                coachingLevel = Potential - 10;
            }
        }
        else
        {
            coachingLevel = _currentClub._staffController.GetCoachingLevel();
        }


        //determine the rating for this month
        float totalGrowthRemaining = (Potential - Overall) / (1f - _cumulativeGrowth);

        if (totalGrowthRemaining < 0)
        {
            totalGrowthRemaining = 0;
        }

        float resultingRating = Potential - totalGrowthRemaining;

        // With Potential 80, Overall 60 and growth so far 0.5, the span is 40, starting at 40.
        // Coaching 70 / (80 − 10) = 1, times 0.19/12, adds about 0.0158, so Overall becomes 40 +
        // 40 × 0.5158 ≈ 60.63. If Overall already exceeds Potential, the span is 0 and Overall is
        // set to Potential.
        _cumulativeGrowth += (coachingLevel / (Potential - 10)) * GetGrowthPercent(currentMonth);
        if (_cumulativeGrowth > 1f)
        {
            _cumulativeGrowth = 1f;
        }

        float calculatedRating = resultingRating + (totalGrowthRemaining * _cumulativeGrowth);

        // All stats are scaled by one ratio measured above 2, so they keep their proportions while
        // Overall moves.
        float ratio = (calculatedRating - 2) / (Overall - 2);

        Overall = Potential - totalGrowthRemaining + (totalGrowthRemaining * _cumulativeGrowth);

        Goalkeeping = Goalkeeping * ratio;
        Defending = Defending * ratio;
        Midfielding = Midfielding * ratio;
        Attacking = Attacking * ratio;
        Finishing = Finishing * ratio;

    }

    /// <summary>
    /// Replays past months for generated players. Unlike ApplyGrowth() it also skips ClubID 0 and
    /// has no decline branch, and without a club it always uses the Potential − 10 estimate.
    /// </summary>
    public void ApplyGrowth(int month)
    {
        //non user team youths have already had their growth applied by sim 
        if ((ClubID <= 0 && ClubID > -5) || _cumulativeGrowth >= 1f)
        {
            return;
        }

        float coachingLevel = 0;

        if (_currentClub == null)
        {
            //estimate a coaching level based on potential
            coachingLevel = Potential - 10;
        }
        else
        {
            coachingLevel = _currentClub._staffController.GetCoachingLevel();
        }

        float totalGrowthRemaining = (Potential - Overall) / (1f - _cumulativeGrowth);

        if (totalGrowthRemaining < 0)
        {
            totalGrowthRemaining = 0;
        }

        float resultingRating = Potential - totalGrowthRemaining;

        _cumulativeGrowth += (coachingLevel / (Potential - 10)) * GetGrowthPercent(month);
        if (_cumulativeGrowth > 1f)
        {
            _cumulativeGrowth = 1f;
        }

        float calculatedRating = resultingRating + (totalGrowthRemaining * _cumulativeGrowth);

        float ratio = (calculatedRating - 2) / (Overall - 2);

        Overall = Potential - totalGrowthRemaining + (totalGrowthRemaining * _cumulativeGrowth);

        Goalkeeping = Goalkeeping * ratio;
        Defending = Defending * ratio;
        Midfielding = Midfielding * ratio;
        Attacking = Attacking * ratio;
        Finishing = Finishing * ratio;

        if (float.IsNaN(Finishing))
        {
            Debug.Log("wrong");
        }
    }

    private float GetGrowthPercent(int growthMonth)
    {
        //months are cumulative through the players career
        //percentages increments per year are divided by 12 to get the per month values specified

        switch ((growthMonth / 12) - 16)
        {
            // Index 0 covers growth months 192–203. At coaching factor 1, indices 0–9 add 0.15,
            // 0.15, 0.19, 0.15, 0.15, 0.09, 0.04, 0.03, 0.02 and 0.1 a year, so a player starting
            // at 0 hits the cap of 1 during index 9.
            case 0:
                return 0.15f / 12;
            case 1:
                return 0.15f / 12;
            case 2:
                return 0.19f / 12;
            case 3:
                return 0.15f / 12;
            case 4:
                return 0.15f / 12;
            case 5:
                return 0.09f / 12;
            case 6:
                return 0.04f / 12;
            case 7:
                return 0.03f / 12;
            case 8:
                return 0.02f / 12;
            case 9:
                return 0.1f / 12;
            case 10:
                return 0.000417f;
            case 11:
                return 0.000417f;
            case 12:
                return 0.000417f;
            case 13:
                return 0.000417f;
            default:
                // Indices below 0 or above 13 return a negative rate, which lowers cumulative
                // growth and with it Overall.
                return -0.03f / 12;
        }
    }

    /// <summary>
    /// Gives 1 when the position rating equals Overall.
    /// </summary>
    public float GetPositionalEffectiveness(PlayingPosition pos)
    {
        return (GetRatingForPosition(pos) / Overall);
    }

    public float GetRatingForPosition(PlayingPosition pos)
    {
        return GetRatingForPosition(pos, false);
    }

    /// <summary>
    /// Each outfield position is rated at a fixed coordinate, e.g. CB at row 6 in the centre and FB
    /// at row 8 on the wing. GK uses Goalkeeping + 2, and unmatched positions give 0.
    /// </summary>
    public float GetRatingForPosition(PlayingPosition pos, bool withMods)
    {
        switch (pos)
        {
            case PlayingPosition.GK:
                return Goalkeeping + 2;

            case PlayingPosition.CB:
                return GetRatingForLocation(new PitchCoord(10, 6), withMods);

            case PlayingPosition.FB:
                return GetRatingForLocation(new PitchCoord(3, 8), withMods);

            case PlayingPosition.CDM:
                return GetRatingForLocation(new PitchCoord(10, 12), withMods);

            case PlayingPosition.CM:
                return GetRatingForLocation(new PitchCoord(10, 14), withMods);

            case PlayingPosition.WM:
                return GetRatingForLocation(new PitchCoord(3, 15), withMods);

            case PlayingPosition.CAM:
                return GetRatingForLocation(new PitchCoord(10, 16), withMods);

            case PlayingPosition.WF:
                return GetRatingForLocation(new PitchCoord(3, 19), withMods);

            case PlayingPosition.CF:
                return GetRatingForLocation(new PitchCoord(10, 21), withMods);

            default:
                return 0;
        }
    }

    public float GetRatingForLocation(PitchCoord loc)
    {
        return GetRatingForLocation(loc, false);
    }

    /// <summary>
    /// Unrounded form of the UpdateActiveRating calculation; withMods multiplies by _statModifier
    /// after the side adjustment.
    /// </summary>
    public float GetRatingForLocation(PitchCoord loc, bool withMods)
    {
        float defRatio = 2f - (Mathf.Min(2.85f, Mathf.Pow(1.135f, Mathf.Max(loc.y - 7, 0f))) - 1f);
        float midRatio = 3f - (Mathf.Min(3.8f, Mathf.Pow(1.28f, Mathf.Max(Mathf.Abs(14 - loc.y), 0f))) - 1f);
        float attRatio = 2f - (Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (loc.y + 7), 0f))) - 1f);
        float total = defRatio + midRatio + attRatio;

        float result = (defRatio * Defending + midRatio * Midfielding + attRatio * ((Attacking + Finishing) / 2f)) / total;

        if (IsWidePlayer())
        {
            if (loc.x < 4 || loc.x > 16)
            {
                //wide bonus
                result += 2;
            }
            else
            {
                //wide penalty
                result -= 2;
            }
        }
        else
        {
            if (loc.x < 17 && loc.x > 3)
            {
                //center bonus
                result += 2;
            }
            else
            {
                //center penalty
                result -= 2;
            }
        }

        if (withMods)
        {
            return result * _statModifier;
        }

        return result;
    }




    /// <summary>
    /// Counts months from the birth month. Born in March, in January 18 years later this gives (13
    /// − 3) + 1 + 17 × 12 = 215.
    /// </summary>
    private int GetGrowthMonth()
    {
        if (!_dobInitialised)
        {
            _dobInitialised = DateTime.TryParse(DateOfBirth, DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out _dob);
        }

        return ((13 - _dob.Month) + DateManager.GetDate().Month + ((Mathf.Max(0, DateManager.GetDate().Year - _dob.Year) - 1) * 12));
    }

    /// <summary>
    /// For the user's club, the board sends a mail. If the current match is included the mail shows
    /// one match fewer; otherwise it gives the count and the yellow cards behind it. The full count
    /// is added to the ban either way.
    /// </summary>
    public void SuspendPlayer(int matchCount, bool includesCurrentMatch, int dueToNumYellowCards = 0)
    {
        if(_currentClub != null && _currentClub == GameManager.Instance.GetMyClub())
        {
            //add message for board if it's a user team

            if (includesCurrentMatch)
            {
                MailManager.AddMail(Mail.MailType.PlayerSuspended, ScriptLocalization.The_Board, 30, 0, -1, this, null, null, matchCount - 1);
            }
            else
            {
                MailManager.AddMail(Mail.MailType.PlayerSuspendedManyYellows, ScriptLocalization.The_Board, 30, 0, -1, this, null, null, matchCount, null, dueToNumYellowCards);
            }


        }

        _banDuration += matchCount;
    }

    /// <summary>
    /// Dropping below 0 logs a warning and resets to 0.
    /// </summary>
    public void DecrementSuspension()
    {
        _banDuration -= 1;
        if(_banDuration < 0)
        {
            Debug.LogWarning("Decrementing suspension of unsuspended player");
            _banDuration = 0;
        }
    }

    public bool IsSuspended()
    {
        return _banDuration > 0;
    }

    /// <summary>
    /// Only the user's club can renew, whether it is the current club or the one that loaned the
    /// player out. It needs a manager, morale of 20 or more and no won't-renew flag. With user 60,
    /// club 70 and manager 65, (60 + 140 + 130)/5 = 66. Facilities of 2 add 3 and morale 70 adds 2,
    /// so active ratings up to 71 accept.
    /// </summary>
    public bool IsPlayerAttractedToNewContract()
    {
        //player renewal
        Club club = null;
        Club myClub = GameManager.Instance.GetMyClub();

        if (myClub != null && myClub._squadController.IsLoanedOutFromThisClub(this))
        {
            club = myClub;
        }
        else
        {
            club = _currentClub;
        }

        if (DataManager.Instance.CurrentUser != null && club != null && club == myClub && !_wontRenew)
        {
            Staff staff = club.GetStaffMember(StaffType.Manager);
            if (staff != null && morale >= 20)
            {
                //make a final check before offering the contract
                float rating = (DataManager.Instance.CurrentUser.GetRating() + (club.GetClubRating() * 2) + (staff.Rating * 2)) / (5f);
                rating += club.GetFacilitiesReputation() + 1f;

                rating += ((morale - 50) * 0.1f);

                if (GetActiveRating() <= rating)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool IsPlayerAttractedToClub(Club interestedClub)
    {
        if (DataManager.Instance.CurrentUser != null 
            && interestedClub != null
            && GetActiveRating() <= GetAttractiveness(interestedClub))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Needs a club, a listing and no current loan; players over 20 also need at most 365 days left
    /// on the contract.
    /// </summary>
    public bool IsPlayerLoanable()
    {
        if(_currentClub == null || !IsTransferListed() || IsOnLoan() || (GetRemainingContractDays() > 365 && GetAge() > 20))
        {
            //not eligible
            return false;
        }

        return true;
    }

    /// <summary>
    /// With includeUnlistedProspects, an unlisted prospect only needs a club and no current loan;
    /// everyone else follows the IsPlayerLoanable rules. The attractiveness check allows 2.5 more
    /// than IsPlayerAttractedToClub.
    /// </summary>
    public bool IsPlayerLoanableByClub(Club interestedClub, bool includeUnlistedProspects = true)
    {
        if (includeUnlistedProspects)
        {
            if (IsTransferListed() || _squadStatus != SquadStatus.Prospects)
            {
                if (_currentClub == null || !IsTransferListed() || IsOnLoan() || (GetRemainingContractDays() > 365 && GetAge() > 20))
                {
                    //not eligible
                    return false;
                }
            }
            else
            {
                if(_currentClub == null || IsOnLoan())
                {
                    return false;
                }
            }
        }
        else
        {
            if (_currentClub == null || !IsTransferListed() || IsOnLoan() || (GetRemainingContractDays() > 365 && GetAge() > 20))
            {
                //not eligible
                return false;
            }
        }

        if (DataManager.Instance.CurrentUser != null
            && interestedClub != null
            && GetActiveRating() <= GetAttractiveness(interestedClub) + 2.5f)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns 0 without a manager. Integer division sets the age term: 33 adds 5/2 = 2, 23 adds
    /// −5/5 = −1, and ages 24 to 29 add nothing.
    /// </summary>
    private float GetAttractiveness(Club club)
    {

        Staff staff = club.GetStaffMember(StaffType.Manager);
        if (club != null && staff != null)
        {
            float rating = club.GetClubAttractiveness();

            int ageDifference = 0;

            if (GetAge() > 28)
            {
                ageDifference = (GetAge() - 28) / 2;
            }
            else if (GetAge() < 28)
            {
                ageDifference = (GetAge() - 28) / 5;
            }

            rating += ageDifference;

            return rating;
        }

        return 0;
    }

    /// <summary>
    /// Checked in order, so a loaned or listed player never shows the contract warnings. Won't
    /// Renew comes next, when fewer days remain than GetDaysToContractDeadline or the flag is set,
    /// then contract expiring under 12 months.
    /// </summary>
    public string GetContractStatusString()
    {
        if (_currentClub == null)
        {
            return ScriptLocalization.FreeAgent;
        }
        else
        {
            if (IsOnLoan())
            {
                return ScriptLocalization.OnLoan;
            }
            else if (IsTransferListed())
            {
                return ScriptLocalization.Transferlisted;
            }
            else if (GetRemainingContractDays() < GetDaysToContractDeadline() || _wontRenew)
            {
                return ScriptLocalization.Won_tRenew;
            }
            else if (GetRemainingContractMonths() < 12)
            {
                return ScriptLocalization.ContractExp;
            }
            else
            {
                return ScriptLocalization.Undercontract;
            }
        }
    }
}
