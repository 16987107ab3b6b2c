/*
 * Shows one player card on the manager advice screen. SetPlayer fills it for a player or an empty
 * slot and turns the priority and advice into an icon. It also stores the priority, player and
 * advice, which the panel reads back for sorting and replacement decisions. A press reports the
 * card's player to the owning panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerAdvice_Display : MonoBehaviour {
    /// <summary>
    /// Value order matters: the panel sorts surplus cards by this enum, and Buy and None show no
    /// icon.
    /// </summary>
    public enum ManagerAdvice {
        Buy,
        Upgrade,
        OneToWatch,
        Sell,
        Release,
        Star,
        None
    }

    [SerializeField]
    private Avatar _avatar;

    [SerializeField]
    private Text _playerName;

    [SerializeField]
    private Text _playerRating;

    [SerializeField]
    private Text _playerPos;

    [SerializeField]
    private Image _adviceIcon;

    /// <summary>
    /// Cached on first use by GetWidth and GetHeight.
    /// </summary>
    private RectTransform rect;
    private ManagerAdvice_Panel _parent;

    public Sprite[] _icons;

    public float _upgradePriority { get; private set; }
    public bool _sell { get; private set; }
    public bool _release { get; private set; }
    public bool _oneToWatch { get; private set; }
    public Player _player { get; private set; }
    public ManagerAdvice _advice {
        get; private set;
    }

    public float GetWidth() {
        if (rect == null) {
            rect = gameObject.GetComponent<RectTransform>();
        }
        return rect.sizeDelta.x;
    }

    public float GetHeight() {
        if (rect == null) {
            rect = gameObject.GetComponent<RectTransform>();
        }
        return rect.sizeDelta.y;
    }

    /// <summary>
    /// Stores the panel that receives press callbacks; it does not change the transform parent.
    /// </summary>
    public void SetParent(ManagerAdvice_Panel parent) {
        _parent = parent;
    }

    public void SetPlayer(Player player, SquadStatus status, float prio = 0f, PlayingPosition activePos = PlayingPosition.None, ManagerAdvice advice = ManagerAdvice.None) {
        // Any positive priority overrides the advice passed in with Upgrade.
        if (prio > 0) {
            advice = ManagerAdvice.Upgrade;
        }
        if (player != null) {
            _avatar.SetFromSeed(player._avatarID);
            _avatar.SetPlayerClothes(1, player.GetKitColor(1), player.GetKitColor(2));
            _playerName.text = player.PlayerName;
            _playerName.color = Color.black;
            // Rating is floored for display, so 71.8 shows as 71.
            _playerRating.text = Mathf.Floor(player.Overall).ToString();
            _playerPos.text = player.Position.ToString();
            _upgradePriority = prio;
            // Yellow marks a player filling a role other than his natural position.
            if (player.Position != activePos) {
                _playerPos.color = Color.yellow;
            } else {
                _playerPos.color = Color.white;
            }

            // Star is given only when no other advice applies and Overall exceeds the club rating
            // by more than 4: with rating 70, 74.5 qualifies and 74 does not.
            if (advice == ManagerAdvice.None && player.Overall > player.GetClub().GetClubRating() + 4) {
                advice = ManagerAdvice.Star;
            }
        }
        else {
            _avatar.SetNullAvatar();
            _playerName.text = "???";
            _playerName.color = Color.red;
            _playerRating.text = string.Empty;
            _playerPos.text = activePos.ToString();
            _playerPos.color = Color.white;
            // Empty slots get priority 2, above the 0 to 1 range of computed priorities, so the
            // panel sorts them ahead of any filled slot.
            _upgradePriority = 2f;
            advice = ManagerAdvice.None;
        }

        _player = player;
        _advice = advice;

        _adviceIcon.sprite = null;
        switch (advice) {
            case ManagerAdvice.None:
                break;
            case ManagerAdvice.Sell:
                _adviceIcon.sprite = _icons[1];
                _adviceIcon.color = Color.white;
                break;
            case ManagerAdvice.Upgrade:
                _adviceIcon.sprite = _icons[0];
                // Red rises and green falls as priority grows: priority 0.2 gives red 0.65 and
                // green 0.71, and priority 0.5 gives red 1 and green 0.29; above 0.7, green goes
                // below zero.
                _adviceIcon.color = new Color(Mathf.Min(2.25f - ((1f - prio) * 2f), 1f), Mathf.Min((1 - prio - 0.3f) / 0.7f, 1f), 0f);
                break;
            case ManagerAdvice.Release:
                _adviceIcon.sprite = _icons[3];
                _adviceIcon.color = Color.white;
                break;
            case ManagerAdvice.OneToWatch:
                _adviceIcon.sprite = _icons[2];
                _adviceIcon.color = Color.white;
                break;
            case ManagerAdvice.Buy:
                break;
            case ManagerAdvice.Star:
                _adviceIcon.sprite = _icons[4];
                _adviceIcon.color = Color.white;
                break;
        }

        // A missing sprite hides the icon, which covers None and Buy.
        if (_adviceIcon.sprite == null) {
            _adviceIcon.enabled = false;
        } else {
            _adviceIcon.enabled = true;
        }
    }

    /// <summary>
    /// Empty slots have no player, so pressing them does nothing.
    /// </summary>
    public void OnPressed() {
        if (_player != null ) {
            _parent.PlayerPressed(_player);
        }
    }
}
