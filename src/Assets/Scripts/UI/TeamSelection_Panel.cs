/*
 * Lets the user pick the starting eleven, the bench and the tactics for today's fixture by moving
 * player markers between drop zones. BringIn, when called by the manager, auto-selects both
 * squads, builds one marker per squad player through CreateMarkers, and writes the manager's and
 * scout's briefing texts. Markers move through SwitchMarkers and the MoveTo methods. Each of these
 * ends in UpdateStartingEleven, which reads the drop zones back into _startingEleven and
 * _substitutes; it then calls UpdateSquadRatingDisplay, whose ApplyChanges writes those arrays and
 * the three dropdowns into the match squad. Confirm checks the squad and hands over to the two
 * preview panels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class TeamSelection_Panel : BasePanel
{
    public PlayerSelectMarker _playerPrefab;
    public RectTransform _pitchDisplay;
    public RectTransform _selectionContainer;

    /// <summary>
    /// Every marker created by CreateMarkers, in order: the starting eleven, then the reserves,
    /// then the backup players. Autopick reuses the markers by this index order.
    /// </summary>
    public List<PlayerSelectMarker> _allMarkers = new List<PlayerSelectMarker>();
    /// <summary>
    /// Index x holds the marker in _activeElevenContainers[x], and that container is placed at
    /// formation position x. Slots may be null while the squad is being edited.
    /// </summary>
    public PlayerSelectMarker[] _startingEleven = new PlayerSelectMarker[11];
    /// <summary>
    /// Runs parallel to _subContainers. Empty slots are null, and ApplyChanges skips them when it
    /// builds the reserves list.
    /// </summary>
    public PlayerSelectMarker[] _substitutes = new PlayerSelectMarker[7];
    /// <summary>
    /// Markers parked in the backup container rather than in any drop zone.
    /// </summary>
    public List<PlayerSelectMarker> _unselected = new List<PlayerSelectMarker>();
    private List<Player> _backup;

    public PlayerDropZone[] _activeElevenContainers = new PlayerDropZone[11];
    public PlayerDropZone[] _subContainers = new PlayerDropZone[7];
    private MatchSquad _matchSquad;
    public Text _formationText;
    public RectTransform _backupContainer;
    public PlayerSelectMarker _selectedPlayer;
    public PlayerInfoView _playerInfoPanel;
    public ActiveMatch_Panel _matchPanel;


    public int _selectionMethod = 0;

    public Dropdown _formationDropdown;
    public Dropdown _mentalityDropdown;
    public Dropdown _tacticDropdown;

    public Slider _defenseRating;
    public Slider _midfieldRating;
    public Slider _attackRating;
    public Text _activeSquadOverall;
    public Text _activeFitness;
    int _availablePlayers = 0;
    public SquadPreviewPanel _homePreviewPanel;
    public SquadPreviewPanel _awayPreviewPanel;
    /// <summary>
    /// Set at the end of the first managed BringIn. Until then, RepositionActiveEleven and
    /// UpdateSquadRatingDisplay return at once, because _matchSquad and the markers are not set up
    /// yet.
    /// </summary>
    bool initialised;

    public Avatar _managerAvatar;
    public Avatar _scoutAvatar;

    public Text _managerSpeech;
    public Text _scoutSpeech;

    /// <summary>
    /// Option texts for the mentality and tactic dropdowns. Their order must match the Mentality
    /// and DefensiveTactic values, because the chosen index is cast straight to those enums.
    /// </summary>
    private List<string> inPosMentalityOpts;
    private List<string> outPosMentalityOpts;

    public override void Awake()
    {
        // The lists are built from localized strings before base.Awake, so they exist before any
        // BringIn calls SetupOptions.
        inPosMentalityOpts = new List<string>()
        {
            ScriptLocalization.Cautious,
            ScriptLocalization.Balanced,
            ScriptLocalization.Attacking
        };
        outPosMentalityOpts = new List<string>()
        {
            ScriptLocalization.Low_Pressing,
            ScriptLocalization.Balanced,
            ScriptLocalization.High_Pressing
        };
        base.Awake();
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            SetupOptions();

            // Both sides are auto-selected again every time the manager brings the panel in, so
            // the squads read below start from a fresh selection.
            GameManager.Instance.GetTodaysFixture()._homeTeam._squadController.AutoSelectSquad();
            GameManager.Instance.GetTodaysFixture()._awayTeam._squadController.AutoSelectSquad();

            Club club = GameManager.Instance.GetMyClub();
            _matchSquad = club._squadController.GetMatchDaySquad();
            _backup = club._squadController.GetBackupPlayers();

            // Dropdown indices come straight from the enum values. ApplyChanges later casts them
            // back, so the squad keeps its formation, mentality and tactic through the first
            // rating refresh.
            _formationDropdown.value = (int)_matchSquad._formation;
            _mentalityDropdown.value = (int)_matchSquad._mentality;
            _tacticDropdown.value = (int)_matchSquad._defenseTactic;

            _managerAvatar.SetFromSeed(club._staffController.GetStaffMember(StaffType.Manager)._avatarID);
            _scoutAvatar.SetFromSeed(club._staffController.GetStaffMember(StaffType.Scout)._avatarID);

            // Runs after _matchSquad and _backup are set, because it builds markers from both.
            CreateMarkers();

            string speechText = ScriptLocalization.ManagersThoughtsStarting;

            List<Player> unavailable = club._squadController.GetPlayers().FindAll((Player p) => p.IsInjured());
            if (unavailable.Count > 0)
            {
                speechText += " ";
                if (unavailable.Count == 1)
                {
                    speechText += string.Format(ScriptLocalization.ManagersThoughtsOnePlayerOut, unavailable[0].PlayerName);
                } else
                {
                    // Builds the list of every injured name but the last: names before the final
                    // two get a trailing ", ", and the second-to-last gets none. The last name is
                    // passed as its own format argument. For A, B and C this gives "A, B" plus
                    // "C"; for A and B it gives "A" plus "B".
                    string names = string.Empty;
                    for(int x=0; x<unavailable.Count; x++)
                    {
                        if(x<unavailable.Count-2)
                        {
                            names += unavailable[x].PlayerName + ", ";
                        } else if(x<unavailable.Count-1)
                        {
                            names += unavailable[x].PlayerName;
                        }
                    }
                    speechText += string.Format(ScriptLocalization.ManagersThoughtsManyPlayersOut, names, unavailable[unavailable.Count-1].PlayerName);
                }
            }

            unavailable = club._squadController.GetPlayers().FindAll((Player p) => p.IsSuspended());
            if (unavailable.Count > 0)
            {
                speechText += " ";
                if (unavailable.Count == 1)
                {
                    speechText += string.Format(ScriptLocalization.ManagersThoughtsOnePlayerSuspended, unavailable[0].PlayerName);
                }
                else
                {
                    // Same name joining as for injuries, applied to the suspended players.
                    string names = string.Empty;
                    for (int x = 0; x < unavailable.Count; x++)
                    {
                        if (x < unavailable.Count - 2)
                        {
                            names += unavailable[x].PlayerName + ", ";
                        }
                        else if (x < unavailable.Count - 1)
                        {
                            names += unavailable[x].PlayerName;
                        }
                    }
                    speechText += string.Format(ScriptLocalization.ManagersThoughtsManyPlayersSuspended, names, unavailable[unavailable.Count - 1].PlayerName);
                }
            }

            speechText += " ";
            speechText += string.Format(ScriptLocalization.ManagersThoughtsStartingFormation, Utils.GetFormationString(_matchSquad._formation));

            _managerSpeech.text = speechText;

            // The opposition is whichever side of today's fixture is not this club.
            Club opposition = (GameManager.Instance.GetTodaysFixture()._homeTeam != club) ? GameManager.Instance.GetTodaysFixture()._homeTeam : GameManager.Instance.GetTodaysFixture()._awayTeam;
            MatchSquad oppositionSquad = opposition._squadController.GetMatchDaySquad();
            string matchHistory = opposition.GetMatchHistory(6);
            // An empty result history is shown as the localized Unknown text instead.
            if(string.IsNullOrEmpty(matchHistory))
            {
                matchHistory = ScriptLocalization.Unknown;
            }

            _scoutSpeech.text = string.Format(ScriptLocalization.ManagerSpeechText, opposition.ClubName, Utils.GetFormationString(oppositionSquad._formation), Utils.GetPlayingStyleString(oppositionSquad._playStyle), matchHistory);

            

            // Set before the refresh, because UpdateSquadRatingDisplay returns early until this is
            // true. The refresh also writes the dropdowns back into the squad through
            // ApplyChanges.
            initialised = true;
            UpdateSquadRatingDisplay();
        }
    }

    private void SetupOptions()
    {
        // Options are added only while a dropdown is empty, so bringing the panel in again does
        // not add them twice.
        if(_mentalityDropdown.options.Count == 0)
        {
            _mentalityDropdown.ClearOptions();
            _mentalityDropdown.AddOptions(inPosMentalityOpts);
        }

        if (_tacticDropdown.options.Count == 0)
        {
            _tacticDropdown.ClearOptions();
            _tacticDropdown.AddOptions(outPosMentalityOpts);
        }
    }

    void CreateMarkers()
    {
        // Old state is cleared before rebuilding: bench zones and slots are emptied, every earlier
        // marker is destroyed, and both lists are reset, so no stale marker stays referenced.
        for (int x = 0; x < 7; x++)
        {
            _subContainers[x].ClearMarker();
            _substitutes[x] = null;
        }
        foreach (PlayerSelectMarker oldMarker in _allMarkers)
        {
            if (oldMarker != null)
            {
                Destroy(oldMarker.gameObject);
            }
        }
        _allMarkers.Clear();
        _unselected.Clear();

        // Uses the same pitch mapping as the squad preview: x minus 10 and 11.5 minus y, scaled by
        // width/21 times 0.85 and by height/23. For a 420 by 460 rect, the coordinate (0, 11.5)
        // lands at (-170, 0).
        float widthAlter = _pitchDisplay.rect.height / 23f;
        float heightAlter = _pitchDisplay.rect.width / 21f;

        //.. Spawn each player
        for (int x = 0; x < 11; x++)
        {

            PlayerSelectMarker player = Instantiate(_playerPrefab);
            player.SetPlayer(_matchSquad._activePlayers[x], this);
            _startingEleven[x] = player;
            _allMarkers.Add(player);

            PitchCoord position = FormationManager.GetPositionOrigin(_matchSquad._formation, x);
            Vector2 pos = new Vector2(position.x - 10f, -position.y + 11.5F);

             
            pos.x *= heightAlter*0.85f;
            pos.y *= widthAlter;

            // The drop zone is moved into place and the marker is handed to it, instead of moving
            // the marker itself; RepositionActiveEleven later moves only the zones.
            _activeElevenContainers[x].transform.localPosition = pos;
            _activeElevenContainers[x].SetMarker(_startingEleven[x]);
            player.SetSelectionState(SelectionState.StartingEleven);
        }

        // The squad is expected to hold at most seven reserves, the size of _substitutes and
        // _subContainers.
        for (int x = 0; x < _matchSquad._reserves.Count; x++)
        {
            PlayerSelectMarker player = Instantiate(_playerPrefab);
            player.SetPlayer(_matchSquad._reserves[x], this);
            _substitutes[x] = player;
            _allMarkers.Add(player);
            player.SetSelectionState(SelectionState.Substitute);
            _subContainers[x].SetMarker(player);
        }

        // Backup players are parked at the origin of the backup container and tracked in
        // _unselected instead of in a drop zone.
        for (int x = 0; x < _backup.Count; x++)
        {
            PlayerSelectMarker player = Instantiate(_playerPrefab);
            player.SetPlayer(_backup[x], this);
            _unselected.Add(player);
            _allMarkers.Add(player);
            player.SetSelectionState(SelectionState.Unpicked);
            player.transform.SetParent(_backupContainer);
            player.transform.localPosition = Vector3.zero;
        }

        

    }

    private void RepositionActiveEleven()
    {
        if(!initialised)
        {
            return;
        }
        float widthAlter = _pitchDisplay.rect.height / 23f;
        float heightAlter = _pitchDisplay.rect.width / 21f;
        // The dropdown is set to the new formation first because the refresh below calls
        // ApplyChanges, which reads the formation back from the dropdown. Without this, the
        // formation change would be overwritten.
        _formationDropdown.value = (int)_matchSquad._formation;
        if(_matchSquad!= null)
        {

            //when the user creates a new formation, the markers stay in the containers and sonly need slotting into the right position.
            for (int x = 0; x < 11; x++)
            {
                PitchCoord position = FormationManager.GetPositionOrigin(_matchSquad._formation, x);
                Vector2 pos = new Vector2(position.x - 10f, -position.y + 11.5F);


                pos.x *= heightAlter * 0.85f;
                pos.y *= widthAlter;

                _activeElevenContainers[x].transform.localPosition = pos;
            }

            UpdateSquadRatingDisplay();
        }        
    }

    private void UpdateSquadRatingDisplay()
    {
        if (!initialised)
        {
            return;
        }
        // Writes the markers and dropdowns into the squad before rating it, so the sliders reflect
        // the current on-screen selection.
        ApplyChanges();
        _matchSquad._defenseTactic = (DefensiveTactic)_tacticDropdown.value;
        _matchSquad._mentality = (Mentality)_mentalityDropdown.value;
        // Each rating is shifted by 40 and divided by 60, so a rating of 40 gives 0 and one of 100
        // gives 1.
        _defenseRating.value = (_matchSquad.GetDefensiveRating(false, true) - 40) / 60;
        _midfieldRating.value = (_matchSquad.GetMidRating(false, true) - 40) / 60;
        _attackRating.value = (_matchSquad.GetOffenseRating(false, true) - 40) / 60;
        // Multiplying each slider by 60 and adding 120 (three times 40) undoes that mapping, so
        // the text is the truncated mean of the three ratings as the sliders hold them. Sliders at
        // 0.5, 0.6 and 0.4 give (30+36+24+120)/3 = 70.
        _activeSquadOverall.text = (int)(((_attackRating.value *60)+(_midfieldRating.value*60)+(_defenseRating.value*60)+120)/3f) + "";
        if (_activeFitness != null)
            _activeFitness.text = "" + _matchSquad.GetFitnessRating();
    }

    public void NextFormation()
    {
        // Steps forward through formations 0 to 11 and wraps around, so 11 goes to 0.
        _matchSquad._formation = (FormationID)(((int)_matchSquad._formation + 1) % 12);
        _formationText.text = _matchSquad._formation.ToString();
        RepositionActiveEleven();
    }
    
    public void PreviousFormation()
    {
        // Adding 11 before the modulo steps back one without a negative result, so 0 wraps to 11.
        _matchSquad._formation = (FormationID)(((int)_matchSquad._formation + 11) % 12);
        _formationText.text = _matchSquad._formation.ToString();
        RepositionActiveEleven();
    }

    public void Autopick()
    {
        int selector = 0;
        // Re-selects only this club's squad, then reuses the existing markers instead of creating
        // new ones.
        GameManager.Instance.GetMyClub()._squadController.AutoSelectSquad(3, false);
        _matchSquad = GameManager.Instance.GetMyClub()._squadController.GetMatchDaySquad();
        _backup = GameManager.Instance.GetMyClub()._squadController.GetBackupPlayers();

        // Bench slots are emptied first, so any slots beyond the new reserve count stay empty.
        for (int x=0; x<7; x++)
        {
            _subContainers[x].ClearMarker();
            _substitutes[x] = null;
        }

        _unselected.Clear();

        // selector walks _allMarkers in the order CreateMarkers built it, so the list must hold at
        // least 11 markers plus the bench and backup counts. The next loop caps the bench at seven
        // slots.
        for (int x = 0; x < 11; x++)
        {
            _allMarkers[selector].SetPlayer(_matchSquad._activePlayers[x], this);
            _startingEleven[x] = _allMarkers[selector];
            _activeElevenContainers[x].SetMarker(_startingEleven[x]);
            _allMarkers[selector].SetSelectionState(SelectionState.StartingEleven);
            selector++;
        }

        for (int x = 0; x < _matchSquad._reserves.Count && x<7; x++)
        {
            _allMarkers[selector].SetPlayer(_matchSquad._reserves[x], this);
            _substitutes[x] = _allMarkers[selector];
            _allMarkers[selector].SetSelectionState(SelectionState.Substitute);
            _subContainers[x].SetMarker(_allMarkers[selector]);
            selector++;
        }

        for (int x = 0; x < _backup.Count; x++)
        {
            _allMarkers[selector].SetPlayer(_backup[x], this);
            _unselected.Add(_allMarkers[selector]);
            _allMarkers[selector].SetSelectionState(SelectionState.Unpicked);
            _allMarkers[selector].transform.SetParent(_backupContainer);
            _allMarkers[selector].transform.localPosition = Vector3.zero;
            selector++;
        }

        UpdateSquadRatingDisplay();

    }

    public void ActionButton1_Pressed()
    {
        Autopick();
    }

    public void Confirm()
    {
        ApplyChanges();

        // An empty starting slot, or fewer than three reserves, ends Confirm silently.
        // ApplyChanges has already written the edits to the squad by then.
        for(int x=0; x< 11; x++)
        {
            if(_matchSquad._activePlayers[x]== null)
            {
                return;
            }
        }

        if(_matchSquad._reserves.Count < 3)
        { 
            return;
        }

        // Both previews are filled from today's fixture, and only the home preview is brought in.
        _homePreviewPanel.SetTeam(GameManager.Instance.GetTodaysFixture()._homeTeam);
        _awayPreviewPanel.SetTeam(GameManager.Instance.GetTodaysFixture()._awayTeam);
        _homePreviewPanel.BringIn();
    }
   
    public void PlayerPressed(PlayerSelectMarker player)
    {
        // Shows the tapped marker's player in the info panel without changing the selection.
        _playerInfoPanel.SetPlayer(player.GetPlayer());
    }

    public void PlayerGrabbed(PlayerSelectMarker player)
    {
        _selectedPlayer = player;
        // The marker is reparented under the selection container while held. Its zone and its
        // _unselected entry are not changed here.
        _selectedPlayer.transform.SetParent(_selectionContainer);
    }

    public void PlayerReleased()
    {
    }

    private void UpdateStartingEleven()
    {
        // The drop zones are the source of truth after a move: both arrays are rebuilt from
        // whatever marker each zone now holds, which may be null.
        for (int x = 0; x < 11; x++)
        {
            _startingEleven[x] = _activeElevenContainers[x].GetMarker();
        }

        for (int x = 0; x < 7; x++)
        {
            _substitutes[x] = _subContainers[x].GetMarker();
        }

        UpdateSquadRatingDisplay();
    }

    private void ApplyChanges()
    {
        for (int x = 0; x < 11; x++)
        {
            // Empty starting slots become null players in the squad, and Confirm later rejects
            // those.
            if (_startingEleven[x] == null)
            {
                _matchSquad._activePlayers[x] = null;
            } else
            {
                _matchSquad._activePlayers[x] = _startingEleven[x].GetPlayer();
            }
        }

        // Reserves are rebuilt from the non-null bench slots in slot order, so gaps close up:
        // slots holding A, nothing and B give reserves A and B.
        _matchSquad._reserves.Clear();
        for (int x = 0; x < _substitutes.Length; x++)
        {
            if (_substitutes[x] == null)
                continue;

            _matchSquad._reserves.Add(_substitutes[x].GetPlayer());
        }
        // Formation, mentality and tactic are always taken from the dropdowns, which overwrites
        // any value set on the squad directly.
        _matchSquad._formation = (FormationID)_formationDropdown.value;
        _matchSquad._mentality = (Mentality)_mentalityDropdown.value;
        _matchSquad._defenseTactic = (DefensiveTactic)_tacticDropdown.value;
        _matchSquad.UpdateActivePlayers();

        Debug.Log(_matchSquad._reserves.Count);
    }

    public void SwitchMarkers(PlayerSelectMarker marker1, PlayerSelectMarker marker2)
    {
        //in the cases of a StartingEleven (1) to a StartingEleven (2): 
        //(1) is added to (2) dropzone
        //(2) is added to (1) dropzone

        //in 1(se) to 2(sub):
        //1 is added to (2) dropzone
        //2 is added to (1) dropzone

        //in 1 (se) to 2(unp):
        //(1) is removed from active dropzone
        //(2) is removed from unpicked list and put into (1) dropzone
        //(1) is put into unpicked list

        //in 1 (sub) to 2(se):
        //(1) is added to (2) dropzone
        //(2) is added to (1) dropzone

        //in 1 (sub) to 2(sub):
        //(1) is added to (2) dropzone
        //(2) is added to (1) dropzone

        //in 1 (sub) to 2(unp)
        //(1) is removed from sub dropzone
        //(2) is removed from unpicked list and put into (1) dropzone
        //(1) is put into unpicked list

        //in 1 (unp) to 2(se)
        //(1) is removed from unpicked list and put into (2) dropzone
        //(2) is removed from active dropzone and put into unpicked list

        //in 1 (unp) to 2(sub)
        //(1) is removed from unpicked list and put into (2) dropzone
        //(2) is removed from sub dropzone and put into unpicked list

        //in 1 (unp) to 2(unp)
        //no change


        switch (marker1.GetSelectionState())
        {
            case SelectionState.StartingEleven:

                // The zone is saved before ClearZone empties it, so marker2 can be placed there in
                // each inner case.
                PlayerDropZone startingEleven1 = marker1.GetDropZone();
                marker1.ClearZone();

                switch (marker2.GetSelectionState())
                {
                    case SelectionState.StartingEleven:

                        PlayerDropZone startingEleven2 = marker2.GetDropZone();
                        marker2.ClearZone();
                        startingEleven1.SetMarker(marker2);
                        startingEleven2.SetMarker(marker1);

                        break;

                    case SelectionState.Substitute:

                        PlayerDropZone sub2 = marker2.GetDropZone();
                        marker2.ClearZone();
                        startingEleven1.SetMarker(marker2);
                        sub2.SetMarker(marker1);

                        break;

                    case SelectionState.Unpicked:

                        // marker2 leaves the unpicked list for marker1's slot, and marker1 takes
                        // its place, parked at the backup container origin.
                        _unselected.Remove(marker2);
                        startingEleven1.SetMarker(marker2);

                        _unselected.Add(marker1);
                        marker1.transform.SetParent(_backupContainer);
                        marker1.transform.localPosition = Vector3.zero;
                        break;
                }
                break;


            case SelectionState.Substitute:

                PlayerDropZone sub1 = marker1.GetDropZone();
                marker1.ClearZone();

                switch (marker2.GetSelectionState())
                {
                    case SelectionState.StartingEleven:

                        PlayerDropZone startingEleven2 = marker2.GetDropZone();
                        marker2.ClearZone();
                        sub1.SetMarker(marker2);
                        startingEleven2.SetMarker(marker1);

                        break;

                    case SelectionState.Substitute:

                        PlayerDropZone sub2 = marker2.GetDropZone();
                        marker2.ClearZone();
                        sub1.SetMarker(marker2);
                        sub2.SetMarker(marker1);

                        break;

                    case SelectionState.Unpicked:

                        _unselected.Remove(marker2);
                        sub1.SetMarker(marker2);

                        _unselected.Add(marker1);
                        marker1.transform.SetParent(_backupContainer);
                        marker1.transform.localPosition = Vector3.zero;
                        break;
                }

                break;

            case SelectionState.Unpicked:

                // marker1 leaves the unpicked list up front, for all three inner cases.
                _unselected.Remove(marker1);


                switch (marker2.GetSelectionState())
                {
                    case SelectionState.StartingEleven:

                        PlayerDropZone startingEleven2 = marker2.GetDropZone();
                        marker2.ClearZone();
                        startingEleven2.SetMarker(marker1);

                        _unselected.Add(marker2);
                        marker2.transform.SetParent(_backupContainer);
                        marker2.transform.localPosition = Vector3.zero;

                        break;

                    case SelectionState.Substitute:

                        PlayerDropZone sub2 = marker2.GetDropZone();
                        marker2.ClearZone();
                        sub2.SetMarker(marker1);

                        _unselected.Add(marker2);
                        marker2.transform.SetParent(_backupContainer);
                        marker2.transform.localPosition = Vector3.zero;

                        break;

                    case SelectionState.Unpicked:

                        //no change!
                        _unselected.Remove(marker1);
                        _unselected.Add(marker1);
                        _unselected.Add(marker2);
                        marker1.transform.SetParent(_backupContainer);
                        marker2.transform.SetParent(_backupContainer);
                        marker1.transform.localPosition = Vector3.zero;
                        marker2.transform.localPosition = Vector3.zero;
                        break;
                }
                break;
        }

        //swap the selection states
        SelectionState temp = marker1.GetSelectionState();
        // The states are swapped only after the moves, because every branch above chose where each
        // marker goes from its state before the swap. A starting player swapped with a substitute
        // becomes a substitute here.
        marker1.SetSelectionState(marker2.GetSelectionState());
        marker2.SetSelectionState(temp);


        // Rebuilds the arrays from the zones and refreshes the ratings, which also writes the new
        // selection into the squad.
        UpdateStartingEleven();
    }

    public void MoveToSubs(PlayerSelectMarker marker, PlayerDropZone dropZone)
    {
        // The marker leaves its current zone before any branch runs, so a move from the pitch or
        // within the bench needs only SetMarker on the target. An unpicked marker is also removed
        // from _unselected.
        marker.ClearZone();
        switch (marker.GetSelectionState())
        {
            case SelectionState.StartingEleven:
                
                dropZone.SetMarker(marker);

                break;

            case SelectionState.Substitute:

                dropZone.SetMarker(marker);

                break;

            case SelectionState.Unpicked:

                _unselected.Remove(marker);
                dropZone.SetMarker(marker);

                break;
        }
        UpdateStartingEleven();
    }

    public void MoveToUnpicked(PlayerSelectMarker marker)
    {
        marker.ClearZone();

        switch (marker.GetSelectionState())
        {
            case SelectionState.StartingEleven:

                _unselected.Add(marker);
                marker.transform.SetParent(_backupContainer);

                break;

            case SelectionState.Substitute:

                _unselected.Add(marker);
                marker.transform.SetParent(_backupContainer);

                break;

            case SelectionState.Unpicked:

                // Removing and then re-adding moves an already unpicked marker to the end of the
                // list.
                _unselected.Remove(marker);
                _unselected.Add(marker);
                marker.transform.SetParent(_backupContainer);

                break;
        }
        UpdateStartingEleven();
    }

    public void MoveToActive(PlayerSelectMarker marker, PlayerDropZone dropZone)
    {
        // Same flow as MoveToSubs, with a starting-eleven zone as the target.
        marker.ClearZone();

        switch (marker.GetSelectionState())
        {
            case SelectionState.StartingEleven:

                dropZone.SetMarker(marker);

                break;

            case SelectionState.Substitute:

                dropZone.SetMarker(marker);

                break;

            case SelectionState.Unpicked:

                _unselected.Remove(marker);
                dropZone.SetMarker(marker);

                break;
        }
        UpdateStartingEleven();
    }

    public void MouseReleaseOverDropZone(int index)
    {
        // Only logs a message; it changes no selection.
        Debugger.Print("Drop zone");
    }
    

}
