/*
 * The main transfer hub, showing the transfer history and the total fees the user's club has paid
 * and received. On each manager-driven BringIn it rebuilds the list and totals, then turns the
 * transfer action buttons on or off depending on the game date. It subscribes to
 * HomeScreen_Panel.OnReturnHome in Awake to clear the list, and unsubscribes in OnDestroy.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class TransferMarketMain_Panel : BasePanel {

    public ManagedScrollList transferHistory;
    public Text feesPaid;
    public Text feesRecieved;
    public Button[] _transferActivityButtons;
    public GameObject _unavailableDisplay;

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

            // Actions are closed in month 6 from day 7 onward. Day 6 of that month and any day in
            // another month enable every button.
            if (DateManager.GetDate().Month == 6)
            {
                if (DateManager.GetDate().Day >= 7)
                {
                    for (int i = 0; i < _transferActivityButtons.Length; i++)
                    {
                        _transferActivityButtons[i].interactable = false;
                    }

                    _unavailableDisplay.SetActive(true);
                    // Returning here skips the re-enable loop below, so the buttons stay off.
                    return;
                }
            }

            for (int i = 0; i < _transferActivityButtons.Length; i++)
            {
                _transferActivityButtons[i].interactable = true;
            }

            _unavailableDisplay.SetActive(false);
        }

    }

    private void PopulateTransfers()
    {
        Club myClub = GameManager.Instance.GetMyClub();

        List<TransferHistory> transfers = TransferMarket.GetTransferHistory();

        // The totals start at zero on each call, so they reflect the current history only.
        int feesPaidTotal = 0;
        int feesRecievedTotal = 0;

        if (transfers != null)
        {
            for (int i = 0; i < transfers.Count; ++i)
            {
                if (transfers[i].fee < 0) continue; // A loan player
                // A sale is checked first. Because of the else-if, a record whose from and to are
                // both the user's club counts only as fees received.
                if (transfers[i].from != null && transfers[i].from.ClubID == myClub.ClubID)
                {
                    feesRecievedTotal += transfers[i].fee;
                }
                else if (transfers[i].to != null && transfers[i].to.ClubID == myClub.ClubID)
                {
                    feesPaidTotal += transfers[i].fee;
                }
            }

            // The full history is listed, including loans and transfers between other clubs; only
            // the totals are limited to the user's club.
            transferHistory.SetListData(transfers);
        }


        feesPaid.text = Utils.GetFormattedCurrency(feesPaidTotal);
        feesRecieved.text = Utils.GetFormattedCurrency(feesRecievedTotal);
    }

    public override void DismissCompleteEvent()
    {
        base.DismissCompleteEvent();
    }

    private void ClearOnReturnHome()
    {
        transferHistory.ClearList(true);
    }
}
