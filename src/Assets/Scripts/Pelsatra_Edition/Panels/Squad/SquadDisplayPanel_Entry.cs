/*
 * Fills one squad-list row from a Player and, when the row is pressed, opens the player-info panel
 * for that player. SetPlayer must run before Pressed, because Pressed hands over the stored
 * _player.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class SquadDisplayPanel_Entry : MonoBehaviour
{
    private Player _player;
    [SerializeField]
    private Avatar _avatar;
    [SerializeField]
    private Text _position;
    [SerializeField]
    private Text _rating;
    [SerializeField]
    private Text _name;
    [SerializeField]
    private Text _wage;
    [SerializeField]
    private Text _contractExpiry;
    [SerializeField]
    private Slider _fitness;

    public void SetPlayer(Player player)
    {
        _player = player;
        _avatar.SetFromSeed(player._avatarID);
        _avatar.SetPlayerClothes(1, player.GetKitColor(1), player.GetKitColor(2));
        _position.text = player.Position.ToString();
        // The overall rating is floored, not rounded, so 87.9 shows as 87.
        _rating.text = Mathf.Floor(player.Overall).ToString();
        _name.text = player.PlayerName;
        _wage.text = string.Format(ScriptLocalization.WageAmount, Utils.GetFormattedCurrency(player.Wage));
        // Fitness is divided by 100 for the slider, so 75 fills it to 0.75.
        _fitness.value = player.Fitness / 100f;
        _contractExpiry.text = string.Format(ScriptLocalization.ExpiryShort, _player.ContractEnd);
    }

    public void Pressed()
    {
        // Index 18 of the MainNav group must stay the player-info panel for this cast to yield it.
        PlayerInfo_Panel playerInfoPanel = PanelManager.Instance.GetPanelGroup("MainNav").m_panels[18] as PlayerInfo_Panel;
        playerInfoPanel.SetPlayer(_player);
        playerInfoPanel.BringIn();
    }
}
