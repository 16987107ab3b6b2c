/*
 * Shows one transfer-history record as a row in a managed scroll list. When the record links to a
 * live Player, the row uses that player's data; otherwise it falls back to the name, role and
 * avatar seed stored on the record. UpdateData hands the record to SetHistory, which caches the
 * linked player. Pressed later uses that cached player to decide which info panel to fill.
 */
using UnityEngine;

using UnityEngine.UI;

public class TransferEntryListItem : ManagedScrollItem {

    public Avatar avatar;

    public Text playerName;
    public Text playerRole;
    public Text transferDate;
    public Text fromText;
    public Text toText;
    public Text feeText;

    public PlayerInfo_Panel myPlayerDataCards;
    public PlayerInfo_Panel playerDataCard;

    private Player player;

    public RectTransform _rect;
    public override RectTransform GetRect()
    {
        return _rect;
    }

    /// <summary>
    /// The `as` cast turns data of any other type into null, and SetHistory then returns without
    /// changing the row.
    /// </summary>
    public override void UpdateData<T>(T data)
    {
        if (data != null)
        {
            SetHistory(data as TransferHistory);
	    }
	}
    public override void Destroy()
    {
        Destroy(gameObject);
    }

    public void SetHistory(TransferHistory transfer)
    {
        if (transfer == null)
            return;

        // Cached for Pressed, and may be null for records that carry only stored details.
        player = transfer.player;

        if (player == null)
        {
            avatar.SetFromSeed(transfer.playerAvatar);
        }
        else
        {
            avatar.SetFromSeed(player._avatarID);
        }

        // Kit colours come from the destination club; a move to no club is drawn in gray and
        // white.
        if (transfer.to != null)
        {
            avatar.SetPlayerClothes(1, Utils.HexToColor(transfer.to.Color1), Utils.HexToColor(transfer.to.Color2));
        }
        else
        {
            avatar.SetPlayerClothes(1, Color.gray, Color.white);
        }

        if (player == null)
        {
            playerName.text = transfer.playerName;
            playerRole.text = transfer.playerRole;
        }
        else
        {
            playerName.text = player.PlayerName;
            playerRole.text = player.GetRoleString();
        }
        // In a custom format string the "/" is replaced by the current culture's date separator,
        // so the output varies by locale.
        transferDate.text = transfer.timeStamp.ToString("M/d/yyyy");

        // A missing club on either side is shown as a free agent.
        if (transfer.from != null)
        {
            fromText.text = transfer.from.ClubName;
        }
        else
        {
            fromText.text = I2.Loc.ScriptLocalization.FreeAgent;
        }
        if (transfer.to != null)
        {
            toText.text = transfer.to.ClubName;
        }
        else
        {
            toText.text = I2.Loc.ScriptLocalization.FreeAgent;
        }
        if (transfer.fee < 0) // A loan player
        {
            feeText.text = I2.Loc.ScriptLocalization.Loan;
        }
        else
        {
            feeText.text = Utils.GetFormattedCurrency(transfer.fee);
        }
    }

    public void Pressed()
    {
        OnSelectPlayerCard(player);
    }

    /// <summary>
    /// Players at the user's own club go to myPlayerDataCards and all others go to playerDataCard.
    /// The panel is only filled, not brought in, and Pressed ignores the returned panel. Because
    /// playerDataCard is checked for null first, a null playerDataCard also stops own-club players
    /// from being shown.
    /// </summary>
    private BasePanel OnSelectPlayerCard(Player player)
    {
        if (player != null && playerDataCard != null)
        {
            Club club = GameManager.Instance.GetMyClub();
            if (player.GetClub() != club)
            {
                playerDataCard.SetPlayer(player);
                return playerDataCard;
            }
            else
            {
                myPlayerDataCards.SetPlayer(player);
                return myPlayerDataCards;
            }
        }
        return null;
    }
}
