/*
 * Shows one injured player's name, injury, recovery estimate and avatar on a UI button, and passes
 * that player to a physio pop-up when clicked. SetPlayer stores the player and fills the fields.
 * OnEnable refills them from the stored player each time the button becomes active again.
 */
using UnityEngine;
using UnityEngine.UI;

public class InjuredPlayerBtn : MonoBehaviour
{
    public Text playerName;
    public Text injury;
    public Text returnDate;
    public PhysioPopUp targetPanel;
    public Avatar playerAvatar;
    
    Player injuredPlayer;

    /// <summary>
    /// Before SetPlayer has been called there is no player, so the text fields keep whatever they
    /// already held.
    /// </summary>
    private void OnEnable()
    {
        if (injuredPlayer != null)
        {
            UpdateButton();
        }
    }

    void UpdateButton()
    {
        if (injuredPlayer != null)
        {
            if (playerName != null)
            {
                playerName.text = injuredPlayer.PlayerName;
            }

            // A player without an injury object leaves the previous injury text in place rather
            // than clearing it.
            if (injury != null && injuredPlayer._injury != null)
            {
                injury.text = injuredPlayer._injury._name;
            }

            if (returnDate != null)
            {
                returnDate.text = injuredPlayer.GetEstimatedDaysLeftUntilRecoveryString();
            }

            if (playerAvatar != null)
            {
                playerAvatar.SetFromSeed(injuredPlayer._avatarID);
            }
        }
    }

    public void SetPlayer(Player player)
    {
        injuredPlayer = player;
        if (injuredPlayer != null)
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
        // This uses Unity's object truth test, which also fails for a destroyed panel, so clicks
        // do nothing until a panel is assigned.
        if (targetPanel)
        {
            targetPanel.ShowInjuredPlayer(injuredPlayer);
        }
    }
}
