using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An entry of the prospects tab of the Academy Panel. Displays info about the individual prospect and to open up the prospect's Player Card.
/// </summary>
public class ProspectListEntry : MonoBehaviour
{
    /// <summary>
    /// Kit style 1 and the user's club colours are always used here, unlike the stats table, which
    /// reads the player's own kit.
    /// </summary>
    [SerializeField]
    Avatar _avatar;
    [SerializeField]
    Text _ratingText;
    [SerializeField]
    Text _nameText;
    [SerializeField]
    Text _positionText;

    Player _player;
    AcademyManager_Panel _parentPanel;

    public void SetPlayer(Player player, AcademyManager_Panel parent)
    {
        _player = player;
        _parentPanel = parent;

        _avatar.SetFromSeed(player._avatarID);
        _avatar.SetPlayerClothes(1, Utils.HexToColor(GameManager.Instance.GetMyClub().Color1), Utils.HexToColor(GameManager.Instance.GetMyClub().Color2));
        // Overall is floored for display, so 72.9 shows as 72.
        _ratingText.text = Mathf.FloorToInt(player.Overall).ToString();
        _nameText.text = player.PlayerName.ToString( );
        _positionText.text = player.Position.ToString();
    }

    public void Pressed()
    {
        // The parent panel decides what to open, so SetPlayer must have run before the entry can
        // be pressed.
        _parentPanel.PlayerPressed(_player);
    }
}
