/*
 * Button for one youth player. SetPlayer stores the player and writes the name, OnEnable rewrites
 * it if a player is set, and a click passes the player to the assigned PhysioPopUp.
 */
using UnityEngine;
using UnityEngine.UI;

public class YouthPlayerBtn : MonoBehaviour
{
    public Text playerName;
    public Text injury;
    public Text returnDate;
    public PhysioPopUp targetPanel;

    private Player youthPlayer;

    void OnEnable()
    {
        if (youthPlayer != null)
        {
            UpdateButton();
        }
    }
    void UpdateButton()
    {
        if (youthPlayer == null)
        {
            return;
        }

        if (playerName != null)
        {
            playerName.text = youthPlayer.PlayerName;
        }
    }

    public void SetPlayer(Player player)
    {
        youthPlayer = player;
        if (youthPlayer != null)
        {
            UpdateButton();
        }
    }

    public void SetTargetPanel(PhysioPopUp newTargetPanel)
    {
        targetPanel = newTargetPanel;
    }

    public void OnClick()
    {
        // Unity's object test is false both when no panel is assigned and when it has been
        // destroyed, and in either case the click does nothing.
        if (targetPanel)
        {
            targetPanel.ShowInjuredPlayer(youthPlayer);
        }
    }
}
