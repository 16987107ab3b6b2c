/*
 * Drives the in-match changes screen, where the manager swaps players between the pitch and the
 * bench, picks a formation, mentality and defensive tactic, and then commits them to the match-day
 * squad. BringIn takes the squad from the club's squad controller and records each player's
 * starting slot in _squadChanges. Drag-and-drop swaps go through SwitchMarkers, which moves
 * markers between drop zones and keeps their on-for and off-for links. UpdateStartingEleven and
 * UpdateChangeCount then recount the remaining substitutions and a change cost that sets the
 * manager's reaction and can block confirming. Confirm calls ApplyChanges, which writes the squad
 * back and asks the match engine for each substitution.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using I2.Loc;

public class MatchChangesPanel : BasePanel
{
    public PlayerChangeMarker _playerPrefab;

    public RectTransform _pitchDisplay, _selectionContainer;

    private List<Player> _backup;

    private MatchSquad _matchSquad;
    public Text _formationText;

    /// <summary>
    /// Slot indices for one player: 0 to 10 are pitch slots, and 11 onwards are bench slots, offset
    /// by 11 from the reserves index.
    /// </summary>
    public class SquadChange
    {
        public int oldPosition;
        public int newPosition;
    }

    /// <summary>
    /// Keyed by PlayerID. oldPosition is the slot held when the panel was brought in, and
    /// newPosition tracks the slot that player's marker now occupies.
    /// </summary>
    private Dictionary<int, SquadChange> _squadChanges = new Dictionary<int, SquadChange>();

    public PlayerChangeMarker _selectedPlayer;

    public PlayerInfoView _playerInfoPanel;

    public ActiveMatch_Panel _matchPanel;

    public int _selectionMethod;

    public Dropdown _formationDropdown, _mentalityDropdown, _tacticDropdown;
    public Slider _defenseRating, _midfieldRating, _attackRating;
    public Text _activeSquadOverall;
    private int _availablePlayers;

    private bool _initialised;

    /// <summary>
    /// Starts at 3 minus the substitutions already made this match, and drops by one for each bench
    /// marker holding a player who was not among the squad's reserves.
    /// </summary>
    private int _changesRemaining;

    public Text _remainingChangesText, _managersThoughts;

    /// <summary>
    /// Filled by CreateMarkers with the eleven pitch markers first and the reserve markers after
    /// them, and never rebuilt; Reset depends on this order to hand the same markers back out.
    /// </summary>
    public List<PlayerChangeMarker> _allMarkers = new List<PlayerChangeMarker>();
    public PlayerChangeMarker[] _startingEleven = new PlayerChangeMarker[11];
    public PlayerChangeMarker[] _substitutes = new PlayerChangeMarker[7];

    public PlayerChangeDropZone[] _activeElevenContainers = new PlayerChangeDropZone[11];
    public PlayerChangeDropZone[] _subContainers = new PlayerChangeDropZone[7];

    /// <summary>
    /// Cost of the changes last committed by ApplyChanges; it is added to the current cost when
    /// judging the manager's reaction.
    /// </summary>
    private int _madeChangesCost = 0;
    /// <summary>
    /// Rebuilt by each UpdateChangeCount: one per player who changed slot, other than
    /// bench-to-bench moves, plus one per bench marker with an off-for link.
    /// </summary>
    private int _currentChangesCost = 0;

    /// <summary>
    /// Copy of the squad's active players taken on BringIn, used to flag markers on the pitch that
    /// were not there when the panel opened.
    /// </summary>
    private List<Player> _activePlayers;

    /// <summary>
    /// Cleared by UpdateChangeCount when the total cost reaches the top band; ApplyChanges then
    /// writes nothing.
    /// </summary>
    private bool _changesAcceptable = true;

    /// <summary>
    /// The localized labels for the mentality and defensive-tactic dropdowns; their order must
    /// match the Mentality and DefensiveTactic values, because the dropdown index is cast straight
    /// to those enums.
    /// </summary>
    private List<string> inPosMentalityOpts, outPosMentalityOpts;

    public override void Awake()
    {
        // Built in Awake so they exist before BringIn calls SetupOptions.
        inPosMentalityOpts = new List<string>() { ScriptLocalization.Cautious, ScriptLocalization.Balanced, ScriptLocalization.Attacking };
        outPosMentalityOpts = new List<string>() { ScriptLocalization.Low_Pressing, ScriptLocalization.Balanced, ScriptLocalization.High_Pressing };
        base.Awake();
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager == true)
        {
            SetupOptions(); // Fill the formation / mentality etc dropdowns with appropriate options
            // Only the first bring-in creates the markers; later ones reuse them through Reset, so
            // markers are never instantiated twice.
            if (_initialised == false)
            {
                _matchSquad = GameManager.Instance.GetMyClub()._squadController.GetMatchDaySquad();
                _backup = GameManager.Instance.GetMyClub()._squadController.GetBackupPlayers();

                // The dropdown indices are the enum values, so this only lines up if the options
                // are listed in enum order.
                _formationDropdown.value = (int)_matchSquad._formation;
                _mentalityDropdown.value = (int)_matchSquad._mentality;
                _tacticDropdown.value = (int)_matchSquad._defenseTactic;

                // Needs _matchSquad set just above, because the markers are filled from its active
                // players and reserves.
                CreateMarkers();

                // For example, with 1 substitution already made this gives 2.
                _changesRemaining = 3 - _matchSquad._stats._subsMade;
                _remainingChangesText.text = string.Format(ScriptLocalization.RemainingSubstitutesAmount, _changesRemaining.ToString());
                _activePlayers = new List<Player>(_matchSquad._activePlayers);

                _initialised = true;

                // Keep track of what changes were made
                for (int i = 0; i < _matchSquad._activePlayers.Length; i++)
                {
                    if (_matchSquad._activePlayers[i] != null)
                    {
                        // Before any swap, old and new positions are equal, so the player adds
                        // nothing to the change cost.
                        SquadChange sc = new SquadChange();
                        sc.oldPosition = i;
                        sc.newPosition = i;
                        _squadChanges.Add(_matchSquad._activePlayers[i].PlayerID, sc);
                    }
                }

                for (int i = 0; i < _matchSquad._reserves.Count; i++)
                {
                    if (_matchSquad._reserves[i] != null)
                    {
                        SquadChange sc = new SquadChange();
                        // Reserves are stored as 11 plus their index, so bench slot 0 is position
                        // 11.
                        sc.oldPosition = i + 11;
                        sc.newPosition = i + 11;
                        _squadChanges.Add(_matchSquad._reserves[i].PlayerID, sc);
                    }
                }
            }
            else
            {
                _matchSquad = GameManager.Instance.GetMyClub()._squadController.GetMatchDaySquad();
                _backup = GameManager.Instance.GetMyClub()._squadController.GetBackupPlayers();

                _formationDropdown.value = (int)_matchSquad._formation;
                _mentalityDropdown.value = (int)_matchSquad._mentality;
                _tacticDropdown.value = (int)_matchSquad._defenseTactic;

                _activePlayers = new List<Player>(_matchSquad._activePlayers);
                // Dictionary.Add throws on a duplicate key, so the map must be emptied before the
                // same PlayerIDs are added again.
                _squadChanges.Clear();

                // Keep track of what changes were made
                for (int i = 0; i < _matchSquad._activePlayers.Length; i++)
                {
                    if (_matchSquad._activePlayers[i] != null)
                    {
                        SquadChange sc = new SquadChange();
                        sc.oldPosition = i;
                        sc.newPosition = i;
                        _squadChanges.Add(_matchSquad._activePlayers[i].PlayerID, sc);
                    }
                }

                for (int i = 0; i < _matchSquad._reserves.Count; i++)
                {
                    if (_matchSquad._reserves[i] != null)
                    {
                        SquadChange sc = new SquadChange();
                        sc.oldPosition = i + 11;
                        sc.newPosition = i + 11;
                        _squadChanges.Add(_matchSquad._reserves[i].PlayerID, sc);
                    }
                }

                // Puts the existing markers back on the squad's current players and clears the
                // swaps left from the last visit.
                Reset();
            }
        }
    }

    private void SetupOptions()
    {
        // Setup mentality options
        if (_mentalityDropdown.options.Count == 0)
        {
            _mentalityDropdown.ClearOptions();
            _mentalityDropdown.AddOptions(inPosMentalityOpts);
        }

        // Setup defence options
        if (_tacticDropdown.options.Count == 0)
        {
            _tacticDropdown.ClearOptions();
            _tacticDropdown.AddOptions(outPosMentalityOpts);
        }
    }

    private void CreateMarkers()
    {
        // The pitch is treated as a grid 21 units wide and 23 units high, taken from the drop-zone
        // parent rect.
        float yPlacementUnit = _pitchDisplay.rect.height / 23f;
        float xPlacementUnit = _pitchDisplay.rect.width / 21f;

        for (int i = 0; i < 11; i++)
        {
            PlayerChangeMarker marker = Instantiate(_playerPrefab);
            marker.SetPlayer(_matchSquad._activePlayers[i], this);
            _startingEleven[i] = marker;
            _allMarkers.Add(marker);

            PitchCoord coord = FormationManager.GetPositionOrigin(_matchSquad._formation, i);
            // Moves the formation coordinate so the centre is the origin and y points up: x = 10
            // gives 0 (centre), and y = 0 gives 11.5 units, which times height/23 is half the
            // height, the top edge.
            Vector2 point = new Vector2(coord.x - 10, -coord.y + 11.5f);
            // Horizontal spacing is squeezed to 85% of a grid unit, so x from 0 to 20 spans about
            // 81% of the width rather than all of it.
            point.x *=  xPlacementUnit * 0.85f;
            point.y *= yPlacementUnit;

            _activeElevenContainers[i].transform.localPosition = point;
            _activeElevenContainers[i].SetMarker(_startingEleven[i]);

            marker.SetSelectionState(SelectionState.StartingEleven);
        }

        // Each reserve gets a bench marker and drop zone by index; _substitutes and _subContainers
        // have 7 slots.
        for (int i = 0; i < _matchSquad._reserves.Count; i++)
        {
            PlayerChangeMarker marker = Instantiate(_playerPrefab);
            marker.SetPlayer(_matchSquad._reserves[i], this);
            _substitutes[i] = marker;
            _allMarkers.Add(marker);

            marker.SetSelectionState(SelectionState.Substitute);
            _subContainers[i].SetMarker(marker);
        }
    }

    private void RepositionActiveEleven()
    {
        // Before the first bring-in there is no squad or markers to place.
        if (_initialised == false)
            return;

        float yPlacementUnit = _pitchDisplay.rect.height / 23f;
        float xPlacementUnit = _pitchDisplay.rect.width / 21f;

        // Keeps the dropdown showing the formation after NextFormation or PreviousFormation
        // changes it.
        _formationDropdown.value = (int)_matchSquad._formation;

        if (_matchSquad != null)
        {
            for (int i = 0; i < 11; i++)
            {
                PitchCoord coord = FormationManager.GetPositionOrigin(_matchSquad._formation, i);
                Vector2 point = new Vector2(coord.x - 10, -coord.y + 11.5f);
                point.x *= xPlacementUnit * 0.85f;
                point.y *= yPlacementUnit;

                _activeElevenContainers[i].transform.localPosition = point;
            }
        }
    }

    public void NextFormation()
    {
        _matchSquad._formation++;
        // Wraps across the 12 formations: after an increment to 12, 12 % 12 gives 0.
        _matchSquad._formation = (FormationID)((int)_matchSquad._formation % 12);
        _formationText.text = _matchSquad._formation.ToString();
        RepositionActiveEleven();
    }

    public void PreviousFormation()
    {
        // Adding 11 before taking mod 12 steps back by one without going negative: 0 becomes 11
        // and 5 becomes 4.
        _matchSquad._formation = (FormationID)(((int)_matchSquad._formation + 11) % 12);
        _formationText.text = _matchSquad._formation.ToString();
        RepositionActiveEleven();
    }

    // Set active eleven back to where they were before the manager let them tinker
    public void ActionButton1_Pressed()
    {
        Reset();
    }

    /// <summary>
    /// Puts every marker back on the squad's stored line-up, clears all on-for and off-for links
    /// and sets each player's newPosition back to its slot, then recounts.
    /// </summary>
    private void Reset()
    {
        int allMarkersIndex = 0;

        // Bench zones are emptied first so no marker stays in two zones while they are filled
        // again below.
        for (int i = 0; i < 7; i++)
        {
            _subContainers[i].ClearMarker();
            _substitutes[i] = null;
        }

        for (int i = 0; i < 11; i++)
        {
            // Takes _allMarkers in creation order: the first eleven go to the pitch and the rest
            // go to the bench.
            _allMarkers[allMarkersIndex].SetPlayer(_matchSquad._activePlayers[i], this);
            _startingEleven[i] = _allMarkers[allMarkersIndex];

            _activeElevenContainers[i].SetMarker(_startingEleven[i]);
            _startingEleven[i].SetOnFor(null);
            _startingEleven[i].SetOffFor(null);
            _allMarkers[allMarkersIndex].SetSelectionState(SelectionState.StartingEleven);

            if (_startingEleven[i].GetPlayer() != null)
            {
                _squadChanges[_startingEleven[i].GetPlayer().PlayerID].newPosition = i;
            }

            allMarkersIndex++;
        }

        for (int i = 0; i < _matchSquad._reserves.Count; i++)
        {
            // Only 7 bench zones exist, so reserves past the seventh get no marker here.
            if (i >= 7)
                break;

            _allMarkers[allMarkersIndex].SetPlayer(_matchSquad._reserves[i], this);
            _substitutes[i] = _allMarkers[allMarkersIndex];

            _substitutes[i].SetOnFor(null);
            _substitutes[i].SetOffFor(null);

            _allMarkers[allMarkersIndex].SetSelectionState(SelectionState.Substitute);
            _subContainers[i].SetMarker(_allMarkers[allMarkersIndex]);

            if (_substitutes[i].GetPlayer() != null)
            {
                _squadChanges[_substitutes[i].GetPlayer().PlayerID].newPosition = i + 11;
            }
            allMarkersIndex++;
        }

        UpdateChangeCount();
    }

    public void Confirm()
    {
        // A negative count means more substitutions are planned than remain, so the screen stays
        // open.
        if (_changesRemaining < 0)
        {
            return;
        }

        // ApplyChanges writes nothing when the manager has refused the changes, but the match
        // panel is still brought back in afterwards.
        ApplyChanges();

        _matchPanel.BringIn();
    }

    // Called by code in the marker
    public void PlayerPressed(PlayerSelectMarker player)
    {
        // Shows the details of the pressed marker's player in the info view.
        _playerInfoPanel.SetPlayer(player.GetPlayer());
    }

    public void PlayerGrabbed(PlayerChangeMarker player)
    {
        _selectedPlayer = player;
        // Re-parents the dragged marker to the selection container so it is no longer held in its
        // drop zone's hierarchy while it is moved.
        player.transform.SetParent(_selectionContainer);
    }

    public void PlayerReleased()
    {
    }

    // Reset _startingEleven based on markers in active eleven drop zones
    private void UpdateStartingEleven()
    {
        for (int i = 0; i < 11; i++)
        {
            // The drop zones are the source of truth after a swap, so the arrays and each
            // newPosition are rebuilt from what each zone now holds.
            _startingEleven[i] = _activeElevenContainers[i].GetMarker();

            if (_startingEleven[i] != null && _startingEleven[i].GetPlayer() != null)
            {
                _squadChanges[_startingEleven[i].GetPlayer().PlayerID].newPosition = i;
            }
        }

        for (int i = 0; i < 7; i++)
        {
            _substitutes[i] = _subContainers[i].GetMarker();

            if (_substitutes[i] != null && _substitutes[i].GetPlayer() != null)
            {
                _squadChanges[_substitutes[i].GetPlayer().PlayerID].newPosition = i + 11;
            }
        }
    }

    // Reposition the active eleven drop zones for the formation selected in the dropdown
    public void ChangeFormation()
    {
        if (_initialised == false)
            return;

        float yPlacementUnit = _pitchDisplay.rect.height / 23f;
        float xPlacementUnit = _pitchDisplay.rect.width / 21f;
        // The dropdown index is stored as the formation, and the drop zones are placed with the
        // same mapping as CreateMarkers.
        _matchSquad._formation = (FormationID)_formationDropdown.value;

        // Reposition markers based on new formation
        if (_matchSquad != null)
        {
            for (int i = 0; i < 11; i++)
            {
                PitchCoord coord = FormationManager.GetPositionOrigin((FormationID)_formationDropdown.value, i);
                Vector2 point = new Vector2(coord.x - 10, -coord.y + 11.5f);
                point.x *= xPlacementUnit * 0.85f;
                point.y *= yPlacementUnit;

                _activeElevenContainers[i].transform.localPosition = point;
            }
        }
    }

    private void ApplyChanges()
    {
        // Refused changes leave the squad, formation and tactics as they were.
        if (_changesAcceptable == false)
            return;

        for (int i = 0; i < 11; i++)
        {
            // Copies the players in slot order, so a slot's index in the squad matches its pitch
            // drop zone.
            _matchSquad._activePlayers[i] = _startingEleven[i].GetPlayer();
        }

        // The reserves list is rebuilt from the bench markers in zone order, skipping empty zones
        // and markers with no player.
        _matchSquad._reserves.Clear();
        for (int i = 0; i < _substitutes.Length; i++)
        {
            if (_substitutes[i] == null)
                continue;

            if (_substitutes[i].GetPlayer() == null)
                continue;

            _matchSquad._reserves.Add(_substitutes[i].GetPlayer());
        }
        Debug.Log(_matchSquad._reserves.Count);
        
        // The tactics are read from the dropdowns here, so dropdown changes take effect only on
        // commit.
        _matchSquad._formation = (FormationID)_formationDropdown.value;
        _matchSquad._mentality = (Mentality)_mentalityDropdown.value;
        _matchSquad._defenseTactic = (DefensiveTactic)_tacticDropdown.value;

        // A bench marker with an off-for link is a player taken off; the engine is given the
        // player of the marker that replaced it first and the benched player second.
        for (int i = 0; i < _substitutes.Length; i++)
        {
            if (_substitutes[i] != null && _substitutes[i].GetOffFor() != null)
            {
                _matchPanel.GetEngine().ManualSubstitution(_substitutes[i].GetOffFor().GetPlayer(), _substitutes[i].GetPlayer());
            }
        }

        // Stores the committed cost so later edits in this match are judged together with it.
        _madeChangesCost = _currentChangesCost;
    }

    // oldPos is either an active squad position or a reserves squad position, as dictated by the drop zone prefab
    private KeyValuePair<int, SquadChange> FindChange(int oldPos)
    {
        // Looks for the player whose current slot is oldPos; slots 11 and up are bench slots.
        foreach (KeyValuePair<int, SquadChange> squadChange in _squadChanges)
        {
            if (squadChange.Value.newPosition == oldPos)
                return squadChange;
        }

        // When no player holds that slot, an error is logged and a placeholder pair with key 1 and
        // zero positions is returned.
        Debug.LogError("No old position found");
        return new KeyValuePair<int, SquadChange>(1, new SquadChange());
    }

    /// <summary>
    /// Swaps two markers between their drop zones and updates the substitution links, then swaps
    /// their selection states and recounts. It returns false only when a pitch-to-bench swap
    /// involves a marker with no player.
    /// </summary>
    public bool SwitchMarkers(PlayerChangeMarker marker1, PlayerChangeMarker marker2)
    {
        switch (marker1.GetSelectionState())
        {
            case SelectionState.StartingEleven:
                switch (marker2.GetSelectionState())
                {
                    case SelectionState.StartingEleven:
                        // Each zone is read before ClearZone is called, because clearing drops the
                        // marker's link to its zone.
                        PlayerChangeDropZone dz1 = marker1.GetDropZone();
                        marker1.ClearZone();
                        PlayerChangeDropZone dz2 = marker2.GetDropZone();
                        marker2.ClearZone();
                        dz1.SetMarker(marker2);
                        dz2.SetMarker(marker1);
                        break;
                    case SelectionState.Substitute:
                        // A substitution needs a player on both sides, so an empty slot cannot be
                        // swapped with the bench.
                        if (marker2.GetPlayer() == null || marker1.GetPlayer() == null)
                            return false;

                        PlayerChangeDropZone dz3 = marker1.GetDropZone();
                        marker1.ClearZone();
                        PlayerChangeDropZone dz4 = marker2.GetDropZone();
                        marker2.ClearZone();
                        dz3.SetMarker(marker2);
                        dz4.SetMarker(marker1);


                        // The starter now on the bench takes over the sub's off-for link, and the
                        // sub now on the pitch takes over the starter's on-for link, so chains of
                        // swaps pass their links along.
                        marker1.SetOffFor(marker2.GetOffFor());
                        marker2.SetOnFor(marker1.GetOnFor());

                        // Fresh swap of starter A with sub B: both links are null, so A ends with
                        // off-for B and B ends with on-for A. Swapping them straight back runs the
                        // mirrored case, which clears all four links.
                        if (marker1.GetOffFor() == null)
                        {
                            if (marker1.GetOnFor() == null)
                                marker1.SetOffFor(marker2);
                            else
                                marker1.SetOnFor(null);
                        }
                        else
                        {
                            if (marker1.GetOnFor() != null)
                            {
                                marker1.GetOffFor().SetOnFor(marker1.GetOnFor());
                                marker1.SetOnFor(null);
                                marker1.SetOffFor(null);
                            }
                            else
                                marker1.GetOffFor().SetOnFor(marker1);
                        }

                       if (marker2.GetOnFor() == null)
                       {
                            if (marker2.GetOffFor() == null)
                                marker2.SetOnFor(marker1);
                            else
                                marker2.SetOffFor(null);
                        }
                        else
                        {
                            if (marker2.GetOffFor() != null)
                            {
                                marker2.GetOnFor().SetOffFor(marker2.GetOffFor());
                                marker2.SetOffFor(null);
                                marker2.SetOnFor(null);
                            }
                            else
                                marker2.GetOnFor().SetOffFor(marker2);
                        }

                        // Passing links along can leave a marker pointing at itself; such links
                        // are dropped.
                        if (marker2.GetOnFor() == marker2)
                            marker2.SetOnFor(null);

                        if (marker1.GetOffFor() == marker1)
                            marker1.SetOffFor(null);

                        break;
                }

                break;
            case SelectionState.Substitute:
                switch (marker2.GetSelectionState())
                {
                    case SelectionState.StartingEleven:
                        // Same rule as the pitch-to-bench case: both markers must hold a player.
                        if (marker2.GetPlayer() == null || marker1.GetPlayer() == null)
                            return false;
                        PlayerChangeDropZone dz5 = marker1.GetDropZone();
                        marker1.ClearZone();
                        PlayerChangeDropZone dz6 = marker2.GetDropZone();
                        marker2.ClearZone();
                        dz5.SetMarker(marker2);
                        dz6.SetMarker(marker1);

                        // Mirror of the pitch-to-bench case with the roles reversed: marker2 is
                        // the starter going to the bench and marker1 is the sub coming on.
                        marker2.SetOffFor(marker1.GetOffFor());
                        marker1.SetOnFor(marker2.GetOnFor());

                        if (marker2.GetOffFor() == null)
                        {
                            if (marker2.GetOnFor() == null)
                                marker2.SetOffFor(marker1);
                            else
                                marker2.SetOnFor(null);
                        }
                        else
                        {
                            if (marker2.GetOnFor() != null)
                            {
                                marker2.GetOffFor().SetOnFor(marker2.GetOnFor());
                                marker2.SetOnFor(null);
                                marker2.SetOffFor(null);
                            }
                            else
                                marker2.GetOffFor().SetOnFor(marker2);
                        }


                        if (marker1.GetOnFor() == null)
                        {
                            if (marker1.GetOffFor() == null)
                                marker1.SetOnFor(marker2);
                            else
                                marker1.SetOffFor(null);
                        }
                        else
                        {
                            if (marker1.GetOffFor() != null)
                            {
                                marker1.GetOnFor().SetOffFor(marker1.GetOffFor());
                                marker1.SetOffFor(null);
                                marker1.SetOnFor(null);
                            }
                            else
                                marker1.GetOnFor().SetOffFor(marker1);
                        }

                        if (marker1.GetOnFor() == marker1)
                            marker1.SetOnFor(null);

                        if (marker2.GetOffFor() == marker2)
                            marker2.SetOffFor(null);

                        break;
                    case SelectionState.Substitute:
                        // Bench-to-bench moves only reorder the bench, so no links change and, in
                        // UpdateChangeCount, no cost is added.
                        PlayerChangeDropZone dz7 = marker1.GetDropZone();
                        marker1.ClearZone();
                        PlayerChangeDropZone dz8 = marker2.GetDropZone();
                        marker2.ClearZone();
                        dz7.SetMarker(marker2);
                        dz8.SetMarker(marker1);
                        break;
                }

                break;
        }

        // Swap _selectionStates
        SelectionState swap = marker1.GetSelectionState();
        marker1.SetSelectionState(marker2.GetSelectionState());
        marker2.SetSelectionState(swap);

        // Must run before UpdateChangeCount, which reads the arrays and newPosition values rebuilt
        // here.
        UpdateStartingEleven();
        UpdateChangeCount();
        return true;
    }

    private void UpdateChangeCount()
    {
        // Recounted from scratch each time so repeated swaps are never counted twice.
        _changesRemaining = 3 - _matchSquad._stats._subsMade;
        for (int i = 0; i < _substitutes.Length; i++)
        {
            if (_substitutes[i] != null)
            {
                // A bench marker whose player is not among the stored reserves was brought off the
                // pitch; it uses up a substitution and gets movement state 2, otherwise state 0.
                if (_matchSquad._reserves.Contains(_substitutes[i].GetPlayer()) == false)
                {
                    if (_substitutes[i].GetPlayer() != null)
                        _changesRemaining--;
                    _substitutes[i].SetMovementState(2);
                }
                else
                {
                    _substitutes[i].SetMovementState(0);
                }
            }
        }

        for (int i = 0; i < _startingEleven.Length; i++)
        {
            if (_startingEleven[i] != null)
            {
                // A pitch marker whose player was not in the active players when the panel opened
                // is flagged with movement state 1.
                if (_activePlayers.Contains(_startingEleven[i].GetPlayer()) == false)
                {
                    _startingEleven[i].SetMovementState(1);
                }
                else
                {
                    _startingEleven[i].SetMovementState(0);
                }
            }
        }

        _remainingChangesText.text = string.Format(ScriptLocalization.RemainingSubstitutesAmount, _changesRemaining.ToString());

        _currentChangesCost = 0;

        foreach (KeyValuePair<int, SquadChange> squadChange in _squadChanges)
        {
            if (squadChange.Value.oldPosition != squadChange.Value.newPosition)
            {
                // Moves within the bench, both positions above 10, are free; any other slot change
                // costs one.
                if (squadChange.Value.oldPosition > 10 && squadChange.Value.newPosition > 10)
                    continue;
                _currentChangesCost++;
            }
        }

        // Each substitution adds one more on top of the slot moves, so a single fresh substitution
        // costs 3: two slot changes plus one off-for link.
        for (int i = 0; i < _substitutes.Length; i++)
        {
            if (_substitutes[i] != null && _substitutes[i].GetOffFor() != null)
            {
                _currentChangesCost++;
            }
        }

        _changesAcceptable = true;

        // With no current cost the manager's text is left unchanged and confirming stays allowed.
        if (_currentChangesCost > 0)
        {
            int totalCost = _currentChangesCost + _madeChangesCost;

            // Personality shifts every band by 3 minus its value. With Personality 0, managerPers
            // is 3, so a total of 3 (one substitution) is below 8 and gets the most positive
            // message. A total of 14 or more refuses the changes.
            int managerPers = (-_matchSquad._manager.Personality) + 3;

            // No changes made
            if (totalCost == 0)
            {
                _managersThoughts.text = ScriptLocalization.ManagerThoughtsNoChanges;
            }

            // Manager is very happy with substitutions
            else if (totalCost < 5 + managerPers)
            {
                _managersThoughts.text = ScriptLocalization.ManagerThoughtsChangesAcceptable;
            }

            // Manager is happy with substitutions
            else if (totalCost < 8 + managerPers)
            {
                _managersThoughts.text = ScriptLocalization.ManagerThoughtsCanAgree;
            }

            // Manager is not happy with substitutions
            else if (totalCost < 11 + managerPers)
            {
                _managersThoughts.text = ScriptLocalization.ManagerThoughtsNotHappy;
            }

            // Manager is really not happy with substitutions
            else
            {
                _changesAcceptable = false; // Lock-out confirming changes
                _managersThoughts.text = ScriptLocalization.ManagerThoughtsTooMuchInterference;
            }
        }
    }

    public void MouseReleaseOverDropZone(int index)
    {
        // Only logs; dropping a marker is handled through SwitchMarkers.
        Debugger.Print("Drop zone");
    }
}
