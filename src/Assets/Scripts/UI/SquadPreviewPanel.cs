/*
 * Shows one club's matchday line-up before kick-off and passes control on when the match begins.
 * SetTeam fills in the manager avatar, shield colours, league position and last six results. It
 * stores the club's match day squad, then calls InitialiseDisplay, which rebuilds the pitch and
 * bench previews from that squad. OnBeginMatch opens the pre-match press conference when one is
 * assigned and it asks to be shown; otherwise it opens the active match panel.
 */
using UnityEngine.Purchasing;
using UnityEngine;
using UnityEngine.UI;

public class SquadPreviewPanel : BasePanel
{
    public Avatar _manager;
    public PlayerPreview _playerPrefab;
    public SubPreview _subPrefab;
    public Text _managerNameText;
    public Text _leaguePositionText;
    public Text _matchHistoryText;
    public Text _teamNameText;
    public RectTransform _pitchDisplay;
    public Transform _subContainer;
    public Image _shieldPrimary;
    public Image _shieldSecondary;
    public MatchDayPrePressConference preMatchPress;
    public ActiveMatch_Panel activeMatchPanel;
    public NewsBar newsBar;

    private MatchSquad _matchSquad;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        // The news bar is started only when the panel manager brings the panel in.
        if (calledByManager)
        {
            newsBar.Startup();
        }
    }

    public void SetTeam(Club club)
    {
        _manager.SetFromSeed(club._staffController.GetStaffMember(StaffType.Manager)._avatarID);

        _matchSquad = club._squadController.GetMatchDaySquad();
        _shieldPrimary.color = Utils.HexToColor(club.Color1);
        _shieldSecondary.color = Utils.HexToColor(club.Color2);
        _leaguePositionText.text = club.GetCurrentPositionString();
        _matchHistoryText.text = club.GetMatchHistory(6);
        InitialiseDisplay();
    }

    void InitialiseDisplay()
    {
        _teamNameText.text = _matchSquad._manager.GetClub().ClubName;
        _managerNameText.text = _matchSquad._manager.Name;

        // Formation coordinates are mapped onto the pitch rect: x is shifted by 10, y is flipped
        // and shifted by 11.5, and then they are scaled by width/21 (times 0.85) and height/23.
        // For a 420 by 460 rect both factors are 20, so the coordinate (10, 0) lands at (0, 230)
        // from the pitch's pivot.
        float widthAlter = _pitchDisplay.rect.height / 23f;
        float heightAlter = _pitchDisplay.rect.width / 21f;

        // Previews from an earlier SetTeam are destroyed first, including inactive ones. The
        // lookup runs before spawning, so the new previews are not caught by it.
        foreach (PlayerPreview old in _pitchDisplay.GetComponentsInChildren<PlayerPreview>(true))
            Destroy(old.gameObject);
        foreach (SubPreview old in _subContainer.GetComponentsInChildren<SubPreview>(true))
            Destroy(old.gameObject);

        //.. Spawn each player
        for (int x = 0; x < 11; x++)
        {

            PlayerPreview player = Instantiate(_playerPrefab);
            player.SetPlayer(_matchSquad._activePlayers[x]);
            player.gameObject.transform.SetParent(_pitchDisplay);

            PitchCoord position = FormationManager.GetPositionOrigin(_matchSquad._formation, x);
            
            Vector2 pos = new Vector2(position.x - 10f, -position.y + 11.5F);
               
            pos.x *= heightAlter * 0.85f;
            pos.y *= widthAlter;

            player.gameObject.transform.localPosition = pos;
        }



        for(int x = 0; x < _matchSquad._reserves.Count; x++)
        {
            SubPreview player = Instantiate(_subPrefab);
            player.SetPlayer(_matchSquad._reserves[x]);
            player.gameObject.transform.SetParent(_subContainer);
        }
    }

    public void OnBeginMatch()
    {
        if (preMatchPress != null && preMatchPress.ShowPressConference())
        {
            preMatchPress.BringIn();
        } else if(activeMatchPanel  != null)
        {
            activeMatchPanel.BringIn();
        }
        
    }
}
