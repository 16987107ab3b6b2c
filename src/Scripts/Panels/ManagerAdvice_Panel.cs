/*
 * Builds the manager's squad advice screen by matching the squad against the eleven roles of the
 * manager's preferred formation. It fills a first-string eleven first, then a reserve eleven, and
 * shows whatever players remain as surplus with prospect, sell or release advice. Each eleven is
 * filled in two passes: exact natural-position matches in slot order, then a reverse pass with
 * players above 0.93 effectiveness for the role, who may fill holes or replace a weaker holder.
 * All passes share one shrinking pool of players and flag advice categories in _priorities. The
 * most urgent category and the surplus counts pick two localised remarks, which Update then types
 * out letter by letter.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class ManagerAdvice_Panel : BasePanel {
    /// <summary>
    /// Declaration order is the urgency order: InitialiseDisplay sorts _priorities and speaks only
    /// about the first entry, so holes outrank upgrades and first-string issues outrank reserve
    /// ones within each kind.
    /// </summary>
    public enum AdvicePriority {
        FirstStringHoles,
        ReserveHoles,
        FirstStringUpgrades,
        ReserveUpgrades
    }

    public Avatar _managerAvatar;
    public PlayerAdvice_Display _playerPrefab;
    public RectTransform _pitchDisplay;
    public RectTransform _reservesContainer;
    public RectTransform _surplusContainer;
    public Text _managersName;
    public Text _managersThoughts1Text;
    public Text _managersThoughts2Text;

    /// <summary>
    /// First-string and reserve displays are indexed by formation slot 0 to 10 and created lazily
    /// on first use; the reserve array is reordered by priority near the end of InitialiseDisplay.
    /// </summary>
    private PlayerAdvice_Display[] _firstString = new PlayerAdvice_Display[11];
    private PlayerAdvice_Display[] _reserves = new PlayerAdvice_Display[11];
    /// <summary>
    /// Grows to the number of leftover players and is trimmed from the end when fewer remain.
    /// </summary>
    private List<PlayerAdvice_Display> _surplus = new List<PlayerAdvice_Display>();
    private List<AdvicePriority> _priorities = new List<AdvicePriority>();
    private string _managersThoughts1 = string.Empty;
    private string _managersThoughts2 = string.Empty;
    /// <summary>
    /// _talkTextIndex counts revealed characters across both remarks combined; _lastLetterTime
    /// accumulates frame time since the last letter.
    /// </summary>
    private int _talkTextIndex = 0;
    private float _lastLetterTime = 0;

    /// <summary>
    /// Five microseconds, far below any frame time, so in practice Update reveals one letter per
    /// frame.
    /// </summary>
    private const float _fullLetterTime = 5e-06f;

    public PlayerInfo_Panel _playerInfoPanel;

    public override void BringIn(bool calledByManager) {
        base.BringIn(calledByManager);

        // The display is rebuilt only when the panel manager brings the panel in; other callers
        // just show it with its previous contents.
        if (calledByManager) {
            InitialiseDisplay();
        }
    }

    /// <summary>
    /// Recomputes the whole screen from the current squad and resets the remark strings and letter
    /// index that Update types from.
    /// </summary>
    private void InitialiseDisplay() {
        _priorities.Clear();

        Club myClub = GameManager.Instance.GetMyClub();
        // ToList gives a separate list, so players can be removed as slots claim them; whatever is
        // left at the end becomes the surplus.
        List<Player> senior = myClub._squadController.GetPlayers().ToList();

        Staff manager = myClub._staffController.GetStaffMember(StaffType.Manager);

        _managerAvatar.SetFromSeed(manager._avatarID);
        _managersName.text = manager.Name;

        // allReqs keeps every slot's role, while fsReqs and resReqs are working copies where a
        // role is overwritten with None once its slot is filled.
        List<PlayingPosition> allReqs = new List<PlayingPosition>();
        List<PlayingPosition> fsReqs = new List<PlayingPosition>();
        List<PlayingPosition> resReqs = new List<PlayingPosition>();
        for (int i = 0; i < 11; i++) {
            PlayingPosition pos = FormationManager.GetRoleForPos(manager.PreferredFormation, i);
            allReqs.Add(pos);
            fsReqs.Add(pos);
            resReqs.Add(pos);
        }

        List<Player> viablePlayers = new List<Player>();
        float firstStringUpgradesPrio = 0;
        float reserveUpgradesPrio = 0;
        // Pass 1 fills each first-string slot with the highest-rated player whose natural position
        // matches the role exactly; Find returns the first player at the maximum, so ties go to
        // the earlier squad entry.
        for (int i = 0; i < _firstString.Length; i++) {
            if (fsReqs[i] != PlayingPosition.None) {
                viablePlayers.Clear();
                viablePlayers = senior.FindAll(p => p.Position == fsReqs[i]);

                if (viablePlayers.Count > 0) {
                    float maxOverall = viablePlayers.Max(p => p.Overall); 
                    Player highestRanked = viablePlayers.Find(p => p.Overall == maxOverall);

                    if (_firstString[i] == null) {
                        PlayerAdvice_Display thisPlayer = Instantiate(_playerPrefab);
                        thisPlayer.SetParent(this);
                        _firstString[i] = thisPlayer;
                    }

                    // Upgrade priority is 1 minus the clamped (Overall - (club rating - 18)) / 15.
                    // With club rating 70, an overall of 60 gives (60 - 52) / 15 = 0.53, so
                    // priority 0.47; 67 or above gives 0, and 52 or below gives 1.
                    _firstString[i].SetPlayer(highestRanked, SquadStatus.FirstString, 1f - Mathf.Clamp((highestRanked.Overall - (myClub.GetClubRating() - 18)) / 15f, 0f, 1f), fsReqs[i]);
                    senior.Remove(highestRanked);
                    fsReqs[i] = PlayingPosition.None;
                }
            }          
        }

        float performancePrio = 0f;
        bool playerSelected = false;

        // Pass 2 walks the slots in reverse, looking for any remaining player above 0.93
        // effectiveness in the role, natural position or not. Such a player either fills a slot
        // pass 1 left empty or challenges its holder.
        for (int i = fsReqs.Count - 1; i >= 0; i--) {
            playerSelected = false;
            viablePlayers = senior.FindAll(p => p.GetPositionalEffectiveness(allReqs[i]) > 0.93f);
            if (viablePlayers.Count > 0) {
                float maxOverall = viablePlayers.Max(p => p.Overall);
                Player highestRanked = viablePlayers.Find(p => p.Overall == maxOverall);

                if (fsReqs[i] == PlayingPosition.None) {
                    //it's an upgrade
                    float compOverall = highestRanked.GetRatingForPosition(allReqs[i]);
                    // The challenger's rating in this role must beat the holder's Overall by more
                    // than 2; a holder at 70 needs a challenger above 72.
                    if (compOverall > _firstString[i]._player.Overall + 2f) {
                        //can replace the current first string claim
                        senior.Add(_firstString[i]._player);
                        performancePrio = 1f - Mathf.Clamp((compOverall - (myClub.GetClubRating() - 18)) / 15f, 0f, 1f);
                        playerSelected = true;
                    } else {
                        // When the challenger falls short, the holder's pass-1 priority still
                        // feeds the first-string upgrade maximum, and the challenger stays in the
                        // pool for other slots.
                        if (_firstString[i]._upgradePriority > 0f) {
                            if (_firstString[i]._upgradePriority > firstStringUpgradesPrio) {
                                firstStringUpgradesPrio = _firstString[i]._upgradePriority;
                            }
                            AddPriority(AdvicePriority.FirstStringUpgrades);
                        }
                        continue;
                    }
                }

                if (_firstString[i] == null) {
                    PlayerAdvice_Display thisPlayer = Instantiate(_playerPrefab);
                    thisPlayer.SetParent(this);
                    _firstString[i] = thisPlayer;
                }

                // A replacement keeps the priority computed from his role rating; a player filling
                // an empty slot gets one from his Overall.
                if (!playerSelected) {
                    performancePrio = 1f - Mathf.Clamp((highestRanked.Overall - (myClub.GetClubRating() - 18)) / 15f, 0f, 1f);
                }

                _firstString[i].SetPlayer(highestRanked, SquadStatus.FirstString, performancePrio, allReqs[i]);
                if (performancePrio > 0f) {
                    if (performancePrio > firstStringUpgradesPrio) {
                        firstStringUpgradesPrio = performancePrio;
                    }
                    AddPriority(AdvicePriority.FirstStringUpgrades);
                }

                // Removing the chosen player and marking the slot filled stop him from being
                // picked again in any later slot or pass.
                senior.Remove(highestRanked);
                fsReqs[i] = PlayingPosition.None;
            } else {
                //no viable players
                if (fsReqs[i] != PlayingPosition.None) {
                    if (_firstString[i] == null) {
                        PlayerAdvice_Display thisPlayer = Instantiate(_playerPrefab);
                        thisPlayer.SetParent(this);
                        _firstString[i] = thisPlayer;
                    }

                    // A slot still unfilled with no candidate is shown as an empty "???" card and
                    // flags a first-string hole.
                    AddPriority(AdvicePriority.FirstStringHoles);
                    _firstString[i].SetPlayer(null, SquadStatus.FirstString, 0f, fsReqs[i]);
                }
            }
        }

        // The reserve passes repeat the first-string logic on the players still in the pool, but
        // subtract 19 from the club rating instead of 18. With rating 70, an overall of 60 gives
        // (60 - 51) / 15 = 0.6, so priority 0.4 instead of 0.47.
        for (int i = 0; i < _reserves.Length; i++) {
            if (resReqs[i] != PlayingPosition.None) {
                viablePlayers.Clear();
                viablePlayers = senior.FindAll(p => p.Position == resReqs[i]);

                if (viablePlayers.Count > 0) {
                    float maxOverall = viablePlayers.Max(p => p.Overall);
                    Player highestRanked = viablePlayers.Find(p => p.Overall == maxOverall);

                    if (_reserves[i] == null) {
                        PlayerAdvice_Display thisPlayer = Instantiate(_playerPrefab);
                        thisPlayer.SetParent(this);
                        _reserves[i] = thisPlayer;
                    }

                    _reserves[i].SetPlayer(highestRanked, SquadStatus.Reserves, 1f - Mathf.Clamp((highestRanked.Overall - (myClub.GetClubRating() - 19)) / 15f, 0f, 1f), resReqs[i]);
                    senior.Remove(highestRanked);
                    resReqs[i] = PlayingPosition.None;
                }
            }
        }

        for (int i = resReqs.Count - 1; i >= 0; i--) {
            playerSelected = false;

            viablePlayers = senior.FindAll(p => p.GetPositionalEffectiveness(allReqs[i]) > 0.93f);
            if (viablePlayers.Count > 0) {
                float maxOverall = viablePlayers.Max(p => p.Overall);
                Player highestRanked = viablePlayers.Find(p => p.Overall == maxOverall);

                if (resReqs[i] == PlayingPosition.None) {
                    //it's an upgrade
                    float compOverall = highestRanked.GetRatingForPosition(allReqs[i]);
                    if (compOverall > _reserves[i]._player.Overall + 2f) {
                        //can replace the current reserve claim
                        senior.Add(_reserves[i]._player);
                        performancePrio = 1f - Mathf.Clamp((compOverall - (myClub.GetClubRating() - 19)) / 15f, 0f, 1f);
                        playerSelected = true;
                    } else {
                        if (_reserves[i]._upgradePriority > 0f) {
                            if (_reserves[i]._upgradePriority > reserveUpgradesPrio) {
                                reserveUpgradesPrio = _reserves[i]._upgradePriority;
                            }
                            AddPriority(AdvicePriority.ReserveUpgrades);
                        }
                        continue;
                    }
                }

                if (_reserves[i] == null) {
                    PlayerAdvice_Display thisPlayer = Instantiate(_playerPrefab);
                    thisPlayer.SetParent(this);
                    _reserves[i] = thisPlayer;
                }

                if (!playerSelected) {
                    performancePrio = 1f - Mathf.Clamp((highestRanked.Overall - (myClub.GetClubRating() - 19)) / 15f, 0f, 1f);
                }

                _reserves[i].SetPlayer(highestRanked, SquadStatus.Reserves, performancePrio, allReqs[i]);
                if (performancePrio > 0f) {
                    if (performancePrio > reserveUpgradesPrio) {
                        reserveUpgradesPrio = performancePrio;
                    }
                    AddPriority(AdvicePriority.ReserveUpgrades);
                }

                senior.Remove(highestRanked);
                resReqs[i] = PlayingPosition.None;
            }
            else {
                //no viable players
                if (resReqs[i] != PlayingPosition.None) {
                    if (_reserves[i] == null) {
                        PlayerAdvice_Display thisPlayer = Instantiate(_playerPrefab);
                        thisPlayer.SetParent(this);
                        _reserves[i] = thisPlayer;
                    }

                    AddPriority(AdvicePriority.ReserveHoles);
                    _reserves[i].SetPlayer(null, SquadStatus.Reserves, 0f, allReqs[i]);
                }
            }
        }

        // Empty slots carry priority 2, above any computed priority (at most 1), so they come
        // first, followed by the weakest reserves; from here the array no longer follows formation
        // slot order.
        _reserves = _reserves.OrderByDescending(p => p._upgradePriority).ToArray();

        // Formation coordinates are mapped onto a 21 by 23 grid: subtracting 10 and 11.5 centres
        // them, y is negated so larger y moves down, and x is squeezed to 85 percent. An origin of
        // (10, 0) maps to x 0 and y 11.5 * height / 23, half the pitch height above the pitch's
        // local origin.
        float vertSize = _pitchDisplay.rect.height / 23f;
        float horizSize = _pitchDisplay.rect.width / 21f;

        for (int i = 0; i < 11; i++) {
            _firstString[i].gameObject.transform.SetParent(_pitchDisplay);
            PitchCoord origin = FormationManager.GetPositionOrigin(manager.PreferredFormation, i);
            Vector2 pos = new Vector2(origin.x - 10, -origin.y + 11.5f);
            pos.x = pos.x * horizSize * 0.85f;
            pos.y = pos.y * vertSize;
            _firstString[i].gameObject.transform.localPosition = pos;
        }

        //size Reserves
        HorizontalLayoutGroup reserveLayout = _reservesContainer.gameObject.GetComponent<HorizontalLayoutGroup>();
        // Width fits every card plus the layout's side padding and the gaps between cards: 11
        // cards of width 100, padding 10 each side and spacing 5 give 1100 + 20 + 50 = 1170.
        _reservesContainer.sizeDelta = new Vector2(_playerPrefab.GetWidth() * _reserves.Length + reserveLayout.padding.left + reserveLayout.padding.right + reserveLayout.spacing * (_reserves.Length - 1), _reservesContainer.sizeDelta.y);
        _reservesContainer.anchoredPosition = Vector2.zero;
        // Sibling order makes the layout group show the cards in the sorted priority order.
        for (int i = 0; i < _reserves.Length; i++) {
            _reserves[i].transform.SetParent(_reservesContainer);
            _reserves[i].transform.SetSiblingIndex(i);
        }

        // toPrint counts players advised to sell; together with the other counts it chooses the
        // second remark.
        int prospects = 0, toPrint = 0, toRelease = 0;

        //size Surplus
        HorizontalLayoutGroup surplusLayout = _surplusContainer.gameObject.GetComponent<HorizontalLayoutGroup>();
        _surplusContainer.sizeDelta = new Vector2(_playerPrefab.GetWidth() * senior.Count + surplusLayout.padding.left + surplusLayout.padding.right + surplusLayout.spacing * (senior.Count - 1), _surplusContainer.sizeDelta.y);
        _surplusContainer.anchoredPosition = Vector2.zero;
        // Surplus displays are reused by index, and new ones are created only when the pool is
        // larger than on the previous build.
        for (int i = 0; i < senior.Count; i++) {
            if (i >= _surplus.Count) {
                PlayerAdvice_Display thisPlayer = Instantiate(_playerPrefab);
                thisPlayer.SetParent(this);
                _surplus.Add(thisPlayer);
            }

            // Checks run in order: loanees get no advice, players under 21 are prospects
            // regardless of rating, and only then are players more than 2 below the club rating
            // advised to go. With rating 70, an overall of 67 is sold or released, while 68 is
            // kept.
            if (senior[i].IsOnLoan()) {
                _surplus[i].SetPlayer(senior[i], SquadStatus.Surplus, 0f, senior[i].Position, PlayerAdvice_Display.ManagerAdvice.None);
            } else if (senior[i].GetAge() < 21) {
                _surplus[i].SetPlayer(senior[i], SquadStatus.Prospects, 0f, senior[i].Position, PlayerAdvice_Display.ManagerAdvice.OneToWatch);
                prospects++;
            } else if (senior[i].Overall < myClub.GetClubRating() - 2) {
                // Under a year of contract left means release rather than sell.
                if (senior[i].GetRemainingContractWeeks() < 52) {
                    _surplus[i].SetPlayer(senior[i], SquadStatus.Surplus, 0f, senior[i].Position, PlayerAdvice_Display.ManagerAdvice.Release);
                    toRelease++;
                } else {
                    _surplus[i].SetPlayer(senior[i], SquadStatus.Surplus, 0f, senior[i].Position, PlayerAdvice_Display.ManagerAdvice.Sell);
                    toPrint++;
                }
            } else {
                // No advice here still lets SetPlayer mark the player as a star when his Overall
                // exceeds the club rating by more than 4.
                _surplus[i].SetPlayer(senior[i], SquadStatus.Surplus, 0f, senior[i].Position, PlayerAdvice_Display.ManagerAdvice.None);
            }
        }
        // Displays left over from a larger earlier pool are destroyed from the end of the list.
        while(_surplus.Count > senior.Count) {
            Destroy(_surplus[_surplus.Count - 1].gameObject);
            _surplus.RemoveAt(_surplus.Count - 1);
        }
        // Sorting by the advice enum's value puts prospects first, then sell, release, star and
        // no-advice cards.
        _surplus = _surplus.OrderBy(p => (int)p._advice).ToList();
        for (int i = 0; i < _surplus.Count; i++) {
            _surplus[i].transform.SetParent(_surplusContainer);
            _surplus[i].transform.SetSiblingIndex(i);
        }

        _managersThoughts1Text.text = string.Empty;
        _managersThoughts2Text.text = string.Empty;

        string thoughts1 = string.Empty;
        // After sorting, the first entry is the most urgent category flagged; an empty list means
        // no holes or upgrades were found.
        _priorities.Sort();
        if (_priorities.Count > 0) {
            switch (_priorities[0]) {
                case AdvicePriority.FirstStringHoles:
                    thoughts1 = I2.Loc.ScriptLocalization.ManagersAdvFirstStringHoles;
                    break;
                case AdvicePriority.FirstStringUpgrades:
                    // The first variant is chosen when reserve need is more than twice the
                    // first-string need: 0.6 against 0.25 picks it, while 0.4 against 0.25 does
                    // not.
                    if (reserveUpgradesPrio > firstStringUpgradesPrio * 2f) {
                        thoughts1 = I2.Loc.ScriptLocalization.ManagersAdvFirstStringUpgrades1;
                    } else {
                        thoughts1 = I2.Loc.ScriptLocalization.ManagersAdvFirstStringUpgrades2;
                    }
                    break;
                case AdvicePriority.ReserveHoles:
                    thoughts1 = I2.Loc.ScriptLocalization.ManagersAdvReserveHoles;
                    break;
                case AdvicePriority.ReserveUpgrades:
                    thoughts1 = I2.Loc.ScriptLocalization.ManagersAdvReserveUpgrades;
                    break;
            }
        } else {
            thoughts1 = I2.Loc.ScriptLocalization.ManagersAdvHappy;
        }
        
        // More than three prospects wins over any sell or release advice.
        if (prospects > 3) {
            _managersThoughts2 = I2.Loc.ScriptLocalization.ManagersAdvProspects1;
        } else if (toPrint > 0 || toRelease > 0) {
            _managersThoughts2 = I2.Loc.ScriptLocalization.ManagersAdvProspects2;
        } else {
            _managersThoughts2 = I2.Loc.ScriptLocalization.ManagersAdvProspects3;
        }

        _managersThoughts1 = thoughts1;

        // Resetting the index restarts the typewriter in Update from the first letter of the first
        // remark.
        _talkTextIndex = 0;
    }

    /// <summary>
    /// Each frame past the tiny letter delay reveals one more character: first of the first remark
    /// until it is complete, then of the second, whose substring length is the index minus the
    /// first remark's length.
    /// </summary>
    private void Update() {
        if (IsActive()) {
            _lastLetterTime += Time.deltaTime;
            if (_talkTextIndex < _managersThoughts1.Length) {
                if (_lastLetterTime > _fullLetterTime) {
                    _lastLetterTime = 0f;
                    _talkTextIndex++;
                    _managersThoughts1Text.text = _managersThoughts1.Substring(0, _talkTextIndex);
                }
            }
            else if (_talkTextIndex < (_managersThoughts1.Length + _managersThoughts2.Length)) {
                if (_lastLetterTime > _fullLetterTime) {
                    _lastLetterTime = 0f;
                    _talkTextIndex++;
                    _managersThoughts2Text.text = _managersThoughts2.Substring(0, _talkTextIndex - _managersThoughts1.Length);
                }
            }
        }
    }

    /// <summary>
    /// Each category is stored once, so repeated flags from many slots leave the sorted result
    /// unchanged.
    /// </summary>
    private void AddPriority(AdvicePriority newPrio) {
        if (_priorities.Contains(newPrio)) {
            return;
        }
        _priorities.Add(newPrio);
    }

    /// <summary>
    /// Called by a card when pressed, to open the player info panel for that player.
    /// </summary>
    public void PlayerPressed(Player player) {
        _playerInfoPanel.SetPlayer(player);
        _playerInfoPanel.BringIn();
    }
}
