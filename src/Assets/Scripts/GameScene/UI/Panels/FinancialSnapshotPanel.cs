/*
 * Fills a compact finance summary for the player's club on each RefreshPanel call: annual net,
 * balance, remaining wage and transfer budgets, and financial health.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class FinancialSnapshotPanel : MonoBehaviour {
		
		[SerializeField] private Text _netText;
		[SerializeField] private Text _balanceText;
		[SerializeField] private Text _wageBudgetText;
		[SerializeField] private Text _transferBudgetText;
		[SerializeField] private Text _financialHealthText;

		public void RefreshPanel()
		{
			Club myClub = GameManager.Instance.GetMyClub();
			// With no club, every field shows the localized "not applicable" text rather than
			// reading a finance controller.
			if(myClub != null )
			{
				_netText.text = Utils.GetFormattedCurrency(myClub._financeController.GetAnnualNet());
				_balanceText.text = Utils.GetFormattedCurrency(myClub._financeController.Balance);
				_wageBudgetText.text = Utils.GetFormattedCurrency(myClub._financeController.GetRemainingWageBudget(true));
				// Passes true to both the wage and the transfer budget calls.
				_transferBudgetText.text = Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget(true));
				_financialHealthText.text = myClub._financeController.GetFinancialHealthString();
			}
			else
			{
				_netText.text = ScriptLocalization.NotApplicable;
				_balanceText.text = ScriptLocalization.NotApplicable;
				_wageBudgetText.text = ScriptLocalization.NotApplicable;
				_transferBudgetText.text = ScriptLocalization.NotApplicable;
				_financialHealthText.text = ScriptLocalization.NotApplicable;
			}
		}
	}
