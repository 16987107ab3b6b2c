/*
 * Confirmation popup for an in-game currency purchase. SetPurchaseType loads the purchase's data
 * and fills the name, description and cost. It also formats the info text with the club's
 * investment figures where relevant, shows the manager's avatar for an away trip and picks an
 * icon. PurchasePressed then tries the purchase stored by SetPurchaseType, so that method must run
 * first. On success it dismisses the popup and queues staff ticker-tape messages for some types;
 * on failure it opens the coin purchase panel.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// A popup to represent an in-game purchase which will ask the user if they'd like to confirm their purchase.
/// </summary>
public class PurchasePopup : BasePanel 
{
    /// <summary>
    /// Purchase data loaded by SetPurchaseType and spent by PurchasePressed.
    /// </summary>
    StoreManager.CurrencyPurchase _purchase;

    public Text _nameText;
    public Text _descriptionText;
    public Text _infoText;
    public Text _costText;
    public Image _icon;
    /// <summary>
    /// Indexed by purchase type in SetPurchaseType. Indices up to 7 are used, so the array needs at
    /// least eight sprites.
    /// </summary>
    public Sprite[] _sprites;
    public Avatar avatar;

    /// <summary>
    /// Sets the type of purchase and sets the info of the popup we'll display to the user
    /// </summary>
    public void SetPurchaseType(StoreManager.PurchaseID type)
    {
        _purchase = StoreManager.GetPurchaseData(type);

        _nameText.text = _purchase._name;


        //Handle displaying of investment values the user will gain from the investment.
        int increaseTo = 0;
        // Both values are filled by GetInvestmentIncrease for the investment types. Each type's
        // info string uses only the values it needs.
        int increaseGain = 0;

        Club myClub = GameManager.Instance.GetMyClub();



        // Without a club, the info text and avatar are left as they were from any earlier showing.
        if (myClub != null)
        {
            switch (type)
            {
                case StoreManager.PurchaseID.BillionaireInvestment:
                    myClub._financeController.GetInvestmentIncrease(FinanceController.InvestmentType.Billionaire, out increaseTo, out increaseGain);
                    // Billionaire info takes the gain as placeholder 0 and the resulting value as
                    // placeholder 1.
                    _infoText.text = string.Format(_purchase._info, Utils.GetFormattedCurrency(increaseGain), Utils.GetFormattedCurrency(increaseTo));
                    avatar.gameObject.SetActive(false);

                    break;
                case StoreManager.PurchaseID.GlobalInvestment:
                    myClub._financeController.GetInvestmentIncrease(FinanceController.InvestmentType.Global, out increaseTo, out increaseGain);
                    // Global investment, and local investment below, show only the gain.
                    _infoText.text = string.Format(_purchase._info, Utils.GetFormattedCurrency(increaseGain));
                   avatar.gameObject.SetActive(false);

                    break;
                case StoreManager.PurchaseID.LocalInvestment:
                    myClub._financeController.GetInvestmentIncrease(FinanceController.InvestmentType.Local, out increaseTo, out increaseGain);
                    _infoText.text = string.Format(_purchase._info, Utils.GetFormattedCurrency(increaseGain));
                    avatar.gameObject.SetActive(false);

                    break;
                case StoreManager.PurchaseID.SupportersInvestment:
                    myClub._financeController.GetInvestmentIncrease(FinanceController.InvestmentType.Supporters, out increaseTo, out increaseGain);
                    // Supporters investment, and celebrity investment below, show only the
                    // resulting value.
                    _infoText.text = string.Format(_purchase._info, Utils.GetFormattedCurrency(increaseTo));
                    avatar.gameObject.SetActive(false);

                    break;
                case StoreManager.PurchaseID.CelebrityInvestment:
                    myClub._financeController.GetInvestmentIncrease(FinanceController.InvestmentType.Celebrity, out increaseTo, out increaseGain);
                    _infoText.text = string.Format(_purchase._info, Utils.GetFormattedCurrency(increaseTo));
                    avatar.gameObject.SetActive(false);
                    break;

                // The away trip is the only type that shows an avatar, built from the manager's
                // seed. If there is no manager, the avatar keeps its previous state.
                case StoreManager.PurchaseID.ManagerAwayTrip:
                    _infoText.text = _purchase._info;
                    if (myClub != null)
                    {
                        Staff manager = myClub.GetStaffMember(StaffType.Manager);

                        if (manager != null)
                        {
                            avatar.SetFromSeed(manager._avatarID);
                            avatar.gameObject.SetActive(true);
                        }
                    }
                    break;
                default:
                    _infoText.text = _purchase._info;

                    avatar.gameObject.SetActive(false);

                    break;
            }
        }

        _descriptionText.text = _purchase._description;
        // Concatenating with an empty string turns the price into text.
        _costText.text = string.Empty + _purchase.GetPrice();

        // Sprite index per type: fitness 0, morale 1, PR 2, fanbase 3, every investment 4,
        // rehabilitation 5, luxury retreat 6, away trip 7. Any other type hides the icon.
        switch (type)
        {
            case StoreManager.PurchaseID.FitnessCamp:
                _icon.sprite = _sprites[0];
                break;
            case StoreManager.PurchaseID.MoraleCamp:
                _icon.sprite = _sprites[1];
                break;
            case StoreManager.PurchaseID.LuxuryRetreat:
                _icon.sprite = _sprites[6];
                break;
            case StoreManager.PurchaseID.SquadRehabilitation:
                _icon.sprite = _sprites[5];
                break;
            case StoreManager.PurchaseID.PRCampaign:
                _icon.sprite = _sprites[2];
                break;
            case StoreManager.PurchaseID.FanbaseIncrease:
                _icon.sprite = _sprites[3];
                break;
            case StoreManager.PurchaseID.BillionaireInvestment:
                _icon.sprite = _sprites[4];
                break;
            case StoreManager.PurchaseID.GlobalInvestment:
                _icon.sprite = _sprites[4];
                break;
            case StoreManager.PurchaseID.LocalInvestment:
                _icon.sprite = _sprites[4];
                break;
            case StoreManager.PurchaseID.SupportersInvestment:
                _icon.sprite = _sprites[4];
                break;
            case StoreManager.PurchaseID.CelebrityInvestment:
                _icon.sprite = _sprites[4];
                break;
            case StoreManager.PurchaseID.ManagerAwayTrip:
                _icon.sprite = _sprites[7];
                break;
            default:
                _icon.enabled = false;
                break;
        }
    }

    /// <summary>
    /// Makes a purchase if the user can afford it and calls any applicable ticker tapes
    /// </summary>
    public void PurchasePressed()
    {
        //Purchase
       if(StoreManager.MakeCurrencyPurchase(_purchase))
        {
            Debug.Log("Purchase successful");

            //Close popup
            Dismiss();
            // Only these four types queue messages. Each message comes from a staff member of the
            // user's club and is shown only when that member exists.
            switch(_purchase._type)
            {
                case StoreManager.PurchaseID.SquadRehabilitation:
                    Club myClub1 = GameManager.Instance.GetMyClub();
                    if(myClub1 != null)
                    {
                        Staff physio = myClub1.GetStaffMember(StaffType.Physiotherapist);
                        if(physio != null)
                        {
                            PanelManager.Instance.ShowTickerTapeMessage(physio, TickerTapeEntry.TickerTapePanelType.SquadRehab, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.Physio, 2, -1, -1, -1);
                        }
                    }
                    break;
                case StoreManager.PurchaseID.LuxuryRetreat:
                    Club myClub2 = GameManager.Instance.GetMyClub();
                    if(myClub2 != null)
                    {
                        Staff manager = myClub2.GetStaffMember(StaffType.Manager);
                        if(manager != null)
                        {
                            PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.StaffSquadLuxuryBreak, null, I2.Loc.ScriptLocalization.ButtonOkay, 2, -1, -1, -1);
                        }
                    }
                    break;
                case StoreManager.PurchaseID.MoraleCamp:
                    Club myClub3 = GameManager.Instance.GetMyClub();
                    if (myClub3 != null)
                    {
                        Staff manager = myClub3.GetStaffMember(StaffType.Manager);
                        if (manager != null)
                        {
                            // Two messages are queued for the morale camp: the manager's thanks
                            // first, then the camp message.
                            PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport, null, I2.Loc.ScriptLocalization.ButtonOkay, -1, -1, -1, -1);
                            PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.SquadMoraleCamp, null, I2.Loc.ScriptLocalization.ButtonOkay, 2, -1, -1, -1);
                        }                        
                    }
                    break;
                case StoreManager.PurchaseID.FitnessCamp:
                    Club myClub4 = GameManager.Instance.GetMyClub();
                    if (myClub4 != null)
                    {
                        Staff manager = myClub4.GetStaffMember(StaffType.Manager);
                        if (manager != null)
                        {
                            PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport, null, I2.Loc.ScriptLocalization.ButtonOkay, -1, -1, -1, -1);
                        }

                        // The coach's recovery message is shown whether or not a manager exists;
                        // the manager's thanks and the coach's message are checked separately.
                        Staff coach = myClub4.GetStaffMember(StaffType.Coach);
                        if (coach != null)
                        {
                            PanelManager.Instance.ShowTickerTapeMessage(coach, TickerTapeEntry.TickerTapePanelType.SquadRecovery, null, I2.Loc.ScriptLocalization.ButtonOkay, 2, -1, -1, -1);
                        }
                    }
                    break;
            }
        }
        else
        {
            //Player has no coins, show buy coins panel
            PanelManager.Instance.ShowBuyCoinsPanel(true);
        }
    }
}
