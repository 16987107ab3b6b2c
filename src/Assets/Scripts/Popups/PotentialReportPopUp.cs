/*
 * Confirmation popup for buying a potential report. It shows the price when opened and, after a
 * successful purchase, tells the parent player card to reveal the potential.
 */
using UnityEngine;
using UnityEngine.UI;

public class PotentialReportPopUp : BasePanel
{
    public Avatar avatar;
    public Text coinCost;

    private Player player;

    private PlayerInfo_Panel _parent;

    /// <summary>
    /// Must be called before OnAccept, which buys the report for this player. The parent may be
    /// null, in which case nothing is revealed after buying.
    /// </summary>
    public void SetPlayer(Player reportPlayer, PlayerInfo_Panel parent = null)
    {
        player = reportPlayer;
        _parent = parent;
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            if (coinCost != null)
            {
                coinCost.text = string.Format("{0}", StoreManager.GetBasePrice(StoreManager.PurchaseID.PotentialReport).ToString());
            }
        }
    }

    public void OnAccept()
    {
        if (StoreManager.PurchasePotentialReport(player))
        {
            if (_parent != null)
                _parent.ShowPotential();

            Dismiss();
        }
        else
        {
            // A failed purchase keeps this popup open and brings up the coin purchase panel.
            PanelManager.Instance.ShowBuyCoinsPanel(true);
        }
    }
}
