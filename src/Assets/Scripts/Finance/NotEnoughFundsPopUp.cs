/*
 * Offers ways out of a funds shortfall: asking the board for a budget increase, which is clickable
 * only while the club's finance controller allows it, or buying a coin pack by store product ID.
 * Every choice, including Cancel, then dismisses the panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class NotEnoughFundsPopUp : BasePanel 
{
	public Avatar avatar;
	public Button boardRequestButton;

	public override void  BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		if (calledByManager)
		{
            
		    Club myClub = GameManager.Instance.GetMyClub();
            avatar.SetFromSeed(DataManager.Instance.CurrentUser.avatar);
            if (myClub != null && myClub._financeController.CanIncreaseBudgets())
			{
				boardRequestButton.interactable = true;
			}
			else
			{
				boardRequestButton.interactable = false;
			}
		}
	}

	#region  button events

	public void OnRequestFundsFromBoard()
	{
		Club myClub =GameManager.Instance.GetMyClub();
		// The check is repeated at click time instead of relying on the button state set in
		// BringIn.
		if (myClub != null  && myClub._financeController.CanIncreaseBudgets())
		{
			myClub._financeController.RequestAllBudgetsIncrease();
		}

		Dismiss();
	}

	public void OnLocalInvestment()
	{
        StoreManager.Instance.InitiatePurchase("CoinPack3");
		Dismiss();
	}

	public void OnGlobalInvestment()
	{
        StoreManager.Instance.InitiatePurchase("CoinPack5");
		Dismiss();
	}

	public void OnCancel()
	{
		Dismiss();
	}
	#endregion
}
