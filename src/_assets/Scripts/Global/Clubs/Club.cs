/*
 * Models one football club in the management simulation. It holds the club's identity, league
 * tier, combined stadium and seating level, facility levels, fanbase, board target and league
 * record, and hands finances, staff and squad to three controller objects that Initialise binds to
 * this club. Calendar hooks (daily, weekly, end-of-season weekly, monthly, start of season and end
 * of year) advance its state, and match results arrive through AddResult and UpdateSeasonStats.
 * Many branches compare this club with GameManager.Instance.GetMyClub() and read or write
 * DataManager.Instance.CurrentUser. As a result, the human player's club gets reviews, reputation
 * changes and ticker-tape or newspaper messages, while other clubs follow simpler rules.
 * Initialise must run once before the club is used, and PostInitialisation after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using Newtonsoft.Json;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Opt-in serialization writes only members tagged JsonProperty. The staff and squad controllers,
/// table record, current rank, cached ratings, current league and initialised flag are not saved,
/// so a freshly constructed instance starts them from their initialisers.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class Club
{
	/// <summary>
	/// Static event shared by every club. AddResult raises it after any club's table record
	/// changes, so subscribers hear about all clubs, not only the player's.
	/// </summary>
	public static Action LeagueInfoUpdated;
	
	/// <summary>
	/// Guards Initialise against running twice. It is not serialized, so a newly constructed club
	/// starts uninitialised.
	/// </summary>
	private bool _initialised			= false;
	/// <summary>
	/// League the club currently plays in, set through SetCurrentLeague and used by the rank,
	/// relegation and fixture-count logic. It is not saved, so it stays null until assigned;
	/// FinalWeeklyUpdate then pays the full TV money instead of a share.
	/// </summary>
	private League _currentLeague;

	[JsonProperty]
	public int ClubID							{ get; set; }

	[JsonProperty]
	public string ClubName				{ get; set; }
	
	[JsonProperty]
	public Country Country					{ get; set; }
	
	/// <summary>
	/// League level within the country, with 1 as the top. Promote decrements it and Relegate
	/// increments it. A value above CompetitionManager's league count for the country is what
	/// IsDummy tests for.
	/// </summary>
	[JsonProperty]
	public int Tier								{ get; set; }
	
	/// <summary>
	/// Set to Tier during new-game initialisation and again at the end of FinalWeeklyUpdate.
	/// Between those points, comparing it with Tier shows whether a promotion or relegation has
	/// happened.
	/// </summary>
	[JsonProperty]
	public int LastTier						{ get; private set; }

	[JsonProperty]
	public string Ground					{ get; set; }

	/// <summary>
	/// Board style from 1 to 5, named by GetBoardStyleString. MonthlyUpdate uses it to choose which
	/// staff reviews run. EndOfSeasonReview uses it to refuse style 5 the one-year renewal route
	/// that rests on rank and net income.
	/// </summary>
	[JsonProperty]
	public int BoardStyle					{ get; set; }

	[JsonProperty]
	public int PlayingStyle				{ get; set; }

	/// <summary>
	/// Combined 1-based index: (stadiumTier - 1) * 5 + seatingTier. Level 13, for example, is
	/// stadium tier 3 with seating tier 3, which GetCapacity maps to 18,000 seats.
	/// </summary>
	[JsonProperty]
	private int StadiumLevel			{ get; set; }
	
	[JsonProperty]
	public int FacilitiesLevel		{ get; set; }
	
	[JsonProperty]
	public int TrainingLevel			{ get; set; }
	
	[JsonProperty]
	public int YouthLevel					{ get; set; }

	[JsonProperty]
	public int KitStyle						{ get; set; }
	
	[JsonProperty]
	public string Color1					{ get; set; }
	[JsonProperty]
	public string Color2					{ get; set; }

	/// <summary>
	/// Kept between 50,000 and 5,000,000 when changed through AdjustFanbase. It is multiplied by
	/// fan desire for ticket demand and used directly in the seating, training and academy upgrade
	/// costs.
	/// </summary>
	[JsonProperty]
	public int Fanbase						{ get; set; }

    /// <summary>
    /// The board's target league position; a lower number is a better position. Promote, Relegate,
    /// SetUpNewJobWithFunding and FinalWeeklyUpdate rewrite it.
    /// </summary>
    [JsonProperty]
    public int ExpectedRank       { get; set; }

    /// <summary>
    /// Snapshot of the league rank, taken by DailyUpdate on Mondays and Thursdays. It is serialized
    /// despite the underscore name.
    /// </summary>
    [JsonProperty]
    public int _oldRank           { get; private set; }

    /// <summary>
    /// Fraction of the fanbase that wants tickets. The player's club uses the gate-price formula
    /// with the user's current gate price. Other clubs scale a fixed 0.022 by season form.
    /// </summary>
    public float FanDesire 
    { 
        get 
        {
            if (ClubID == DataManager.Instance.CurrentUser.club)
            {
                return GetFanDesireForPlayerClub((User.GatePriceEnum)DataManager.Instance.CurrentUser.GatePrice);   
            }

            float baseDesire = 0.022f;
            // Form factor clamped to 0.85–1.05. For example, 10 wins, 5 draws and 3 losses give 1
            // + 0.005 + 0.04 - 0.015 = 1.03, so desire is 0.022 * 1.03 ≈ 0.0227.
            return baseDesire * Mathf.Clamp(1f + (_seasonStats.drawn * 0.001f + _seasonStats.won * 0.004f + _seasonStats.lost * -0.005f), 0.85f, 1.05f);
        }
    }

    /// <summary>
    /// Picks a base desire per gate price, with cheaper gates giving more, then scales it by fan
    /// confidence. Confidence 0 gives a factor of 0.85 and each point adds 0.002, so confidence 50
    /// with Medium pricing yields 0.020 * 0.95 = 0.019. An enum value outside the switch keeps the
    /// 0.022 base. GetTicketDemand and GetOptimalTicketPrice call this with trial prices.
    /// </summary>
    public float GetFanDesireForPlayerClub(User.GatePriceEnum withGatePrice)
    {
        float baseDesire = 0.022f;
        //when calculating with the default gate we always use that matching 0.022.
        switch (withGatePrice)
        {
            case User.GatePriceEnum.VeryLow:
                baseDesire = 0.0245f;
                break;
            case User.GatePriceEnum.Low:
                baseDesire = 0.022f;
                break;
            case User.GatePriceEnum.Medium:
                baseDesire = 0.020f;
                break;
            case User.GatePriceEnum.High:
                baseDesire = 0.01836f;
                break;
            case User.GatePriceEnum.VeryHigh:
                baseDesire = 0.017f;
                break;
        }

        return baseDesire * (DataManager.Instance.CurrentUser.FansConfidenceInManager * 0.002f + 0.85f);
    }

    /// <summary>
    /// Saved with the club, unlike the staff and squad controllers; Initialise still hands it this
    /// club.
    /// </summary>
    [JsonProperty]
    public FinanceController _financeController	= new FinanceController();

    /// <summary>
    /// Per-season win/draw/loss and home-attendance counters fed by UpdateSeasonStats. FanDesire
    /// reads them, and GetGamesPlayed reads them for the every-eighth-game form check.
    /// </summary>
    [JsonProperty]
    private SeasonStats _seasonStats			= new SeasonStats();
	
	/// <summary>
	/// Not serialized. Initialise binds these controllers to this club, and that must happen before
	/// anything that reaches staff or players.
	/// </summary>
	public StaffController _staffController		= new StaffController();
	public SquadController _squadController		= new SquadController();

	/// <summary>
	/// Cached ratings, with -1 meaning not yet computed. GetClubRating and GetStaffRating fill them
	/// on first read. MonthlyUpdate refreshes the club rating every month, while the staff rating
	/// changes only when UpdateStaffRating is called.
	/// </summary>
	private int				_clubRating			= -1;
	private int				_staffRating		= -1;
	
	/// <summary>
	/// Current league table record (played, results, goals, goal difference, points). AddResult
	/// updates it and ClearLeagueInfo zeroes it.
	/// </summary>
	private LeagueInfo _leagueInfo			= new LeagueInfo();
	
	/// <summary>
	/// Position in the current table, written from outside through SetCurrentRank; it reads as 1
	/// until something sets it.
	/// </summary>
	public int _leagueRank					= 1;

	public int GetCurrentRank()
	{
		return _leagueRank;
	}
	
	public  void SetCurrentRank(int rank)
	{
		_leagueRank			= rank;
	}
	
	public Country GetCountry()
	{
		return Country;
	}
	
	public League GetCurrentLeague()
	{
		return _currentLeague;
	}

	public void SetCurrentLeague(League league)
	{
		_currentLeague		= league;
	}
	
	public Staff GetStaffMember(StaffType type)
	{
		return _staffController.GetStaffMember(type);
	}

	/// <summary>
	/// Healing multiplier from the physio's rating: 60 gives 1.0, 80 gives 1 + 20 / 200 = 1.1, and
	/// 40 gives 0.9. With no physio the club heals at 0.7.
	/// </summary>
	public float GetHealingModifier()
	{
		if(_staffController.GetStaffMember(StaffType.Physiotherapist) != null)
		{
			return 1f + ((_staffController.GetStaffMember(StaffType.Physiotherapist).Rating - 60) / 200f);
		}
		
		return 0.7f;
	}

	/// <summary>
	/// Builds a short form string from up to count recent fixtures, with one localised win, draw or
	/// loss abbreviation per match. Entries are separated by three spaces, with none after the
	/// last. A fixture with no winner counts as a draw.
	/// </summary>
	public string GetMatchHistory(int count)
	{
		List<Fixture> matches = FixtureManager.GetLastXFixturesForClub(ClubID, count);

		string history = string.Empty;

		for(int i = 0; i < matches.Count; i++)
		{
			var winner = matches[i].GetWinner();
			
			if(winner == null)
			{
				history += ScriptLocalization.DrawnShort;
			}
			else if(winner == this)
			{
				history += ScriptLocalization.WonShort;
			}
			else
			{
				history += ScriptLocalization.LostShort;
			}
			
			if(i < matches.Count - 1)
			{
				history += "   ";
			}
		}

		return history;
	}
	
	/// <summary>
	/// Every call counts as a match played. Results 1, 0 and -1 add a win, a draw or a loss; any
	/// other value only raises played. Attendance extremes are tracked only for home games.
	/// </summary>
	public void UpdateSeasonStats(int result, int attendance, bool hosting = false)
	{
		_seasonStats.played++;

		if(hosting)
		{
			if(attendance > _seasonStats.highestAttendance)
			{
				_seasonStats.highestAttendance				= attendance;
			}
			
			// A lowest attendance of 0 means none has been recorded yet, so the first home crowd
			// always sets it.
			if(attendance < _seasonStats.lowestAttendance || _seasonStats.lowestAttendance == 0)
			{
				_seasonStats.lowestAttendance				= attendance;
			}
		}

		if(result == 1)
		{
			_seasonStats.won++;
		}
		else if(result == 0)
		{
			_seasonStats.drawn++;
		}
		else if(result == -1)
		{
			_seasonStats.lost++;
		}
	}

	/// <summary>
	/// Binds the three controllers to this club in staff, finance, squad order. For a new game it
	/// also calculates budgets and records the starting tier. It then gives every player a wage
	/// from GetWageEstimateForClub, sets staff wages and picks retirees. A loaded game skips that
	/// block.
	/// </summary>
	public void Initialise(bool newGame)
	{
		// A second call only logs a warning; the controllers are not bound again.
		if(_initialised)
		{
			Debug.LogWarning("Squad already initialised");
			return;
		}
		
		_staffController.Initialise(this);
		_financeController.Initialise(this);
		_squadController.Initialise(this);

		if(newGame) //only run if it's a new game
		{
			_financeController.CalculateBudgets();
			LastTier = Tier;

			var players = _squadController.GetPlayers();
			
			for(int i = 0; i < players.Count; i++)
			{
				players[i].Wage = players[i].GetWageEstimateForClub(this);
			}
			
			_staffController.InitialiseWages();
			_squadController.DetermineRetirees();
		}
		
		_initialised = true;
	}

	/// <summary>
	/// Follow-up step after Initialise, once the squad controller is bound to this club.
	/// </summary>
	public void PostInitialisation()
	{
		_squadController.ReregisterLoans();
	}

	public LeagueInfo GetLeagueInfo()
	{
		return _leagueInfo;
	}
	
	/// <summary>
	/// Adds one league match to the table record: 3 points for a win, 1 for a draw, none for a
	/// loss, with goal difference recomputed from the running totals. It then raises
	/// LeagueInfoUpdated. For the player's club it runs a progress check once played equals half
	/// the team count, which is 10 matches in a 20-team league.
	/// </summary>
	public void AddResult(int goalsFor, int goalsAgainst)
	{
		_leagueInfo.played++;

        _leagueInfo.goalsFor += goalsFor;
        _leagueInfo.goalsAgainst += goalsAgainst;

		if(goalsFor > goalsAgainst)
		{
			_leagueInfo.won++;
			_leagueInfo.points += 3;
		}
		else if(goalsFor == goalsAgainst)
		{
			_leagueInfo.drawn++;
			_leagueInfo.points++;
		}
		else
		{
			_leagueInfo.lost++;
		}
		
		_leagueInfo.goalDiff	= _leagueInfo.goalsFor - _leagueInfo.goalsAgainst;

		if (LeagueInfoUpdated != null)
			LeagueInfoUpdated();

        // GameManager.Instance may be null here, in which case the progress check is skipped.
        if (GameManager.Instance != null && this == GameManager.Instance.GetMyClub())
        {
            League league = GetCurrentLeague();

            if (_leagueInfo.played == league.GetTeamCount() / 2)
            {
                Staff manager = GetStaffMember(StaffType.Manager);

                // The warning needs both conditions. The squad rating must be more than 2 below
                // the manager's, and the club must sit more than 3 places below target, for
                // example 10th when 6th was expected.
                if (GetClubRating() < manager.Rating - 2 && GetCurrentRank() > ExpectedRank + 3)
                {
                    PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerTargetsToHard, ScriptLocalization.ButtonOkay, ScriptLocalization.ViewExpectations, 1, -1, -1, -1);
                }
            }
        }
	}

	/// <summary>
	/// Zeroes every table counter; it does not raise LeagueInfoUpdated.
	/// </summary>
	public void ClearLeagueInfo()
	{
		_leagueInfo.played			= 0;
		_leagueInfo.won				= 0;
		_leagueInfo.drawn			= 0;
		_leagueInfo.lost			= 0;
        _leagueInfo.goalsFor = 0;
        _leagueInfo.goalsAgainst = 0;
		_leagueInfo.goalDiff		= 0;
		_leagueInfo.points			= 0;
	}

	/// <summary>
	/// The -1 sentinel triggers the first computation. After that the cached value is returned
	/// until UpdateClubRating runs again.
	/// </summary>
	public int GetClubRating()
	{
		if(_clubRating < 0)
		{
			UpdateClubRating();
		}

		return _clubRating;
	}

	public void UpdateClubRating()
	{
		_clubRating = _squadController.GetClubRating();
	}

	public int GetStaffRating()
	{
		if(_staffRating < 0)
		{
			UpdateStaffRating();
		}

		return _staffRating;
	}

	public void UpdateStaffRating()
	{
		_staffRating = _staffController.GetStaffRating();
	}
	
	/// <summary>
	/// A positive value means the club is behind target: 8th against an expected 5th gives 3.
	/// </summary>
	public int GetRankDifference()
	{
		return GetCurrentRank() - ExpectedRank;
	}

	/// <summary>
	/// Weighted average of the user's rating, the squad rating and the manager's rating, with the
	/// last two doubled, plus facilities reputation minus 1. For example, 60, 70 and 65 give (60 +
	/// 140 + 130) / 5 = 66 before the facilities term. With no manager the club scores 0.
	/// </summary>
	public float GetClubAttractiveness()
	{
		Staff manager = GetStaffMember(StaffType.Manager);

		if(manager != null)
		{
			float attractiveness = DataManager.Instance.CurrentUser.GetRating() + GetClubRating()*2 + manager.Rating*2;

			attractiveness /= 5f;
			attractiveness += GetFacilitiesReputation() - 1;
			
			return attractiveness;
		}

		return 0;
	}

	/// <summary>
	/// Staff actions run for every club, and the rank snapshot refreshes twice a week. For the
	/// player's club, the user's over-budget day count grows by one each day the weekly wage budget
	/// with margin is negative. It resets to 0 on the first day it is not.
	/// </summary>
	public void DailyUpdate(DayOfWeek day)
	{
		bool ourTeam = (this == GameManager.Instance.GetMyClub());

		_staffController.ProcessStaffActions(ourTeam);

		if(day == DayOfWeek.Monday || day == DayOfWeek.Thursday)
		{
			_oldRank = GetCurrentRank();
		}

		if(ourTeam)
		{
			if(_financeController.GetRemainingWeeklyWageBudgetWithMargin() < 0)
			{
				DataManager.Instance.CurrentUser.DaysOverBudget++;
			}
			else if(DataManager.Instance.CurrentUser.DaysOverBudget > 0)
			{
				DataManager.Instance.CurrentUser.DaysOverBudget = 0;
			}
		}
	}
	
	public void WeeklyUpdate()
	{
		_financeController.UpdateWeeklyFinances();
	}
	
	/// <summary>
	/// End-of-season weekly pass, and the order matters. TV money and, for other clubs, development
	/// spending go in before the regular weekly finances, tax and search-request cleanup. The
	/// player's review reads the finances before AdjustFinancialHealth changes them. Last, the
	/// target moves for next season and LastTier is refreshed.
	/// </summary>
	public void FinalWeeklyUpdate()
	{
		if(_currentLeague != null)
		{
            // TV share by finishing position: (teams + 1 - rank) / teams of the TV money. In a
            // 20-team league 1st gets 20/20, 10th gets 11/20 and 20th gets 1/20. The float result
            // is truncated to an int.
            _financeController.ReceiveFunds((int)((_currentLeague.GetTeamCount() + 1f - GetCurrentRank()) * _financeController._tvMoney / _currentLeague.GetTeamCount()));

		}
		else
		{
			_financeController.ReceiveFunds((int)_financeController._tvMoney);
		}
		
		// Computer-run clubs with transfer budget left put a fifth of it into development funds.
		if (this != GameManager.Instance.GetMyClub() && _financeController.GetRemainingTransferBudget(false) > 0)
		{
			_financeController.SpendDevFunds(_financeController.GetRemainingTransferBudget(false) / 5);
		}

		WeeklyUpdate();

		_financeController.ProcessTax();

		_staffController.ClearSearchRequests(false);
		
		if(this == GameManager.Instance.GetMyClub())
		{
			EndOfSeasonReview();
		}

		_financeController.AdjustFinancialHealth();

		//update expected rank
		if(this == GameManager.Instance.GetMyClub())
		{
			// Reputation moves by 0.2 per place measured from one place behind target. With an
			// expected 5th, finishing 3rd gives +0.6, 6th gives 0 and 10th gives -0.8.
			DataManager.Instance.CurrentUser.AdjustReputation(((ExpectedRank + 1) - GetCurrentRank()) * 0.2f);

			// Beating the target lifts it to the next band's rank from GetNextHighestExpectedRank,
			// or to the finishing position itself if that is better still. Meeting it exactly also
			// lifts it one band. Missing it leaves it unchanged.
			if(GetCurrentRank() < ExpectedRank)
			{
				int newExpectedRank = GetNextHighestExpectedRank();

				if(GetCurrentRank() < newExpectedRank)
				{
					ExpectedRank = GetCurrentRank();
				}
				else
				{
					ExpectedRank = newExpectedRank;
				}
			}
			else if(GetCurrentRank() == ExpectedRank)
			{
				ExpectedRank = GetNextHighestExpectedRank();
			}
		}
		else
		{
			// Other clubs move halfway toward their finishing position, with CeilToInt on the
			// half-difference. Expected 10th finishing 4th gives 10 - 3 = 7. Expected 4th
			// finishing 9th gives ceil(-2.5) = -2, so 6.
			ExpectedRank -= Mathf.CeilToInt((ExpectedRank - GetCurrentRank()) / 2f);
		}

		LastTier = Tier;
	}
	
	/// <summary>
	/// Posts the player's end-of-season sequence: intro, a finance verdict, a target verdict, a
	/// contract outcome, then the new-season messages. The two user flags at the end are written
	/// after the block, from the locals set inside it.
	/// </summary>
	private void EndOfSeasonReview()
	{
		bool targetMaintained = false;
		bool callBoardIn = false;
		
		bool hasSuitableOffer = false;

		if(this == GameManager.Instance.GetMyClub())
		{
			// The season end is fixed at 7 June of the current calendar year. The day count until
			// then goes to every message here in the slot ShowNewSeasonMessages uses for its
			// delay, and the new-season messages get one day more.
			DateTime seasonEnd = new DateTime(DateManager.GetDate().Year, 06, 07);
			int daysRemaining  = (seasonEnd - DateManager.GetDate()).Days;

			// The board is called in when the stored financial health is below the value
			// GetCurrentFinancialHealth reports.
			if (_financeController.FinancialHealth < _financeController.GetCurrentFinancialHealth())
			{
				callBoardIn = true;
			}

			if(GetCurrentRank() <= ExpectedRank)
			{
				targetMaintained = true;
			}

			PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonReviewIntro, null, ScriptLocalization.ButtonOkay, daysRemaining, -1, -1, -1);
			
			// The finance verdict is one of three: annual net above the threshold, merely
			// positive, or not positive. The last has a harsher message when the board is called
			// in. Only the first two mark finances as suitable for job offers.
			if(_financeController.GetAnnualNet() > _financeController.GetThreshold())
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonReviewFinance1, null, ScriptLocalization.ButtonOkay, daysRemaining, -1, -1, -1);
				hasSuitableOffer = true;
			}
			else if(_financeController.GetAnnualNet() > 0)
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonReviewFinance2, null, ScriptLocalization.ButtonOkay, daysRemaining, -1, -1, -1);
				hasSuitableOffer = true;
			}
			else
			{
				if(!callBoardIn)
				{
		            PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonReviewFinance3, null, ScriptLocalization.ButtonOkay, daysRemaining, -1, -1, -1);
				}
				else
				{
		            PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonReviewFinance4, null, ScriptLocalization.ButtonOkay, daysRemaining, -1, -1, -1);
				}

				hasSuitableOffer = false;
			}
			
			// Target verdict in three bands: at or ahead of target, up to 4 places behind, or
			// worse.
			if(GetCurrentRank() <= ExpectedRank)
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonReviewTarget1, null, ScriptLocalization.ButtonOkay, daysRemaining, -1, -1, -1);
			}
			else if(GetCurrentRank() <= ExpectedRank + 4)
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonReviewTarget2, null, ScriptLocalization.ButtonOkay, daysRemaining, -1, -1, -1);
			}
			else
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonReviewTarget3, null, ScriptLocalization.ButtonOkay, daysRemaining, -1, -1, -1);
			}
			
			// Relegation from the country's lowest tier ends the job outright. Custom clubs get no
			// contract message at all.
			if(Tier == CompetitionManager.GetLeagueCountForCountry(Country) && WillBeRelegated())
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonExpireDismiss, null, ScriptLocalization.ButtonOkay, daysRemaining, -1, -1, -1);
			}
			else if(!IsCustomClub())
			{
				// With contract years left, meeting the target with no board call-in offers a new
				// deal. Meeting only one of those two conditions shows the no-deal message.
				// Failing both shows nothing.
				if(DataManager.Instance.CurrentUser.GetRemainingContractYears() > 0)
				{
					if (targetMaintained && !callBoardIn)
					{
						PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonContractNewDeal, ScriptLocalization.Decline,  ScriptLocalization.Accept, daysRemaining, -1, -1, -1);
					}
					else if((targetMaintained && callBoardIn) || (!targetMaintained && !callBoardIn))
					{
						PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonContractNoDeal, null, ScriptLocalization.ButtonOkay, daysRemaining, -1, -1, -1);
					}
				}
                else if (targetMaintained && !callBoardIn)
				{
                    PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonExpireNewDeal2Year, ScriptLocalization.Decline,  ScriptLocalization.Accept, daysRemaining, -1, -1, -1);
				}
				else if((targetMaintained && callBoardIn) || (GetCurrentRank() < ExpectedRank + 3 && _financeController.GetAnnualNet() > 0 && BoardStyle != 5))
				{
                    PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonExpireNewDeal1Year, ScriptLocalization.Decline,  ScriptLocalization.Accept, daysRemaining, -1, -1, -1);
				}
				else
				{
					PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.EndSeasonExpireDismiss, null, ScriptLocalization.ButtonOkay, daysRemaining, -1, -1, -1);
				}
			}
			
			ShowNewSeasonMessages(daysRemaining + 1);
		}
		
		DataManager.Instance.CurrentUser.HitTargets						= targetMaintained;
		DataManager.Instance.CurrentUser.FinanceSuitableForJobOffers	= hasSuitableOffer;
	}

	/// <summary>
	/// Month-specific actions, then a fresh club rating every month. January runs staff review 3
	/// for board styles 2–5, and February renegotiates player contracts. November runs review 1
	/// only for style 5. December runs review 2 for styles 3–5 and then force-releases surplus
	/// players.
	/// </summary>
	public void MonthlyUpdate()
	{
		switch (DateManager.GetDate().Month)
		{
			case 1:
				if(BoardStyle > 1)
				{
					_staffController.StaffReview(3);
				}
				break;
			case 2:
				_squadController.RenegotiateContracts();
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				break;
			case 6:
				break;
			case 7:
				break;
			case 8:
				break;
			case 9:
				break;
			case 10:
				break;
			case 11:
				if(BoardStyle == 5)
				{
					_staffController.StaffReview(1);
				}
				break;
			case 12:
				if(BoardStyle > 2)
				{
					_staffController.StaffReview(2);
				}

				_squadController.ForceReleaseSurplus();
				break;
		}
		
		UpdateClubRating();
	}

	public void EndOfYearUpdate()
	{
		_squadController.RetrieveLoans();
    }

	/// <summary>
	/// Contract and retirement pass for every club; only computer-run clubs also promote youth
	/// players here.
	/// </summary>
	public void StartOfSeasonUpdate()
	{
		_staffController.RenegotiateContracts();
		_squadController.ResolveContracts();
		_squadController.DetermineRetirees();

		if(this != GameManager.Instance.GetMyClub()) //don't promote straight away for the players team, otherwise they take any advantage we get
		{
			// Youth level 1 promotes one player with a 75% chance, since Range(0, 100) yields
			// 0–99. Any other level promotes one player for certain and a second with a chance of
			// (YouthLevel - 2) * 20 percent. That is never at level 2, 20% at level 3 and 60% at
			// level 5.
			switch(YouthLevel)
			{
				case 1:
					if (UnityEngine.Random.Range(0, 100) < 75)
						_squadController.PromoteYouthPlayer (PlayerRole.None);
					break;
				default:
					_squadController.PromoteYouthPlayer (PlayerRole.None);
					if (UnityEngine.Random.Range(0, 100) < (YouthLevel - 2) * 20)
						_squadController.PromoteYouthPlayer (PlayerRole.None);
					break;
			}
		}
	}

	/// <summary>
	/// True when Tier is greater than the number of leagues CompetitionManager reports for the
	/// country. GetExpectedFinish and GetNextHighestExpectedRank give such tiers fixed answers.
	/// </summary>
	public bool IsDummy()
	{
		return Tier > CompetitionManager.GetLeagueCountForCountry(Country);
	}

    /// <summary>
    /// Adds the change, then clamps to 50,000–5,000,000, so a large cut stops at 50,000.
    /// </summary>
    public void AdjustFanbase(int amount)
    {
        Fanbase += amount;
        Fanbase = Mathf.Clamp(Fanbase, 50000, 5000000);
    }
    
    /// <summary>
    /// Moves the club up one tier, refusing at tier 1. It grows the fanbase, clears the
    /// supplementary payment and resets the target. The player's club gains 3 reputation and a
    /// fanbase rise of 80% into tier 1, 60% into tier 2 and 40% into tiers 3–5. Other clubs gain
    /// 20%.
    /// </summary>
    public void Promote()
	{
		if(Tier == 1)
		{
			Debug.LogError("cannot promote already in top tier");
			return;
		}

		Tier--;
		
		if(GameManager.Instance.GetMyClub() == this)
		{
			DataManager.Instance.CurrentUser.AdjustReputation(3f);

			switch(Tier)
			{
				case 1:
                    // Fanbase / 10 is integer division and happens first: 123,456 becomes 12,345,
                    // then 98,760 in the 80% case.
                    AdjustFanbase((Fanbase / 10) * 8);
					break;
				case 2:
                    AdjustFanbase((Fanbase / 10) * 6);
                    break;
				case 3:
                    AdjustFanbase((Fanbase / 10) * 4);
					break;
				case 4:
                    AdjustFanbase((Fanbase / 10) * 4);
					break;
				case 5:
                    AdjustFanbase((Fanbase / 10) * 4);
					break;
			}
		}
		else
		{
            AdjustFanbase(Fanbase / 5);
		}
		
		_financeController.SetSupplementaryPayment(0);
		
		// New target is teams + 1 - automatic relegations: 20 teams with 3 relegated gives 18.
		ExpectedRank = CompetitionManager.GetLeague(Country, Tier).GetTeamCount() + 1 - League.GetAutomaticRelegationCount(Country, Tier);
	}

	/// <summary>
	/// Moves the club down one tier, and dropping into tier 2 sets a supplementary payment of
	/// 55,000,000. The player's club loses 0.225 reputation and 40% of its fanbase into tier 2, or
	/// 30% into tiers 3–5. Other clubs lose 10%. The target resets to 1st.
	/// </summary>
	public void Relegate()
	{
		Tier++;

		if(Tier == 2)
		{
			_financeController.SetSupplementaryPayment(55000000);
		}

		if(GameManager.Instance.GetMyClub() == this)
		{			
			DataManager.Instance.CurrentUser.AdjustReputation(-0.225f);

			switch(Tier)
			{
				case 1:
                    AdjustFanbase(-(Fanbase / 10) * 6);
					break;
				case 2:
                    AdjustFanbase(-(Fanbase / 10) * 4);
                    break;
				case 3:
                    AdjustFanbase(-(Fanbase / 10) * 3);
					break;
				case 4:
                    AdjustFanbase(-(Fanbase / 10) * 3);
					break;
				case 5:
                    AdjustFanbase(-(Fanbase / 10) * 3);
					break;
			}
		}
		else
		{
            AdjustFanbase(-(Fanbase / 10));
		}

		ExpectedRank = 1;
	}
	
	public bool WillBeRelegated()
	{
		List<Club> teams = GetCurrentLeague().GetLeagueTable(true);
		
		// True when the rank falls within the bottom automatic-relegation places. With 20 teams
		// and 3 relegated, ranks 18 to 20 return true.
		if(GetCurrentRank() > (teams.Count - League.GetAutomaticRelegationCount(Country, Tier)))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Sets the target to the automatic promotion count, so any automatic promotion place meets it,
	/// and applies billionaire-type investment.
	/// </summary>
	public void SetUpNewJobWithFunding()
	{
		int numTeams = CompetitionManager.GetLeague(Country, Tier).GetLeagueTable(false).Count;
        int numPromotion = League.GetAutomaticPromotionCount(Country, Tier);

		ExpectedRank	= numPromotion;

		_financeController.ClubInvestment(FinanceController.InvestmentType.Billionaire);
	}

	///INFRASTRUCTURE
	public void SetStadiumTier(int newTier, int seatingLevel = 1)
	{
		// Stadium tier 2 with seating tier 3 encodes as (1 * 5) + 3 = 8.
		StadiumLevel = ((newTier - 1) * 5) + seatingLevel;
	}
	
	public int GetStadiumTier()
	{
		// Decodes the stadium part: level 13 gives (12 / 5) + 1 = 3.
		return (StadiumLevel - 1) / 5 + 1;
	}

	public void SetSeatingTier(int seatingLevel = 0)
	{
		// Swaps the seating part and keeps the stadium tier: level 13 (seating 3) set to seating 5
		// becomes 13 - 3 + 5 = 15.
		StadiumLevel = StadiumLevel-GetSeatingTier()+seatingLevel;
	}

	public int GetSeatingTier()
	{
		// Decodes the seating part: level 13 gives (12 % 5) + 1 = 3, and levels 5, 10 and 15 all
		// give 5.
		return ((StadiumLevel - 1) % 5) + 1;
	}
	
	public int GetMaxSeatingTier()
	{
		return 5;
	}

	public int GetMaxStadiumTier()
	{
		return 5;
	}
	
	/// <summary>
	/// By default, a running seating construction job cuts capacity to four fifths, with integer
	/// division first, so 18,000 becomes 14,400. Passing false returns the full figure.
	/// </summary>
	public int GetCapacity(bool excludeConstructionReductions = true)
	{
		if(excludeConstructionReductions && ConstructionController.JobExists(ClubID, ConstructionType.seating))
		{
			return (GetCapacity(StadiumLevel) / 5) * 4;
		}

		return GetCapacity(StadiumLevel);
	}

	/// <summary>
	/// Capacity for a stadium and seating tier pair, using the same encoding as SetStadiumTier.
	/// </summary>
	public static int GetCapacity(int stadiumTier, int seatingTier)
	{
		return GetCapacity(((stadiumTier - 1) * 5) + seatingTier);
	}

	/// <summary>
	/// Sum of stadium tier and the three facility levels, divided by 5, multiplied by Tier, minus
	/// 1. All four at 3 in tier 2 gives 12 / 5 * 2 - 1 = 3.8.
	/// </summary>
	public float GetFacilitiesReputation()
	{
		float rep = GetStadiumTier() + FacilitiesLevel + YouthLevel + TrainingLevel;
		
		rep /= 5.0f;
		rep *= Tier;
		rep -= 1f;

		return rep;
	}
	
	/// <summary>
	/// Capacity table for combined levels 1–30; any other level logs an error and returns 0.
	/// </summary>
	public static int GetCapacity(int level)
	{
		switch(level)
		{
		case 1:
			return 1000;
		case 2:
			return 2000;
		case 3:
			return 3000;
		case 4:
			return 4000;
		case 5:
			return 5000;
		case 6:
			return 6000;
		case 7:
			return 7500;
		case 8:
			return 9000;
		case 9:
			return 10500;
		case 10:
			return 12000;
		case 11:
			return 13000;
		case 12:
			return 15500;
		case 13:
			return 18000;
		case 14:
			return 20500;
		case 15:
			return 23000;
		case 16:
			return 24000;
		case 17:
			return 27500;
		case 18:
			return 31000;
		case 19:
			return 34500;
		case 20:
			return 38000;
		case 21:
			return 39000;
		case 22:
			return 43500;
		case 23:
			return 48000;
		case 24:
			return 52500;
		case 25:
			return 57000;
		case 26:
			return 58000;
		case 27:
			return 68000;
		case 28:
			return 78000;
		case 29:
			return 88000;
		case 30:
			return 98000;
		default:
			Debug.LogError("Invalid stadium level");
			return 0;
		}
	}

	/// <summary>
	/// Prices one seating step. Extra seats are the next level's capacity minus the current full
	/// capacity, and the cost is Fanbase times stadium tier. At level 13, moving to 14 adds 20,500
	/// - 18,000 = 2,500 seats. At the top seating tier both outputs are 0 and it returns false.
	/// </summary>
	public bool CanUpgradeSeating(out int extraSeats, out int cost)
	{
		int seatingTier		= GetSeatingTier();
		int maxSeatingTier	= GetMaxSeatingTier();

		if(seatingTier < maxSeatingTier)
		{
			int capacity	= GetCapacity(GetStadiumTier(), seatingTier + 1);
			extraSeats		= capacity - GetCapacity(false);

			cost			= Fanbase * GetStadiumTier();
			
			return true;
		}

		extraSeats = 0;
		cost = 0;

		return false;
	}

	/// <summary>
	/// Cost scales with the number of seating steps in either direction, so a downgrade has a
	/// positive cost and negative extra seats. Choosing the current tier gives zeros.
	/// </summary>
	public void GetSeatingUpgradeDetails(int upgradeToSeatingTier, out int extraSeats, out int cost)
	{
		int seatingTier		= GetSeatingTier();

		if(seatingTier == upgradeToSeatingTier)
		{
			//upgrading to own level, can't be done.
			extraSeats = 0;
			cost = 0;
		}
		else
		{
			int capacity	= GetCapacity(GetStadiumTier(), upgradeToSeatingTier);
			extraSeats		= capacity - GetCapacity(false);
			cost				= Fanbase * GetStadiumTier() * Mathf.Abs(upgradeToSeatingTier - seatingTier);
		}
	}
    
    public int GetSeatingUpgradeCost(int upgradeToSeatingTier)
    {
        int seatingTier = GetSeatingTier();

        if (seatingTier == upgradeToSeatingTier)
        {
            //upgrading to own level, can't be done.
            return 0;
        }
        else
        {
            return Fanbase * GetStadiumTier() * Mathf.Abs(upgradeToSeatingTier - seatingTier);
        }
    }

	public bool CanUpgradeStadium()
	{
		if(GetStadiumTier() < GetMaxStadiumTier())
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns true as soon as one upgrade costs strictly less than the remaining transfer budget.
	/// The checks run in this order: training ground while below stadium tier, academy while below
	/// training level, facilities while below stadium tier, then one seating step.
	/// </summary>
	public bool CanAffordUpgrade()
	{
		if(TrainingLevel < GetStadiumTier())
		{
			var cost = GetTrainingGroundUpgradeCost();

			if(cost < _financeController.GetRemainingTransferBudget(true))
			{
				return true;
			}
		}
			
		if(YouthLevel < TrainingLevel)
		{
			var cost = GetAcademyUpgradeCost();

			if(cost < _financeController.GetRemainingTransferBudget(true))
			{
				return true;
			}
		}
		
		if(FacilitiesLevel < GetStadiumTier())
		{
			var cost = GetFacilitiesUpgradeCost();

			if(cost < _financeController.GetRemainingTransferBudget(true))
			{
				return true;
			}
		}
		
		if(GetSeatingTier() < GetMaxSeatingTier())
		{
			var cost = GetSeatingUpgradeCost(GetSeatingTier() + 1);
				
			if(cost < _financeController.GetRemainingTransferBudget(true))
			{
				return true;
			}
		}

		return false;
	}
	
	/// <summary>
	/// Whole fans wanting tickets, truncated: 500,000 fans at desire 0.022 gives 11,000.
	/// </summary>
	public int GetTicketDemand()
	{
		return (int)(Fanbase * FanDesire);
	}

    public int GetTicketDemand(User.GatePriceEnum withGatePrice)
    {
        return (int)(Fanbase * GetFanDesireForPlayerClub(withGatePrice));
    }

    /// <summary>
    /// Tries five gate prices, 80 to 120 in steps of 10, each cast to GatePriceEnum, and keeps the
    /// one with strictly the highest demand. Ties keep the cheaper price, and all-zero demand
    /// returns VeryLow.
    /// </summary>
    public User.GatePriceEnum GetOptimalTicketPrice()
    {
        int minPrice = 80;
        int maxPrice = 120;

        int priceStep = (maxPrice - minPrice) / 4;


        int attendance = 0;
        User.GatePriceEnum optimalPrice = User.GatePriceEnum.VeryLow;

        for (int curPrice = minPrice; curPrice <= maxPrice; curPrice += priceStep)
        {
            int newAttendance = GetTicketDemand((User.GatePriceEnum)curPrice);

            if (newAttendance > attendance)
            {
                attendance = newAttendance;
                optimalPrice = (User.GatePriceEnum)curPrice;
            }
        }

        return optimalPrice;
    }

    /// <summary>
    /// Compares demand with full capacity: above 1.0 is inadequate, 0.9 to 1.0 is excellent, below
    /// 0.9 is adequate. A zero capacity with positive demand divides to infinity and reads as
    /// inadequate.
    /// </summary>
    public string GetStadiumRatingString(bool includePrefix = true)
	{
		string rating;
		
		float desire = GetTicketDemand() / (float) GetCapacity(false);
		
		if(desire > 1.0f)
		{
			rating = ScriptLocalization.Inadequate;
		}
		else if(desire < 0.9f)
		{
			rating = ScriptLocalization.Adequate;
		}
		else
		{
			rating = ScriptLocalization.Excellent;
		}
		
		if(includePrefix)
		{
			return string.Format(ScriptLocalization.ClubsStadiumRatedAs, rating);
		}
		
		return rating;
	}

	/// <summary>
	/// Facilities, training ground and academy each read as inadequate while below the stadium tier
	/// and adequate otherwise.
	/// </summary>
	public string GetStadiumFacilitiesRatingString(bool includePrefix = true)
	{
		string rating;
		
		if(FacilitiesLevel < GetStadiumTier())
		{
			rating = ScriptLocalization.Inadequate;
		}
		else
		{
			rating = ScriptLocalization.Adequate;
		}
		
		if(includePrefix)
		{
			return string.Format(ScriptLocalization.FacilitiesAtStadiumRatedAs, rating);
		}
		
		return rating;
	}

	public string GetTrainingGroundRatingString(bool includePrefix = true)
	{
		string rating;
		
		if(TrainingLevel < GetStadiumTier())
		{
			rating = ScriptLocalization.Inadequate;
		}
		else
		{
			rating = ScriptLocalization.Adequate;
		}
		
		if(includePrefix)
		{
			return string.Format(ScriptLocalization.ClubsTrainingGroundRatedAs, rating);
		}
		
		return rating;
	}

	public string GetAcademyRatingString(bool includePrefix = true)
	{
		string rating;

		if (YouthLevel < GetStadiumTier())
		{
			rating = ScriptLocalization.Inadequate;
		}
		else
		{
			rating = ScriptLocalization.Adequate;
		}
		
		if(includePrefix)
		{
			return string.Format(ScriptLocalization.ClubsAcademyFacilitiesRatedAs, rating);
		}
		
		return rating;
	}

	/// <summary>
	/// Revenue per spectator is 2.5 * facilities level * commercial manager rating / 100, so level
	/// 3 with rating 80 gives 6.0. The commercial manager is dereferenced, so one must be present.
	/// </summary>
	public float GetMatchdayRevenuePerHead(int facilitiesLevel)
	{
		Staff commercialManager		= _staffController.GetStaffMember(StaffType.CommercialManager);
		float rev					= commercialManager.Rating;
		
		rev							/= 100;

		float revenuePerHead		= 2.5f * facilitiesLevel * rev;

		return revenuePerHead;
	}

	public float GetMatchdayRevenuePerHead()
	{
		return GetMatchdayRevenuePerHead(FacilitiesLevel);
	}
	
	/// <summary>
	/// Facilities cost scales with the current level and capacity: level 2 at 18,000 seats costs
	/// 1,440,000.
	/// </summary>
	public int GetFacilitiesUpgradeCost()
	{
		int cost	= FacilitiesLevel * 40 * GetCapacity(false);
		
		return cost;
	}

	/// <summary>
	/// Training costs 0.8 times level times Fanbase and the academy 0.9, truncated. Level 2 with
	/// 300,000 fans costs 480,000 for training.
	/// </summary>
	public int GetTrainingGroundUpgradeCost()
	{
		float cost	= TrainingLevel * 0.8f * Fanbase;

		return (int)cost;
	}

	public int GetAcademyUpgradeCost()
	{
		float cost	= YouthLevel * 0.9f * Fanbase;

		return (int)cost;
	}

	public void SetSponsorsForNewManager()
	{
		_financeController.SetSponsorsForNewManager();
	}

	#region Board Expectations
	//Static function used to help GUI preview ranks it doesne't know
	public static ExpectedFinish GetExpectedFinish(int expectedRank, int tier, Country country)
	{
		// Tiers beyond the country's league count always map to UpperMid. In tier 1, 1st is Win,
		// 2–4 TopFour and 5–6 QualifyEuropa. With 20 teams and 3 relegations, 7–12 is MidTable,
		// 13–16 LowerMid and 17–20 AvoidRelegation.
		if(tier > CompetitionManager.GetLeagueCountForCountry(country))
		{
			return ExpectedFinish.UpperMid;
		}
		
		if(tier == 1)
		{
			int numTeams		= CompetitionManager.GetLeague(country, tier).GetLeagueTable(false).Count;
			int numRelegations	= League.GetAutomaticRelegationCount(country, tier);

			if(expectedRank == 1)
			{
				return ExpectedFinish.Win;
			}
            if (expectedRank <= 4)
            {
                return ExpectedFinish.TopFour;
            }
			if(expectedRank <= 6)
			{
				return ExpectedFinish.QualifyEuropa;
			}
			if(expectedRank <= (numTeams / 2) + 2)
			{
				return ExpectedFinish.MidTable;
			}
			if(expectedRank < numTeams - numRelegations)
			{
				return ExpectedFinish.LowerMid;
			}
			
			return ExpectedFinish.AvoidRelegation;
		}
		else
		{
			// Lower tiers use automatic promotion places, then 4 playoff places, then UpperMid to
			// half minus 2, MidTable to half plus 2, LowerMid and AvoidRelegation. With 24 teams,
			// 2 promotions and 3 relegations the bands are 1–2, 3–6, 7–10, 11–14, 15–20 and 21–24.
			int numPromotions			= League.GetAutomaticPromotionCount(country, tier);
			int numTeams				= CompetitionManager.GetLeague(country, tier).GetLeagueTable(false).Count;
			int numRelegations			= League.GetAutomaticRelegationCount(country, tier);
			
			if(expectedRank <= numPromotions)
			{
				return ExpectedFinish.Promotion;
			}
			if(expectedRank <= numPromotions + 4)
			{
				return ExpectedFinish.Playoffs;
			}
			if(expectedRank <= (numTeams / 2) - 2)
			{
				return ExpectedFinish.UpperMid;
			}
			if(expectedRank <= (numTeams / 2) + 2)
			{
				return ExpectedFinish.MidTable;
			}
			if(expectedRank < numTeams - numRelegations)
			{
				return ExpectedFinish.LowerMid;
			}

			return ExpectedFinish.AvoidRelegation;
		}
	}
	
	public ExpectedFinish GetExpectedFinish()
	{
		return GetExpectedFinish(ExpectedRank, Tier, Country);
	}
	
	//Returns the next position changes occur, for example: it there's no change while the club is in a mid table divsion,
	//then they are expected to stay there until a higher position is achieved. Therefore there is no change in the board
	//style, the next highest rank is where a change lies
	public int GetNextHighestExpectedRank()
	{
		// Returns a rank in the band above the current target, which FinalWeeklyUpdate uses as the
		// next season's target. Beyond-league tiers and targets already in the top band return 1.
		if(Tier > CompetitionManager.GetLeagueCountForCountry(Country))
		{
			return 1;
		}

		if(Tier == 1)
		{
			// In tier 1 with 20 teams and 3 relegations: targets 2–4 go to 1, 5–7 to 4, 8–12 to 7,
			// 13–16 to 12, and 17 or worse to 16.
			int numTeams		= CompetitionManager.GetLeague(Country, Tier).GetLeagueTable(false).Count;
			int numRelegations	= League.GetAutomaticRelegationCount(Country, Tier);
			
			if(ExpectedRank == 1)
			{
				return 1;
			}
            if (ExpectedRank <= 4)
            {
                return 1;
            }
            if (ExpectedRank <= 7)
            {
                return 4;
            }
            if (ExpectedRank <= (numTeams / 2) + 2)
            {
                return 7;
            }
            if (ExpectedRank < numTeams - numRelegations)
            {
                return (numTeams / 2) + 2;
            }
            return numTeams - numRelegations - 1;
		}
		else
		{
			// In lower tiers with 24 teams, 2 promotions and 3 relegations: targets 1–2 go to 1,
			// 3–6 to 2, 7–10 to 6, 11–14 to 10, 15–20 to 14, and 21 or worse to 20.
			int numPromotions			= League.GetAutomaticPromotionCount(Country, Tier);
			int numTeams				= CompetitionManager.GetLeague(Country, Tier).GetLeagueTable(false).Count;
			int numRelegations			= League.GetAutomaticRelegationCount(Country, Tier);
			
			if(ExpectedRank <= numPromotions)
			{
				return 1;
			}
			if(ExpectedRank <= numPromotions + 4)
			{
				return numPromotions;
			}
			if(ExpectedRank <= (numTeams / 2) - 2)
			{
				return numPromotions + 4;
			}
			if(ExpectedRank <= (numTeams / 2) + 2)
			{
				return (numTeams / 2) - 2;
			}
			if(ExpectedRank < numTeams - numRelegations)
			{
				return (numTeams / 2) + 2;
			}

			return numTeams - numRelegations - 1;
		}
	}
	
	public ExpectedFinish GetNextHighestExpectedFinish()
	{
		int position = GetNextHighestExpectedRank();
		
		return GetExpectedFinish(position, Tier, Country);
	}
	
	/// <summary>
	/// Appends a localised ordinal suffix. 10–19 always take th (11th, 12th, 13th); otherwise the
	/// last digit picks st, nd, rd or th: 21st, 22nd, 23rd, 24th.
	/// </summary>
	public string GetExpectedRankString()
	{
		if(ExpectedRank > 9 && ExpectedRank < 20)
		{
            return ExpectedRank + ScriptLocalization.OridnalIndicatorTh;
		}
		
		int rem = ExpectedRank % 10;

		switch(rem)
		{
		case 1:
            return ExpectedRank + ScriptLocalization.OridnalIndicatorSt;
		case 2:
            return ExpectedRank + ScriptLocalization.OridnalIndicatorNd;
		case 3:
            return ExpectedRank + ScriptLocalization.OridnalIndicatorRd;
		default:
            return ExpectedRank + ScriptLocalization.OridnalIndicatorTh;		
		}	
	}

	/// <summary>
	/// Same suffix rule, applied to the current league rank.
	/// </summary>
	public string GetCurrentPositionString()
	{
		if (_leagueRank > 9 && _leagueRank < 20)
		{
            return _leagueRank + ScriptLocalization.OridnalIndicatorTh;
		}
		
		var rem = _leagueRank % 10;

		switch (rem)
		{
			case 1:
                return _leagueRank + ScriptLocalization.OridnalIndicatorSt;
			case 2:
                return _leagueRank + ScriptLocalization.OridnalIndicatorNd;
			case 3:
                return _leagueRank + ScriptLocalization.OridnalIndicatorRd;
			default:
                return _leagueRank + ScriptLocalization.OridnalIndicatorTh;
		}	
	}

	public string GetExpectedFinishAsString()
	{
		return Utils.GetExpectedFinishAsString(GetExpectedFinish());
	}

	/// <summary>
	/// Board styles 1 to 5 map to localised names; any other value returns null.
	/// </summary>
	public string GetBoardStyleString()
	{
		switch(BoardStyle)
		{
			case 1:
				return ScriptLocalization.Loyal;
			case 2:
				return ScriptLocalization.Supportive;
			case 3:
				return ScriptLocalization.Expectant;
			case 4:
				return ScriptLocalization.Impatient;
			case 5:
				return ScriptLocalization.Erratic;
			default:
				return null;
		}
	}
	#endregion
    
	#region Message Checks

	/// <summary>
	/// The first block fires on fixed calendar days all year. Past the off-season return, the rest
	/// runs only in season and is mostly throttled by week-based cooldowns. One day can produce
	/// several messages; besides the off-season return, only the training-camp request ends the
	/// method early.
	/// </summary>
	public void CheckDailyMessage()
	{
		DateTime day	= DateManager.GetDate();
		int week		= DateManager.GetWeek();
		
		if(day.Month == 07 && day.Day == 25)
		{
			Staff manager = GetStaffMember(StaffType.Manager);
			PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerRequestsBonus, null, ScriptLocalization.ButtonOkay, 0, ExpectedRank, -1, -1);

			Staff comMan	= GetStaffMember(StaffType.CommercialManager);
			PanelManager.Instance.ShowTickerTapeMessage(comMan, TickerTapeEntry.TickerTapePanelType.Setticketpriceing, ScriptLocalization.ButtonOkay, ScriptLocalization.TicketPrice, 0, -1, -1, -1);
		}
		
		if(day.Month == 08 && day.DayOfWeek == DayOfWeek.Tuesday && day.Day > 23) //last Tuesday of August
		{
			PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardUpgradeAdvice, ScriptLocalization.ButtonOkay, ScriptLocalization.SeeFacilities, 0, -1, -1, -1);
		}
		
		if(day.Month == 06 && day.Day == 14)
		{
			Staff manager = GetStaffMember(StaffType.Manager);
			
			// A StaffID of -1 marks an empty post, so this needs a hired manager.
			if(manager != null && manager.StaffID != -1)
			{
				_staffController.CheckManagerWantsStaff(manager, false);
			}
		}
	    
		if(day.Month == 12 && day.Day == 2)
		{
			// The board is concerned when the club is more than 3 places behind target or within
			// the bottom (relegations + 2) places, which is 16th or lower with 20 teams and 3
			// relegated. It is satisfied when at or behind target but not 1st. Otherwise it is
			// pleased, which covers beating the target and sitting 1st.
			if(GetCurrentRank() > ExpectedRank + 3 || GetCurrentRank() > GetCurrentLeague().GetTeamCount() - (League.GetAutomaticRelegationCount(Country, Tier) + 2))
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardProgressConcernsDec, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);			
			}
			else if (GetCurrentRank() >= ExpectedRank && GetCurrentRank() > 1)
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardProgressSatisfiedDec, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);				
			}
			else
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardProgressPleasedDec, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);							
			}
		}
		
		// Days 8–14 contain exactly one Monday, so this fires once each January.
		if(day.Month == 01 && day.DayOfWeek == DayOfWeek.Monday && day.Day > 07 && day.Day < 15)
		{
			if(GetCurrentRank() > ExpectedRank + 3 || GetCurrentRank() > GetCurrentLeague().GetTeamCount() - (League.GetAutomaticRelegationCount(Country, Tier) + 2))
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardProgressConcernsJan, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);			
			}
			else if (GetCurrentRank() >= ExpectedRank && GetCurrentRank() > 1)
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardProgressSatisfiedJan, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);				
			}
			else
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardProgressPleasedJan, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);							
			}
		}
		
		if(day.Month == 01 && day.DayOfWeek == DayOfWeek.Sunday && day.Day > 07 && day.Day < 15 && GetCurrentRank() > 19)
		{
			Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ManagerAdmitsWeInDogFight, -1, null, 1);
		}
		
		if(day.Month == 02 && day.DayOfWeek == DayOfWeek.Sunday && day.Day <= 07 && GetCurrentRank() > 19)
		{
			Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ManagerAdmitsRelegationFears, -1, null, 1);
		}

		if(day.Month == 07 && day.Day == 31)
		{
			PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.Hints, ScriptLocalization.ButtonOkay, ScriptLocalization.ViewHints, 0, -1, -1, -1);
		}
		
		// Days 1–7 contain exactly one Monday, so squad morale checks run once in July and once in
		// January.
		if(day.DayOfWeek == DayOfWeek.Monday)
		{
			if(day.Month == 07 || day.Month == 01)
			{
				if(day.Day < 8)
				{
					MoraleManager.SeasonPlayerMoraleChecks();
				}
			}
		}

		// Everything below runs only in season. June and July return here, as does any day when
		// the club has no fixtures left and played none in the last 7 days.
		if ((day.Month == 06 || day.Month == 07) || (!FixtureManager.AnyRemainingSeasonFixturesForClub(ClubID) && !FixtureManager.MatchPlayedInLastXDaysForClub(7, ClubID)))
		{
			return;
		}
		
		//over budget
		if((day.Month > 01 && day.Month < 06) || day.Month > 08)
		{
			// In February–May or September–December, being over budget forces one wage budget
			// increase. BudgetChangedPreviously = 1 stops it repeating, and the month is recorded.
			if(DataManager.Instance.CurrentUser.DaysOverBudget > 0 && DataManager.Instance.CurrentUser.BudgetChangedPreviously == 0)
			{
				_financeController.ForceWageBudgetIncreaseWhenOverBudget();
				DataManager.Instance.CurrentUser.BudgetChangedRequested = DateManager.GetDate().Month;
				DataManager.Instance.CurrentUser.BudgetChangedPreviously = 1;
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.OverBudget2, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
			}
		}
	    
		//Academy Manager
		if(DateManager.GetDate().Month == 5 && DateManager.GetDate().Day == DateTime.DaysInMonth(DateManager.GetDate().Year, DateManager.GetDate().Month))
		{
			Staff academyManager = GetStaffMember(StaffType.AcademyManager);
			PanelManager.Instance.ShowTickerTapeMessage(academyManager, TickerTapeEntry.TickerTapePanelType.AcademyManagerRemind, ScriptLocalization.ButtonOkay,  ScriptLocalization.ViewPlayers, 0, -1, -1, -1);
		}

		//need more coins
		if(DataManager.Instance.CurrentUser.GetCoinBalance() < 1000)
		{
			// Cooldown pattern used throughout: a stored week of 0 means never shown; otherwise at
			// least N weeks (here 9) must pass since the stored week.
			if(DataManager.Instance.CurrentUser.LowCoinsMessageShown == 0 || DataManager.Instance.CurrentUser.LowCoinsMessageShown + 9 <= week)
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardBuyCoins, ScriptLocalization.ButtonOkay, ScriptLocalization.View_Coin_Deals, 0, -1, -1, -1);

				DataManager.Instance.CurrentUser.LowCoinsMessageShown = week;
			}
		}
		
		//late payments
		if(day.DayOfWeek == DayOfWeek.Tuesday && DataManager.Instance.CurrentUser.DaysOverBudget > 0)
		{
			if(DataManager.Instance.CurrentUser.OverBudgetMessageShown == 0 || DataManager.Instance.CurrentUser.OverBudgetMessageShown + 4 <= week)
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.OverBudget1, ScriptLocalization.ButtonOkay, ScriptLocalization.Finances, 0, -1, -1, -1);
				DataManager.Instance.CurrentUser.OverBudgetMessageShown = week;
			}
		}
		
		//coaching badge upgrade
		if(DataManager.Instance.CurrentUser.managerialRating < DataManager.Instance.CurrentUser.reputation)
		{
			if(DataManager.Instance.CurrentUser.UpgradeCoachingBadgeMsgShown == 0 || DataManager.Instance.CurrentUser.UpgradeCoachingBadgeMsgShown + 6 <= week)
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.UpgradeCoachingBadge, ScriptLocalization.BtnNo, ScriptLocalization.ShowBadges, 0, -1, -1, -1);
				DataManager.Instance.CurrentUser.UpgradeCoachingBadgeMsgShown = week;
			}
		}
		
		//inadequate budget
		if(day.DayOfWeek == DayOfWeek.Tuesday)
		{
			// Days 8–14 of August and 22–28 of January each contain exactly one Tuesday.
			if((day.Month == 08 && day.Day > 07 && day.Day < 15) || (day.Month == 01 && day.Day > 21 && day.Day < 29))
			{
				int targetBalanceAtStartOfSeason = 0;
				
				if(Tier == 1)
				{
					// The target balance is 10× fanbase in tier 1 and 5× elsewhere, so 400,000
					// fans in tier 2 means 2,000,000.
					targetBalanceAtStartOfSeason = Fanbase * 10;
				}
				else
				{
					targetBalanceAtStartOfSeason = Fanbase * 5;
				}
				
				if(_financeController.Balance < targetBalanceAtStartOfSeason)
				{
					// Requests investment if any of three conditions holds. The first is a
					// negative wage budget that has already been raised or cannot accept an
					// increase. The second is a negative transfer budget with wage headroom under
					// twice the average player wage bill. The third is financial health above 3.
					if((_financeController.GetRemainingWageBudget(true) < 0 && (DataManager.Instance.CurrentUser.BudgetChangedRequested > 0 || !_financeController.CanAcceptWageBudgetIncrease())) ||
                        (_financeController.GetRemainingTransferBudget(true) < 0 && _financeController.GetRemainingWageBudget(true) < (_financeController.GetAveragePlayerWageBill() * 2)) ||
                        _financeController.GetCurrentFinancialHealth() > 3)
                    {
						PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardInvestmentReq, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
                    }
				}
			}
		}
	    
		//facilities upgrade for attractiveness
		if(day.Month == 09 && day.DayOfWeek == DayOfWeek.Tuesday && day.Day > 11 && day.Day < 19 && CanAffordUpgrade())
		{
			PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.Boardurgesimprovements, ScriptLocalization.ButtonOkay, ScriptLocalization.SeeFacilities, 0, _financeController.GetRemainingTransferBudget(true), -1, -1);
		}
		
		//price too low
		if(day.Month == 10 && day.DayOfWeek == DayOfWeek.Tuesday && day.Day > 24)
		{
			// On the one Tuesday in days 25–31 of October, the commercial manager may suggest a
			// price. That happens when demand is under 70% of full capacity and the gate price is
			// above 80. The suggestion is the demand-maximising price, shown only if it differs
			// from the current one.
			float desire = (float)GetTicketDemand() / (float)GetCapacity(false);

			if(desire < 0.7f)
			{
			    if (DataManager.Instance.CurrentUser.GatePrice > 80)
			    {
			        Staff comManager = GetStaffMember(StaffType.CommercialManager);

			        if (comManager != null)
			        {
			            User.GatePriceEnum optimalPrice = GetOptimalTicketPrice();

			            if((int)optimalPrice != DataManager.Instance.CurrentUser.GatePrice)
                            PanelManager.Instance.ShowTickerTapeMessage(comManager, TickerTapeEntry.TickerTapePanelType.LowerPricesRequest, ScriptLocalization.NotNow, ScriptLocalization.BtnYes, 0, (int)optimalPrice, -1, -1);
			        }
			    }
			}
		}
		
		int currentDate = DateManager.GetDate().Month;

		//training camp
		if ((currentDate == 8 && DateManager.GetDate().Day >= 15) || (currentDate > 8 || currentDate < 6))
		{
			if (DataManager.Instance.CurrentUser.TrainingCampMessageShown == 0 ||
			    DataManager.Instance.CurrentUser.TrainingCampMessageShown + 3 <= week)
			{
				Fixture nextMatch = FixtureManager.GetNextFixtureForClub(this);

				if (nextMatch != null && (nextMatch._matchDate - day).Days == 2)
				{
					List<Player> players = _squadController.GetFirstStringPlayers();
					Staff manager = GetStaffMember(StaffType.Manager);

					float avFitness = 0;
					int numFit = 0;

					for (int i = 0; i < players.Count; i++)
					{
						if (players[i].IsInjured() == false)
						{
							avFitness += players[i].Fitness;
							numFit++;
						}
					}

					// Average fitness of non-injured first-string players. If all are injured this
					// is 0 / 0, which is NaN as a float and fails the < 65 test, so no request is
					// made.
					avFitness /= numFit;

					if (avFitness < 65f)
					{
						PanelManager.Instance.ShowTickerTapeMessage(
							manager, TickerTapeEntry.TickerTapePanelType.ManagerRequestFitnessCamp,
							ScriptLocalization.BtnNo,
							ScriptLocalization.BtnYes, 0,
							StoreManager.GetBasePrice(StoreManager.PurchaseID.FitnessCamp),
							-1, -1);
						DataManager.Instance.CurrentUser.TrainingCampMessageShown = week;
						//exit the function so we can't have two messages the same day
						return;
					}
				}
			}
		}
	}

	//checks once every 2 weeks
	public void CheckForBiWeeklyFeedbackMessages(bool inTransferWindow)
	{
		// Runs in odd weeks only and never in June. Each branch is a candidate message in priority
		// order. Every branch except the play-more message returns as soon as it shows something,
		// so a later check runs only when all earlier ones stayed silent.
		int week		= DateManager.GetWeek();
		DateTime date	= DateManager.GetDate();
		
		if(week % 2 == 0 || date.Month == 6) //we've disabled this for off season for f2p
		{
			return;
		}
		
		int rnd;
		
		Staff manager				= GetStaffMember(StaffType.Manager);
		Staff assistant				= GetStaffMember(StaffType.AssistantManager);
		Staff coach					= GetStaffMember(StaffType.Coach);
		List<Player> allPlayers		= _squadController.GetPlayers();
		List<Player> players		= _squadController.GetFirstStringPlayers();
		
		//pre season message
		if(date.Month == 7 && date.Day < 15)
		{
			// From 1 to 14 July, a random first-string player reacts when the manager's rating is
			// more than 4 above or more than 4 below the squad rating.
			if(manager.Rating > GetClubRating() + 4 && players.Count > 0)
			{
				int rand = Random.Range(0, players.Count);
				PanelManager.Instance.ShowTickerTapeMessage(players[rand], TickerTapeEntry.TickerTapePanelType.ImpressedWithManager, null, ScriptLocalization.ButtonOkay, 0, manager.StaffID, -1, -1);
				return;
			}
			else if(manager.Rating < GetClubRating() - 4 && players.Count > 0)
			{
				int rand = Random.Range(0, players.Count);
				PanelManager.Instance.ShowTickerTapeMessage(players[rand], TickerTapeEntry.TickerTapePanelType.ManagementChangesNeeded, ScriptLocalization.ButtonOkay,  ScriptLocalization.Staff, 0, manager.StaffID, -1, -1);
				return;
			}
		}
		
		if(date.Month > 6 || date.Month < 5)
		{
			// Scout report outside May and June, at most every 13 weeks.
			if(DataManager.Instance.CurrentUser.ScoutReportMessageShown == 0 || DataManager.Instance.CurrentUser.ScoutReportMessageShown + 13 <= week)
			{
				PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ScoutPotentialReport, ScriptLocalization.ButtonOkay, ScriptLocalization.Squad, 0, -1, -1, -1);
				DataManager.Instance.CurrentUser.ScoutReportMessageShown = week;
				return;
			}
		}

		//is the off season
		if(date.Month == 06 || (date.Month == 07 && date.Day < 8) || (!FixtureManager.AnyRemainingSeasonFixturesForClub(ClubID) && !FixtureManager.MatchPlayedInLastXDaysForClub(7, ClubID)))
		{
			return;
		}
		
		//played a lot of games
		if(date.Month == 11 && date.Day > 15 || (date.Month > 11 && date.Month < 6))
		{
			if(DataManager.Instance.CurrentUser.NeedToPlayMoreMessageShown == 0 || DataManager.Instance.CurrentUser.NeedToPlayMoreMessageShown + 3 <= week)
			{
				// Two-pass uniform pick, also used by later checks. It counts eligible players,
				// draws an index below that count, then walks the list again and takes the
				// eligible player whose ordinal matches. Here eligible means first-string or
				// reserve, fit, and playing in under half the matches they were available for.
				int numReserves = 0;
				
				for(int c=0; c < allPlayers.Count; c++)
				{
					if(allPlayers[c]._squadStatus == SquadStatus.FirstString || allPlayers[c]._squadStatus == SquadStatus.Reserves)
					{
						if(allPlayers[c].IsInjured() == false)
						{
							// Float division: zero available matches gives NaN or infinity,
							// neither of which is below 0.5, so such players are never counted.
							float playerPercentagePlayed = (float)allPlayers[c].GetSeasonStats()._matchesPlayed / (float)allPlayers[c].GetSeasonStats()._matchesAvailableForSelection;
							
							if(playerPercentagePlayed < 0.5f)
							{
								numReserves++;
							}
						}
					}
				}
				
				if(numReserves > 0)
				{
					int random = UnityEngine.Random.Range(0, numReserves);
					numReserves = 0;
					
					for(int c=0; c < allPlayers.Count; c++)
					{
						if(allPlayers[c]._squadStatus == SquadStatus.FirstString || allPlayers[c]._squadStatus == SquadStatus.Reserves)
						{
							if(allPlayers[c].IsInjured() == false)
							{
								float playerPercentagePlayed = (float)allPlayers[c].GetSeasonStats()._matchesPlayed / (float)allPlayers[c].GetSeasonStats()._matchesAvailableForSelection;
								
								if(playerPercentagePlayed < 0.5f)
								{
									if(random == numReserves)
									{
										PanelManager.Instance.ShowTickerTapeMessage(allPlayers[c], TickerTapeEntry.TickerTapePanelType.PlayerINeedToPlayMore, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
										DataManager.Instance.CurrentUser.NeedToPlayMoreMessageShown = week;
										// This is a break, not a return, so later checks in this
										// method can still post a second message.
										break;
									}
									else
									{
										numReserves++;
									}
								}
							}
						}
					}
				}
			}
		}

		if(!inTransferWindow)
		{
			rnd = UnityEngine.Random.Range(0, 100);
			
			// Academy complaint: needs no academy construction job, a youth level below the
			// stadium tier, the 13-week cooldown and a 50% roll (rnd 50–99).
			if(!ConstructionController.JobExists(ClubID, ConstructionType.academy) && YouthLevel < GetStadiumTier())
			{
				if(DataManager.Instance.CurrentUser.FacilitiesMessageShown == 0 || DataManager.Instance.CurrentUser.FacilitiesMessageShown + 13 <= week)
				{
					if(rnd >= 50)
					{
						Staff academyManager = GetStaffMember(StaffType.AcademyManager);
						PanelManager.Instance.ShowTickerTapeMessage(academyManager, TickerTapeEntry.TickerTapePanelType.AcademyFacilitiesPoor, ScriptLocalization.ButtonOkay,  ScriptLocalization.Academy_Facilities, 0, -1, -1, -1);
						DataManager.Instance.CurrentUser.FacilitiesMessageShown = week;
						return;
					}
				}
			}
		}

		//play style disparity
		rnd = UnityEngine.Random.Range(0, 100);
		
		// The style-disparity check needs more than 15 games this season, the 13-week cooldown and
		// a 50% roll.
		if(_seasonStats.played > 15)
		{
			if(DataManager.Instance.CurrentUser.PlayerStyleMessageShown == 0 || DataManager.Instance.CurrentUser.PlayerStyleMessageShown + 13 <= week)
			{
				if(rnd >= 50)
				{
					int playersWithPlayStyle = 0;
					
					for(int c=0; c < 4; c++)
					{
						if(manager.PreferredPlaystyle != c)
						{
							for(int i=0; i < allPlayers.Count; i++)
							{
								if(allPlayers[i].PreferredPlaystyle == c)
								{
									playersWithPlayStyle++;
								}
							}
						}
						
						if(playersWithPlayStyle >= allPlayers.Count / 2)
						{
							PanelManager.Instance.ShowTickerTapeMessage(assistant, TickerTapeEntry.TickerTapePanelType.PlayersWantStyleChange, null, ScriptLocalization.ButtonOkay, 0, c, -1, -1);
							DataManager.Instance.CurrentUser.PlayerStyleMessageShown = week;
							return;
						}
					}
				}
			}
		}

		if(!inTransferWindow && GetCurrentRank() > 4)
		{
			rnd = UnityEngine.Random.Range(0,100);
			
			// && binds tighter than ||, so the 50% roll applies only after this message has been
			// shown once; the first showing needs no roll.
			if(DataManager.Instance.CurrentUser.CoachDoesntSuitManagerMessageShown == 0 || DataManager.Instance.CurrentUser.CoachDoesntSuitManagerMessageShown + 9 <= week && rnd >= 50)
			{
				if(manager.PreferredPlaystyle != coach.PreferredPlaystyle)
				{
					PanelManager.Instance.ShowTickerTapeMessage(assistant, TickerTapeEntry.TickerTapePanelType.CoachDoesntSuitManager, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
					DataManager.Instance.CurrentUser.CoachDoesntSuitManagerMessageShown = week;
					return;
				}
			}
		}

		if(DataManager.Instance.CurrentUser.PlayerLikesManagerMessageShown == 0 || DataManager.Instance.CurrentUser.PlayerLikesManagerMessageShown + 7 <= week)
		{
			// The manager's personality is compared through its localised display string.
			if(GetCurrentRank() > 4 && manager.Rating <= GetClubRating() - 2 && Utils.GetPersonalityString(manager.Personality).Equals(ScriptLocalization.Controlling))
			{
				if(players.Count > 0)
				{
					int rand = Random.Range(0, players.Count);
					PanelManager.Instance.ShowTickerTapeMessage(assistant, TickerTapeEntry.TickerTapePanelType.PlayerDislikesManager, ScriptLocalization.ButtonOkay, ScriptLocalization.ManagerProfile, 0, players[rand].PlayerID, -1, -1);
					DataManager.Instance.CurrentUser.PlayerLikesManagerMessageShown = week;
					return;
				}
			}
			else if(manager.Rating > GetClubRating())
			{
				PlayStyle squadsPreferredPlayStyle = _squadController.GetSquadsPrefferedPlayStyle();
				
				if((int)squadsPreferredPlayStyle == manager.PreferredPlaystyle)
				{
					PanelManager.Instance.ShowTickerTapeMessage(assistant, TickerTapeEntry.TickerTapePanelType.PlayerLikesManager, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
					DataManager.Instance.CurrentUser.PlayerLikesManagerMessageShown = week;
					return;
				}
			}
		}

        // && binds tighter than ||, so the rank > 4 condition applies only to the first showing;
        // later showings need only the 7-week cooldown.
        if (GetCurrentRank() > 4 && DataManager.Instance.CurrentUser.PlayerDoesntLikeCoachMessageShown == 0 ||
            DataManager.Instance.CurrentUser.PlayerDoesntLikeCoachMessageShown + 7 <= week)
        {
            int numPlayers = 0;

            for (int i = 0; i < allPlayers.Count; i++)
            {
                if (allPlayers[i].PreferredPlaystyle != coach.PreferredPlaystyle)
                {
                    numPlayers++;
                }
            }

            if (numPlayers > 0)
            {
                int random = UnityEngine.Random.Range(0, numPlayers);
                numPlayers = 0;

                for (int i = 0; i < allPlayers.Count; i++)
                {
                    if (allPlayers[i].PreferredPlaystyle != coach.PreferredPlaystyle)
                    {
                        if (numPlayers == random)
                        {
                            PanelManager.Instance.ShowTickerTapeMessage(assistant, TickerTapeEntry.TickerTapePanelType.PlayerDislikesCoach, ScriptLocalization.ButtonOkay, ScriptLocalization.CoachesProfile, 0, allPlayers[i].PlayerID, coach.StaffID, -1);
                            DataManager.Instance.CurrentUser.PlayerDoesntLikeCoachMessageShown = week;
                            return;
                        }

                        numPlayers++;
                    }
                }
            }
        }

		if(DataManager.Instance.CurrentUser.PlayerLikesCoachMessageShown == 0 || DataManager.Instance.CurrentUser.PlayerLikesCoachMessageShown + 7 <= week)
		{
			if(coach.Rating >= GetClubRating())
			{
				int numPlayers = 0;

				for(int i = 0;i < allPlayers.Count;i++)
				{
					if(allPlayers[i].PreferredPlaystyle == coach.PreferredPlaystyle)
					{
						numPlayers++;
					}
				}

				if(numPlayers > 0)
				{
					int random = Random.Range(0, numPlayers);
					numPlayers = 0;

					for(int i = 0;i < allPlayers.Count;i++)
					{
						if(allPlayers[i].PreferredPlaystyle == coach.PreferredPlaystyle)
						{
							if(numPlayers == random)
							{
								PanelManager.Instance.ShowTickerTapeMessage(allPlayers[i], TickerTapeEntry.TickerTapePanelType.PlayerLikesCoach, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
								DataManager.Instance.CurrentUser.PlayerLikesCoachMessageShown = week;
								return;
							}

							numPlayers++;
						}
					}
				}
			}
		}
		
		// Training-ground complaint: needs no transfer window, no training-ground job, a training
		// level below the stadium tier, a 4-week cooldown, a 50% roll and at least one
		// first-string player.
		if(!inTransferWindow && !ConstructionController.JobExists(ClubID, ConstructionType.trainingGround))
		{
			rnd = UnityEngine.Random.Range(0, 100);
			
			if(TrainingLevel < GetStadiumTier())
			{
				if(DataManager.Instance.CurrentUser.PlayerDoesntLikeTrainingGroundMessageShown == 0 || DataManager.Instance.CurrentUser.PlayerDoesntLikeTrainingGroundMessageShown + 4 <= week)
				{
					if(rnd >= 50 && players.Count > 0)
					{
						int rand = Random.Range(0, players.Count);
						PanelManager.Instance.ShowTickerTapeMessage(players[rand], TickerTapeEntry.TickerTapePanelType.PlayerDoesntLikeTrainingGround, ScriptLocalization.ButtonOkay, ScriptLocalization.Training_Ground, 0, -1, -1, -1);
						DataManager.Instance.CurrentUser.PlayerDoesntLikeTrainingGroundMessageShown = week;
						return;
					}
				}
			}
		}
		
		if(!inTransferWindow)
		{
			if(DataManager.Instance.CurrentUser.PlayerLikesManagerStyleMessageShown == 0 || DataManager.Instance.CurrentUser.PlayerLikesManagerStyleMessageShown + 9 <= week)
			{
				if(players.Count > 0)
				{
					int numPlayers				= 0;
					int numFirstStringPlayers	= 0;
					
					for(int i=0; i < allPlayers.Count; i++)
					{
						if(allPlayers[i].PreferredPlaystyle == manager.PreferredPlaystyle)
						{
							numPlayers++;
							
							if(players.Contains(allPlayers[i]))
							{
								numFirstStringPlayers++;
							}
						}
					}
					
					// Needs over 40% of the whole squad to share the manager's style, with at
					// least one of them in the first string. The pick is then uniform among those
					// first-string players.
					float percentageOfClub = (float)numPlayers / (float)allPlayers.Count;
					
					if(percentageOfClub > 0.4f && numFirstStringPlayers > 0)
					{
						int random = UnityEngine.Random.Range(0, numFirstStringPlayers);
						numPlayers = 0;
						
						for(int i=0; i < players.Count; i++)
						{
							if(players[i].PreferredPlaystyle == manager.PreferredPlaystyle)
							{
								if(numPlayers == random)
								{
									PanelManager.Instance.ShowTickerTapeMessage(players[i], TickerTapeEntry.TickerTapePanelType.PlayerLikesManagerStyle, null, ScriptLocalization.ButtonOkay, 0, manager.StaffID, -1, -1);
									DataManager.Instance.CurrentUser.PlayerLikesManagerStyleMessageShown = week;
									return;
								}
								else
								{
									numPlayers++;
								}
							}
						}
					}
				}
			}
		}

		if (!ConstructionController.AnyJobExists(ClubID) &&
		    (date.Month > 7 || date.Month < 5))
		{
			if (DataManager.Instance.CurrentUser.ManagerFacilitiesMessageShown == 0 ||
			    DataManager.Instance.CurrentUser.ManagerFacilitiesMessageShown + 13 <= week)
			{
				// Asks for upgrades when GetFacilitiesReputation is below 3.0. Only from August to
				// April, with no construction job of any kind and a 13-week cooldown.
				if (GetFacilitiesReputation() < 3.0f)
				{
					PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerUpgradeRequest, ScriptLocalization.ButtonOkay,  ScriptLocalization.Training_Ground, 0, -1, -1, -1);
					DataManager.Instance.CurrentUser.ManagerFacilitiesMessageShown = week;
					return;
				}
			}
		}
		
		// Fan boost offer when demand is under 70% of full capacity, in January–May and
		// October–December, at most every 13 weeks.
		if(date.Month <= 5 || date.Month > 9)
		{
			if(DataManager.Instance.CurrentUser.FanbaseBoostRequestShown == 0 || DataManager.Instance.CurrentUser.FanbaseBoostRequestShown + 13 <= week)
			{
				Staff comMan = GetStaffMember(StaffType.CommercialManager);
				
				if(comMan != null)
				{
					float desire = (float)GetTicketDemand() / (float)GetCapacity(false);
					
					if(desire < 0.7f)
					{
						PanelManager.Instance.ShowTickerTapeMessage(comMan, TickerTapeEntry.TickerTapePanelType.FanBoostRequest, ScriptLocalization.NotNow, ScriptLocalization.BtnYes, 0, StoreManager.GetBasePrice(StoreManager.PurchaseID.FanbaseIncrease), -1, -1);
                        DataManager.Instance.CurrentUser.FanbaseBoostRequestShown = week;
						return;
					}
				}
			}
		}

		if(!ConstructionController.JobExists(ClubID, ConstructionType.facilities) && FacilitiesLevel < GetStadiumTier())
		{
			if(date.Month > 8 || date.Month < 5)
			{
				if(DataManager.Instance.CurrentUser.UpgradeStadiumFacilitiesRequestShown == 0 || DataManager.Instance.CurrentUser.UpgradeStadiumFacilitiesRequestShown + 13 <= week)
				{
					Staff comMan = GetStaffMember(StaffType.CommercialManager);
				
					if(comMan != null)
					{
						PanelManager.Instance.ShowTickerTapeMessage(comMan, TickerTapeEntry.TickerTapePanelType.UpgradeFacReq, ScriptLocalization.NotNow, ScriptLocalization.ViewFacilities, 0, -1, -1, -1);
						DataManager.Instance.CurrentUser.UpgradeStadiumFacilitiesRequestShown = week;
						return;
					}
				}
			}
		}
		
		
		
		//manager bemons facility levels
		rnd = UnityEngine.Random.Range(0, 100);
		
		// Occasional manager complaints, each needing a 10% roll. The training-ground one runs
		// when the week is divisible by 3, the academy one when week + 1 is.
		if(!ConstructionController.JobExists(ClubID, ConstructionType.trainingGround) && TrainingLevel < GetStadiumTier() && week % 3 == 0 && rnd < 10)
		{
			PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerTrainingGroundPoor, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
			return;
		}
		
		rnd = UnityEngine.Random.Range(0, 100);
		
		if(!ConstructionController.JobExists(ClubID, ConstructionType.academy) && YouthLevel < GetStadiumTier() && (week + 1) % 3 == 0 && rnd < 10)
		{
			PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerYouthFacToPoor, ScriptLocalization.ButtonOkay,  ScriptLocalization.Training_Ground, 0, -1, -1, -1);
			return;
		}
		
		//manager complains that his squad rating is too low
		if(manager.Rating > GetClubRating() + 3)
		{
			// No cooldown: this fires on every run that reaches it while the manager's rating
			// exceeds the squad's by more than 3.
			PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerSquadBelow, ScriptLocalization.ButtonOkay,  ScriptLocalization.Squad, 0, -1, -1, -1);
			return;
		}
		
		//players high rated are bored
		if(DataManager.Instance.CurrentUser.PlayerSquadNotGoodEnoughMessageShown == 0 || DataManager.Instance.CurrentUser.PlayerSquadNotGoodEnoughMessageShown + 9 <= week)
		{
			int numPlayers = 0;
			
			for(int i=0; i < allPlayers.Count; i++)
			{
				if(allPlayers[i].GetActiveRating() > GetClubRating() + 5)
				{
					numPlayers++;
				}
			}
			
			if(numPlayers > 0)
			{
				int random = UnityEngine.Random.Range(0, numPlayers);
				numPlayers = 0;
				
				for(int i=0; i < allPlayers.Count; i++)
				{
					if(allPlayers[i].GetActiveRating() > GetClubRating() + 5)
					{
						if(numPlayers == random)
						{
							PanelManager.Instance.ShowTickerTapeMessage(allPlayers[i], TickerTapeEntry.TickerTapePanelType.PlayerSquadNotStrongEnough, ScriptLocalization.ButtonOkay,  ScriptLocalization.Squad, 0, -1, -1, -1);
							DataManager.Instance.CurrentUser.PlayerSquadNotGoodEnoughMessageShown = week;
							return;
						}
						else
						{
							numPlayers++;
						}
					}
				}
			}
		}

		// In September, December and March, staff types 0 to 6 are scanned, skipping the manager.
		// Eligible staff are rated more than 5 below the manager and have remaining contract days
		// at least equal to their deadline day count. One of them, chosen uniformly, asks for paid
		// training.
		if(date.Month == 9 || date.Month == 12 || date.Month == 3)
		{
			int numStaffNotHappy = 0;
			
			for(int s=0; s < 7; s++)
			{
				if(s == (int)StaffType.Manager)
				{
					continue;
				}
				
				Staff staff = GetStaffMember((StaffType)s);
				
				if(staff.Rating < manager.Rating - 5 && staff.GetRemainingContractDays() >= staff.GetDaysToContractDeadline())
				{
					numStaffNotHappy++;
				}
			}
			
			if(numStaffNotHappy > 0)
			{
				int random = UnityEngine.Random.Range(0, numStaffNotHappy);
				numStaffNotHappy = 0;
				
				for(int s=0; s < 7; s++)
				{
					if(s == (int)StaffType.Manager)
					{
						continue;
					}
					
					Staff staff = GetStaffMember((StaffType)s);
					
					if(staff.Rating < manager.Rating - 5 && staff.GetRemainingContractDays() >= staff.GetDaysToContractDeadline())
					{
						if(numStaffNotHappy == random)
						{
							PanelManager.Instance.ShowTickerTapeMessage(staff, TickerTapeEntry.TickerTapePanelType.StaffWantsTraining, ScriptLocalization.BtnNo, ScriptLocalization.BtnYes, 0, StoreManager.GetBasePrice(StoreManager.PurchaseID.TrainStaff), -1, -1);
							return;
						}
						
						numStaffNotHappy++;
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns 0 when the season stats object is absent.
	/// </summary>
	public int GetGamesPlayed()
	{
		if(_seasonStats != null)
		{
			return _seasonStats.played;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Competition-specific reactions to a finished match. ourRank and opponentRank arrive
	/// lower-is-better, so ourRank &lt; opponentRank - 10 means this club was far stronger. The
	/// branches cover the continental competition, national cups, five-character playoff IDs and,
	/// by default, the league.
	/// </summary>
	public void CheckForCompetitionMessages(int result, Fixture fixture, int ourRank, int opponentRank)
	{
		if(fixture.CompetitionID == "UEFA_1")
		{
			// After round 6, each of the 8 groups is sorted by points, then goal difference, then
			// goals scored. Only the group containing this club posts a message: places one and
			// two qualify, third has its own message, and the rest fail.
			if(fixture.Round == 6)	//league phase complete
			{
				List<CompetitionManager.CupEntry> table = new List<CompetitionManager.CupEntry>();
				
				for(int i=0; i < 8; i++)
				{
				    table = CompetitionManager.GetChampionsLeagueGroup(i + 1).OrderByDescending(c => c._info.points).ThenByDescending(c => c._info.goalDiff).ThenByDescending(c => c._info.goalsFor).ToList();
						
					for(int j=0; j < table.Count; j++)
					{
						if(table[j]._club == this)
						{
							if(j == 0 || j == 1)
							{
								PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.ChampLeagueKnockOutQual, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
							}
							else if(j == 2)
							{
								PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.ChampLeagueKnockoutFailUEFAQual, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
							}
							else
							{
								PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.ChampLeagueKnockoutFail, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
							}
						}
					}
				}
			}
			else if(result == -1)
			{
				// A round with 2 matches counts as a semi-final and a round with 1 as the final.
				if(CompetitionManager.GetMatchCount(fixture.CompetitionID, fixture.Round) == 2)
				{
					Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamLosesInSemiFinalOfAnyCup, -1, fixture.CompetitionID, 1);
				}
				else if(ourRank < opponentRank - 10)
				{
					Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamLosesCupGameToLowRankedTeam, -1, fixture.CompetitionID, 1);
				}
			}
			else if(result == 1 && CompetitionManager.GetMatchCount(fixture.CompetitionID, fixture.Round) == 1)
			{
				Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamWinsCups, -1, fixture.CompetitionID, 1);
			}
		}
		else if(fixture.CompetitionID == "E_C1"
			 || fixture.CompetitionID == "E_C2"
			 || fixture.CompetitionID == "E_C3"
			 || fixture.CompetitionID == "E_C4"
			 || fixture.CompetitionID == "F_C1"
			 || fixture.CompetitionID == "G_C1"
			 || fixture.CompetitionID == "I_C1"
			 || fixture.CompetitionID == "S_C1")	//national cup competition
		{
			if(result == -1)
			{
				// The board reacts to losing against a side more than 7 places weaker, or beating
				// one more than 7 places stronger.
				if(ourRank < opponentRank - 7)
				{
					PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardDisapointedCupExit, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
				}
				
				if(CompetitionManager.GetMatchCount(fixture.CompetitionID, fixture.Round) == 2)
				{
					Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamLosesInSemiFinalOfAnyCup, -1, fixture.CompetitionID, 1);
				}
				else if(ourRank < opponentRank - 10)
				{
					Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamLosesCupGameToLowRankedTeam, -1, fixture.CompetitionID, 1);
				}
			}
			else if(result == 1)
			{
				if(ourRank > opponentRank + 7)
				{
					PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardDelightedCupWin, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
				}
				
				if(CompetitionManager.GetMatchCount(fixture.CompetitionID, fixture.Round) == 1)
				{
					Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamWinsCups, -1, fixture.CompetitionID, 1);
				}
			}
		}
		else if(fixture.CompetitionID.Length == 5) //playoff/promotion
		{
			// German playoff over two legs. The first-leg home team's aggregate is its leg-1 home
			// goals plus its leg-2 away goals. The winner counts as promoted only if it came from
			// the lower tier. A level aggregate falls to the else branch and is judged as an
			// away-team win.
			if (this.Country == Country.Germany)
			{
				List<Fixture> fixtures = FixtureManager.GetAllFixturesForCompetition(fixture.CompetitionID);
				
				if(fixtures.Count == 2 && fixtures[0]._played && fixtures[1]._played)
				{
					Club promoted	= null;
					Club relegated	= null;
					
					int aggregateHome = fixtures[0]._homeScore + fixtures[1]._awayScore;
					int aggregateAway = fixtures[0]._awayScore + fixtures[1]._homeScore;
					
					if(aggregateHome > aggregateAway)
					{
						if(fixtures[0]._homeTeam.Tier > fixtures[0]._awayTeam.Tier)
						{
							promoted	= fixtures[0]._homeTeam;
							relegated	= fixtures[0]._awayTeam;
						}
					}
					else
					{
						if(fixtures[0]._awayTeam.Tier > fixtures[0]._homeTeam.Tier)
						{
							promoted	= fixtures[0]._awayTeam;
							relegated	= fixtures[0]._homeTeam;
						}
					}
					
					if(promoted == this)
					{
						Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamPromoted, -1, fixture.CompetitionID, 1);
					}
				}
			}
			else if (this.Country != Country.France)
            {
				// In other countries, France excepted, the winner of playoff round 2 posts the
				// promotion headline.
				if(fixture.Round == 2 && fixture.GetWinner() == this)	//final winner
				{
					Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamPromoted, -1, fixture.CompetitionID, 1);
				}
			}
		}
		else
		{
			// A double round robin has (teams - 1) * 2 games, 38 for 20 teams, and this test
			// matches only after AddResult has counted the match. With promotion places, finishing
			// within them posts promotion. In a tier with none, finishing 1st posts the title.
			int numLeagueFixtures		= (_currentLeague.GetTeamCount() - 1) * 2;
			
			if(_leagueInfo.played == numLeagueFixtures)
			{
				int numPromotions		= League.GetAutomaticPromotionCount(Country, Tier);
				
				if(numPromotions > 0)
				{
					if(GetCurrentRank() <= numPromotions)
					{
						Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamPromoted, -1, fixture.CompetitionID, 1);
					}
				}
				else
				{
					if(GetCurrentRank() == 1)
					{
						Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TeamwinsLeague, -1, fixture.CompetitionID, 1);
					}
				}
			}
		}
	}

	/// <summary>
	/// Post-match messages about today's fixture; returns at once if this club did not play in it.
	/// </summary>
	public void CheckForPostMatchMessages(int result)
	{
		Fixture fixture				= GameManager.Instance.GetTodaysFixture();
		MatchStats homeTeamStats	= fixture.GetTeamStats(true);
		MatchStats awayTeamStats	= fixture.GetTeamStats(false);
		
		Club opponent;
		Staff manager		= GetStaffMember(StaffType.Manager);
		Staff physio		= GetStaffMember(StaffType.Physiotherapist);
		
		if(fixture._homeTeam == this)
		{
			opponent = fixture._awayTeam;
		}
		else if(fixture._awayTeam == this)
		{
			opponent = fixture._homeTeam;
		}
		else
		{
			return;
		}

		int ourRank;
		int opponentRank	;

		// Three-character competition IDs use league positions. Others use 100 minus squad rating,
		// which keeps lower numbers stronger: ratings 75 and 60 become 25 and 40.
		if (fixture.CompetitionID.Length == 3)
        {
			ourRank			= GetCurrentRank();
			opponentRank	= opponent.GetCurrentRank();
		}
		else
        {
			ourRank			= 100 - GetClubRating();
			opponentRank	= 100 - opponent.GetClubRating();
		}

		CheckForCompetitionMessages(result, fixture, ourRank, opponentRank);
		
		List<Player> players	= _squadController.GetLastStartingEleven();
		List<Player> subs		= _squadController.GetLastStartingSubs();

		// Each injured starter out for more than 1 day gets a physio message. First-string players
		// out for over 30 days also get a paid rehab offer.
		for(int i=0; i < players.Count; i++)
		{
			if(players[i].IsInjured() && players[i].GetEstimatedDaysLeftUntilRecovery() > 1)
			{
				PanelManager.Instance.ShowTickerTapeMessage(physio, TickerTapeEntry.TickerTapePanelType.PlayerInjured1, null, ScriptLocalization.ButtonOkay, 1, players[i].PlayerID, -1, -1);
				
				if(players[i]._squadStatus == SquadStatus.FirstString && players[i].GetEstimatedDaysLeftUntilRecovery() > 30)
				{
					PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerRequestPlayerRehab, ScriptLocalization.BtnNo, ScriptLocalization.BtnYes, 3, players[i].PlayerID, StoreManager.GetPlayerRehabPrice(players[i]), -1);
				}
			}
		}

		List<Player> allPlayers = _squadController.GetPlayers();

		int numInjuries = 0;

		for(int c=0; c < allPlayers.Count; c++)
		{
			if(allPlayers[c].IsInjured())
			{
				numInjuries++;
			}
		}

		// More than 4 injured players across the whole squad post a headline, at most every 4
		// weeks.
		if(numInjuries > 4)
		{
			if(DataManager.Instance.CurrentUser.ManagerBemoansInjuriesHeadline == 0 || DataManager.Instance.CurrentUser.ManagerBemoansInjuriesHeadline + 4 <= DateManager.GetWeek())
			{
				Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ManagerBemonasInjuries, -1, null, 1);
				DataManager.Instance.CurrentUser.ManagerBemoansInjuriesHeadline = DateManager.GetWeek();
			}
		}
		
		for(int i=0; i < subs.Count; i++)
		{
			if(subs[i].IsInjured() && subs[i].GetEstimatedDaysLeftUntilRecovery() > 1)
			{
				PanelManager.Instance.ShowTickerTapeMessage(physio, TickerTapeEntry.TickerTapePanelType.PlayerInjured1, null, ScriptLocalization.ButtonOkay, 1, subs[i].PlayerID, -1, -1);
				
				if(subs[i]._squadStatus == SquadStatus.FirstString && subs[i].GetEstimatedDaysLeftUntilRecovery() > 30)
				{
					PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerRequestPlayerRehab, ScriptLocalization.BtnNo, ScriptLocalization.BtnYes, 3, subs[i].PlayerID, StoreManager.GetPlayerRehabPrice(subs[i]), -1);
				}
			}
		}

		// Form check every 8th game played, including when none have been played yet. It counts
		// points from up to the last 6 fixtures, 18 at most. Under 6 concerns the board and over
		// 11 pleases it. Under 5 also sets the harsher press question and a fans-unrest headline;
		// 5–9 sets the milder question.
		if(GetGamesPlayed() % 8 == 0)
		{
			List<Fixture> fixtures = FixtureManager.GetLastXFixturesForClub(ClubID, 6);
			int points		= 0;
			
			for(int i=0; i < fixtures.Count; i++)
			{
				if(fixtures[i].GetWinner() == this)
				{
					points	+= 3;
				}
				else if(fixtures[i].GetWinner() == null)
				{
					points	++;
				}
			}
			
			if(points < 6)
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardConcernedWithForm, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
			}
			else if(points > 11)
			{
				PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardPleasedWithForm, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
			}
			
			if(points < 5)
			{
				MatchDayPrePressConference.SetPendingPreMatchQuestion(MatchDayPrePressConference.PreConferenceType.Points2);
			}
			else if(points < 10)
			{
				MatchDayPrePressConference.SetPendingPreMatchQuestion(MatchDayPrePressConference.PreConferenceType.Points1);
			}
			
			if(points < 5)
			{
				Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.FansUnrest, -1, null, 1);
			}
		}
		
		//Match overview analysis
		if(result == 1)
		{
			// A win over a side more than 17 places stronger adds an exceptional-result headline.
			// More than 10 places stronger also brings manager praise and ends the method.
			if(ourRank > opponentRank + 17)
			{
				Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ExceptionalResult, opponent.ClubID, null, 1);
			}
			
			if(ourRank > opponentRank + 10)
			{
				PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerLadsPerformedWell, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
				return;
			}
		}
		else if(result == -1)
		{
			if(ourRank < opponentRank - 17)
			{
				Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.PoorResult1, opponent.ClubID, null, 1);
			}
			
			DateTime day	= DateManager.GetDate();
			int rnd			= UnityEngine.Random.Range(0, 100);
			
			// A 20% chance, only in August or later. One of the four highest-rated starters
			// complains about the lowest-rated one; the list is sorted ascending, so indexes Count
			// - 1 down to Count - 4 are the top four.
			if(rnd < 20 && day.Month > 7)
			{
				int random = UnityEngine.Random.Range(0, 4);
				List<Player> sortedPlayers = players.OrderBy(p => p.GetActiveRating()).ToList();
				
				PanelManager.Instance.ShowTickerTapeMessage(sortedPlayers[sortedPlayers.Count - (random + 1)], TickerTapeEntry.TickerTapePanelType.PlayerMoansAboutPlayer, ScriptLocalization.ButtonOkay, ScriptLocalization.Squad, 0, sortedPlayers[0].PlayerID, -1, -1);
				return;
			}
			else if(manager != null && manager.Morale < 35 && players != null && players.Count > 0)
			{
				int rand = Random.Range(0, players.Count);
				PanelManager.Instance.ShowTickerTapeMessage(players[rand], TickerTapeEntry.TickerTapePanelType.ManagersMoodNotHelping, ScriptLocalization.ButtonOkay, ScriptLocalization.ManagerProfile, 2, -1, -1, -1);
				return;
			}
			else if(ourRank < opponentRank - 7)
			{
				PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerNotHappyWithPerformance, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
				return;
			}
			else if(ourRank < opponentRank - 10)
			{
				PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerNotHappyWithAttitude, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
				return;
			}
		}
		
		// After a draw or defeat against a weaker side, with more than 3 players injured, the
		// manager blames injuries.
		if(result == 0 || result == -1)
		{
			if(ourRank < opponentRank)
			{
				int injuredCount			= 0;
				List<Player> allPlayersEx	= _squadController.GetPlayers();
				
				for(int i=0; i < allPlayersEx.Count; i++)
				{
					if(allPlayersEx[i].IsInjured())
					{
						injuredCount++;
					}
				}
				
				if(injuredCount > 3)
				{
					PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerMoanInjuries, ScriptLocalization.ButtonOkay, ScriptLocalization.InjuredList, 0, -1, -1, -1);
					return;
				}
			}
		}
	}

	/// <summary>
	/// With at least 20 players, each surplus player with under 12 months left is transfer-listed
	/// if needed and offered for termination with a default severance. This continues while the
	/// squad size minus players already flagged is at least 20, so 22 players allow at most three.
	/// </summary>
	public void TransferWindowOpenCheckSquad()
	{
		Staff manager					= GetStaffMember(StaffType.Manager);
		List<Player> players			= _squadController.GetPlayers();
		List<Player> firstString		= _squadController.GetFirstStringPlayers();
		
		int numSurplusReleasable		= 0;

        if (players.Count >= 20)
        {
            for (int i = 0; i < players.Count; i++)
            {
               if(players[i]._squadStatus == SquadStatus.Surplus && players[i].GetRemainingContractMonths() < 12 && players.Count - numSurplusReleasable >= 20)
                {
                    if(!players[i].IsTransferListed())
                    {
                        players[i].TransferListPlayer(players[i].GetMinTransferFee(true));
                    }
                    	
                    PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerPlayerTerminateRequest, ScriptLocalization.Decline, ScriptLocalization.PROCEED, 0, players[i].PlayerID, _squadController.GetDefaultSeverence(players[i]), -1);
                    
                    numSurplusReleasable++;
                }
            }
        }
	}
	#endregion
	
	/// Shows messages introducing the new player to the club
	public void SetupNewClubMessage()
	{
		// Welcome sequence for a new appointment: appointment headline, staff and board
		// introductions, season targets and budgets, and playing philosophy. First-job advice
		// follows when the user has no club records. Last, staff applicants are set up for every
		// vacant post among staff types 0–6. The numeric argument after the button labels is the
		// slot ShowNewSeasonMessages uses for its delay.
		Staff comManager = GetStaffMember(StaffType.CommercialManager);
		Staff manager    = GetStaffMember(StaffType.Manager);
		Staff scout      = GetStaffMember(StaffType.Scout);

		Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.YouAppointed, -1, null, 0);
		
		PanelManager.Instance.ShowTickerTapeMessage(comManager, TickerTapeEntry.TickerTapePanelType.ComManagerIntroduction, ScriptLocalization.ButtonOkay, ScriptLocalization.CommercialProfile, 14, -1, -1, -1);

		if(manager != null && manager.StaffID != -1)
		{
			PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerIntroduction, ScriptLocalization.ButtonOkay, ScriptLocalization.ManagerProfile, 3, -1, -1, -1);
		}
		else
		{
			PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.NoManagerIntroduction, null, ScriptLocalization.ButtonOkay, 3, -1, -1, -1);
		}
		
		if(IsCustomClub())
		{
			PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.CustomClubIntro, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
		}
		else
		{
			PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardWelcome, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);
		}

		ShowNewSeasonMessages(0);
		
		if(IsCustomClub())
		{
			PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophyForCustom, null, ScriptLocalization.ButtonOkay, 1, -1, -1, -1);
		}
		else
		{
			PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophy, null, ScriptLocalization.ButtonOkay, 1, (int)PlayingStyle, -1, -1);
		}
		
		PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardWelcome1, null, ScriptLocalization.ButtonOkay, 0, -1, -1, -1);

		if(DataManager.Instance.CurrentUser._playerClubRecords == null || DataManager.Instance.CurrentUser._playerClubRecords.Count == 0)
		{
			PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.BoardIntroductionadvice, null, ScriptLocalization.ButtonOkay, 4, -1, -1, -1);
		}
		
		for(int i=0; i < 7; i++)
		{
			Staff staff = GetStaffMember((StaffType)i);
			
			if(staff == null || staff.StaffID == -1)
			{
				StaffTransferMarket.SetUpStaffApplicants((StaffType)i);
			}
		}
	}
	
	/// Shows messages displayed when a new season starts
	public void ShowNewSeasonMessages(int delay)
	{
		// Posts the target and budget announcements, both with the given delay.
		PanelManager.Instance.ShowTickerTapeMessage(this,TickerTapeEntry.TickerTapePanelType.BoardTargetSet, null, ScriptLocalization.ButtonOkay, delay, -1, -1, -1);
        PanelManager.Instance.ShowTickerTapeMessage(this,TickerTapeEntry.TickerTapePanelType.BoardBudgetsSet, ScriptLocalization.ButtonOkay, ScriptLocalization.BoardArea, delay, -1, -1, -1);
	}
	
	/// Returns whether the club isthe players custom club
	public bool IsCustomClub()
	{
		// Compares this club's ID with the user's custom club ID.
		return ClubID == DataManager.Instance.CurrentUser.CustomClub;
	}

	/// <summary>
	/// Difficulty is computed around 50 and clamped to 1–100. It adds five per point the squad
	/// rating is below the league average, and two per point the staff rating is. It adds five per
	/// step of (2 - expected-finish value mod 6) and five per point of financial health above 3,
	/// then multiplies everything by 1.25. For example, squad 4 below and staff 2 below, with the
	/// other terms zero, give (20 + 4) * 1.25 = 30, so 80.
	/// </summary>
	public int GetJobDifficulty()
	{
		float difficulty = 0;
        int squadRating = GetCurrentLeague().GetAverageSquadRating();

		difficulty += (squadRating - GetClubRating()) * 5;
		difficulty += (2 - (int)GetExpectedFinish() % 6) * 5;
		difficulty += (squadRating - GetStaffRating()) * 2;
		difficulty += (_financeController.FinancialHealth - 3) * 5;
		
		difficulty *= 1.25f;
		
		Debug.Log(ClubName + " difficulty: " + (50 + difficulty));

		return (int)Mathf.Clamp(difficulty + 50, 1, 100);
	}

	/// <summary>
	/// Season counters; a lowestAttendance of 0 means no home game has been recorded yet.
	/// </summary>
	public class SeasonStats
	{
		public int played;
		public int won;
		public int drawn;
		public int lost;
		public int highestAttendance;
		public int lowestAttendance;
	}
}
