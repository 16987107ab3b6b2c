/*
 * Builds a weekly and annual income and cost statement for the player's club when the manager
 * brings the panel in. Each category has a "tw" field filled from the finance controller's
 * last-week (_lw) value and an "ann" field filled from its annual (_net) value. Totals and nets
 * come from the controller's own Get methods rather than being added up here. The statement is
 * framed by an opening balance derived from the current balance and a closing balance equal to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinancialBreakdown_Panel : BasePanel 
{
	/// <summary>
	/// Balance before last week's activity; it is computed rather than read, see BringIn.
	/// </summary>
	public Text _openingBalanceText;

	/// <summary>
	/// "tw" income rows; each one shows the controller's matching last-week (_lw) value.
	/// </summary>
	public Text _twGateIncomeText;
	public Text _twMerchIncomeText;
	public Text _twSponsorshipIncomeText;
	public Text _twTVIncomeText;
	public Text _twCommercialIncomeText;
	public Text _twCompetitionIncomeText;
	public Text _twTransferIncomeText;
	public Text _twOtherIncomeText;
	public Text _twTotalIncomeText;
	
	/// <summary>
	/// Annual income rows, taken from the controller's _net totals.
	/// </summary>
	public Text _annGateIncomeText;
	public Text _annMerchIncomeText;
	public Text _annSponsorshipIncomeText;
	public Text _annTVIncomeText;
	public Text _annCommercialIncomeText;
	public Text _annCompetitionIncomeText;
	public Text _annTransferIncomeText;
	public Text _annOtherIncomeText;
	public Text _annTotalIncomeText;

	/// <summary>
	/// "tw" cost rows, again from last-week (_lw) values.
	/// </summary>
	public Text _twDevelopmentCostsText;
	public Text _twTransferFeeCostsText;
	public Text _twAgentCostsText;
	public Text _twPlayerWageCostsText;
	public Text _twOtherWageCostsText;
	public Text _twOperatingCostsText;
	public Text _twStadiumCostsText;
	public Text _twCommercialCostsText;
	public Text _twTrainingGroundCostsText;
	public Text _twAcademyCostsText;
	public Text _twTotalCostsText;

	/// <summary>
	/// Annual cost rows from the _net totals.
	/// </summary>
	public Text _annDevelopmentCostsText;
	public Text _annTransferFeeCostsText;
	public Text _annAgentCostsText;
	public Text _annPlayerWageCostsText;
	public Text _annOtherWageCostsText;
	public Text _annOperatingCostsText;
	public Text _annStadiumCostsText;
	public Text _annCommercialCostsText;
	public Text _annTrainingGroundCostsText;
	public Text _annAcademyCostsText;
	public Text _annTotalCostsText;

	/// <summary>
	/// Net figures: last week's for the "tw" columns and the annual one.
	/// </summary>
	public Text _lwNetText;
	public Text _annNetText;

	public Text _closingBalanceText;

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		if(calledByManager == true)
		{
			Club myClub = GameManager.Instance.GetMyClub();
			
			// The opening balance is the current balance minus last week's net. For example,
			// 5,000,000 minus 200,000 gives 4,800,000, so opening plus the net row always equals
			// the closing row.
			_openingBalanceText.text = Utils.GetFormattedCurrency(myClub._financeController.Balance - myClub._financeController.GetLastWeekNet());
			
			_twGateIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._lwGateIncome);
			_twMerchIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._lwMerchIncome);
			_twSponsorshipIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._lwSponsorshipIncome);
			_twTVIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._lwTVIncome);
			_twCommercialIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._lwCommercialIncome);
			_twCompetitionIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._lwCompetitionIncome);
			_twTransferIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._lwTransferFeesIncome);
			_twOtherIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._lwOtherIncome);
			// The total comes from GetLastWeekIncome, not from adding the rows above. A new
			// category row therefore does not change it; what the total includes is decided in the
			// finance controller.
			_twTotalIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController.GetLastWeekIncome());
			
			_annGateIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._netGateIncome);
			_annMerchIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._netMerchIncome);
			_annSponsorshipIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._netSponsorshipIncome);
			_annTVIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._netTVIncome);
			_annCommercialIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._netCommercialIncome);
			_annCompetitionIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._netCompetitionIncome);
			_annTransferIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._netTransferFeesIncome);
			_annOtherIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController._netOtherIncome);
			// Annual income total, likewise taken from the controller.
			_annTotalIncomeText.text = Utils.GetFormattedCurrency(myClub._financeController.GetAnnualIncome());
			
			_twDevelopmentCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwDevCosts);
			_twTransferFeeCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwTransferCosts);
			_twAgentCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwAgentCosts);
			_twPlayerWageCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwWageCosts);
			_twOtherWageCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwOtherWageCosts);
			_twOperatingCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwOperatingCosts);
			_twStadiumCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwStadCosts);
			_twCommercialCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwCommercialCosts);
			_twTrainingGroundCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwTrainingCosts);
			_twAcademyCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._lwAcademyCosts);
			// Weekly cost total, likewise taken from the controller rather than summed here.
			_twTotalCostsText.text = Utils.GetFormattedCurrency(myClub._financeController.GetLastWeekOutgoings());
			
			_annDevelopmentCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netDevCosts);
			_annTransferFeeCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netTransferCosts);
			_annAgentCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netAgentCosts);
			_annPlayerWageCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netWageCosts);
			_annOtherWageCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netOtherWageCosts);
			_annOperatingCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netOperatingCosts);
			_annStadiumCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netStadCosts);
			_annCommercialCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netCommercialCosts);
			_annTrainingGroundCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netTrainingCosts);
			_annAcademyCostsText.text = Utils.GetFormattedCurrency(myClub._financeController._netAcademyCosts);
			// Annual cost total, taken from the controller.
			_annTotalCostsText.text = Utils.GetFormattedCurrency(myClub._financeController.GetAnnualOutgoings());
			
			// The same value used to derive the opening balance above.
			_lwNetText.text = Utils.GetFormattedCurrency(myClub._financeController.GetLastWeekNet());
			_annNetText.text = Utils.GetFormattedCurrency(myClub._financeController.GetAnnualNet());
			
			// The closing balance is the live balance, which ties the statement back to the other
			// finance panels.
			_closingBalanceText.text = Utils.GetFormattedCurrency(myClub._financeController.Balance);
		}
	}
}
