/*
 * Shows an injured player's avatar, name, injury, estimated recovery and rehab price, and handles
 * buying rehab through StoreManager. ShowInjuredPlayer stores the player and brings the popup in,
 * but the labels are filled only when BringIn runs with calledByManager true and a player is set.
 * A successful purchase may announce the player's return through the club's physiotherapist and
 * then closes the popup. A failed purchase opens the coin store instead.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PhysioPopUp : BasePanel
{
    public Avatar avatar;
    public Text playerName;
    public Text injury;
    public Text returnDate;
    public Text returnToTrainingIn;
    public Text costText;
   
    /// <summary>
    /// Set by ShowInjuredPlayer and read by both BringIn and PurchasePressed.
    /// </summary>
    private Player injuredPlayer;

    public override void BringIn(bool calledByManager = false)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
            // Without a stored player the labels keep whatever they showed before.
            if (injuredPlayer == null)
                return;

            if (avatar != null)
                avatar.SetFromSeed(injuredPlayer._avatarID);

            if (playerName != null)
                playerName.text = injuredPlayer.PlayerName;

            if (injury != null)
            {
                if (injuredPlayer._injury != null)
                    injury.text = injuredPlayer._injury._name;
            }

            if (returnDate != null)
                returnDate.text = String.Format("{0}", injuredPlayer.GetEstimatedDaysLeftUntilRecoveryString());

            if (returnToTrainingIn != null)
                returnToTrainingIn.text = String.Format(I2.Loc.ScriptLocalization.NumDays, injuredPlayer.GetEstimatedDaysLeftUntilRecovery());

            if (costText != null)
                costText.text = StoreManager.GetPlayerRehabPrice(injuredPlayer).ToString();
        }

    }

    public void ShowInjuredPlayer(Player player)
    {
        injuredPlayer = player;
        BringIn();
    }

    public void PurchasePressed()
    {
        if (StoreManager.PurchasePlayerRehab(injuredPlayer))
        {
            Staff physio = GameManager.Instance.GetMyClub().GetStaffMember(StaffType.Physiotherapist);
            if (physio != null)
            {
                // The return announcement appears only when the club has a physiotherapist and
                // more than two estimated days remain. Either way the popup is dismissed after a
                // successful purchase.
                if (injuredPlayer.GetEstimatedDaysLeftUntilRecovery() > 2)
                {
                    PanelManager.Instance.ShowTickerTapeMessage(physio, TickerTapeEntry.TickerTapePanelType.PlayerReturnsRehab, null, I2.Loc.ScriptLocalization.ButtonOkay,2,injuredPlayer.PlayerID);
                }
            }
            Dismiss();
        }
        else
        {
            PanelManager.Instance.ShowBuyCoinsPanel(true);
        }
    }
}
