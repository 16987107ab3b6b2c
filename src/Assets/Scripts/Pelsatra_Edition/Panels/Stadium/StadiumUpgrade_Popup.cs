/*
 * Confirmation popup for buying the next stadium tier with coins. When the panel manager brings it
 * in, it previews the tier one above the club's current one. PurchasePressed tries the store
 * purchase and, on success, notifies the parent Stadium_Panel and closes.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class StadiumUpgrade_Popup : BasePanel
{
    public Stadium_Panel _parent;
    public StadiumDisplayController _stadDisplay;
    public Text _headerText;
    public Text _timeText;
    public Text _startingCapacity;
    public Text _maxCapacity;
    public Text _price;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            Club club = GameManager.Instance.GetMyClub();

            if (club != null)
            {
                int level = club.GetStadiumTier() + 1;
                // Only targets below 7 are previewed, so for a club at tier 6 the fields keep the
                // text they already had.
                if (level < 7)
                {
                    _stadDisplay.SetStadium(level, 1);
                    _headerText.text = string.Format(ScriptLocalization.DevelopNewLevelStadium, level.ToString());
                    _timeText.text = string.Format(ScriptLocalization.NumDays, ConstructionController.GetDefaultJobDuration(ConstructionType.stadium, level).ToString());
                    // Capacity at seating level 1 and level 5 of the new tier gives the shown
                    // range, with digit grouping such as 12,000.
                    _startingCapacity.text = Club.GetCapacity(level, 1).ToString("#,#");
                    _maxCapacity.text = Club.GetCapacity(level, 5).ToString("#,#");
                    _price.text = StoreManager.GetBasePrice(StoreManager.PurchaseID.StadiumUpgrade).ToString("#,#");
                }
            }
        }
    }

    public void PurchasePressed()
    {
        if(StoreManager.PurchaseStadiumUpgrade())
        {
            _parent.OnUpgradeStadium();
            Dismiss();
        }
        else
        {
            // A failed purchase opens the buy-coins panel and leaves this popup open.
            PanelManager.Instance.ShowBuyCoinsPanel(true);
        }
    }
}
