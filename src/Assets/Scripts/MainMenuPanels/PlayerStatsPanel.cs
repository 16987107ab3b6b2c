/*
 * Shows a season statistics table for the top 20 players of one league and opens a player card
 * when a row is tapped. The user picks the country, tier and stat in dropdowns. PlayerStatsPanel
 * gathers every player of the clubs that match the country and tier, sorts them with the highest
 * value of the chosen stat first, and fills reusable PlayerStatsEntry rows. Dropdown changes only
 * set a dirty flag, so the table is rebuilt once in the next LateUpdate. Returning home or going
 * back clears the initialised flag, so the next opening rebuilds the list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// One row of the table: it shows a player's identity and season numbers and sends a tap to one of
/// three player cards.
/// </summary>
public class PlayerStatsEntry : MonoBehaviour
{
    public Avatar _avatar;
    public Text _overall;
    public Text _position;
    public Text _playerName;
    public Text _club;
    public Text _played;
    public Text _goals;
    public Text _gpg;
    public Text _shots;
    public Text _assists;
    public Text _passingAccuracy;
    public Text _fouls;

    /// <summary>
    /// These are the cards opened on tap: one for players of other clubs, one for youth team
    /// players and one for the user's own players. A card left unassigned is skipped without error.
    /// </summary>
    public PlayerInfo_Panel playerDataCard;
    public PlayerInfo_Panel youthPlayerDataCard;
    public PlayerInfo_Panel myPlayerDataCards;

    private Player player;

    public void SetPlayer(Player p)
    {
        player = p;

        PlayerSeasonStats stats = p.GetSeasonStats();
        _avatar.SetFromSeed(p._avatarID);
        _avatar.SetPlayerClothes(p.GetKitStyle(), p.GetKitColor(1), p.GetKitColor(2));
        _overall.text = p.GetRoundedOverallRating().ToString();
        _position.text = p.Position.ToString();
        _playerName.text = p.PlayerName;
        _club.text = p.GetClub().ClubName;

        _played.text = stats._matchesPlayed.ToString();
        _goals.text = stats._goals.ToString();
        // Goals per game with up to two decimals: 7 goals in 4 matches gives 1.75, and 6 in 3
        // gives "2". Zero matches shows 0 instead of dividing by zero.
        _gpg.text = (stats._matchesPlayed > 0 ? ((float)stats._goals / (float)stats._matchesPlayed) : 0f).ToString("0.##");
        _shots.text = stats._shots.ToString();
        _assists.text = stats._assists.ToString();
        // Successful passes as a percentage of all attempted passes: 30 successful and 10 failed
        // give 75. With no passes it shows 0.
        _passingAccuracy.text = ((stats._successfulPasses + stats._failedPasses) > 0 ? (((float)stats._successfulPasses / ((float) stats._successfulPasses + (float) stats._failedPasses)) * 100f) : 0f).ToString("0.##");
        _fouls.text = stats._fouls.ToString();
    }

    public void OnSelectPlayer()
    {
        OnSelectPlayerCard(player);
    }

    /// <summary>
    /// Youth team membership is checked first, by club ID. Otherwise the player's club is compared
    /// with the user's club to choose between the other-club card and the own-club card.
    /// </summary>
    private void OnSelectPlayerCard(Player selectedPlayer)
    {
        if (selectedPlayer == null)
            return;

        if (selectedPlayer.ClubID == Player.YOUTH_TEAM_CLUB_ID)
        {
            if (youthPlayerDataCard != null)
            {
                youthPlayerDataCard.SetPlayer(selectedPlayer);
                youthPlayerDataCard.BringIn();
            }
        }
        else
        {
            Club myclub = GameManager.Instance.GetMyClub();

            if (selectedPlayer.GetClub() != myclub)
            {
                if (playerDataCard != null)
                {
                    playerDataCard.SetPlayer(selectedPlayer);
                    playerDataCard.BringIn();
                }
            }
            else
            {
                if (myPlayerDataCards != null)
                {
                    myPlayerDataCards.SetPlayer(selectedPlayer);
                    myPlayerDataCards.BringIn();
                }
            }
        }
    }
}

/// <summary>
/// Holds the player statistics table
/// </summary>
public class PlayerStatsPanel : BasePanel
{
    public PlayerStatsEntry _entryPrefab;
    public ScrollList _playerList;

    public enum StatType
    {
        Played,
        Assists,
        Shots,
        Goals,
        GoalsPerGame,
        PassingAccuracy,
        Fouls
    }


    /// <summary>
    /// This is only the starting value; PopulateList overwrites it from the stat dropdown on every
    /// rebuild.
    /// </summary>
    private StatType _sortType = StatType.Goals;

    /// <summary>
    /// Set by NeedsUpdate, so several dropdown changes in one frame cause a single rebuild in
    /// LateUpdate.
    /// </summary>
    private bool _needsUpdate;

    public Dropdown _countryDropdown;
    public Dropdown _tierSelect;
    public Dropdown _statSelect;


    private List<string> countryOptions;

    public override void Awake()
    {
        // The order of these names must match the index mapping in CountryChanged, where option 0
        // is England and option 4 is Spain.
        countryOptions = new List<string>() { I2.Loc.ScriptLocalization.England,
                I2.Loc.ScriptLocalization.France,
                I2.Loc.ScriptLocalization.Germany,
                I2.Loc.ScriptLocalization.Italy,
                I2.Loc.ScriptLocalization.Spain ,
            };
        base.Awake();

        // Subscribed here and removed in OnDestroy, so a destroyed panel is not called when the
        // user returns home.
        HomeScreen_Panel.OnReturnHome += ClearOnReturnHome;
    }

    private void OnDestroy()
    {
        HomeScreen_Panel.OnReturnHome -= ClearOnReturnHome;
    }

    void SetupCountryOptions()
    {
        // Options are added only once. Later openings keep the existing list and the user's
        // current selection.
        if(_countryDropdown.options.Count == 0)
        {
            _countryDropdown.ClearOptions();
            _countryDropdown.AddOptions(countryOptions);
        }
    }

    /// <summary>
    /// False until the manager's first opening has filled the table. It is reset on return home and
    /// on back, so the next opening sets up country and tier again and rebuilds.
    /// </summary>
    private bool listInitialised;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            SetupCountryOptions();
            // PopulateList fills the table at once. The flag set by CountryChanged also causes a
            // second rebuild in the next LateUpdate.
            if (!listInitialised)
            {
                CountryChanged();
                PopulateList();
                listInitialised = true;
            }
        }
    }

    void ClearOnReturnHome()
    {
        listInitialised = false;
    }

    private Country _country = Country.England;
    int _tier = 1;

    /// <summary>
    /// Maps the country dropdown index to a country and lists one tier option per league of that
    /// country, with tiers counted from 1. It then selects the top tier and schedules a rebuild. An
    /// index outside 0 to 4 keeps the previous country.
    /// </summary>
    public void CountryChanged()
    {
        _tierSelect.ClearOptions();


        switch(_countryDropdown.value)
        {
            case 0:
                _country = Country.England;
                break;
            case 1:
                _country = Country.France;
                break;
            case 2:
                _country = Country.Germany;
                break;
            case 3:
                _country = Country.Italy;
                break;
            case 4:
                _country = Country.Spain;
                break;
        }

        int leagueCount = CompetitionManager.GetLeagueCountForCountry(_country);

        List<string> options = new List<string>();
        for(int i = 0; i < leagueCount; i++)
        {
            options.Add(League.GetLeagueName(_country, i + 1));
        }

        _tierSelect.AddOptions(options);
        _tierSelect.value = 0;
        NeedsUpdate();
    }

    public void NeedsUpdate()
    {
        _needsUpdate = true;
    }

    void LateUpdate()
    {
        if (_needsUpdate)
        {
            PopulateList();
            _needsUpdate = false;
        }
    }

    /// <summary>
    /// Tier and stat are read from the dropdowns. Tier option 0 becomes tier 1, and the stat
    /// dropdown's options must follow the StatType order because the index is cast straight to it.
    /// </summary>
    void PopulateList()
    {
        _tier = _tierSelect.value + 1;
        _sortType = (StatType)_statSelect.value;

        //Collect the players of every club in the selected country and division
        List<Club> sortedClubs = DataManager.Instance.Clubs.FindAll(c => c.Country == _country && c.Tier == _tier);

        List<Player> players = new List<Player>();

        for (int i = 0; i < sortedClubs.Count; i++)
        {
            players.AddRange(sortedClubs[i]._squadController.GetPlayers());
        }

        // Each comparer compares p2's value with p1's, which gives a descending order with the
        // highest value first.
        switch (_sortType)
        {
            case StatType.Played:
                players.Sort((p1, p2) => p2.GetSeasonStats()._matchesPlayed.CompareTo(p1.GetSeasonStats()._matchesPlayed));
                break;
            case StatType.Shots:
                players.Sort((p1, p2) => p2.GetSeasonStats()._shots.CompareTo(p1.GetSeasonStats()._shots));
                break;
            case StatType.Goals:
                players.Sort((p1, p2) => p2.GetSeasonStats()._goals.CompareTo(p1.GetSeasonStats()._goals));
                break;
            case StatType.GoalsPerGame:
                players.Sort((p1, p2) => ((float)p2.GetSeasonStats()._goals / (float)p2.GetSeasonStats()._matchesPlayed).CompareTo((float)p1.GetSeasonStats()._goals / (float)p1.GetSeasonStats()._matchesPlayed));
                break;
            case StatType.Assists:
                players.Sort((p1, p2) => p2.GetSeasonStats()._assists.CompareTo(p1.GetSeasonStats()._assists));
                break;
            case StatType.PassingAccuracy:
                players.Sort((p1, p2) => ((float)p2.GetSeasonStats()._successfulPasses / (float)p2.GetSeasonStats()._failedPasses).CompareTo((float)p1.GetSeasonStats()._successfulPasses / (float)p1.GetSeasonStats()._failedPasses));
                break;
            case StatType.Fouls:
                players.Sort((p1, p2) => p2.GetSeasonStats()._fouls.CompareTo(p1.GetSeasonStats()._fouls));
                break;
            default:
                break;
        }

        // Shows at most 20 players. Existing rows are reused by index, and a new row is
        // instantiated only when the list has fewer items than needed.
        for (int i = 0; i < 20 && i < players.Count; i++)
        {
            if (i >= _playerList.Count())
            {
                PlayerStatsEntry entry = Instantiate(_entryPrefab);
                entry.SetPlayer(players[i]);
                _playerList.AddItem(entry.gameObject);
            }
            else
            {
                _playerList.GetItem(i).GetComponent<PlayerStatsEntry>().SetPlayer(players[i]);
            }
        }
    }

    /// <summary>
    /// Clearing the flag makes the next opening rebuild from the country dropdown's current choice.
    /// </summary>
    public void OnBack()
    {
        GoToLastPanel();
        ClearOnReturnHome();
    }
}
