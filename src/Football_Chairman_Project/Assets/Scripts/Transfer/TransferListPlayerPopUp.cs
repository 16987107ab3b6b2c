/*
 * A pop-up for choosing the asking price when transfer-listing a player. SetPlayer must be called
 * before a manager-driven BringIn. That BringIn sets the fee to the player's valuation and works
 * out the bounds and step. The increase and decrease buttons move the fee by that step within the
 * bounds. OnAccept either sends a board mail blocking the listing or lists the player, then
 * refreshes the player panel and dismisses.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransferListPlayerPopUp : BasePanel {

    public Text playerName;
    public Text recommendAskingPrice;
    public Text offerText;

    public PlayerInfo_Panel playerPanel;
    public NotificationPopUp notification;

    private Player player;
    private int transferFee = 0;
    private int feeIntervals = 0;
    private int minFee = 0;
    private int maxFee = 0;

	/// <summary>
	/// startValue is stored, but a manager-driven BringIn with a player replaces it with the
	/// valuation.
	/// </summary>
	public void SetPlayer(Player newplayer, int startValue = -1)
    {
        player = newplayer;
        transferFee = startValue;
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            if (player != null)
            {
                int suggestedFee = player.GetGenericPlayerValuation();
                transferFee = suggestedFee;
                // Example: a valuation of 1,000,000 gives a minimum of 500,000, a maximum of
                // 5,000,000 and a step of 100,000. A valuation below 10 gives a step of 0, so the
                // buttons cannot change the fee.
                minFee = (int)((float)transferFee * 0.5f);
                maxFee = (int)((float)transferFee * 5f);
                feeIntervals = (int)((float)transferFee * 0.1f);

                if (playerName != null)
                {
                    playerName.text = player.PlayerName;
                }

                if (recommendAskingPrice != null)
                {
                    recommendAskingPrice.text = string.Format(I2.Loc.ScriptLocalization.OurRecommendenationAmount, Utils.GetFormattedCurrency(suggestedFee));
                }

                UpdateTransferFeeText();
            }
        }
    }

    private void UpdateTransferFeeText()
    {
        offerText.text = Utils.GetFormattedCurrency(GetActualTransferFee());
    }

    private int GetActualTransferFee()
    {
        return RoundTransferFee(transferFee);
    }

    /// <summary>
    /// Rounds to the nearest 50. For example, 1,234,567 / 50 = 24,691.34, which rounds to 24,691
    /// and gives 1,234,550. Only the displayed and submitted value is rounded, not the stored fee.
    /// </summary>
    private int RoundTransferFee(float fee)
    {
        fee = UnityEngine.Mathf.Round(fee / 50) * 50;

        return (int)fee;
    }

    public void OnIncreaseFee()
    {
        // The fee is clamped after each step, so the last step before the maximum may be shorter
        // than the interval.
        transferFee += feeIntervals;

        if (transferFee > maxFee)
        {
            transferFee = maxFee;
        }

        UpdateTransferFeeText();
    }

    public void OnDecreaseFee()
    {
        transferFee -= feeIntervals;

        if (transferFee < minFee)
        {
            transferFee = minFee;
        }

        UpdateTransferFeeText();
    }

    public void OnAccept()
    {
        Club club = player.GetClub();

        // If the player's club has fewer than 19 players, the listing is blocked and a
        // TransferListBlocked mail is sent instead. A player with no club goes to the listing
        // branch.
        if (club != null && club._squadController.GetPlayerCount() < 19)
        {
            string header = string.Format(I2.Loc.ScriptLocalization.The_Board);
            MailManager.AddMail(Mail.MailType.TransferListBlocked, header, 14, 0, -1, player, null, GameManager.Instance.GetMyClub(), GetActualTransferFee());
        }
        else
        {
            player.TransferListPlayer(GetActualTransferFee());

            string header1 = string.Format(I2.Loc.ScriptLocalization.The_Board);
            if (notification != null)
            {
                notification.SetMessageText(header1, string.Format(I2.Loc.ScriptLocalization.PlayerNameTransferListed, player.PlayerName));
                notification.BringIn();
            }
        }

        // The player panel is refreshed in both branches.
        if (playerPanel != null)
        {
            playerPanel.RefreshPanelInfo();
        }

        Dismiss();
    }
}
