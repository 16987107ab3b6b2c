/*
 * Shows a bench player's name in a text field when SetPlayer is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubPreview : MonoBehaviour
{
    public Text _playerName;

    public void SetPlayer(Player player)
    {
        _playerName.text = player.PlayerName;
    }
}
