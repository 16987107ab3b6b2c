/*
 * Fills the club finances screen each time the manager brings it in. It covers annual net,
 * balance, remaining budgets and financial health, then four revenue lines for this year against
 * last year. Each of the four ends with a percentage change. All values are read directly from the
 * player's club's finance controller.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class FinancesPanel : BasePanel 
{
	public Text netText;
	public Text balanceText;
	public Text wageBudgetText;
	public Text transferBudgetText;
	public Text financialHealthText;

	public Text annualSponsorshipRevenue;
	public Text annualSponsorshipRevenueLastYear;
	
	public Text annualTVRevenue;
	public Text annualTVRevenueLastYear;

	public Text gateReciptsThisYear;
	public Text gateReciptsLastYear;
	public Text gateReciptsDiff;

	public Text MerchandiseThisYear;
	public Text MerchandiseLastYear;
	public Text MerchandiseDiff;
	
	public Text CommercialSalesThisYear;
	public Text CommercialSalesLastYear;
	public Text CommercialSalesDiff;

	public Text CompetitionIncomeThisYear;
	public Text CompetitionIncomeLastYear;
	public Text CompetitionIncomeDiff;

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		if(calledByManager == true)
		{
			Club myClub = GameManager.Instance.GetMyClub();
			
			netText.text = Utils.GetFormattedCurrency(myClub._financeController.GetAnnualNet());
			balanceText.text = Utils.GetFormattedCurrency(myClub._financeController.Balance);
			wageBudgetText.text = Utils.GetFormattedCurrency(myClub._financeController.GetRemainingWageBudget(true));
			transferBudgetText.text = Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget(false));
			financialHealthText.text = myClub._financeController.GetFinancialHealthString();

            annualSponsorshipRevenue.text = Utils.GetFormattedCurrency(myClub._financeController.GetSponsorshipRevenue(SponsorshipType.max, true));
            // The localized format string receives the already formatted amount as its {0}
            // argument.
            annualSponsorshipRevenueLastYear.text = string.Format(ScriptLocalization.PreviousYearAmount, Utils.GetFormattedCurrency(myClub._financeController._lastYearsSponsorshipRevenue));
			
			// The TV figure is cast to int before formatting, which drops any fraction.
			annualTVRevenue.text = Utils.GetFormattedCurrency((int)myClub._financeController._tvMoney);
			annualTVRevenueLastYear.text = string.Format(ScriptLocalization.PreviousYearAmount, Utils.GetFormattedCurrency(myClub._financeController._lastYearsTVRevenue));

			gateReciptsThisYear.text = Utils.GetFormattedCurrency(myClub._financeController._netGateIncome);
			// Last year's gate figure is shown as a plain amount, without the PreviousYearAmount
			// wrapper used by the sponsorship and TV rows.
			gateReciptsLastYear.text = Utils.GetFormattedCurrency(myClub._financeController._lastYearsGateRecipts);
			// A zero base would divide by zero, so the change column shows "-" instead.
			if(myClub._financeController._lastYearsGateRecipts == 0)
			{
				gateReciptsDiff.text = "-";
			}
			else
			{
				// Change relative to last year: 120,000 against 100,000 gives 0.2, then 20, shown
				// as "20%". The int cast truncates toward zero, so -12.7% shows as "-12%".
				float diff = (float)(myClub._financeController._netGateIncome-myClub._financeController._lastYearsGateRecipts) / (float)myClub._financeController._lastYearsGateRecipts;
				diff *= 100;
				gateReciptsDiff.text = string.Format("{0}%", (int)diff);
			}

			MerchandiseThisYear.text = Utils.GetFormattedCurrency(myClub._financeController._netMerchIncome);
			MerchandiseLastYear.text = Utils.GetFormattedCurrency(myClub._financeController._lastYearsMerchandiseRevenue);
			if(myClub._financeController._lastYearsMerchandiseRevenue == 0)
			{
				MerchandiseDiff.text = "-";
			}
			else
			{
				// Same percentage rule as gate receipts, for merchandise.
				float diff = (float)(myClub._financeController._netMerchIncome-myClub._financeController._lastYearsMerchandiseRevenue) / (float)myClub._financeController._lastYearsMerchandiseRevenue;
				diff *= 100;
				MerchandiseDiff.text = string.Format("{0}%", (int)diff);
			}

			CommercialSalesThisYear.text = Utils.GetFormattedCurrency(myClub._financeController._netCommercialIncome);
			CommercialSalesLastYear.text = Utils.GetFormattedCurrency(myClub._financeController._lastYearsCommercialSalesRevenue);
			if(myClub._financeController._lastYearsCommercialSalesRevenue == 0)
			{
				CommercialSalesDiff.text = "-";
			}
			else
			{
				// Same percentage rule, for commercial sales.
				float diff = (float)(myClub._financeController._netCommercialIncome-myClub._financeController._lastYearsCommercialSalesRevenue) / (float)myClub._financeController._lastYearsCommercialSalesRevenue;
				diff *= 100;
				CommercialSalesDiff.text = string.Format("{0}%", (int)diff);
			}

			CompetitionIncomeThisYear.text = Utils.GetFormattedCurrency(myClub._financeController._netCompetitionIncome);
			CompetitionIncomeLastYear.text = Utils.GetFormattedCurrency(myClub._financeController._lastYearsCompetitionIncome);
			if(myClub._financeController._lastYearsCompetitionIncome == 0)
			{
				CompetitionIncomeDiff.text = "-";
			}
			else
			{
				// Same percentage rule, for competition income; for example 50,000 against 80,000
				// gives -37.5, shown as "-37%".
				float diff = (float)(myClub._financeController._netCompetitionIncome-myClub._financeController._lastYearsCompetitionIncome) / (float)myClub._financeController._lastYearsCompetitionIncome;
				diff *= 100;
				CompetitionIncomeDiff.text = string.Format("{0}%", (int)diff);
			}
		}
	}
}
