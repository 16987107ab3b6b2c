using System;
using System.Linq;
using I2.Loc;
using Newtonsoft.Json;
using UnityEngine;
using Random = UnityEngine.Random;

[JsonObject(MemberSerialization.OptIn)]
public class FinanceController
{
	public enum InvestmentType { Billionaire, Local, Global, Supporters, Celebrity }	//same order as the StoreManager investment purchases

	public enum FinancialHealthMod { TransferReinvest, TransferBudget, WageBudget }

	//ledger entries, the incomes first, then the costs
	private enum Entry { Gate, Merch, Sponsorship, TV, Commercial, Competition, TransferFees, Other, Dev, Transfer, Agent, Wage, OtherWage, Operating, Stad, CommercialCosts, Training, Academy, Count }

	private Club _club;

	[JsonProperty]
	public int Balance						{ get; private set; }

	[JsonProperty]
	public int TransferBudget				{ get; private set; }

	//1 very good .. 5 very poor, the board's view at the last season's end
	[JsonProperty]
	public int FinancialHealth				{ get; private set; }

	[JsonProperty]
	public float _tvMoney;

	[JsonProperty] private int _wageBudget;			//annual
	[JsonProperty] private int _initialWageBudget;
	[JsonProperty] private int _transferSpent;
	[JsonProperty] private int _withheldFunds;
	[JsonProperty] private int _loaneeWages;		//weekly, our part of the wages of players out on loan
	[JsonProperty] private int _supplementaryPayment;	//annual, paid weekly

	[JsonProperty] private int[] _sponsors					= { -1, -1, -1, -1, -1 };
	[JsonProperty] private int[] _sponsorAmounts			= new int[(int)SponsorshipType.max];	//weekly
	[JsonProperty] private DateTime[] _sponsorExpiry		= new DateTime[(int)SponsorshipType.max];

	[JsonProperty] private int[] _thisWeek					= new int[(int)Entry.Count];
	[JsonProperty] private int[] _lastWeek					= new int[(int)Entry.Count];
	[JsonProperty] private int[] _thisSeason				= new int[(int)Entry.Count];
	[JsonProperty] private int[] _lastSeason				= new int[(int)Entry.Count];

	public int _lwGateIncome			=> _lastWeek[(int)Entry.Gate];
	public int _lwMerchIncome			=> _lastWeek[(int)Entry.Merch];
	public int _lwSponsorshipIncome		=> _lastWeek[(int)Entry.Sponsorship];
	public int _lwTVIncome				=> _lastWeek[(int)Entry.TV];
	public int _lwCommercialIncome		=> _lastWeek[(int)Entry.Commercial];
	public int _lwCompetitionIncome		=> _lastWeek[(int)Entry.Competition];
	public int _lwTransferFeesIncome	=> _lastWeek[(int)Entry.TransferFees];
	public int _lwOtherIncome			=> _lastWeek[(int)Entry.Other];
	public int _lwDevCosts				=> _lastWeek[(int)Entry.Dev];
	public int _lwTransferCosts			=> _lastWeek[(int)Entry.Transfer];
	public int _lwAgentCosts			=> _lastWeek[(int)Entry.Agent];
	public int _lwWageCosts				=> _lastWeek[(int)Entry.Wage];
	public int _lwOtherWageCosts		=> _lastWeek[(int)Entry.OtherWage];
	public int _lwOperatingCosts		=> _lastWeek[(int)Entry.Operating];
	public int _lwStadCosts				=> _lastWeek[(int)Entry.Stad];
	public int _lwCommercialCosts		=> _lastWeek[(int)Entry.CommercialCosts];
	public int _lwTrainingCosts			=> _lastWeek[(int)Entry.Training];
	public int _lwAcademyCosts			=> _lastWeek[(int)Entry.Academy];

	public int _netGateIncome			=> _thisSeason[(int)Entry.Gate];
	public int _netMerchIncome			=> _thisSeason[(int)Entry.Merch];
	public int _netSponsorshipIncome	=> _thisSeason[(int)Entry.Sponsorship];
	public int _netTVIncome				=> _thisSeason[(int)Entry.TV];
	public int _netCommercialIncome		=> _thisSeason[(int)Entry.Commercial];
	public int _netCompetitionIncome	=> _thisSeason[(int)Entry.Competition];
	public int _netTransferFeesIncome	=> _thisSeason[(int)Entry.TransferFees];
	public int _netOtherIncome			=> _thisSeason[(int)Entry.Other];
	public int _netDevCosts				=> _thisSeason[(int)Entry.Dev];
	public int _netTransferCosts		=> _thisSeason[(int)Entry.Transfer];
	public int _netAgentCosts			=> _thisSeason[(int)Entry.Agent];
	public int _netWageCosts			=> _thisSeason[(int)Entry.Wage];
	public int _netOtherWageCosts		=> _thisSeason[(int)Entry.OtherWage];
	public int _netOperatingCosts		=> _thisSeason[(int)Entry.Operating];
	public int _netStadCosts			=> _thisSeason[(int)Entry.Stad];
	public int _netCommercialCosts		=> _thisSeason[(int)Entry.CommercialCosts];
	public int _netTrainingCosts		=> _thisSeason[(int)Entry.Training];
	public int _netAcademyCosts			=> _thisSeason[(int)Entry.Academy];

	public int _lastYearsGateRecipts				=> _lastSeason[(int)Entry.Gate];
	public int _lastYearsMerchandiseRevenue			=> _lastSeason[(int)Entry.Merch];
	public int _lastYearsSponsorshipRevenue			=> _lastSeason[(int)Entry.Sponsorship];
	public int _lastYearsTVRevenue					=> _lastSeason[(int)Entry.TV];
	public int _lastYearsCommercialSalesRevenue		=> _lastSeason[(int)Entry.Commercial];
	public int _lastYearsCompetitionIncome			=> _lastSeason[(int)Entry.Competition];

	public void Initialise(Club club)
	{
		_club = club;
	}

	//start of a new game or season: the ledger moves on, the board sets the season's TV money and budgets
	public void CalculateBudgets()
	{
		_thisSeason.CopyTo(_lastSeason, 0);
		Array.Clear(_thisSeason, 0, _thisSeason.Length);

		if (FinancialHealth == 0)
		{
			Balance = (int)(GetTargetBalance() * Random.Range(-1f, 2f));
			FinancialHealth = GetCurrentFinancialHealth();
		}

		//the league's deal: 20 a fan of its average club for every division it stands above the bottom
		League league = _club.GetCurrentLeague();
		int teams = league == null ? 0 : league.GetTeamCount();
		_tvMoney = teams == 0 ? 0 : (float)league.GetLeagueTable(false).Average(c => c.Fanbase) * 20f * (CompetitionManager.GetLeagueCountForCountry(_club.Country) + 1 - _club.Tier);

		for (int i = 0; i < (int)SponsorshipType.max; i++)
		{
			if (!IsMyClub() && _sponsorExpiry[i] <= DateManager.GetDate())
			{
				SignSponsor((SponsorshipType)i);
			}
		}

		//expected income: home league games, TV money for the expected rank (as paid at the season's end), sponsors and commercial sales
		float tvShare = teams == 0 ? 1f : (teams + 1f - _club.ExpectedRank) / teams;
		float income = (GetGateReceiptsPerGame() + GetMerchRevenuePerGame()) * Mathf.Max(teams - 1, 0) + _tvMoney * tvShare + _supplementaryPayment
			+ 52 * (GetSponsorshipRevenue(SponsorshipType.max, false) + GetWeeklyCommercialIncome());

		_wageBudget = _initialWageBudget = (int)(income * GetFinancialHealthModifier(FinancialHealthMod.WageBudget, FinancialHealth));
		TransferBudget = (int)(Mathf.Max(Balance, 0) * GetFinancialHealthModifier(FinancialHealthMod.TransferBudget, FinancialHealth));
		_transferSpent = 0;
	}

	public void ClearBalance()
	{
		Balance = 0;
		FinancialHealth = GetCurrentFinancialHealth();
	}

	public void UpdateWeeklyFinances()
	{
		int staffWages = GetStaffWageBill();

		Book(Entry.Sponsorship, GetSponsorshipRevenue(SponsorshipType.max, false));
		Book(Entry.Commercial, GetWeeklyCommercialIncome());
		Book(Entry.Other, _supplementaryPayment / 52);
		Book(Entry.Wage, GetTotalWageBill(true) - staffWages);
		Book(Entry.OtherWage, staffWages);
		Book(Entry.Operating, (_thisWeek[(int)Entry.Gate] + _thisWeek[(int)Entry.Merch]) / 10);
		//upkeep: a tenth a year of what the stadium, its facilities, the training ground and the academy cost to build up
		Book(Entry.Stad, _club.Fanbase * _club.GetStadiumTier() / 520);
		Book(Entry.CommercialCosts, _club.GetFacilitiesUpgradeCost() / 520);
		Book(Entry.Training, _club.GetTrainingGroundUpgradeCost() / 520);
		Book(Entry.Academy, _club.GetAcademyUpgradeCost() / 520);

		_thisWeek.CopyTo(_lastWeek, 0);
		Array.Clear(_thisWeek, 0, _thisWeek.Length);
	}

	//corporation tax on the season's profit, a rebate on a loss
	public void ProcessTax()
	{
		int net = GetAnnualNet();
		int tax = Mathf.Abs(net) / 5;

		if (net > 0)
		{
			Book(Entry.Operating, tax);
		}
		else
		{
			Book(Entry.Other, tax);
		}

		if (IsMyClub() && net != 0)
		{
			MailManager.AddMail(net > 0 ? Mail.MailType.AnnualTaxPaid : Mail.MailType.AnnualTaxRebate, string.Format(ScriptLocalization.The_Board), 30, 0, -2, null, null, _club, tax, null, net);
		}
	}

	public void AdjustFinancialHealth()
	{
		FinancialHealth = GetCurrentFinancialHealth();
	}

	public int GetCurrentFinancialHealth()
	{
		int target = GetTargetBalance();

		if (Balance >= target * 2) return 1;
		if (Balance >= target) return 2;
		if (Balance >= 0) return 3;
		if (Balance >= _club.Fanbase * -4) return 4;	//below this the board sells players (TransferMarket.AreBoardSellingPlayer)
		return 5;
	}

	public string GetFinancialHealthString()
	{
		switch (FinancialHealth)
		{
			case 1: return ScriptLocalization.HealthVerygood;
			case 2: return ScriptLocalization.HealthGood;
			case 3: return ScriptLocalization.HealthOkay;
			case 4: return ScriptLocalization.HealthWeak;
			default: return ScriptLocalization.HealthVeryPoor;
		}
	}

	public static float GetFinancialHealthModifier(FinancialHealthMod mod, int financialHealth)
	{
		float health = (5 - financialHealth) / 4f;	//1 for very good .. 0 for very poor

		switch (mod)
		{
			case FinancialHealthMod.TransferReinvest: return health;			//part of a fee received that goes to the transfer budget
			case FinancialHealthMod.TransferBudget: return health * 0.5f;		//part of the balance released as the season's transfer budget
			default: return 0.5f + health * 0.2f;								//part of the expected income allowed for wages
		}
	}

	//the balance the board wants at the start of a season (Club.CheckDailyMessage)
	private int GetTargetBalance()
	{
		return _club.Fanbase * (_club.Tier == 1 ? 10 : 5);
	}

	private bool IsMyClub()
	{
		return DataManager.Instance.CurrentUser != null && _club.ClubID == DataManager.Instance.CurrentUser.club;
	}

	private void Book(Entry entry, int amount)
	{
		_thisWeek[(int)entry] += amount;
		_thisSeason[(int)entry] += amount;
		Balance += entry < Entry.Dev ? amount : -amount;
	}

	#region Income
	public void AddFixtureRevenue(Fixture fixture)
	{
		//revenue type 0: the home club takes the gate, otherwise the two clubs share it
		int revenueType = CompetitionManager.GetRevenueType(fixture);

		if (revenueType == 0 && fixture._homeTeam != _club)
		{
			return;
		}

		float share = revenueType == 0 ? 1f : 0.5f;
		int attendance = fixture.GetAttendance();

		Book(Entry.Gate, (int)(attendance * fixture._homeTeam._financeController.GetAverageTicketPrice() * share));
		Book(Entry.Merch, (int)(attendance * fixture._homeTeam.GetMatchdayRevenuePerHead() * share));
	}

	public static float GetActualTicketPrice(User.GatePriceEnum price)
	{
		return (int)price * 0.3f;
	}

	//the user's clubs charges the user's price, the others the price their fans' desire is set for (Club.FanDesire)
	public float GetAverageTicketPrice()
	{
		return GetActualTicketPrice(IsMyClub() ? (User.GatePriceEnum)DataManager.Instance.CurrentUser.GatePrice : User.GatePriceEnum.Low);
	}

	public float GetGateReceiptsPerGame()
	{
		return GetAttendancePerGame() * GetAverageTicketPrice();
	}

	public float GetMerchRevenuePerGame()
	{
		return GetAttendancePerGame() * _club.GetMatchdayRevenuePerHead();
	}

	//a new game's budgets are set before any user exists: then the fans' base desire (Club.FanDesire) and the full stadium count
	private float GetAttendancePerGame()
	{
		if (DataManager.Instance.CurrentUser == null)
			return Mathf.Min(_club.Fanbase * 0.022f, _club.GetCapacity(false));
		return Mathf.Min(_club.GetTicketDemand(), _club.GetCapacity(true));
	}

	public int GetWeeklyCommercialIncome()
	{
		return (int)(_club.Fanbase * _club._staffController.GetCommercialLevel() / 10f);
	}

	public void GrantAwardMoney(int amount)
	{
		Book(Entry.Competition, amount);
	}

	//the TV money paid at the season's end
	public void ReceiveFunds(int amount)
	{
		Book(Entry.TV, amount);
	}

	public void SetSupplementaryPayment(int amount)
	{
		_supplementaryPayment = amount;
	}

	public void GetInvestmentIncrease(InvestmentType type, out int increaseTo, out int increaseGain)
	{
		//the investment is worth a fan's share of its price in coins
		increaseGain = (int)(_club.Fanbase * (StoreManager.GetBasePrice(StoreManager.PurchaseID.BillionaireInvestment + (int)type) / 1000f));
		increaseTo = GetRemainingTransferBudget(true) + increaseGain;
	}

	public void ClubInvestment(InvestmentType type)
	{
		int increaseTo;
		int increaseGain;
		GetInvestmentIncrease(type, out increaseTo, out increaseGain);

		Book(Entry.Other, increaseGain);
		TransferBudget += increaseGain;

		if (IsMyClub())
		{
			DataManager.Instance.CurrentUser.ExtendContractAfterInvestment(type);
			MoraleManager.IncreaseMoraleAfterInvestment(type);
		}
	}
	#endregion

	#region Spending
	public void PayTransferFee(Club toClub, int fee, bool staff)
	{
		if (staff)
		{
			//a staff bid held its fee back until it was settled (StaffController.ProcessSearches)
			_withheldFunds = Mathf.Max(_withheldFunds - fee, 0);
		}

		_transferSpent += fee;
		Book(Entry.Transfer, fee);

		toClub._financeController.Book(Entry.TransferFees, fee);
		toClub._financeController.TransferBudget += (int)(fee * GetFinancialHealthModifier(FinancialHealthMod.TransferReinvest, toClub._financeController.FinancialHealth));
	}

	public void PayAgentFee(int fee)
	{
		_transferSpent += fee;
		Book(Entry.Agent, fee);
	}

	public void PaySeverance(int amount)
	{
		_transferSpent += amount;
		Book(Entry.OtherWage, amount);
	}

	public void SpendDevFunds(int amount)
	{
		_transferSpent += amount;
		Book(Entry.Dev, amount);
	}

	public void WitholdTransferFunds(int amount)
	{
		_withheldFunds += amount;
	}

	public void ReleaseWitheldTransferFunds(int amount)
	{
		_withheldFunds = Mathf.Max(_withheldFunds - amount, 0);
	}

	public void AddLoaneeWage(int amount)
	{
		_loaneeWages += amount;
	}

	public void RemoveLoaneeWage(int amount)
	{
		_loaneeWages -= amount;
	}
	#endregion

	#region Budgets
	public int GetRemainingTransferBudget(bool deductWithheld = true)
	{
		return TransferBudget - _transferSpent - (deductWithheld ? _withheldFunds : 0);
	}

	public void TransferToWageBudget(int amount)
	{
		TransferBudget -= amount;
		_wageBudget += amount;
	}

	public int GetTotalWageBudget()
	{
		return _wageBudget;
	}

	public int GetInitialWageBudget()
	{
		return _initialWageBudget;
	}

	public int GetWeeklyWageBudget()
	{
		return _wageBudget / 52;
	}

	public int GetTotalWageBill(bool weekly)
	{
		int bill = _loaneeWages + GetStaffWageBill() + _club._squadController.GetPlayers().Sum(p => p.Wage);

		return weekly ? bill : bill * 52;
	}

	private int GetStaffWageBill()
	{
		return _club._staffController.GetAllStaff().Where(s => s != null).Sum(s => s.Wage);
	}

	public int GetRemainingWageBudget(bool weekly)
	{
		return weekly ? GetWeeklyWageBudget() - GetTotalWageBill(true) : _wageBudget - GetTotalWageBill(false);
	}

	//the board lets the wage bill run 5% over the budget (StaffRenewContractPopUp)
	public int GetRemainingWeeklyWageBudgetWithMargin()
	{
		return (int)(GetWeeklyWageBudget() * 1.05f) - GetTotalWageBill(true);
	}

	//the weekly budget per place in the squad the club aims for and on its staff
	public int GetAverageWage()
	{
		return GetWeeklyWageBudget() / (_club._squadController.GetTargetSquadSize() + (int)StaffType.Max);
	}

	public int GetAveragePlayerWageBill()
	{
		return (int)_club._squadController.GetPlayers().Average(p => p.Wage);
	}

	//a good season: a tenth of the income left as profit
	public int GetThreshold()
	{
		return GetAnnualIncome() / 10;
	}

	//the board's view of a wage for a staff member at the user's club, as the club's own searches set it (StaffController.ProcessSearches)
	public static float GetBoardRecommendWageForStaff(Staff staff)
	{
		Club club = GameManager.Instance.GetMyClub();

		return club._financeController.GetInitialWageBudget() * (0.06f + (staff.Rating - club.GetClubRating()) * 0.0025f) / 52f * Staff.GetWageModifier(staff.Position);
	}

	//a raise of the wage budget covers any overspend plus a tenth, paid for out of the transfer budget
	public void GetNewBudgetsIfWageIncreaseRequestAccepted(out int newWageBudget, out int newTransferBudget)
	{
		int increase = Mathf.Max(GetTotalWageBill(false) - _wageBudget, 0) + _wageBudget / 10;

		newWageBudget = _wageBudget + increase;
		newTransferBudget = TransferBudget - increase;
	}

	public bool CanAcceptWageBudgetIncrease()
	{
		int newWageBudget;
		int newTransferBudget;
		GetNewBudgetsIfWageIncreaseRequestAccepted(out newWageBudget, out newTransferBudget);

		return TransferBudget - newTransferBudget <= GetRemainingTransferBudget(true);
	}

	public void AcceptWageBudgetIncreaseRequest()
	{
		int newTransferBudget;
		GetNewBudgetsIfWageIncreaseRequestAccepted(out _wageBudget, out newTransferBudget);
		TransferBudget = newTransferBudget;
	}

	public void ForceWageBudgetIncreaseWhenOverBudget()
	{
		AcceptWageBudgetIncreaseRequest();
	}

	//what the board holds above its target balance and the transfer funds left
	private int GetSpareFunds()
	{
		return Balance - GetTargetBalance() - Mathf.Max(GetRemainingTransferBudget(true), 0);
	}

	public bool CanIncreaseBudgets()
	{
		return DataManager.Instance.CurrentUser.BudgetChangedRequested == 0 && GetSpareFunds() > 0;
	}

	//the board offers half its spare funds to each budget, for a higher target
	public void RequestAllBudgetsIncrease()
	{
		string board = string.Format(ScriptLocalization.The_Board);

		if (!CanIncreaseBudgets())
		{
			MailManager.AddMail(Mail.MailType.BudgetIncreaseRequestRefused, board, 7, 0, -1, null, null, _club, 0);
			return;
		}

		int increase = GetSpareFunds() / 2;

		MailManager.AddMail(Mail.MailType.AllBudgetsIncreaseRequest, board, 7, 0, 0, null, null, _club, (_wageBudget + increase) / 52, null,
			GetRemainingTransferBudget(true) + increase, (int)Club.GetExpectedFinish(Mathf.Max(_club.ExpectedRank - 1, 1), _club.Tier, _club.Country));

		DataManager.Instance.CurrentUser.BudgetChangedRequested = DateManager.GetDate().Month;
		DataManager.Instance.CurrentUser.BudgetChangedPreviously = 1;
	}

	public void AcceptAllBudgetIncreaseRequest()
	{
		int increase = GetSpareFunds() / 2;

		_wageBudget += increase;
		TransferBudget += increase;
		_club.ExpectedRank = Mathf.Max(_club.ExpectedRank - 1, 1);
	}
	#endregion

	#region Reports
	public int GetAnnualIncome()		{ return _thisSeason.Take((int)Entry.Dev).Sum(); }
	public int GetAnnualOutgoings()		{ return _thisSeason.Skip((int)Entry.Dev).Sum(); }
	public int GetAnnualNet()			{ return GetAnnualIncome() - GetAnnualOutgoings(); }
	public int GetLastWeekIncome()		{ return _lastWeek.Take((int)Entry.Dev).Sum(); }
	public int GetLastWeekOutgoings()	{ return _lastWeek.Skip((int)Entry.Dev).Sum(); }
	public int GetLastWeekNet()			{ return GetLastWeekIncome() - GetLastWeekOutgoings(); }
	#endregion

	#region Sponsorship
	public int GetSponsor(SponsorshipType type)
	{
		return _sponsors[(int)type];
	}

	public DateTime GetSponsorExpiry(SponsorshipType type)
	{
		return _sponsorExpiry[(int)type];
	}

	//SponsorshipType.max gives all the sponsors together
	public int GetSponsorshipRevenue(SponsorshipType type, bool annual)
	{
		int weekly = type == SponsorshipType.max ? _sponsorAmounts.Sum() : _sponsorAmounts[(int)type];

		return annual ? weekly * 52 : weekly;
	}

	//weekly; a fan is worth more to the bigger deals, and more with a better commercial manager
	public int GetBaseAmountForNewContract(SponsorshipType type)
	{
		return (int)Utils.RoundToSignificantFigure(_club.Fanbase * _club._staffController.GetCommercialLevel() * (SponsorshipType.max - type) / 20f);
	}

	public int GetBoardSponsorshipExpectations(SponsorshipType type, bool annual = false)
	{
		int weekly = GetBaseAmountForNewContract(type);

		return annual ? weekly * 52 : weekly;
	}

	public void UpdateSponsorship(SponsorshipType type, int sponsor, int expiryYear, int amount)
	{
		_sponsors[(int)type] = sponsor;
		_sponsorExpiry[(int)type] = new DateTime(expiryYear, 6, 1);	//deals run to the season's end
		_sponsorAmounts[(int)type] = amount;
	}

	private void SignSponsor(SponsorshipType type)
	{
		UpdateSponsorship(type, SponsorshipManager.GenerateRandomSponsor(_club, type), DateManager.GetDate().Year + Random.Range(1, 4), GetBaseAmountForNewContract(type));
	}

	public void SetSponsorsForNewManager()
	{
		for (int i = 0; i < (int)SponsorshipType.max; i++)
		{
			SignSponsor((SponsorshipType)i);
		}
	}

	//an offer comes in by mail; when the offers to negotiate have run out the commercial manager signs it himself
	public void CreateSponsorOffer(SponsorshipType type, int sponsor, int offersRemaining, bool final, int delay)
	{
		string commercialManager = _club.GetStaffMember(StaffType.CommercialManager).Name;
		int amount = (int)Utils.RoundToSignificantFigure(GetBaseAmountForNewContract(type) * Random.Range(0.8f, 1.1f));
		int term = Random.Range(1, 4);

		if (final)
		{
			UpdateSponsorship(type, sponsor, DateManager.GetDate().Year + term, amount);
			MailManager.AddMail(Mail.MailType.SponsorOfferFinal, commercialManager, 30, delay, -1, null, null, _club, (int)type, null, sponsor, amount, term);
		}
		else
		{
			Mail.MailType offer = amount >= GetBoardSponsorshipExpectations(type) ? Mail.MailType.SponsorOfferGood : Mail.MailType.SponsorOfferNotGood;
			MailManager.AddMail(offer, commercialManager, 30, delay, 0, null, null, _club, (int)type, null, sponsor, amount, term, offersRemaining);
		}
	}

	//daily for the user's club: renewals a month ahead, then expiry and a new sponsor's offer
	public void CheckSponsorshipRenewals()
	{
		string commercialManager = _club.GetStaffMember(StaffType.CommercialManager).Name;

		for (int i = 0; i < (int)SponsorshipType.max; i++)
		{
			if (_sponsors[i] == -1)
			{
				continue;
			}

			int daysLeft = (_sponsorExpiry[i] - DateManager.GetDate()).Days;
			int amount = GetBaseAmountForNewContract((SponsorshipType)i);

			if (daysLeft == 30)
			{
				//the sponsor renews while the deal is still worth its price to him
				if (Random.Range(0f, 1f) * _sponsorAmounts[i] <= amount)
				{
					MailManager.AddMail(Mail.MailType.SponsorRenewal, commercialManager, 30, 0, 0, null, null, _club, i, null, amount, Random.Range(1, 4));
				}
				else
				{
					MailManager.AddMail(Mail.MailType.SponsorNoRenewal, commercialManager, 30, 0, -1, null, null, _club, i, null, _sponsors[i]);
				}
			}
			else if (daysLeft <= 0)
			{
				MailManager.AddMail(Mail.MailType.SponsorshipExpired, commercialManager, 30, 0, -1, null, null, _club, i, null, _sponsors[i]);
				MailManager.AddMail(Mail.MailType.BoardSponsorExpectations, string.Format(ScriptLocalization.The_Board), 30, 0, -2, null, null, _club, i, null, GetBoardSponsorshipExpectations((SponsorshipType)i, true));

				_sponsors[i] = -1;
				_sponsorAmounts[i] = 0;

				CreateSponsorOffer((SponsorshipType)i, SponsorshipManager.GenerateRandomSponsor(_club, (SponsorshipType)i), 3, false, 5);
			}
		}
	}
	#endregion
}
