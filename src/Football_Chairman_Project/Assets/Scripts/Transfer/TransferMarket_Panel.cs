/*
 * Shows transfer-market search results and the club's remaining budgets. The static _filter is
 * shared with TransferFilter_Panel, which changes it and then calls RefineSearch directly. A
 * manager-driven BringIn runs a search only when there are no cached results.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class TransferMarket_Panel : BasePanel {

    public Text wageBudget;
    public Text transferFunds;

    public ManagedScrollList _targetDisplayList;

    List<Player> _validTargets = new List<Player>();

    /// <summary>
    /// Being static, the filter keeps its settings across panel instances and openings.
    /// </summary>
    public static PlayerFilter _filter = new PlayerFilter();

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

        if(calledByManager)
        {
            Club myClub = GameManager.Instance.GetMyClub();

            if(myClub != null)
            {
                wageBudget.text = string.Format(I2.Loc.ScriptLocalization.WageBudgetAvailableAmount, Utils.GetFormattedCurrency(myClub._financeController.GetRemainingWageBudget(true)));
                transferFunds.text = string.Format(I2.Loc.ScriptLocalization.TransferFundsAmount, Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget(true)));
            }

            // Cached results are shown again as they are; they are rebuilt only after a
            // return-home clear or a filter change.
            if (_validTargets == null || _validTargets.Count == 0)
            {
                RefineSearch();
            }
            
        }
    }

    public void RefineSearch()
    {
        _validTargets.Clear();
        _targetDisplayList.ClearList(true);

        _validTargets = TransferMarket.GetAvailablePlayers(_filter);

        if (_filter.sortOrder == 0)
        {
            // A sortOrder of 0 compares p2 with p1, which sorts from high to low. List.Sort is not
            // stable, so players with equal Overall may appear in any order.
            _validTargets.Sort((p1, p2) => p2.Overall.CompareTo(p1.Overall));
        }
        else
        {
            _validTargets.Sort((p1, p2) => p1.Overall.CompareTo(p2.Overall));
        }

        Debug.Log("Valid targets found: " + _validTargets.Count);

        _targetDisplayList.SetListData(_validTargets);
    }

	public override void DismissCompleteEvent()
	{
		base.DismissCompleteEvent();
	}

    private void ClearOnReturnHome()
    {
        // Emptying the cache here makes the next BringIn run a fresh search.
        _validTargets.Clear();
        _targetDisplayList.ClearList(true);
    }
}
