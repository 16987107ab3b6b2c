/*
 * Lists the user's shortlisted players, with the remaining transfer and wage budgets, each time
 * the panel manager shows it. Shortlisted IDs are turned into Player objects by searching
 * DataManager's player list. The list is cleared when the game returns to the home screen.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class TransferMarketShortlist_Panel : BasePanel {

    public ManagedScrollList shortlist;
    public Text transferFunds;
    public Text wageBudgetAvailable;

    public override void Awake()
    {
        base.Awake();
        HomeScreen_Panel.OnReturnHome += ClearOnReturnHome;
    }

    void OnDestroy()
    {
        HomeScreen_Panel.OnReturnHome -= ClearOnReturnHome;
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            PopulateTransfers();
        }

    }

    private void PopulateTransfers()
    {
        Club myClub = GameManager.Instance.GetMyClub();

        List<int> shortlistIDs = TransferMarket.GetShortlistedPlayerIDs();

        List<Player> players = new List<Player>();
        for (int i = 0; i < shortlistIDs.Count; ++i)
        {
            // Each ID is found with a linear search, and an ID with no matching player is dropped
            // from the displayed list.
            Player player = DataManager.Instance.Players.Find((p) => p.PlayerID == shortlistIDs[i]);

            if (player != null)
            {
                players.Add(player);
            }
        }

        // Both budget amounts are read with the argument true and refreshed on every
        // manager-driven show.
        transferFunds.text = string.Format(I2.Loc.ScriptLocalization.TransferFundsAmount, Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget(true)));
        wageBudgetAvailable.text = string.Format(I2.Loc.ScriptLocalization.WageBudgetAvailableAmount, Utils.GetFormattedCurrency(myClub._financeController.GetRemainingWageBudget(true)));

        shortlist.SetListData(players);
    }

    public override void DismissCompleteEvent()
    {
        base.DismissCompleteEvent();
    }

    private void ClearOnReturnHome()
    {
        shortlist.ClearList(true);
    }
}
