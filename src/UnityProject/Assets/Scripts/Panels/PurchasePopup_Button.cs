/*
 * Makes a store button show and open one purchasable item. On Start it looks up the item's store
 * data once and writes the description and formatted price into whichever label fields are
 * assigned. On click it tells the shared purchase popup which item to show and then brings the
 * popup in. _purchaseType is turned into a StoreManager.PurchaseID by two parallel switches: one
 * in Start for the labels and one in BringInPopup for the popup. A new item therefore needs a case
 * in both. Because the labels are filled only in Start, later price changes do not show until the
 * object starts again.
 */
using UnityEngine;
using UnityEngine.UI;

using I2.Loc;

/// <summary>
/// RequireComponent makes Unity add a Button when this script is added, so GetComponent in Start
/// normally finds one; the null check still guards the listener wiring.
/// </summary>
[RequireComponent(typeof(Button))]
public class PurchasePopup_Button : MonoBehaviour {
    /// <summary>
    /// SquadRehab maps to PurchaseID.SquadRehabilitation, and every other member with a case maps
    /// to the PurchaseID of the same name. PRCampaign has no case in either switch.
    /// </summary>
    public enum PopupTypes
    {
        FitnessCamp,
        MoraleCamp,
        LuxuryRetreat,
        SquadRehab,
        PRCampaign,
        FanbaseIncrease,
        BillionaireInvestment,
        LocalInvestment,
        GlobalInvestment,
        SupportersInvestment,
        CelebrityInvestment,
        ManagerAwayTrip,
    };
    /// <summary>
    /// Popup shared with other buttons; it is given the item before BringIn so it opens on the
    /// right purchase.
    /// </summary>
    public PurchasePopup _purchasePanel;
    public PopupTypes _purchaseType;
    /// <summary>
    /// Optional labels; either may be left unassigned, and Start then skips it.
    /// </summary>
    public Text _descriptionText;
    public Text _price;
    	// Use this for initialization
	void Start () 
    {
        Button button = GetComponent<Button>();
        if( button )
        {
            // Added once in Start; the lambda calls BringInPopup on each click.
            button.onClick.AddListener( () => BringInPopup() );
        }
        // Each case fetches the item's CurrencyPurchase and fills the labels. PRCampaign matches
        // no case, so its labels keep their authored text.
        switch (_purchaseType)
        {
            case PopupTypes.FanbaseIncrease:
                // purchaseDetails is declared in this first case and reused by the later ones,
                // because all cases share the switch's scope.
                StoreManager.CurrencyPurchase purchaseDetails = StoreManager.GetPurchaseData(StoreManager.PurchaseID.FanbaseIncrease);
                if (_descriptionText != null)
                {
                    _descriptionText.text = purchaseDetails._description;
                }
                if (_price != null)
                {
                    // The "#,#" format inserts group separators for the current culture, e.g.
                    // 12500 becomes "12,500" in English cultures. A price of 0 becomes an empty
                    // string because no placeholder forces a digit.
                    _price.text = purchaseDetails.GetPrice().ToString("#,#");
                }
                break;

            case PopupTypes.FitnessCamp:

                purchaseDetails = StoreManager.GetPurchaseData(StoreManager.PurchaseID.FitnessCamp);
                if (_descriptionText != null)
                {
                    _descriptionText.text = purchaseDetails._description;
                }
                if (_price != null)
                {
                    _price.text = purchaseDetails.GetPrice().ToString("#,#");
                }
                break;
            case PopupTypes.MoraleCamp:
                purchaseDetails = StoreManager.GetPurchaseData(StoreManager.PurchaseID.MoraleCamp);
                if (_descriptionText != null)
                {
                    _descriptionText.text = purchaseDetails._description;
                }
                if (_price != null)
                {
                    _price.text = purchaseDetails.GetPrice().ToString("#,#");
                }
                break;
            case PopupTypes.LuxuryRetreat:
                purchaseDetails = StoreManager.GetPurchaseData(StoreManager.PurchaseID.LuxuryRetreat);
                if (_descriptionText != null)
                {
                    _descriptionText.text = purchaseDetails._description;
                }
                if (_price != null)
                {
                    _price.text = purchaseDetails.GetPrice().ToString("#,#");
                }
                break;
            case PopupTypes.SquadRehab:
                purchaseDetails = StoreManager.GetPurchaseData(StoreManager.PurchaseID.SquadRehabilitation);
                if (_descriptionText != null)
                {
                    _descriptionText.text = purchaseDetails._description;
                }
                if (_price != null)
                {
                    _price.text = purchaseDetails.GetPrice().ToString("#,#");
                }
                break;
            case PopupTypes.BillionaireInvestment:
                purchaseDetails = StoreManager.GetPurchaseData(StoreManager.PurchaseID.BillionaireInvestment);
                if (_descriptionText != null)
                {
                    _descriptionText.text = purchaseDetails._description;
                }
                if (_price != null)
                {
                    _price.text = purchaseDetails.GetPrice().ToString("#,#");
                }
                break;
            case PopupTypes.GlobalInvestment:
                purchaseDetails = StoreManager.GetPurchaseData(StoreManager.PurchaseID.GlobalInvestment);
                if (_descriptionText != null)
                {
                    _descriptionText.text = purchaseDetails._description;
                }
                if (_price != null)
                {
                    _price.text = purchaseDetails.GetPrice().ToString("#,#");
                }
                break;
            case PopupTypes.LocalInvestment:
                purchaseDetails = StoreManager.GetPurchaseData(StoreManager.PurchaseID.LocalInvestment);
                if (_descriptionText != null)
                {
                    _descriptionText.text = purchaseDetails._description;
                }
                if (_price != null)
                {
                    _price.text = purchaseDetails.GetPrice().ToString("#,#");
                }
                break;
            case PopupTypes.SupportersInvestment:
                purchaseDetails = StoreManager.GetPurchaseData(StoreManager.PurchaseID.SupportersInvestment);
                if (_descriptionText != null)
                {
                    _descriptionText.text = purchaseDetails._description;
                }
                if (_price != null)
                {
                    _price.text = purchaseDetails.GetPrice().ToString("#,#");
                }
                break;
            case PopupTypes.CelebrityInvestment:
                purchaseDetails = StoreManager.GetPurchaseData(StoreManager.PurchaseID.CelebrityInvestment);
                if (_descriptionText != null)
                {
                    _descriptionText.text = purchaseDetails._description;
                }
                if (_price != null)
                {
                    _price.text = purchaseDetails.GetPrice().ToString("#,#");
                }
                break;
            case PopupTypes.ManagerAwayTrip:
                purchaseDetails = StoreManager.GetPurchaseData(StoreManager.PurchaseID.ManagerAwayTrip);
                if (_descriptionText != null)
                {
                    _descriptionText.text = purchaseDetails._description;
                }
                if (_price != null)
                {
                    _price.text = purchaseDetails.GetPrice().ToString("#,#");
                }
                break;
        }               
	}

    /// <summary>
    /// Maps the item to a PurchaseID, sets it on the shared popup, then shows the popup. For
    /// PRCampaign no type is set, so the popup opens with whatever type it held before.
    /// </summary>
    void BringInPopup()
    {
        switch( _purchaseType )
        {
            case PopupTypes.FanbaseIncrease:
                _purchasePanel.SetPurchaseType( StoreManager.PurchaseID.FanbaseIncrease );
                break;
            case PopupTypes.FitnessCamp:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.FitnessCamp);
                break;
            case PopupTypes.MoraleCamp:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.MoraleCamp);
                break;
            case PopupTypes.LuxuryRetreat:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.LuxuryRetreat);
                break;
            case PopupTypes.SquadRehab:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.SquadRehabilitation);
                break;
            case PopupTypes.BillionaireInvestment:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.BillionaireInvestment);
                break;
            case PopupTypes.GlobalInvestment:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.GlobalInvestment);
                break;
            case PopupTypes.LocalInvestment:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.LocalInvestment);
                break;
            case PopupTypes.SupportersInvestment:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.SupportersInvestment);
                break;
            case PopupTypes.CelebrityInvestment:
                _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.CelebrityInvestment);
                break;
            case PopupTypes.ManagerAwayTrip:
               _purchasePanel.SetPurchaseType(StoreManager.PurchaseID.ManagerAwayTrip);
               break;
        }
        // Runs after the switch for every item, so the popup is always shown after its type has
        // been updated.
        _purchasePanel.BringIn();
    }
}
