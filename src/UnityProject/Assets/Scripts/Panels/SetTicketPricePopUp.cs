/*
 * Popup that steps the gate price within a fixed range, shows the converted price and saves it to
 * the current user on confirm.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetTicketPricePopUp : BasePanel
{
	public Text ticketPriceText;
	public MatchdayRevenuePanel revenuePanel;

	private int currentTicketPrice;
	private int priceIntervals;
	private int minTicketPrice;
	private int maxTicketPrice;

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);

		if (calledByManager == true)
		{
			// The stored value is used as is, so a value outside 80 to 120, or off the step, stays
			// until a button press clamps or moves it.
			currentTicketPrice = DataManager.Instance.CurrentUser.GatePrice;

			minTicketPrice = 80;
			maxTicketPrice = 120;

			// (120 - 80) / 4 = 10, so the price moves through 80, 90, 100, 110 and 120.
			priceIntervals = (maxTicketPrice - minTicketPrice) / 4;

			UpdateTicketPriceText();
		}
	}

	public void OnIncrease()
	{
		currentTicketPrice += priceIntervals;

		if (currentTicketPrice > maxTicketPrice)
		{
			currentTicketPrice = maxTicketPrice;
		}

		UpdateTicketPriceText();
	}

	public void OnDecrease()
	{
		currentTicketPrice -= priceIntervals;

		if (currentTicketPrice < minTicketPrice)
			currentTicketPrice = minTicketPrice;

		UpdateTicketPriceText();
	}

	public void OnSetTicketPrice()
	{
		if (DataManager.Instance.CurrentUser.GatePrice != currentTicketPrice)
		{
			DataManager.Instance.CurrentUser.GatePrice = currentTicketPrice;

			// The newspaper headline is queued only when the price actually changed and the new
			// price is the maximum.
			if (currentTicketPrice == maxTicketPrice)
				Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.TicketPricesChange, -1, null, 1);
		}

		if (revenuePanel != null)
			revenuePanel.UpdateText();
	
		Dismiss ();
	}

	private void UpdateTicketPriceText()
	{
		// The int is cast to User.GatePriceEnum and passed through FinanceController, so the label
		// shows that computed price rather than the raw step value.
		ticketPriceText.text = Utils.GetFormattedCurrency ((int)FinanceController.GetActualTicketPrice ((User.GatePriceEnum)currentTicketPrice));
	}
}
