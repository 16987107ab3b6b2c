using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class BudgetIncreasePopUp : BasePanel
{
	public Avatar boardAvatar;

	public Text increaseBudgetText;

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		
		if(calledByManager)
		{
		}
	}
	
	public void OnRequestWageBudgetIncrease()
	{
		Club myClub= GameManager.Instance.GetMyClub();

		if(myClub != null)
		{
			// send mail if you're refused
			
			string sender = string.Format(ScriptLocalization.The_Board);
			bool outSideReviewPeriod = false;
			
			// Only months 4 and 5 count as outside the review period, because both bounds are
			// strict.
			if (DateManager.GetDate().Month > 3) 
			{
				if (DateManager.GetDate().Month < 6) 
				{
					outSideReviewPeriod = true;
				}
			}

			// Any stored request month above zero blocks a second request, whatever the window or
			// finances say.
			if (DataManager.Instance.CurrentUser.BudgetChangedRequested > 0 || outSideReviewPeriod || !myClub._financeController.CanAcceptWageBudgetIncrease()) 
			{
				MailManager.AddMail(Mail.MailType.BudgetIncreaseRequestRefused, sender, 7, 0, -1, null, null, GameManager.Instance.GetMyClub(), 0);
			}
			else
			{
				// work out the amounts
				int newWageBudget;
				int newTransferBudget;
				// The mail carries the weekly wage (annual / 52, integer division) and the
				// transfer cut, e.g. 2,000,000 - 1,500,000 = 500,000.
				myClub._financeController.GetNewBudgetsIfWageIncreaseRequestAccepted (out newWageBudget, out newTransferBudget);

				// buget adjustment will be the difference between the currentl transfer budget and the new wage agreed and the current remaining transfer budget.
				int budgetAdjustmet = myClub._financeController.TransferBudget - newTransferBudget;

				// send mail if your'e accepted
				MailManager.AddMail(Mail.MailType.WageBudgetIncreaseRequest, sender, 7, 0, 0, null, null, GameManager.Instance.GetMyClub(), (newWageBudget)/52, null, budgetAdjustmet);
				
				// set the request date out
				DataManager.Instance.CurrentUser.BudgetChangedRequested = DateManager.GetDate().Month;
				// Storing the current month makes the stored value nonzero, so the check above
				// refuses later requests.
				DataManager.Instance.CurrentUser.BudgetChangedPreviously = 1; //opposite 
			}

			Dismiss ();
		}
	}

	public void OnRequestAllBudgetIncrease()
	{
		Club myClub= GameManager.Instance.GetMyClub();

		if(myClub != null)
		{
			myClub._financeController.RequestAllBudgetsIncrease();

			Dismiss ();
		}
	}
}
