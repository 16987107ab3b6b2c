/*
 * Runs the popup for offering compensation to hire a staff member. A caller sets the target with
 * SetStaffType or SetStaffMember before BringIn. BringIn resets the offer to the staff member's
 * compensation value for the player's club and derives the bounds and step that OnIncrease and
 * OnDecrease use. OnAccept runs ProcessOffer, which registers the offer with the transfer market
 * and judges it by amount, rating and budget. It then posts mail and a bid, dismisses this popup
 * and brings in the notification.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffAgreeCompensationPopUp : BasePanel
{
    public Text memberName; //name of staff member we are trying to hire
    public Text clubName; //name of current staff member's club
    public Text agentText1; //first line to set as staff member's agent
    public Text compensationText; //offer to show for staff we want
    public GameObject decreaseBtn;
    public GameObject increaseBtn;

    public NotificationPopUp notification;

    private Staff staff;
    /// <summary>
    /// The amount currently shown and offered; BringIn resets it and the buttons change it.
    /// </summary>
    private int compensationAmount = 0;
    private int minCompensationAmount = 0;
    private int maxCompensationAmount = 0;
    private int compensationIncrements = 0;

    /// <summary>
    /// A staff member is turned down when their rating is more than this many points above the
    /// comparison rating.
    /// </summary>
    private const int ratingRange = 8;

    public void SetStaffType(StaffType newStaffType)
    {
        Club mainClub = GameManager.Instance.GetMyClub();
        staff = mainClub.GetStaffMember(newStaffType);
    }

    public void SetStaffMember(Staff newStaffMember)
    {
        staff = newStaffMember;
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        // Without a manager call or a staff member, nothing is refreshed and the previous amount
        // and texts stay.
        if (calledByManager && staff != null)
        {
            // The buttons are hidden only when both are assigned, so the amount normally stays at
            // the staff member's compensation value.
            if (decreaseBtn != null && increaseBtn != null)
            {
                decreaseBtn.SetActive(false);
                increaseBtn.SetActive(false);
            }

            if (agentText1 != null)
            {
                agentText1.text = I2.Loc.ScriptLocalization.StaffUnderContractDiscussedCompensation;
            }

            Club mainClub = GameManager.Instance.GetMyClub();
            if (memberName != null)
            {
                memberName.text = string.Format(I2.Loc.ScriptLocalization.ForHeader, staff.Name);
            }

            if (clubName != null)
            {
                Club staffClub = staff.GetClub();
                // With no club, the club name text keeps its previous value.
                if (staffClub != null)
                {
                    clubName.text = staff.GetClub().ClubName;
                }
            }

            if (compensationText != null)
            {
                // A value of 10000 gives min 5000, max 20000 and step 2000; the casts truncate, so
                // a value of 7 gives 3, 14 and 1. The amount is reset only when compensationText
                // is assigned.
                compensationAmount = staff.GetCompensationValue(mainClub);
                minCompensationAmount = (int)(compensationAmount * 0.5f);
                maxCompensationAmount = (int)(compensationAmount * 2.0f);
                compensationIncrements = (int)(compensationAmount * 0.2f);

                UpdateCompensationText();
            }
        }

        
    }


    void UpdateCompensationText()
    {
        compensationText.text = Utils.GetFormattedCurrency(compensationAmount);
    }

    ///Button Actions



    public void OnIncrease()
    {
        // With step 2000 and max 20000, an amount of 19000 becomes 21000 and is clamped to 20000;
        // a value under 5 makes the step 0.
        compensationAmount += compensationIncrements;

        if (compensationAmount > maxCompensationAmount)
        {
            compensationAmount = maxCompensationAmount;
        }

        UpdateCompensationText();
    }

    public void OnDecrease()
    {
        // The floor here is zero.
        compensationAmount -= compensationIncrements;

        if (compensationAmount < 0)
        {
            compensationAmount = 0;
        }

        UpdateCompensationText();
    }

    public void OnAccept()
    {
        ProcessOffer();
    }

    private void ProcessOffer()
    {
        Club mainClub = GameManager.Instance.GetMyClub();
        // The offer is checked against a fresh compensation value, not the amount set in BringIn.
        int staffCompensation = staff.GetCompensationValue(mainClub);

        Staff managerStaff = mainClub.GetStaffMember(staff.Position);
        // True when the club already has someone in this position; it only affects the budget
        // check.
        bool playerInPosition = true;
        if (managerStaff == null || managerStaff.StaffID == -1)
        {
            playerInPosition = false;
        }

        // The offer is recorded before any outcome, including offers below the compensation value.
        TransferMarket.PlayerOrStaffOfferMade();

        //Offer is accepted if amount offered is equal or greater than compensation of staff member
        if (compensationAmount >= staffCompensation)
        {
            int rating;
            if (staff.Position == StaffType.Manager)
            {
                //If player trying to hire a manager, compare to player rating
                rating = mainClub.GetClubRating();
            }
            else
            {
                //Otherwise compare to the manager's coaching level
                Staff managerStaffMember = mainClub.GetStaffMember(StaffType.Manager);
                rating = managerStaffMember.Rating;
            }

            //If staff member is better than player/manager
            if (staff.Rating > rating + ratingRange)
            {
                //Agent rejects the offer
                string agentName = string.Format("{0}", Utils.GetAgentName((PlayStyle)staff.PreferredPlaystyle));
                MailManager.AddMail(Mail.MailType.NewContractOfferRejected, agentName, 30, 0, -2, null, staff);
                notification.SetMessageText(string.Format(I2.Loc.ScriptLocalization.The_Board), I2.Loc.ScriptLocalization.Offerreceived);

                StaffTransferMarket.PlayerBidMade(staff, compensationAmount, false);
            }
            else if (compensationAmount > mainClub._financeController.GetRemainingTransferBudget() && playerInPosition)
            {
                //The board blocks an offer over the remaining budget while the position is filled
                string clubName = string.Format(I2.Loc.ScriptLocalization.The_Board);
                MailManager.AddMail(Mail.MailType.StaffTransferBlocked, clubName, 30, 0, -2, null, staff);
                notification.SetMessageText(I2.Loc.ScriptLocalization.The_Board, I2.Loc.ScriptLocalization.Offerreceived);

                StaffTransferMarket.PlayerBidMade(staff, compensationAmount, false);
            }
            else
            {
                //Otherwise accept the offer

                string clubName = string.Format("{0}", staff.GetClub().ClubName);
                MailManager.AddMail(Mail.MailType.StaffOfferAccepted, clubName, 30, 0, -2, null, staff);

                string agentName = string.Format("{0}", Utils.GetAgentName((PlayStyle)staff.PreferredPlaystyle));
                MailManager.AddMail(Mail.MailType.ContractOfferInterested, agentName, 30, 0, -2, null, staff);
                notification.SetMessageText(string.Format(I2.Loc.ScriptLocalization.The_Board), I2.Loc.ScriptLocalization.Offerreceived);
                // The bid is flagged true only here; both refusal branches pass false.
                StaffTransferMarket.PlayerBidMade(staff, compensationAmount, true);
            }
        }

        // This popup is dismissed before the notification is brought in, on every path.
        Dismiss();
        notification.BringIn();
    }

    private float RoundCompensation(float compensation)
    {
        // Rounds to the nearest multiple of 50: 1234 gives 1250, while 1225 gives 24.5, which
        // Mathf.Round takes to the even 24, so it becomes 1200.
        compensation = Mathf.Round(compensation / 50f);
        compensation = compensation * 50f;

        return compensation;
    }
}
