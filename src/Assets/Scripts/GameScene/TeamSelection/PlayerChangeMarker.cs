/*
 * Drives one draggable player marker on the in-match changes screen, showing the player's avatar,
 * rating, position, fitness bar and booking and injury icons, and tracking which drop zone holds
 * it. Dragging makes the marker follow the mouse and tells the MatchChangesPanel it was grabbed.
 * Dropping raycasts under the pointer, and when a zone and another marker are hit, asks the panel
 * to switch the two. Links to the markers it came on for and went off for are stored through
 * SetOnFor and SetOffFor.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PlayerChangeMarker : MonoBehaviour
{
    private Player _player;

    public Text _playerNameText;
    public Text _playerRatingText;
    public Text _posName;

    public Slider _fitnessSlider;

    private PlayerChangeDropZone _currentDropZone;

    private SelectionState _state;

    MatchChangesPanel _selectionPanel;

    public Image _movementImage;
    public Sprite[] _movementIcons;

    public Image _bookingIcon;
    public Image _injuryIcon;

    private PlayerChangeMarker _onFor;
    private PlayerChangeMarker _offFor;

    public GameObject _visuals;

    public Avatar _avatar;

    public void SetOnFor(PlayerChangeMarker onFor)
    {
        _onFor = onFor;
    }

    public void SetOffFor(PlayerChangeMarker offFor)
    {
        _offFor = offFor;
    }

    public PlayerChangeMarker GetOnFor()
    {
        return _onFor;
    }

    public PlayerChangeMarker GetOffFor()
    {
        return _offFor;
    }

    /// <summary>
    /// Stores the state even with no player, but only dresses the avatar when a player is set.
    /// Goalkeepers always get the grey and white keeper shirt. Other players get their own kit
    /// style when starting, the Sub shirt as substitute and the Spare shirt when unpicked, all in
    /// kit colours 1 and 2.
    /// </summary>
    public void SetSelectionState(SelectionState newState)
    {
        _state = newState;

        if (_player == null)
        {
            return;
        }

        if (_player.Position == PlayingPosition.GK)
        {
            _avatar.SetPlayerClothes((int)PlayerColors.Shirts.GK, Color.gray, Color.white);
        }
        else
        {
            switch(_state)
            {
                case SelectionState.StartingEleven:
                    _avatar.SetPlayerClothes(_player.GetKitStyle(), _player.GetKitColor(1), _player.GetKitColor(2));
                    break;
                case SelectionState.Substitute:
                    _avatar.SetPlayerClothes((int)PlayerColors.Shirts.Sub, _player.GetKitColor(1), _player.GetKitColor(2));
                    break;
                case SelectionState.Unpicked:
                    _avatar.SetPlayerClothes((int)PlayerColors.Shirts.Spare, _player.GetKitColor(1), _player.GetKitColor(2));
                    break;
            }
        }
    }

    public SelectionState GetSelectionState()
    {
        return _state;
    }

    /// <summary>
    /// A value of 1 shows the first movement icon, 2 shows the second, and any other value hides
    /// the image.
    /// </summary>
    public void SetMovementState(int move)
    {
        if(move == 1)
        {
            _movementImage.sprite = _movementIcons[0];
            _movementImage.enabled = true;
        }
        else if(move == 2)
        {
            _movementImage.sprite = _movementIcons[1];
            _movementImage.enabled = true;
        }
        else
        {
            _movementImage.enabled = false;
        }
    }

    public void SetDropZone(PlayerChangeDropZone dropZone)
    {
        _currentDropZone = dropZone;
    }

    /// <summary>
    /// Clears both sides of the link: the zone forgets this marker and this marker forgets the
    /// zone.
    /// </summary>
    public void ClearZone()
    {
        if(_currentDropZone != null)
        {
            _currentDropZone.ClearMarker();
            _currentDropZone = null;
        }
    }

    public PlayerChangeDropZone GetDropZone()
    {
        return _currentDropZone;
    }

    /// <summary>
    /// A player whose last match stats hold an end time of zero or more is replaced by null, so the
    /// marker hides its visuals and shows nothing.
    /// </summary>
    public void SetPlayer(Player player, MatchChangesPanel selectionPanel)
    {
        if(player != null && player._lastMatchStats._endTime >= 0)
        {
            player = null;
        }

        _player = player;

        if(_player == null)
        {
            _visuals.SetActive(false);
            return;
        }

        _avatar.SetFromSeed(_player._avatarID);

        if(_player.Position == PlayingPosition.GK)
        {
            _avatar.SetPlayerClothes((int)PlayerColors.Shirts.GK, Color.gray, Color.white);
        }
        else
        {
            // An outfield player is always dressed in the starting kit here, so SetSelectionState
            // must be called afterwards for the Sub or Spare shirt to show.
            _avatar.SetPlayerClothes(player.GetKitStyle(), player.GetKitColor(1), player.GetKitColor(2));
        }

        if (!_visuals.activeSelf)
        {
            _visuals.SetActive(true);
        }

        // The booking icon appears only for exactly one yellow card.
        _bookingIcon.enabled = _player._lastMatchStats._yellowCards == 1;
        _injuryIcon.enabled = _player.IsInjured();

        _playerNameText.text = player.PlayerName;
        _posName.text = player.Position.ToString();
        _playerRatingText.text = player.GetRoundedOverallRating().ToString();
        _fitnessSlider.value = _player.Fitness / 100f;

        // For fitness fraction v, red is min(2.25 - 2v, 1) and green is min((v - 0.3) / 0.7, 1).
        // Fitness 100 gives red 0.25 and green 1, and fitness 50 gives red 1 and green about 0.29,
        // so the bar shifts from green to red as fitness drops.
        _fitnessSlider.fillRect.GetComponent<Image>().color = new Color(Mathf.Min(2.25f - (_fitnessSlider.value * 2), 1f), Mathf.Min((_fitnessSlider.value - 0.3f) / 0.7f, 1f), 0f);

        // The panel is stored only after a non-null player is set; the early return for an empty
        // marker leaves any earlier panel in place.
        _selectionPanel = selectionPanel;
    }

    public Player GetPlayer()
    {
        return _player;
    }

    /// <summary>
    /// Marks that OnDrag has begun a drag. prevParent keeps the parent the marker had at that
    /// moment, so a failed drop can put it back.
    /// </summary>
    bool dragging = false;

    Transform prevParent;

    /// <summary>
    /// An empty marker cannot be dragged, and neither can a substitute whose player has a match end
    /// time recorded.
    /// </summary>
    public void OnDrag()
    {
        if(_player == null)
        {
            return;
        }

        if(_player._lastMatchStats._endTime >= 0 && _state == SelectionState.Substitute)
        {
            return;
        }

        // Only the first OnDrag of a drag records the parent and notifies the panel; later calls
        // just move the marker.
        if(!dragging)
        {
            dragging = true;
            prevParent = this.gameObject.transform.parent;
            _selectionPanel.PlayerGrabbed(this);
        }
        // The marker follows the mouse in world space at z = -1.
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        pos.z = -1;

        transform.position = pos;
    }

    /// <summary>
    /// Ignored unless a drag was started, so prevParent is set whenever the restore below runs.
    /// </summary>
    public void PlayerDropped()
    {
        if(!dragging)
        {
            return;
        }
        PointerEventData d = new PointerEventData(EventSystem.current);
        d.position = Input.mousePosition;
        List<RaycastResult> results = new List<RaycastResult>();
        // Collects all UI objects under the pointer, which can include this marker itself; that
        // hit is skipped.
        EventSystem.current.RaycastAll(d, results);

        bool moved = false;
        if (results.Count > 0)
        {
            for (int i = 0; i < results.Count; i++)
            {
                if(results[i].gameObject == this.gameObject)
                {
                    continue;
                }

                // A hit on any of the three drop zone tags makes the code look for another marker
                // under the pointer. The result of the panel's SwitchMarkers decides whether the
                // drop counts as moved, so dropping on an empty zone does not move the marker.
                if(results[i].gameObject.tag == "PlayerDropZone" ||
                    results[i].gameObject.tag == "SubsDropZone" ||
                    results[i].gameObject.tag == "UnpickedDropZone")
                {
                    for (int j = 0; j < results.Count; j++)
                    {
                        if (results[j].gameObject == this.gameObject)
                        {
                            continue;
                        }

                        if (results[j].gameObject.tag == "PlayerMarker")
                        {
                            if (results[j].gameObject != this.gameObject)
                            {
                                moved = _selectionPanel.SwitchMarkers(this, results[j].gameObject.GetComponent<PlayerChangeMarker>());
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Any other hit recentres the marker on its current parent.
                    this.transform.localPosition = Vector3.zero;
                }
            }
        }

        dragging = false;

        // When no switch happened, the marker returns, centred, to the parent it had when the drag
        // began.
        if(!moved)
        {
            this.gameObject.transform.parent = prevParent;
            this.gameObject.transform.localPosition = Vector3.zero;
            prevParent = null;
        }
    }
}
