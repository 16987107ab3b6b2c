/*
 * When enabled, reads the staff type through the base class, then shows the GetMyClub club's
 * finances. These are net sponsorship and commercial income plus per-game gate receipts,
 * merchandise revenue and average ticket price, each formatted as currency.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffDataCardCommercial : StaffDataCardExtraBase
{
	public Text sponsorshipRevenue;
	public Text commercialRevenue;
	public Text gateReciptsPerGame;
	public Text merchRevenuePerGame;
	public Text ticketPrice;
	public Text extraInfo;

	void OnEnable()
	{
		UpdateCardData();
		UpdateDisplayData();
	}

	void UpdateDisplayData()
	{
		// Only GetMyClub's club is used, so a card's _clubID has no effect here; without a club
		// nothing is written.
		Club club = GameManager.Instance.GetMyClub();
		if(club != null)
		{
			if(sponsorshipRevenue != null)
			{
				sponsorshipRevenue.text = GetNumberString(club._financeController._netSponsorshipIncome);
			}
			if(commercialRevenue != null)
			{
				commercialRevenue.text = GetNumberString(club._financeController._netCommercialIncome);
			}
			if(gateReciptsPerGame != null)
			{
				gateReciptsPerGame.text = string.Format("{0}", Utils.GetFormattedCurrency((int)club._financeController.GetGateReceiptsPerGame()));
			}
			if(merchRevenuePerGame != null)
			{
				merchRevenuePerGame.text = string.Format("{0}", Utils.GetFormattedCurrency((int)club._financeController.GetMerchRevenuePerGame()));
			}
			if(ticketPrice != null)
			{
				ticketPrice.text = string.Format("{0}", Utils.GetFormattedCurrency((int)club._financeController.GetAverageTicketPrice()));
			}
		}
	}
	string GetNumberString(int number)
	{
		return Utils.GetFormattedCurrency(number);
	}
}
