/*
 * Panel that writes one player's name, five skill ratings, fitness and morale into text fields as
 * plain numbers. Each call overwrites all eight fields, and the player must not be null since its
 * members are read directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerInfoView : BasePanel
{
    public Text _nameText;

    public Text _gkRatingText;
    public Text _defRatingText;
    public Text _midRatingText;
    public Text _attRatingText;
    public Text _finRatingText;

    public Text _fitnessText;
    public Text _moraleText;

    public void SetPlayer(Player player)
    {
        _nameText.text = player.PlayerName;

        _gkRatingText.text = player.GetGoalkeeping(false).ToString();
        _defRatingText.text = player.GetDefense(false).ToString();
        _midRatingText.text = player.GetPossession(false).ToString();
        _attRatingText.text = player.GetAttacking(false).ToString();
        _finRatingText.text = player.GetFinishing(false).ToString();

        _fitnessText.text = player.Fitness.ToString();
        _moraleText.text = player.Morale.ToString();
    }
}
