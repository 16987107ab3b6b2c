/*
 * Keeps the player's persistent profile: coin balance, managerial rating and reputation, fan,
 * board and manager confidence meters, one-shot message and question flags, construction jobs and
 * win/draw/loss tallies, saved as JSON in "User.txt". Coins and coaching badge are also mirrored
 * in PlayerPrefs. AddCoins piles unsaved additions under "AdditionalCoins", which Initialise adds
 * back onto the loaded balance and SaveClassObject zeroes after writing, while UpgradeToLevel
 * records the badge under "Badge" for Initialise to reapply. Purchases queued statically through
 * AddUnawardedPurchase are granted and emptied in Initialise, which relies on _coins already
 * holding the saved value and so belongs after LoadUser. Match results feed three ClubRecord
 * tallies through AddResultToRecords, and ClearCurrentClubRecords archives the club tally into
 * _playerClubRecords before resetting it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// OptIn means only members marked [JsonProperty] are written and read, so the private meter fields
/// below reach the file only through their tagged properties.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class User
{
    [JsonProperty]
    private int _coins;
    /// <summary>
    /// Static and unmarked, so it is shared by every User instance and never saved; entries added
    /// after Initialise wait until the next Initialise call.
    /// </summary>
    private static List<String> _unawardedPurchases = new List<String>();
    [JsonProperty]
    public ClubRecord _currentManagerRecords;
    [JsonProperty]
    public ClubRecord _currentClubRecords;
    [JsonProperty]
    public List<ClubRecord> _playerClubRecords;
    [JsonProperty]
    public ClubRecord _allTimeRecords;
    [JsonProperty]
    public int _leagueTitles;
    [JsonProperty]
    public int _cupWins;
    [JsonProperty]
    public int _promotions;
    [JsonProperty]
    public int _relegations;
    [JsonProperty]
    public int playerSales;
    [JsonProperty]
    public int playerPurchases;
    [JsonProperty]
    public int repBoosts;
    /// <summary>
    /// Zero here means "not set yet"; the GatePrice getter swaps it for Medium on first read.
    /// </summary>
    private int gatePrice;
    /// <summary>
    /// Backing fields for the tagged confidence and morale properties; the Adjust methods write
    /// them directly and clamp to 0..100, while the property setters store any value unchecked.
    /// </summary>
    private float fansConfidenceInYou;
    private float fansConfidenceInManager;
    private float boardConfidenceInYou;
    private float boardConfidenceInFinances;
    private float boardConfidenceInManager;
    private float boardMorale;
    /// <summary>
    /// Coins added since the last save, mirrored to PlayerPrefs so a restart before SaveClassObject
    /// can still restore them in Initialise; not part of the JSON.
    /// </summary>
    private int _additionalCoins;

    /// <summary>
    /// Invoked after every AddCoins and every successful SpendCoins; JsonIgnore keeps the delegates
    /// out of the save file.
    /// </summary>
    [JsonIgnore]
    public Action BalanceChanged;
    [JsonIgnore]
    public Action BadgeChanged;

    [JsonProperty]
    public string userID { get; set; }
    [JsonProperty]
    public string firstName { get; set; }
    [JsonProperty]
    public string lastName { get; set; }
    [JsonProperty]
    public int avatar { get; set; }
    [JsonProperty]
    public Country prefCountry { get; set; }
    [JsonProperty]
    public string nationality { get; set; }
    [JsonProperty]
    public string jobTitle { get; set; }
    [JsonProperty]
    public string gameDate { get; set; }
    [JsonProperty]
    public int club { get; set; }
    [JsonProperty]
    public int wage { get; set; }
    [JsonProperty]
    public string contractExpiryDate { get; set; }
    [JsonProperty]
    public int coachingLevel { get; set; }
    [JsonProperty]
    public int experience { get; set; }
    [JsonProperty]
    public float reputation { get; set; }
    [JsonProperty]
    public int managerialRating { get; set; }
    [JsonProperty]
    public float FansConfidenceInYou { get { return fansConfidenceInYou; }
                                       set { fansConfidenceInYou = value; } }
    [JsonProperty]
    public float FansConfidenceInManager { get { return fansConfidenceInManager; } 
                                          set { fansConfidenceInManager = value; } }
    [JsonProperty]
    public float BoardConfidenceInYou { get { return boardConfidenceInYou; } 
                                       set { boardConfidenceInYou = value; } }
    [JsonProperty]
    public float BoardConfidenceInFinances { get { return boardConfidenceInFinances; } 
                                            set { boardConfidenceInFinances = value; } }
    [JsonProperty]
    public float BoardConfidenceInManager { get { return boardConfidenceInManager; } 
                                           set { boardConfidenceInManager = value; } }
    [JsonProperty]
    public int BoardConfidenceInStaff { get; set; }
    [JsonProperty]
    public float BoardMorale { get { return boardMorale; } 
                              set { boardMorale = value; } }
    [JsonProperty]
    public float BoardMoraleChange { get; set; }
    [JsonProperty]
    public int ManagerConfidenceInYou { get; set; }
    [JsonProperty]
    public int ManagerConfidenceInSquad { get; set; }
    [JsonProperty]
    public int ManagerConfidenceInStaff { get; set; }
    [JsonProperty]
    public int ManagerConfidenceInTransfers { get; set; }
    [JsonProperty]
    public int ManagerConfidenceInTrainingFacilities { get; set; }
    /// <summary>
    /// Reading a zero price stores and returns Medium (100), so a new user or a save without the
    /// value reports 100 instead of 0.
    /// </summary>
    [JsonProperty]
    public int GatePrice { get { if (gatePrice == 0)
            {
                gatePrice = (int)GatePriceEnum.Medium;
            }
            return gatePrice; } set { gatePrice = value; } }
    [JsonProperty]
    public int ConfidenceInManagerQuestioned { get; set; }
    [JsonProperty]
    public int LastBoardActionOnManager { get; set; }
    [JsonProperty]
    public bool ManagerHiredMidSeason { get; set; }
    [JsonProperty]
    public int     LastSquadMoraleMessage { get; set; }
    [JsonProperty]
    public int LastManagerMoraleMessage { get; set; }
    [JsonProperty]
    public int     BudgetChangedRequested { get; set; }
    [JsonProperty]
    public int BudgetChangedPreviously { get; set; }
    [JsonProperty]
    public int FacilitiesMessageShown { get; set; }
    [JsonProperty]
    public int PlayerStyleMessageShown { get; set; }
    [JsonProperty]
    public int SquadMoraleMessageShown { get; set; }
    [JsonProperty]
    public int CoachDoesntSuitManagerMessageShown { get; set; }
    [JsonProperty]
    public int PlayerLikesManagerMessageShown { get; set; }
    [JsonProperty]
    public int PlayerDoesntLikeCoachMessageShown { get; set; }
    [JsonProperty]
    public int PlayerLikesCoachMessageShown { get; set; }
    [JsonProperty]
    public int PlayerDoesntLikeTrainingGroundMessageShown { get; set; }
    [JsonProperty]
    public int PlayerLikesManagerStyleMessageShown { get; set; }
    [JsonProperty]
    public int PlayerSquadNotGoodEnoughMessageShown { get; set; }
    [JsonProperty]
    public int PlayerSpecialistTrainingMessageShown { get; set; }
    [JsonProperty]
    public int PreferredPlaystyle { get; set; }
    [JsonProperty]
    public float hittingTargetBonus { get; set; }
    [JsonProperty]
    public int DaysOverBudget { get; set; }
    [JsonProperty]
    public int OverBudgetMessageShown { get; set; }
    [JsonProperty]
    public int TrainingCampMessageShown { get; set; }
    [JsonProperty]
    public int NeedToPlayMoreMessageShown { get; set; }
    [JsonProperty]
    public int ManagerFacilitiesMessageShown { get; set; }
    [JsonProperty]
    public int ScoutReportMessageShown { get; set; }
    [JsonProperty]
    public int LastManagerStaffCheck { get; set; }
    [JsonProperty]
    public int ForceManagerToMatchYourPlayStyle { get; set; }
    [JsonProperty]
    public int ForceCoachToMatchYourPlayStyle { get; set; }
    [JsonProperty]
    public int PendingPreMatchQuestion { get; set; }
    [JsonProperty]
    public int PreMatchGeneral2Asked { get; set; }
    [JsonProperty]
    public int PreMatchGeneral3Asked { get; set; }
    [JsonProperty]
    public int PreMatchLowPlayerMorale1Asked { get; set; }
    [JsonProperty]
    public int PreMatchLowPlayerMorale2Asked { get; set; }
    [JsonProperty]
    public int PreMatchBoardConfInManager2Asked { get; set; }
    [JsonProperty]
    public int PreMatchBoardConfInManager1Asked { get; set; }
    [JsonProperty]
    public int PreMatchFansConfInYouAsked { get; set; }
    [JsonProperty]
    public int PreMatchBoardConfAsked { get; set; }
    [JsonProperty]
    public int PreMatchFansConfInManager1Asked { get; set; }
    [JsonProperty]
    public int PreMatchFansConfInManager2Asked { get; set; }
    [JsonProperty]
    public int PendingNewsPaperHeadline { get; set; }
    [JsonProperty]
    public int PendingNewsIntPaperParam1 { get; set; }
    [JsonProperty]
    public string PendingNewsStringPaperParam1 { get; set; }
    [JsonProperty]
    public int PendingNewsDayIdx { get; set; }
    [JsonProperty]
    public int UpgradeCoachingBadgeMsgShown { get; set; }
    [JsonProperty]
    public int ManagerBemoansInjuriesHeadline { get; set; }
    [JsonProperty]
    public int FansBooManagerHeadline { get; set; }
    [JsonProperty]
    public int LowCoinsMessageShown { get; set; }
    [JsonProperty]
    public bool HitTargets { get; set; }
    [JsonProperty]
    public bool FinanceSuitableForJobOffers { get; set; }
    [JsonProperty]
    public int FanbaseBoostRequestShown { get; set; }
    [JsonProperty]
    public int UpgradeStadiumFacilitiesRequestShown { get; set; }
    [JsonProperty]
    public string LastLogOn { get; set; }
    [JsonProperty]
    public bool DailyBonusStarted { get; set; }
    [JsonProperty]
    public string lastSaveDate { get; set; }
    [JsonProperty]
    public List<ConstructionJob> constructionJobs = new List<ConstructionJob>();
    /// <summary>
    /// Compared with club in RunningCustomClub; because saving drops default values, this field is
    /// written only when it differs from 0, and a stored 0 reloads as -1000.
    /// </summary>
    [JsonProperty]
    public int CustomClub = -1000;
    static Dictionary<String, int> mp;

    /// <summary>
    /// The numeric values are what GatePrice holds; ResetConfidenceForNewJob writes 100, the same
    /// as Medium.
    /// </summary>
    public enum GatePriceEnum
    {
        VeryLow = 80,
        Low = 90,
        Medium = 100,
        High = 110,
        VeryHigh = 120
    }

    public User()
    {
    }

    /// <summary>
    /// Fan and board meters and the manager's confidence in you and in transfers restart at 75,
    /// while squad, staff and facilities confidence restart at 0.
    /// </summary>
    public void ResetConfidenceForNewJob()
    {
        FansConfidenceInYou = 75;
        FansConfidenceInManager = 75;
        BoardConfidenceInYou = 75;
        BoardConfidenceInFinances = 75;
        BoardConfidenceInManager = 75;
        BoardConfidenceInStaff = 75;
        BoardMorale = 75;
        ManagerConfidenceInYou = 75;
        ManagerConfidenceInSquad = 0;
        ManagerConfidenceInStaff = 0;
        ManagerConfidenceInTransfers = 75;
        ManagerConfidenceInTrainingFacilities = 0;
        GatePrice = 100;
    }

    public Boolean RunningCustomClub()
    {
        return club == CustomClub;
    }

    /// <summary>
    /// Builds an initial plus surname, e.g. "Alex" and "Smith" give "A.Smith"; an empty first name
    /// returns the surname alone. firstName must not be null.
    /// </summary>
    public String GetFormalName()
    {
        if (firstName.Length > 0)
        {
            return firstName[0] + "." + lastName;
        }
        return lastName;
    }

    public static void AddUnawardedPurchase(String id)
    {
        _unawardedPurchases.Add(id);
    }

    /// <summary>
    /// Only ever raises the balance; it neither updates _additionalCoins nor raises BalanceChanged.
    /// </summary>
    public void OverrideCoinBalance(int amount)
    {
        if (amount > _coins)
        {
            _coins = amount;
        }
    }

    /// <summary>
    /// Expects _coins to hold the balance read from User.txt before it runs.
    /// </summary>
    public void Initialise()
    {
        // Restores coins added after the last save; e.g. a saved 1000 plus 500 added before the
        // app closed leaves the pref at 500, so the balance becomes 1500.
        _additionalCoins = PlayerPrefs.GetInt("AdditionalCoins", 0);
        _coins = _coins + _additionalCoins;

        // With no stored badge the default 0 gives UpgradeToLevel a base rating of 40, which only
        // matters if the loaded rating is lower.
        int badge = PlayerPrefs.GetInt("Badge", 0);

        UpgradeToLevel(badge);

        Debug.Log("Initialising: " + _unawardedPurchases.Count);
        // Each queued id is matched to a reward; ids not listed are skipped but still removed by
        // the Clear below.
        for (int i = 0; i < _unawardedPurchases.Count; i++)
        {
            switch (_unawardedPurchases[i])
            {
                case "CoinPack1":
                    // Rewards go through DataManager.Instance.CurrentUser with storeBackup left
                    // true, so granted coins are also counted in the AdditionalCoins pref until
                    // the next save.
                    DataManager.Instance.CurrentUser.AddCoins(5000);
                    break;
                case "CoinPack2":
                    DataManager.Instance.CurrentUser.AddCoins(8000);
                    break;
                case "CoinPack3":
                    DataManager.Instance.CurrentUser.AddCoins(15000);
                    break;
                case "CoinPack4":
                    DataManager.Instance.CurrentUser.AddCoins(40000);
                    break;
                case "CoinPack5":
                    DataManager.Instance.CurrentUser.AddCoins(100000);
                    break;


                // Badge purchases map to levels 2 to 6, giving base ratings 60 to 100 in
                // UpgradeToLevel.
                case "Uefa2":
                    DataManager.Instance.CurrentUser.UpgradeToLevel(2);
                    break;
                case "UefaA":
                    DataManager.Instance.CurrentUser.UpgradeToLevel(3);
                    break;
                case "UEfaB":
                    DataManager.Instance.CurrentUser.UpgradeToLevel(4);
                    break;
                case "UefaPro":
                    DataManager.Instance.CurrentUser.UpgradeToLevel(5);
                    break;
                case "UefaProCon":
                    DataManager.Instance.CurrentUser.UpgradeToLevel(6);
                    break;
            }
        }
        _unawardedPurchases.Clear();
        // Keeps the rating within the 0..100 scale used by GetRating and UpgradeToLevel.
        if (managerialRating > 100)
        {
            managerialRating = 100;
        }


    }

    /// <summary>
    /// Averages reputation and managerial rating and rounds down, e.g. reputation 70 and rating 85
    /// give Floor(155 / 2) = 77; an over-range rating is clamped to 100 first.
    /// </summary>
    public float GetRating()
    {
        if (managerialRating > 100)
        {
            managerialRating = 100;
        }

        return Mathf.Floor((reputation + managerialRating) / 2);
    }

    public List<ConstructionJob> GetConstructionJobs()
    {
        return constructionJobs;

    }

    /// <summary>
    /// Recreates the list if it has been set to null, so registration never fails on a missing
    /// list.
    /// </summary>
    public void RegisterConstructionJob(ConstructionJob newJob)
    {
        if (constructionJobs == null)
        {
            constructionJobs = new List<ConstructionJob>();
        }

        constructionJobs.Add(newJob);
    }

    /// <summary>
    /// Result 1 is a win, 0 a draw and any other value a loss; the same result goes to the manager,
    /// current-club and all-time tallies, each created and reset on first use so it picks up
    /// today's start date and the current club.
    /// </summary>
    public void AddResultToRecords(int result, Boolean leagueGame = true)
    {
        if (_currentManagerRecords == null)
        {
            _currentManagerRecords = new ClubRecord();
            _currentManagerRecords.Reset();
        }
        if (_currentClubRecords == null)
        {
            _currentClubRecords = new ClubRecord();
            _currentClubRecords.Reset();
        }
        if (_allTimeRecords == null)
        {
            _allTimeRecords = new ClubRecord();
            _allTimeRecords.Reset();
        }

        _currentManagerRecords.AddResult(result, leagueGame);
        _currentClubRecords.AddResult(result, leagueGame);
        _allTimeRecords.AddResult(result, leagueGame);
    }

    /// <summary>
    /// Reuses or creates the tally; Reset stamps today's date and the club current at the time of
    /// the call.
    /// </summary>
    public void ClearCurrentManagerRecords()
    {
        if (_currentManagerRecords == null)
        {
            _currentManagerRecords = new ClubRecord();
        }
        _currentManagerRecords.Reset();

    }

    /// <summary>
    /// Call after the club change has taken effect, because Reset binds the fresh tally to whatever
    /// club GameManager reports at that moment.
    /// </summary>
    public void ClearCurrentClubRecords()
    {
        if (_playerClubRecords == null)
        {
            _playerClubRecords = new List<ClubRecord>();
        }

        // Only a tally tied to a club (clubID not -1) is archived; a copy is stored because the
        // live object is reset and reused below.
        if (_currentClubRecords != null && _currentClubRecords.clubID != -1)
        {
            var oldRecord = new ClubRecord();
            oldRecord.SetFromRecord(_currentClubRecords);
            // SetFromRecord does not copy endDate, so the archived copy's end date is set here to
            // today.
            oldRecord.endDate = DateManager.GetDate().ToString("M/d/yyyy");
            _playerClubRecords.Add(oldRecord);
        }

        if (_currentClubRecords != null)
        {
            _currentClubRecords.Reset();
        }

        else
        {
            _currentClubRecords = new ClubRecord();
            _currentClubRecords.Reset();
        }
    }

    /// <summary>
    /// Reads the start date of the current user's club tally and returns whole days since then,
    /// e.g. started on day 1 of a month and now day 15 gives 14; it returns 0 when there is no
    /// tally or the date will not parse with DataManager.DateCulture.
    /// </summary>
    public int GetTimeInCurrentJob()
    {
        DateTime startDate;
        ClubRecord currentRecords = DataManager.Instance.CurrentUser._currentClubRecords;
        if (currentRecords != null && DateTime.TryParse(currentRecords.startDate, DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out startDate))
        {
            return (DateManager.GetDate() - startDate).Days;
        }
        return 0;
    }

    /// <summary>
    /// Public fields are serialized by Newtonsoft's default rules because this class does not opt
    /// in.
    /// </summary>
    public class ClubRecord : IListData
    {
        public int _played;
        public int _won;
        public int _drawn;
        public int _lost;
        public int _leaguePlayed;
        public int _points;
        /// <summary>
        /// -1 marks a tally that belongs to no club; ClearCurrentClubRecords skips archiving those.
        /// </summary>
        public int clubID = -1;
        public string startDate;
        public string endDate;

        public ClubRecord()
        {
        }

        /// <summary>
        /// Points accrue only for league games, 3 for a win and 1 for a draw; e.g. a league win
        /// then a cup draw leaves played 2, league played 1, won 1, drawn 1, points 3.
        /// </summary>
        public void AddResult(int result, Boolean leagueGame)
        {
            _played++;
            if (leagueGame)
            {
                _leaguePlayed++;
            }
            switch (result)
            {
                case 1:
                    {
                        _won++;
                        if (leagueGame)
                        {
                            _points = _points + 3;
                        }
                        break;
                    }
                case 0:
                    {
                        _drawn++;
                        if (leagueGame)
                        {
                            _points = _points + 1;
                        }
                        break;
                    }
                default:
                    {
                        _lost++;
                        break;
                    }
            }
        }

        /// <summary>
        /// Stamps the start date as "M/d/yyyy" and takes the club from GameManager, so
        /// GameManager.Instance must exist when this runs.
        /// </summary>
        public void Reset()
        {
            _played = 0;
            _won = 0;
            _drawn = 0;
            _lost = 0;
            _leaguePlayed = 0;
            _points = 0;
            startDate = DateManager.GetDate().ToString("M/d/yyyy");
            endDate = String.Empty;
            if (GameManager.Instance.GetMyClub() != null)
            {
                clubID = GameManager.Instance.GetMyClub().ClubID;
            }
            else
            {
                clubID = -1;
            }
        }

        /// <summary>
        /// Copies every tally field and the start date but leaves endDate as it is.
        /// </summary>
        public void SetFromRecord(ClubRecord oldRecord)
        {
            _played = oldRecord._played;
            _won = oldRecord._won;
            _drawn = oldRecord._drawn;
            _lost = oldRecord._lost;
            _leaguePlayed = oldRecord._leaguePlayed;
            _points = oldRecord._points;
            startDate = oldRecord.startDate;
            clubID = oldRecord.clubID;
        }
    }

    /// <summary>
    /// Stamps the current game date before serializing, so the saved gameDate is always the date of
    /// the save.
    /// </summary>
    public void SaveClassObject(Action<Boolean> callback)
    {
        gameDate = DateManager.GetDate().ToString("M/d/yyyy");
        try
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            // TypeNameHandling.All writes $type metadata; the Ignore settings leave out zeros,
            // false values and nulls, so those members keep their initializer values on load.
            settings.TypeNameHandling = TypeNameHandling.All;
            settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
            settings.DefaultValueHandling = DefaultValueHandling.Ignore;
            settings.NullValueHandling = NullValueHandling.Ignore;

            String text = JsonConvert.SerializeObject(this, Formatting.None, settings);

            // The success callback is passed on to WriteDataFile; only the catch below reports
            // failure directly.
            DataManager.Instance.WriteDataFile("User.txt", text, callback);

            // The saved balance now includes the pending additions, so they are zeroed here;
            // otherwise the next Initialise would add them a second time.
            _additionalCoins = 0;
            PlayerPrefs.SetInt("AdditionalCoins", 0);
            PlayerPrefs.Save();
        }
        catch (Exception e)
        {
            Debug.LogError("An error occurred saving the user : " + e.Message);
            callback(false);
        }

    }
    /// <summary>
    /// Reads User.txt and hands the result straight to the callback without calling Initialise, so
    /// pending coins, badge and purchases are applied only when the caller runs Initialise.
    /// </summary>
    public static void LoadUser(Action<User> callback)
    {
        User returnUser = JsonConvert.DeserializeObject<User>(DataManager.Instance.ReadTextFile("User.txt"));
        callback(returnUser);
        
    }

    /// <summary>
    /// The level is capped at 6 and the rating is raised to level × 10 + 40 if that is higher, e.g.
    /// level 3 gives 70. Level 6 also sets reputation to exactly 75. The capped level is stored as
    /// "Badge" and BadgeChanged fires even when the rating was not raised.
    /// </summary>
    public void UpgradeToLevel(int toLevel)
    {
        if (toLevel > 6)
        {
            toLevel = 6;
        }
        int baseRating = (toLevel * 10) + 40;
        if (baseRating > managerialRating)
        {
            managerialRating = baseRating;
        }
        else
        {
            Debug.LogError("Purchasing lower or equality quality license to already owned");
        }
        if (toLevel == 6)
        {
            reputation = 75;
        }

        // The rating can already be above 100 from elsewhere, so it is clamped whether or not it
        // was raised.
        if (managerialRating > 100)
        {
            managerialRating = 100;
        }
        if (BadgeChanged != null)
        {
            BadgeChanged();
        }
        PlayerPrefs.SetInt("Badge", toLevel);
        PlayerPrefs.Save();

    }

    public int GetCoachingLevel()
    {
        return Staff.GetCoachingLevelFromRating(managerialRating) + 1;
    }

    public string GetCoachingLevelString()
    {
        return Staff.GetCoachingQualification(managerialRating);
    }

    /// <summary>
    /// Expiry falls on 30 June of the current game year plus numYears, e.g. 2 years in year Y gives
    /// 30 June Y+2, formatted with DataManager.DateCulture.
    /// </summary>
    public void SignContract(int numYears)
    {
        DateTime expiryDate = new DateTime(DateManager.GetDate().Year + numYears, 6, 30);
        contractExpiryDate = expiryDate.ToString(DataManager.DateCulture);
    }

    /// <summary>
    /// Billionaire investment adds two years, the other listed types add one, and any other type
    /// leaves the contract unchanged.
    /// </summary>
    public void ExtendContractAfterInvestment(FinanceController.InvestmentType type)
    {
        switch(type)
        {
            case FinanceController.InvestmentType.Billionaire:
                ExtendContract(2);
                break;
            case FinanceController.InvestmentType.Local:
            case FinanceController.InvestmentType.Global:
            case FinanceController.InvestmentType.Supporters:
            case FinanceController.InvestmentType.Celebrity:
                ExtendContract(1);
                break;
        }
    }

    /// <summary>
    /// A date that will not parse leaves the contract unchanged and only logs.
    /// </summary>
    public void ExtendContract(int numYears)
    {
        DateTime oldDate;
        if (DateTime.TryParse(contractExpiryDate, DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out oldDate))
        {
            oldDate = oldDate.AddYears(numYears);
            contractExpiryDate = oldDate.ToString(DataManager.DateCulture);
        }
        else
        {
            Debug.LogError("Invalid user contract expiry");
        }
    }

    /// <summary>
    /// Counts calendar years only, e.g. an expiry of 30 June Y+1 read in December Y gives 1; if
    /// parsing fails, oldDate stays DateTime.MinValue and the result is 1 minus the current year.
    /// </summary>
    public int GetRemainingContractYears()
    {
        DateTime oldDate;
        DateTime.TryParse(contractExpiryDate, DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out oldDate);

        return oldDate.Year - DateManager.GetDate().Year;
    }

    public void SetAvatarID(int id)
    {
        avatar = id;
    }

    /// <summary>
    /// Adds the change and clamps to 0..100; the Adjust methods below follow the same pattern for
    /// their own meter.
    /// </summary>
    public void AdjustFansConfidenceInYou(float confidenceChange)
    {
        fansConfidenceInYou += confidenceChange;
        if (fansConfidenceInYou < 0)
        {
            fansConfidenceInYou = 0;
        }
        if (fansConfidenceInYou > 100)
        {
            fansConfidenceInYou = 100;
        }
    }

    public void AdjustFansConfidenceInManager(float confidenceChange)
    {
        fansConfidenceInManager += confidenceChange;
        if (fansConfidenceInManager < 0)
        {
            fansConfidenceInManager = 0;
        }
        if (fansConfidenceInManager > 100)
        {
            fansConfidenceInManager = 100;
        }
    }

    public void AdjustBoardConfidenceInYou(float confidenceChange)
    {
        boardConfidenceInYou += confidenceChange;
        if (boardConfidenceInYou < 0)
        {
            boardConfidenceInYou = 0;
        }
        if (boardConfidenceInYou > 100)
        {
            boardConfidenceInYou = 100;
        }
    }

    public void AdjustBoardConfidenceInFinances(float confidenceChange)
    {
        boardConfidenceInFinances += confidenceChange;
        if (boardConfidenceInFinances < 0)
        {
            boardConfidenceInFinances = 0;
        }
        if (boardConfidenceInFinances > 100)
        {
            boardConfidenceInFinances = 100;
        }
    }

    public void AdjustBoardConfidenceInManager(float confidenceChange)
    {
        boardConfidenceInManager += confidenceChange;
        if (boardConfidenceInManager < 0)
        {
            boardConfidenceInManager = 0;
        }
        if (boardConfidenceInManager > 100)
        {
            boardConfidenceInManager = 100;
        }
    }

    /// <summary>
    /// BoardMoraleChange records the requested change, not the applied one, e.g. morale 95 with +10
    /// ends at 100 while BoardMoraleChange is 10.
    /// </summary>
    public void AdjustBoardMorale(float moraleChange)
    {
        boardMorale += moraleChange;
        if (boardMorale < 0)
        {
            boardMorale = 0;
        }
        if (boardMorale > 100)
        {
            boardMorale = 100;
        }
        BoardMoraleChange = moraleChange;
    }

    /// <summary>
    /// The +5 is still limited by the club-rating cap in AdjustReputation, but repBoosts counts the
    /// boost either way.
    /// </summary>
    public void BoostReputation()
    {
        AdjustReputation(5);
        repBoosts++;
    }

    /// <summary>
    /// Positive gains are capped at the current club's rating plus 5, e.g. club 70 and reputation
    /// 73 with +5 end at 75, and a reputation already above the cap gains nothing. Losses, or gains
    /// with no club, are applied and clamped to 45..100.
    /// </summary>
    public void AdjustReputation(float amount)
    {
        if (amount > 0)
        {
            Club currentClub = GameManager.Instance.GetMyClub();
            if (currentClub != null)
            {
                if (reputation > currentClub.GetClubRating() + 5)
                {
                    return;
                }
                else if (reputation + amount > currentClub.GetClubRating() + 5)
                {
                    reputation = currentClub.GetClubRating() + 5;
                    return;
                }
            }
        }
        reputation += amount;
        if (reputation < 45)
        {
            reputation = 45;
        }
        if (reputation > 100)
        {
            reputation = 100;
        }
    }

    public int GetCoinBalance()
    {
        return _coins;
    }

    /// <summary>
    /// Raises reputation to a minimum for the tier: 75 for tier 1, 65 for 2, 55 for 3, 45 for 4 and
    /// 5; it never lowers it, and other tiers change nothing.
    /// </summary>
    public void SetTier(int tier)
    {
        switch(tier)
        {
            case 1:
                if (reputation < 75)
                {
                    reputation = 75;
                }
                break;
            case 2:
                if (reputation < 65)
                {
                    reputation = 65;
                }
                break;
            case 3:
                if (reputation < 55)
                {
                    reputation = 55;
                }
                break;
            case 4:
                if (reputation < 45)
                {
                    reputation = 45;
                }
                break;
            case 5:
                if (reputation < 45)
                {
                    reputation = 45;
                }
                break;
        }
    }

    /// <summary>
    /// The rating limit applies only to clubs rated 59 or more, e.g. with a rating of 60 the limit
    /// is 66, so a club rated 70 is refused and one rated 58 is allowed. Clubs whose tier exceeds
    /// their country's league count are always refused.
    /// </summary>
    public Boolean CanApplyForJob(Club club)
    {
        if ((club.GetClubRating() > MaxRatedJobYouCanApplyFor()) && (club.GetClubRating() >= 59))
        {
            return false;
        }

        if (club.Tier > CompetitionManager.GetLeagueCountForCountry(club.Country))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Allows clubs up to six points above the manager's combined rating, e.g. 77 gives 83.
    /// </summary>
    public float MaxRatedJobYouCanApplyFor()
    {
        return GetRating() + 6;
    }

    /// <summary>
    /// True when the balance covers the amount; zero and negative amounts always pass.
    /// </summary>
    public bool CanAfford(int amount)
    {
        if (amount <= _coins)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// With storeBackup false the coins are only added in memory and are not restored from
    /// PlayerPrefs if the app closes before the next save.
    /// </summary>
    public void AddCoins(int amount, Boolean storeBackup = true)
    {
        _coins = _coins + amount;
        if (storeBackup)
        {
            _additionalCoins = _additionalCoins + amount;
            PlayerPrefs.SetInt("AdditionalCoins", _additionalCoins);
        }
        if (BalanceChanged != null)
        {
            BalanceChanged();
        }
    }

    /// <summary>
    /// Deducts only when CanAfford passes and reports success; a refused spend leaves the balance
    /// alone and raises no event.
    /// </summary>
    public bool SpendCoins(int amount)
    {
        if (CanAfford(amount))
        {
            _coins -= amount;
            if (BalanceChanged != null)
            {
                BalanceChanged();
            }
            return true;
        }
        else
        {
            return false;
        }
    }
}
