/*
 * Fills the matchday revenue panel for the user's club when the panel manager brings it in. It
 * shows the club name, fan base, kit colours, ticket demand against stadium capacity, gate,
 * commercial and merchandise income, fan confidence and facilities level. UpdateText holds the
 * ticket price on its own so it can also be refreshed separately.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchdayRevenuePanel : BasePanel
{
    public Text clubName;
    public Text fanbaseEstimate;

    public Image[] primaryKit;
    public Image[] secondaryKit;

    public Text averageTicketPrice;
    public Text ticketDemand;
    public Text capacityText;
    public Text shortageSurplus;
    public Text averageGateRecipts;
    public Text fansConfidenceText;
    public Text averageWeeklyCommercialRevenue;
    public Text averageMatchdayMerchRevenue;
    public Text stadiumFacilitiesLevel;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        // Each text field is null-checked, so a layout may leave any of them unassigned; the kit
        // image arrays are not checked.
        if (calledByManager)
        {
            Club club = GameManager.Instance.GetMyClub();
            if(clubName != null)
            {
                clubName.text = club.ClubName;
            }

            if(fanbaseEstimate != null)
            {
                // The "#,#" format adds group separators, as in 12,345, but prints nothing for
                // zero.
                fanbaseEstimate.text = club.Fanbase.ToString("#,#");
            }

            for (int i = 0; i < primaryKit.Length; i++)
            {
                primaryKit[i].color = Utils.HexToColor(club.Color1);
            }

            for (int i = 0; i < secondaryKit.Length; i++)
            {
                secondaryKit[i].color = Utils.HexToColor(club.Color2);
            }

            UpdateText();

            // Demand is fan base times fan desire, truncated: 40,000 fans at 0.75 give 30,000.
            int ticketDemandNumber = (int)(club.Fanbase * club.FanDesire);
            
            if(ticketDemand != null)
            {
                ticketDemand.text = ticketDemandNumber.ToString("#,#");
            }

            int capacity = club.GetCapacity(false);

            if (capacityText != null)
            {
                capacityText.text = capacity.ToString("#,#");
            }

            if (shortageSurplus != null)
            {
                // The absolute difference shows the same number for a shortage and a surplus:
                // capacity 25,000 against demand 30,000 shows 5,000.
                int shortageSurplusNumber = Mathf.Abs(capacity - ticketDemandNumber);
                // Zero uses plain ToString because "#,#" would leave the field blank.
                if(shortageSurplusNumber == 0)
                {
                    shortageSurplus.text = Mathf.Abs(capacity - ticketDemandNumber).ToString();
                }
                else
                {
                    shortageSurplus.text = Mathf.Abs(capacity - ticketDemandNumber).ToString("#,#");
                }
            }

            if(averageGateRecipts != null)
            {
                averageGateRecipts.text = string.Format("{0}", Utils.GetFormattedCurrency((int)club._financeController.GetGateReceiptsPerGame()));
            }
                 
            if(fansConfidenceText != null)
            {
                fansConfidenceText.text = DataManager.Instance.CurrentUser.FansConfidenceInYou.ToString();
            }

            
            if(averageWeeklyCommercialRevenue != null)
            {
                averageWeeklyCommercialRevenue.text = Utils.GetFormattedCurrency(club._financeController.GetWeeklyCommercialIncome());
            }
            
            if(averageMatchdayMerchRevenue != null)
            {
                averageMatchdayMerchRevenue.text = string.Format("{0}", Utils.GetFormattedCurrency((int)club._financeController.GetMerchRevenuePerGame()));
            }

            if(stadiumFacilitiesLevel != null)
            {
                stadiumFacilitiesLevel.text = club.FacilitiesLevel.ToString();
            }
        }
    }

    /// <summary>
    /// Public so the ticket price alone can be refreshed. It casts the current user's stored gate
    /// price setting to the gate price enum, looks up the actual price and drops any fraction
    /// before formatting.
    /// </summary>
    public void UpdateText()
    {
        if(averageTicketPrice != null)
        {
            averageTicketPrice.text = Utils.GetFormattedCurrency((int)FinanceController.GetActualTicketPrice((User.GatePriceEnum)DataManager.Instance.CurrentUser.GatePrice));
        }
    }

}
