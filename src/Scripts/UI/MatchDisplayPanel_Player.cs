/*
 * Lays out one MatchPlayerDisplay per active player, 11 per side, on a pitch rectangle using each
 * squad's formation positions, and refreshes them on each match update. SetEngine creates the
 * displays once, so it must run before BringIn, ChangesMade or the handlers, all of which index
 * the lists it fills. A slider tracks the ball's position.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MatchDisplayPanel_Player : MatchDisplayPanel {

    public MatchPlayerDisplay _playerPrefab;

    public RectTransform _pitchDisplay;

    /// <summary>
    /// Index 0 holds the home displays and index 1 the away displays. Each list holds 11 entries in
    /// active-player order.
    /// </summary>
    List<MatchPlayerDisplay>[] _playerDisplays = new List<MatchPlayerDisplay>[2];

    public Slider _ballPosition;

    bool _initialised;

    public override void SetEngine(MatchEngine matchEngine)
    {
        base.SetEngine(matchEngine);
        _playerDisplays[0] = new List<MatchPlayerDisplay>();
        _playerDisplays[1] = new List<MatchPlayerDisplay>();

        for (int a = 0; a < 11; a++)
        {
            _playerDisplays[0].Add(Instantiate(_playerPrefab));
            _playerDisplays[1].Add(Instantiate(_playerPrefab));
            _playerDisplays[0][a].transform.SetParent(_pitchDisplay);
            _playerDisplays[0][a].SetPlayer(engine.GetTeam(0)._activePlayers[a]);
            _playerDisplays[1][a].SetPlayer(engine.GetTeam(1)._activePlayers[a]);
            _playerDisplays[1][a].transform.SetParent(_pitchDisplay);

            PitchCoord co = FormationManager.GetPositionOrigin(engine.GetTeam(0)._formation, a);
            // Home players sit on the left. The formation origin's y maps to x as (30 - y) * -11 +
            // 50, so y 5 gives -225, and its x maps to vertical position as x * 18.8 - 180, so x
            // 10 gives 8.
            _playerDisplays[0][a].transform.localPosition = new Vector3((30 - co.y) * -11 + 50, co.x * 18.8f - 180, 0);

            co = FormationManager.GetPositionOrigin(engine.GetTeam(1)._formation, a);
            // The away formula mirrors the home one across the centre, so y 5 gives 225.
            _playerDisplays[1][a].transform.localPosition = new Vector3((30 - co.y) * 11 - 50, co.x * 18.8f - 180, 0);
        }
    }

    /// <summary>
    /// Reassigns players and repositions them from the current formations, and BringIn calls it
    /// each time. SetPlayer returns early when the player is unchanged.
    /// </summary>
    public override void ChangesMade()
    {
        for (int a = 0; a < 11; a++)
        {
            _playerDisplays[0][a].transform.SetParent(_pitchDisplay);
            _playerDisplays[0][a].SetPlayer(engine.GetTeam(0)._activePlayers[a]);
            _playerDisplays[1][a].SetPlayer(engine.GetTeam(1)._activePlayers[a]);

            PitchCoord co = FormationManager.GetPositionOrigin(engine.GetTeam(0)._formation, a);
            _playerDisplays[0][a].transform.localPosition = new Vector3((30 - co.y) * -11 + 50, co.x * 18.8f - 180, 0);

            co = FormationManager.GetPositionOrigin(engine.GetTeam(1)._formation, a);
            _playerDisplays[1][a].transform.localPosition = new Vector3((30 - co.y) * 11 - 50, co.x * 18.8f - 180, 0);
        }
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
            // Handlers are attached only on manager calls, matching Dismiss.
            engine.MatchUpdated_Event += MatchUpate;
            engine.SubstitutionEvent += SubMade;
            ChangesMade();
        }
    }

    public override void Dismiss(bool calledByManager)
    {
        base.Dismiss(calledByManager);
        if (calledByManager)
        {
            engine.MatchUpdated_Event -= MatchUpate;
            engine.SubstitutionEvent -= SubMade;
        }
    }

    void MatchUpate()
    {
        for(int a = 0; a < 11; a++)
        {
            _playerDisplays[0][a].UpdateDisplay();
            _playerDisplays[1][a].UpdateDisplay();
        }

        // Dividing y by 28 maps the ball onto the slider, so a y of 14 gives 0.5.
        _ballPosition.value = engine.GetBallPos(false).y / 28.0f;
    }

    /// <summary>
    /// Reassigns players in place without moving the displays.
    /// </summary>
    void SubMade (Player on, Player off)
    {
        for (int a = 0; a < 11; a++)
        {
            _playerDisplays[0][a].SetPlayer(engine.GetTeam(0)._activePlayers[a]);
            _playerDisplays[1][a].SetPlayer(engine.GetTeam(1)._activePlayers[a]);
        }
    }
}
