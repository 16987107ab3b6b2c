using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

// Handles the Stadium, Facilties, and Training Dislays in the club panel
public class StadiumFacilities_Panel : BasePanel
{
    public Text location;
    public Text capacitySmall;
    public Text developmentBudgetRemaining;
    public Text ratingText;
    public Text upgradeText;
    public Text matchdayRevenuePerHead;
    // Reference to the colors for upgrade images
    public Color ownedCol;
    public Color unownedCol;
    // Reference to stars
    public Image[] upgardeImages;

    // Reference to the pop up handler for upgrading facilities
    public FacilitiesUpgradePopUp facilitiesUpgradePopUp;


    // Reference to the clubs data
    private Club myClub;

    // Functions
    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        // Data is refreshed only when the manager opens the panel. Other BringIn calls keep the
        // last values.
        if (calledByManager)
        {
            // cache club instance
            myClub = GameManager.Instance.GetMyClub();
            // assign the text values
            location.text = myClub.Ground;
            capacitySmall.text = string.Format(ScriptLocalization.CapacityAmount, GameManager.Instance.GetMyClub().GetCapacity(true).ToString("#,#"));
            // assign the the users development budget
            developmentBudgetRemaining.text = string.Format(ScriptLocalization.AvailableFundsAmount, Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget(true)));
            ratingText.text = myClub.GetStadiumFacilitiesRatingString(true);
            upgradeText.text = string.Format(ScriptLocalization.CostUpgradeFacilities, myClub.GetFacilitiesUpgradeCost());
            matchdayRevenuePerHead.text = Utils.GetFormattedCurrency((int)myClub.GetMatchdayRevenuePerHead());

            //Set the active upgrade images
            for (int i = 0; i < upgardeImages.Length; i++)
            {
                // The first FacilitiesLevel images are marked owned: level 2 with 5 images gives 2
                // owned and 3 unowned.
                if (i < myClub.FacilitiesLevel)
                {
                    upgardeImages[i].color = ownedCol;
                }
                else
                {
                    upgardeImages[i].color = unownedCol;
                }
            }
        }
    }

    #region Button Delegates
    public void OnUpgradeFacilities()
    {
        // myClub is cached in BringIn, so this needs a prior manager-driven BringIn. The target is
        // always one level above the current one.
        facilitiesUpgradePopUp.SetUpgradeDetails(ConstructionType.facilities, myClub.FacilitiesLevel + 1, myClub.GetFacilitiesUpgradeCost());
        facilitiesUpgradePopUp.BringIn();
    }
    #endregion
}
