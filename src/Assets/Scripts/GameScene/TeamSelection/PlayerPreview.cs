/*
 * Shows a player's name and an avatar built from the player's avatar seed. Goalkeepers are dressed
 * in the grey and white keeper shirt and everyone else in the player's own kit.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPreview : MonoBehaviour {

    public Text _playerName;

    public Avatar _avatar;

    public void SetPlayer(Player player)
    {
        _playerName.text = player.PlayerName;

        _avatar.SetFromSeed(player._avatarID);

        if (player.Position == PlayingPosition.GK)
        {
            _avatar.SetPlayerClothes((int)PlayerColors.Shirts.GK, Color.gray, Color.white);
        }
        else
        {
            _avatar.SetPlayerClothes(player.GetKitStyle(), player.GetKitColor(1), player.GetKitColor(2));
        }
    }
}
