/*
 * Pop-up that lets the player order a staff member to use a chosen formation, mentality and
 * pressing style. SetStaff must be called before OnAccept. BringIn, when called by the manager,
 * fills the two mentality dropdowns once. On accept, the staff member's Personality decides the
 * outcome. Either they refuse, with no changes applied, or they agree: the dropdown indices are
 * stored, morale is adjusted and the linked tactical data card is refreshed. The pop-up is
 * dismissed in both cases.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class ForceTacticsPopUp : BasePanel
{
    public Avatar avatar;
    public Dropdown formation;
    public Dropdown inPosMenrality;
    public Dropdown outPosMenrality;

    Staff staff;
    StaffDataCard staffdataCard;

    List<string> inPosMentalityOpts;
    List<string> outPosMentalityOpts;
    #region BasePanel
    public override void Awake()
    {
        // The option order sets the stored value: 0 Cautious, 1 Balanced, 2 Attacking.
        inPosMentalityOpts = new List<string>()
        {
            ScriptLocalization.Cautious,
            ScriptLocalization.Balanced,
            ScriptLocalization.Attacking
        };

        // Likewise 0 Low Pressing, 1 Balanced, 2 High Pressing.
        outPosMentalityOpts = new List<string>()
        {
            ScriptLocalization.Low_Pressing,
            ScriptLocalization.Balanced,
            ScriptLocalization.High_Pressing
        };

        base.Awake();
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
            SetupOptions();
        }
    }
    #endregion

    void SetupOptions()
    {
        // Fills each list only while it is empty, so repeated openings do not duplicate options.
        if (inPosMenrality.options.Count == 0)
        {
            inPosMenrality.ClearOptions();
            inPosMenrality.AddOptions(inPosMentalityOpts);
        }

        if (outPosMenrality.options.Count == 0)
        {
            outPosMenrality.ClearOptions();
            outPosMenrality.AddOptions(outPosMentalityOpts);
        }
    }

    public void SetStaff(Staff staffMember, StaffDataCard datacard)
    {
        staff = staffMember;
        staffdataCard = datacard;
    }

    public void OnAccept()
    {
        // Above 3 the staff member refuses: Personality 4 disagrees and 3 agrees.
        if (staff.Personality > 3)
        {
            PanelManager.Instance.ShowTickerTapeMessage(staff, TickerTapeEntry.TickerTapePanelType.ManagerForceTacticsDisagree, null, ScriptLocalization.ButtonOkay, -1, -1, -1, -1);
        }
        else
        {
            PanelManager.Instance.ShowTickerTapeMessage(staff, TickerTapeEntry.TickerTapePanelType.ManagerForceTacticsAgree, null, ScriptLocalization.ButtonOkay, -1, -1, -1, -1);
            // Dropdown indices are stored directly, so reordering the options changes what gets
            // saved.
            staff.Mentality = inPosMenrality.value;
            staff.Tactic = outPosMenrality.value;
            // The formation index is cast to FormationID, so the formation dropdown must list
            // formations in enum order.
            staff.PreferredFormation = (FormationID)formation.value;
            MoraleManager.AdjustMoraleAfterForcingTactics(staff);

            // The data card is optional; only a card carrying StaffDataCardTactical is refreshed.
            if (staffdataCard != null)
            {
                StaffDataCardTactical data = staffdataCard.GetComponent<StaffDataCardTactical>();
                if (data != null)
                {
                    data.UpdateDisplayData();
                }
            }
        }

        // Dismissed after either outcome.
        Dismiss();
    }
}
