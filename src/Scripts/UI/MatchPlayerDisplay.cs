/*
 * Shows one player's avatar, name, rating, position, fitness bar, and injury and booking icons.
 * SetPlayer assigns the player, and UpdateDisplay refreshes the parts that change during a match.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchPlayerDisplay : MonoBehaviour {

    public Slider _fitnessSlider;
    public Text _nameText;
    public Text _ratingText;
    public Text _positionText;

    Player _player;
    public Image _injuryIcon;
    public Image _bookingIcon;
    public Avatar _avatar;

    public void SetPlayer(Player player)
    {
        // Reassigning the same player returns at once, skipping the avatar and text setup.
        if (player == _player)
            return;

        _player = player;
        // A null player is still stored, so the next UpdateDisplay hides this display.
        if (player == null)
            return;

        _avatar.SetFromSeed(_player._avatarID);

        // Goalkeepers get a fixed grey and white kit of style 2 instead of the team kit.
        if (_player.Position == PlayingPosition.GK)
        {
            _avatar.SetPlayerClothes(2, Color.gray, Color.white);
        }
        else
        {
            _avatar.SetPlayerClothes(player.GetKitStyle(), player.GetKitColor(Player.PlayerColor.Shirt), player.GetKitColor(Player.PlayerColor.Trim));
        }
        _nameText.text = _player.PlayerName;
        _ratingText.text = _player.GetRoundedOverallRating().ToString();
        _positionText.text = _player.Position.ToString();
        _injuryIcon.enabled = false;
        UpdateDisplay();
    }

    public void UpdateDisplay()
    {
        // The display is hidden when there is no player or when the player has a red card in
        // _lastMatchStats.
        if (_player == null || _player._lastMatchStats._redCards > 0)
        {
            if (gameObject.activeSelf)
                gameObject.SetActive(false);
            return;
        }
        else
        {
            if (!gameObject.activeSelf)
                gameObject.SetActive(true);
        }

        // Icons are only switched on here, and SetPlayer clears the injury icon.
        if (_player.IsInjured() && !_injuryIcon.enabled)
            _injuryIcon.enabled = true;
        if (_player._lastMatchStats._yellowCards == 1 && !_bookingIcon.enabled)
            _bookingIcon.enabled = true;

        _fitnessSlider.value = _player.Fitness / 100.0f;
        // Red falls and green rises with fitness: 1.0 gives (0.25, 1, 0), 0.5 gives about (1,
        // 0.29, 0), and 0.3 gives (1, 0, 0).
        _fitnessSlider.fillRect.GetComponent<Image>().color = new Color(
            Mathf.Min(2.25f - _fitnessSlider.value * 2.0f, 1.0f),
            Mathf.Min((_fitnessSlider.value - 0.3f) / 0.7f, 1.0f),
            0.0f
        );
    }
}
