/*
 * Two engine-level tests build their components by hand in a fresh engine instead of playing
 * through the start. One steps the team-selection formation arrows both ways, and the other checks
 * which of three player data cards a youth player's stats entry opens. Each begins with
 * Play.FreshEngine, so the game's statics and folders start empty. Private fields are then set by
 * reflection where a scene would have wired them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The shared "Host" collection keeps these tests from running in parallel with the other classes
/// that use the same static engine host.
/// </summary>
[Collection("Host")]
public class RulesTests
{
    [Fact]
    public void FormationArrowsStepThroughAllTwelveFormationsBothWays()
    {
        Play.FreshEngine();
        TeamSelection_Panel panel = new GameObject("TeamSelection_Panel").AddComponent<TeamSelection_Panel>();
        // the squad before the panel is brought in: RepositionActiveEleven leaves the formation to the arrows
        MatchSquad squad = new MatchSquad();
        // Because _matchSquad is written directly, NextFormation and PreviousFormation change this
        // very squad object, which the assertions then read back.
        typeof(TeamSelection_Panel).GetField("_matchSquad", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panel, squad);

        List<FormationID> forward = new List<FormationID>();
        // The formation is recorded before each press. So forward[11] is the last one before the
        // wrap, and the twelfth press must bring back forward[0].
        for (int i = 0; i < 12; i++)
        {
            forward.Add(squad._formation);
            panel.NextFormation();
            // After every press the label must show the enum name of the formation just chosen.
            Assert.Equal(squad._formation.ToString(), panel._formationText.text);
        }
        Assert.Equal(12, forward.Distinct().Count());
        Assert.Equal(forward[0], squad._formation);

        // Going back from forward[0], the first press must give forward[11], then forward[10],
        // down to forward[0]. This proves the two arrows are exact inverses, wrap included.
        for (int i = 11; i >= 0; i--)
        {
            panel.PreviousFormation();
            Assert.Equal(forward[i], squad._formation);
        }
    }

    [Fact]
    public void YouthPlayerOpensTheYouthDataCard()
    {
        Play.FreshEngine();
        new GameObject("UIManager").AddComponent<UIManager>();
        AvatarManager avatars = new GameObject("AvatarManager").AddComponent<AvatarManager>();
        // Every private Sprite[] field of AvatarManager gets 32 new sprites, so none of those
        // arrays is null or empty when a card is shown.
        foreach (FieldInfo f in typeof(AvatarManager).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(Sprite[])))
        {
            f.SetValue(avatars, Enumerable.Range(0, 32).Select(i => new Sprite()).ToArray());
        }
        DateManager.SetDate(new DateTime(2018, 9, 1));
        Club club = new Club { ClubID = 1, ClubName = "Home" };
        DataManager data = new GameObject("DataManager").AddComponent<DataManager>();
        data.Clubs = new List<Club> { club };
        data.Staff = new List<Staff>();
        data.Players = new List<Player>();
        data.CurrentUser = new User();
        club.Initialise(false);
        GameManager.Instance = new GameObject("Game Manager").AddComponent<GameManager>();
        // _myClub is set by reflection so that GetMyClub returns this club without the job scenes
        // being played.
        typeof(GameManager).GetField("_myClub", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(GameManager.Instance, club);

        PlayerStatsEntry entry = new GameObject("PlayerStatsEntry").AddComponent<PlayerStatsEntry>();
        // three data cards in one group, as the scene holds them (no transitions, no report sub-panels)
        PanelGroup group = new PanelGroup { m_panels = new BasePanel[3] };
        for (int i = 0; i < 3; i++)
        {
            PlayerInfo_Panel card = new GameObject("Card" + i).AddComponent<PlayerInfo_Panel>();
            card.GetComponent<TransitionManager>().m_transitions = new[] { new TransitionManager.TransitionCollection(), new TransitionManager.TransitionCollection() };
            // Each card learns its index in the group, and m_activePanelIndex is later checked
            // against that index.
            card.SetParentGroup(group, i);
            card._statsDisplay = null;
            card._scoutReport = null;
            card._youthReport = null;
            group.m_panels[i] = card;
        }
        entry.youthPlayerDataCard = (PlayerInfo_Panel)group.m_panels[0];
        entry.playerDataCard = (PlayerInfo_Panel)group.m_panels[1];
        entry.myPlayerDataCards = (PlayerInfo_Panel)group.m_panels[2];
        Player youth = new Player { PlayerID = 0, PlayerName = "Youth", DateOfBirth = "1/1/2002", Nationality = "English" };
        // Marking the player as the user's youth is what should make OnSelectPlayer pick the youth
        // card rather than either of the others.
        youth.SetAsUserYouth();
        typeof(PlayerStatsEntry).GetField("player", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(entry, youth);

        entry.OnSelectPlayer();

        // Index 0 is the youth card, and the two other cards must never have been given a player.
        Assert.Equal(0, group.m_activePanelIndex);
        Assert.Same(youth, entry.youthPlayerDataCard._player);
        Assert.Null(entry.playerDataCard._player);
        Assert.Null(entry.myPlayerDataCards._player);
    }
}
