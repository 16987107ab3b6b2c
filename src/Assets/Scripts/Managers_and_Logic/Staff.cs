/*
 * Describes one staff member: serialised profile data, contract dates, morale, wage negotiation
 * and qualification lookups. Only members marked JsonProperty are persisted, so the contract
 * DateTimes and the club reference must be rebuilt after loading: InitialiseContract parses
 * ContractStart and the ContractEnd year, and SetClub restores _currentClub. ClubID 159 marks a
 * staff member with no club, and several contract getters return fixed values for it. Wage offers
 * start from GetMinimumWage, an S-curve of Rating, which GetNewminimumAndAgentDemands then scales
 * by club rating, board recommendation and morale.
 */
using UnityEngine;
using Newtonsoft.Json;
using System;

[JsonObject(MemberSerialization.OptIn)]
public class Staff: IListData
{
    [JsonProperty]
    public int StaffID { get; set; }
    /// <summary>
    /// Written by SetContract and ExtendContract as month/day/year without padding, and parsed back
    /// by InitialiseContract with DataManager.DateCulture.
    /// </summary>
    [JsonProperty]
    private string ContractStart;

    /// <summary>
    /// Only the end year is saved, so a reload always restores the end date to the end of June of
    /// that year.
    /// </summary>
    [JsonProperty]
    private int ContractEnd;

    [JsonProperty]
    public string Name { get; set; }
    [JsonProperty]
    public string DateOfBirth { get; set; }
    [JsonProperty]
    public StaffType Position { get; set; }
    [JsonProperty]
    public int ClubID {get; private set;}
    /// <summary>
    /// Not serialised; SetClub keeps it in step with ClubID, and the expiry strings and
    /// attractiveness checks read it.
    /// </summary>
    private Club _currentClub;

    /// <summary>
    /// Every write rounds to the nearest 50, so 1234 becomes 1250.
    /// </summary>
    [JsonProperty]
    public int Wage { get { return wage; } set { wage = (int)(Mathf.Round(value / 50f) * 50); } }

    [JsonProperty]
    public string Nationality { get; set; }
    [JsonProperty]
    public string Status { get; set; }
    [JsonProperty]
    public int Personality { get; set; }
    [JsonProperty]
    public FormationID PreferredFormation { get; set; }
    /// <summary>
    /// For a manager or coach of the user's club, the getter returns the user's play style when the
    /// matching force option is Yes, while the setter always writes the stored value. JSON
    /// serialisation reads this getter, so the saved value can be the user's style.
    /// </summary>
    [JsonProperty]
    public int PreferredPlaystyle
    { 
        get
        {
            if (GameManager.Instance.GetMyClub() != null && this.ClubID == GameManager.Instance.GetMyClub().ClubID)
            {
                if ((this.Position == StaffType.Manager && DataManager.Instance.CurrentUser.ForceManagerToMatchYourPlayStyle == (int)ForceManagerOrCoachOption.Yes) ||
                    (this.Position == StaffType.Coach && DataManager.Instance.CurrentUser.ForceCoachToMatchYourPlayStyle == (int)ForceManagerOrCoachOption.Yes))
                    return DataManager.Instance.CurrentUser.PreferredPlaystyle;
                else
                    return prefferedPlayStyle;
            }
            else
            {
                return prefferedPlayStyle;
            }
        }
        set {prefferedPlayStyle = value;}
    }
    [JsonProperty]
    public string Qualification { get; set; }
    [JsonProperty]
    public int Mentality { get; set; }
    [JsonProperty]
    public int Tactic { get; set; }
    [JsonProperty]
    public int Rating { get; set; }
    [JsonProperty]
    public int _avatarID { get; set; }

    private DateTime _contractStartDate;
    private DateTime _contractEndDate;

    private int wage;
    private int prefferedPlayStyle;
    private float morale;
    [JsonProperty]
    public float Morale {get{return morale;} set{morale = value;}}
    /// <summary>
    /// Not serialised; holds the last requested delta, not the amount actually applied after
    /// clamping.
    /// </summary>
    public float MoraleChange { get; set; }
    [JsonProperty]
    public string Loyalty { get; set; }
    [JsonProperty]
    public int LastClub { get; set; }


    /// <summary>
    /// Exclusive upper bounds for each qualification level: rating 65 is first below 71 at index 2,
    /// so it is level 2, and 101 and above fall back to the top level 5.
    /// </summary>
    private static int[] coachingLevelLimits = { 51, 61, 71, 81, 91, 101 };

    /// <summary>
    /// Static, so the localised strings are read once when the class is first initialised, and they
    /// are indexed by GetCoachingLevelFromRating.
    /// </summary>
    private static string[] coachingQualifications = { I2.Loc.ScriptLocalization.CoachingQualification1, I2.Loc.ScriptLocalization.CoachingQualification2, I2.Loc.ScriptLocalization.CoachingQualification3, I2.Loc.ScriptLocalization.CoachingQualification4, I2.Loc.ScriptLocalization.CoachingQualification5, I2.Loc.ScriptLocalization.CoachingQualification6 };

    private static string[] physioQualifications = { I2.Loc.ScriptLocalization.PhysioQualifications1, I2.Loc.ScriptLocalization.PhysioQualifications2, I2.Loc.ScriptLocalization.PhysioQualifications3, I2.Loc.ScriptLocalization.PhysioQualifications4, I2.Loc.ScriptLocalization.PhysioQualifications5, I2.Loc.ScriptLocalization.PhysioQualifications6 };

    /// <summary>
    /// Multiplier on the minimum wage when a club other than the current one bids.
    /// </summary>
    private const float baseModifier = 2.5f;
    /// <summary>
    /// Used both as the midpoint of the normalised rating in GetMinimumWage and as the base of the
    /// club-rating differential in negotiations.
    /// </summary>
    private const float baseRatingModifier = 1.4f;

    private const int CoachingLevels = 6;

    public int GetPreferredPlaystyle(bool withoutIntervention)
    {
        if (withoutIntervention)
        {
            return prefferedPlayStyle;
        }
        else
        {
            return this.PreferredPlaystyle;
        }
    }

    public int GetContractExpiryYear()
    {
        return _contractEndDate.Year;
    }

    public string GetContractExpiryYearString()
    {
        if (this.GetClub() == null)
            return "-";

        return _contractEndDate.Year.ToString();
    }

    public string GetContractExpiryDateString()
    {
        if (this.GetClub() == null)
            return "-";

        return _contractEndDate.ToString("M/d/yyyy");
    }

    public void AdjustMorale(float moraleChange)
    {
        morale += moraleChange;

        // Morale is clamped to 0..100: with morale at 95, a change of +10 leaves 100, but
        // MoraleChange records 10.
        if (morale < 0)
            morale = 0;
        if (morale > 100)
            morale = 100;

        MoraleChange = moraleChange;
    }

    public int GetTimeInJob()
    {
        if (ClubID == 159)
            return -1;

        return (int)DateManager.GetDate().Subtract(_contractStartDate).Days;
    }

    public void InitialiseContract()
    {
        // If parsing fails, TryParse leaves the start at DateTime's default value.
        DateTime.TryParse(ContractStart, DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out _contractStartDate);

     
        if (ContractEnd > 0)
        {
            _contractEndDate = new DateTime(ContractEnd, 6, 30); //just set contracts to run out end of june
        }
        else
        {
            //can just set a dud earlier date contract will end immediately and they'll negotiate a new one
            _contractEndDate = new DateTime(2001, 6, 30);
        }
       
    }

    public void SetContract(DateTime startDate, DateTime endDate)
    {
        _contractStartDate = startDate;
        _contractEndDate = endDate;

        // ContractEnd keeps only the year, so a month or day other than the end of June is lost on
        // the next InitialiseContract.
        ContractStart = _contractStartDate.Month + "/" + _contractStartDate.Day + "/" + _contractStartDate.Year;
        ContractEnd = _contractEndDate.Year;
    }

    public void ExtendContract(int years)
    {
        // The start moves to the current date, but the end is extended from the previous end date,
        // not from today.
        _contractStartDate = DateManager.GetDate();
        ContractStart = _contractStartDate.Month + "/" + _contractStartDate.Day + "/" + _contractStartDate.Year;

        _contractEndDate = _contractEndDate.AddYears(years);
        ContractEnd = _contractEndDate.Year;
    }

    public int GetRemainingContractDays()
    {
        if (this.ClubID == 159)
            return 0;

        return Mathf.Max(_contractEndDate.Subtract(DateManager.GetDate()).Days, 0);
    }

    public int GetRemainingContract()
    {
        if (this.ClubID == 159)
            return 0;

        // Whole weeks, truncated: 100 remaining days give 14, and an expired contract gives 0.
        return Mathf.Max(_contractEndDate.Subtract(DateManager.GetDate()).Days/7, 0);
    }

    public int GetRemainingContractMonths()
    {
        if (this.ClubID == 159)
            return 0;

        // Months are taken as 30 days, so 100 days give 3.
        return Mathf.Max(_contractEndDate.Subtract(DateManager.GetDate()).Days / 30, 0);
    }

    public int GetDaysToContractDeadline()
    {
        // GetContractStatusString compares the remaining days against this figure; rating 60 and
        // age 45 give 85.
        int days = Rating - 20 + GetAge();

        return days;
    }

    public void IncrementClubID()
    {
        // Only negative IDs move, one step toward 0 per call; Retire sets -4, so four calls bring
        // it to 0.
        if (ClubID < 0)
            ++ClubID;
    }

    public bool RetirementRoll()
    {
        if(GetAge() >= 65)
        {
            // Integer Random.Range excludes 100, giving 0..99, so the chance is (age - 64) * 10
            // percent: 10% at 65 and certain from 74.
            int retirementRoll = UnityEngine.Random.Range(0, 100);
            if (retirementRoll < (this.GetAge() - 64) * 10)
            {
                return true;
            }
        }

        return false;
    }

    public void Retire()
    {
        // Clears the club without going through SetClub, so LastClub is not updated.
        this._currentClub = null;
        ClubID = -4;
    }

    public int GetAge()
    {
        DateTime birthday;
        if(DateTime.TryParse(DateOfBirth, DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out birthday))
        {
            // The birthday counts as reached once today's day of the year is at or past the birth
            // date's day of the year.
            if(DateManager.GetDate().DayOfYear >= birthday.DayOfYear)
                return DateManager.GetDate().Year - birthday.Year;
            else
                return (DateManager.GetDate().Year - (birthday.Year + 1));
        }

        // An unparsable birth date is replaced by a fixed default and the age is recomputed.
        DateOfBirth = "1975-04-30";

        return GetAge();
    }

    public float GetMinimumWage()
    {
        // Rating 40 maps to 0 and each 30 points adds 1, so the curve's midpoint of 1.4 is rating
        // 82.
        float normalisedRating = (Rating - 40f) / 30f;
        float wage = 0;
        float contractMod = GetWageModifier(this.Position);

        //Staff have a minimum wage to start any negotiations, using an s-curve of the rating from the sigmoid function:
        //https://en.wikipedia.org/wiki/Sigmoid_function
        if(normalisedRating < baseRatingModifier)
        {
            // Lower half: 37500 * 2^(10(n - 1.4)) + 50; rating 70 gives n = 1 and 2^-4 = 0.0625,
            // so 2393.75.
            wage = (37500f * (Mathf.Pow(2, (10) * (normalisedRating - baseRatingModifier))) + 50);
        }
        else
        {
            // Upper half mirrors the lower one toward 75050; rating 82 gives exactly 37550.
            wage = (37500f * (-Mathf.Pow(2, ((-10) * (normalisedRating - baseRatingModifier))) + 2) + 50);; 
        }


        return wage * contractMod;
    }

	public void GetNewminimumAndAgentDemands(Club biddingClub, out int agentDemands, out int minWage)
	{
        //the idea is that if they take good care of this staff member they should be willing to pay more than the lowest they think they can get away with
        float wage;
        // The current club starts from 1.2 times the present wage, and any other bidder starts
        // from 2.5 times the minimum wage.
        if(biddingClub == _currentClub)
        {
            wage = this.wage * 1.2f;
        }
        else
        {
            wage = GetMinimumWage() * baseModifier;
        }

        // Each rating point above the club's rating adds 0.01 to the 1.4 base: rating 70 against
        // club 60 gives 1.5.
        float differential = (float)(Rating - biddingClub.GetClubRating()) * 0.01f;
        differential += baseRatingModifier;

        float boardRec = FinanceController.GetBoardRecommendWageForStaff(this);

        //Extract the difference between the boardRec and the current minimum wage of the staff member
        float boardRecDifferential = boardRec - wage;

        //Because i just want to take a % of this rather than 100%
        boardRecDifferential /= 1.2f;

        // Moves the wage five sixths of the way toward the board recommendation, whether up or
        // down.
        wage += boardRecDifferential;

        agentDemands = (int)(wage * differential);
        // New-club example: a minimum of 2393.75 gives 5984.375, and a board figure of 8000 lifts
        // it to 7664.06; times 1.5 is 11496, which is above the floor of (int)2393 * 2.5 = 5982.5
        // and rounds to 11500.
        agentDemands = this.RoundWage(Mathf.Max(agentDemands, (int)GetMinimumWage() * 2.5f), 100); //Minimum wage is not affected by player wage demands

        if (biddingClub == _currentClub)
        {
            //Their personal multiplier is reduced by their morale for the minimum they will accept
            float personalMultiplierDifferential = agentDemands - wage;
            // Morale 100 leaves the wage as it is, while morale 0 lifts it all the way to the
            // agent's demand.
            personalMultiplierDifferential *= 1f - (this.morale / 100f);

            wage += personalMultiplierDifferential;
        }

        //The minimum wage is at least 80% of the agent demands
        float minRequest = (int)(Mathf.Max(agentDemands * 0.8f, GetMinimumWage() * 2.5f));
        // Continuing the example, minRequest is max(9200, 5984.375) = 9200, which replaces 7664.06
        // and stays 9200 after rounding to 50.
        wage = Mathf.Max(wage, (int)minRequest);

		minWage = RoundWage(wage, 50);
	}

    int RoundWage(float wage, float roundBy)
    {
        wage = Mathf.Round(wage / roundBy) * roundBy;
        return (int)wage;
    }

    public int GetCompensationValue(Club biddingClub)
    {
        // Remaining weeks times Wage, cut to 75%: 52 weeks at 1000 gives 39000.
        float compensationValue = GetRemainingContract() * this.Wage;

        compensationValue *= 0.75f; //Compensation should be less than the actual difference in contract if player joins higher club? Will encourage players to move

        //Give some small compensation bonus if staff member is better than or worse than the current club
        float differential = Rating - biddingClub.GetClubRating();
        differential *= 0.02f;

        // Each rating point above the bidding club adds 2%: rating 70 against 60 gives a factor of
        // 1.2, so 46800.
        compensationValue *= 1 + differential;

        return RoundWage(compensationValue, 50);
    }

    public void SetClub(Club club)
    {
        // LastClub only records a real club, so a move away from the no-club ID keeps the earlier
        // value.
        if(ClubID != 159)
        {
            this.LastClub = ClubID;
        }

        if (club == null)
        {    
            ClubID = 159;
        }
        else
        {
            ClubID = club.ClubID;
        }
        this._currentClub = club;
    }

    public Club GetClub()
    {
        return _currentClub;
    }

    public static float GetWageModifier(StaffType Position)
    {
        // Coach, academy manager, commercial manager and any other unlisted type take the default
        // of 0.6.
        switch(Position)
        {
            case StaffType.Manager:
                {
                    // Dont alter this, the rest of the modifiers should be lower than the manders wage modifier as hes the most important staff member
                    return 1f;
                }
            case StaffType.AssistantManager:
                {
                    return 0.7f;
                }
            case StaffType.Scout:
                {
                    return 0.5f;
                }
            case StaffType.Physiotherapist:
                {
                    return 0.5f;
                }
            default:
                {
                    return 0.6f;
                }
        }
    }

    public static string GetCoachingQualification(int rating)
    {
        return coachingQualifications[GetCoachingLevelFromRating(rating)];
    }

    public static string GetPhysioQualification(int rating)
    {
        return physioQualifications[GetCoachingLevelFromRating(rating)];
    }

    public static int GetCoachingLevelFromRating(int rating)
    {
        for (int i = 0; i < CoachingLevels; ++i)
        {
            if(rating < coachingLevelLimits[i])
            {
                return i;
            }
        }

        return (CoachingLevels - 1);
    }

    static string GetNextCoachingQualification(int rating)
    {
        int currentCoach = GetCoachingLevelFromRating(rating);
        // The top level has no next level, so it returns itself.
        if(currentCoach < (CoachingLevels - 1))
            ++currentCoach;

        return coachingQualifications[currentCoach];
    }

    static string GetNextPhysioQualification(int rating)
    {
        int currentCoach = GetCoachingLevelFromRating(rating);
        if (currentCoach < (CoachingLevels - 1))
            ++currentCoach;

        return physioQualifications[currentCoach];
    }

    public static string GetNextQualification(Staff staff)
    {
        // Coaching track for the first five types and physio track for the next two; any other
        // type returns null.
        switch (staff.Position)
        {
            case StaffType.Manager:
            case StaffType.AssistantManager:
            case StaffType.Coach:
            case StaffType.AcademyManager:
            case StaffType.Scout:
                {
                    return GetNextCoachingQualification(staff.Rating);
                }
            case StaffType.Physiotherapist:
            case StaffType.CommercialManager:
                {
                    return GetNextPhysioQualification(staff.Rating);
                }
        }

        return null;
    }

    public void IncreaseStaffRatingAfterTraining()
    {
        // Adds 10 capped at 95, so a rating already above 95 is lowered to 95.
        this.Rating = Mathf.Min(95, this.Rating + 10);

    }

    public bool IsStaffMemberAtractedToNewContract()
    {
        // Only staff at the user's own club are considered.
        if (DataManager.Instance.CurrentUser == null || this._currentClub == null || this._currentClub != GameManager.Instance.GetMyClub())
            return false;

        Staff manager = this._currentClub.GetStaffMember(StaffType.Manager);

        if (manager != null && morale >= 20f)
        {
            float clubReputation = GetAtrractivenessWithMorale();

            // GetAtrractivenessWithMorale returns 0 when the rating exceeds the reputation, which
            // makes this comparison false for any positive rating.
            if ((float)Rating <= clubReputation)
            {           
                return true;
            }        
        }

        return false;
    }

    public float GetAtrractivenessWithMorale()
    {
        if (DataManager.Instance.CurrentUser == null || this._currentClub == null || this._currentClub != GameManager.Instance.GetMyClub())
            return 0;

        Staff manager = this._currentClub.GetStaffMember(StaffType.Manager);

        if (manager != null && morale >= 20f)
        {
            // Example: user rating 60 and club 75 give 70; facilities 3 plus 2 make 75; morale 80
            // adds 6, so 81, which is enough for a rating of 80.
            float clubReputation = (DataManager.Instance.CurrentUser.GetRating() + this._currentClub.GetClubRating() * 2) / 3f;
            clubReputation += this._currentClub.GetFacilitiesReputation() + 2;
            clubReputation += (morale - 50) * 0.2f;

            if ((float)Rating <= clubReputation)
            {
                return clubReputation;
            }
        }

        return 0;
    }

    public bool IsStaffMemberAtractedToClub(Club interestedClub)
    {
        if (DataManager.Instance.CurrentUser != null && interestedClub != null)
        {
            Staff manager = interestedClub.GetStaffMember(StaffType.Manager);
            if (manager != null)
            {
                // The same blend as GetAtrractivenessWithMorale, without the +2 or the morale
                // term, and it uses the current user's rating even for another club.
                float clubReputation = (DataManager.Instance.CurrentUser.GetRating() + interestedClub.GetClubRating() * 2) / 3f;
                clubReputation += interestedClub.GetFacilitiesReputation();

                if (Rating <= clubReputation)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public string GetContractStatusString()
    {
        if (this._currentClub == null)
            return I2.Loc.ScriptLocalization.FreeAgent;

        // Checked before the 12-month test, so a short remaining term shows as won't-renew rather
        // than as expiring.
        if (GetRemainingContractDays() < GetDaysToContractDeadline())
        {
            return I2.Loc.ScriptLocalization.Won_tRenew;
        }

        if (GetRemainingContractMonths() < 12)
        {
            return I2.Loc.ScriptLocalization.ContractExp;
        }


        return I2.Loc.ScriptLocalization.Undercontract;
    }

    public int GetDefaultSeverence()
    {
        // For non-managers, morale scales the payout with a floor of 25%, so morale 10 still pays
        // a quarter.
        float moraleMod = Mathf.Max(this.Morale / 100, 0.25f);
        float severancePackage = GetRemainingContract() * this.Wage;

        //Managers severance doenst depend on moral, always returns the remaining salary
        if((int)this.Position != (int)StaffType.Manager)
        {
            severancePackage *= moraleMod;
        }

        severancePackage = Utils.RoundSeverence(severancePackage);

        return (int)severancePackage;
    }
}
