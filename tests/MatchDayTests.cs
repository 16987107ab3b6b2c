/*
 * Tests that a match the user plays through the match-day panels reaches the league table and the
 * user's club records, and that the league table panel orders its clubs by points, then goal
 * difference, then goals. NewGame builds a new engine, the manager objects and clubs and players
 * from JSON text. It then sets up the leagues and each club before it creates GameManager.
 * TodaysFixture registers one fixture and writes it into GameManager as the fixture of the day.
 * MatchDay connects the scene's panels to each other and to a PanelManager, and its KickOff and
 * PlayOn advance Host frames. The "Host" collection keeps these tests from running in parallel
 * with others in that collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Host")]
public class MatchDayTests
{
    // Six clubs of one league (England, tier 2), listed in this order, with twenty players each, set up the way a new game
    // sets them up; the user manages the first.
    private static List<Club> NewGame(params string[] names)
    {
        // Every game starts from a new engine before any manager object is created, so the
        // singletons set up below are the ones this test made.
        Play.FreshEngine();
        PlayerPrefs.SetInt("originalfilescopied", 1);
        // TodaysFixture later dates its fixture with this same value, read back through
        // DateManager.GetDate.
        DateManager.SetDate(new DateTime(2017, 9, 2));

        new GameObject("UIManager").AddComponent<UIManager>();
        AvatarManager avatars = new GameObject("AvatarManager").AddComponent<AvatarManager>();
        // Every private Sprite[] field of AvatarManager gets 32 sprites, created through Activator
        // with non-public constructors allowed, so each art array has indices 0 to 31.
        foreach (FieldInfo art in typeof(AvatarManager).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(Sprite[])))
        {
            art.SetValue(avatars, Enumerable.Range(0, 32).Select(i => (Sprite)Activator.CreateInstance(typeof(Sprite), true)).ToArray());
        }
        new GameObject("MoraleManager").AddComponent<MoraleManager>();
        new GameObject("SponsorshipManager").AddComponent<SponsorshipManager>();
        // Twelve sponsors, named "Sponsor 0" to "Sponsor 11".
        SponsorshipManager.Instance.sponsors = Enumerable.Range(0, 12).Select(i => new Sponsor { name = "Sponsor " + i }).ToArray();
        DataManager data = new GameObject("DataManager").AddComponent<DataManager>();
        data.DataLoaded = true;
        // ClubID is c + 1 below, so club 1 is the first name passed and the user manages it.
        data.CurrentUser = new User { club = 1 };
        data.Staff = new List<Staff>();
        // Each name becomes one club object whose ClubID and ExpectedRank are both its position
        // plus one; all share Country 0 and Tier 2, which the table test reads back as England,
        // tier 2.
        data.Clubs = JsonConvert.DeserializeObject<List<Club>>("[" + string.Join(",", names.Select((n, c) =>
            "{\"ClubID\":" + (c + 1) + ",\"ClubName\":\"" + n + "\",\"Country\":0,\"Tier\":2,\"Ground\":\"Park\",\"BoardStyle\":3,\"PlayingStyle\":1,\"StadiumLevel\":12," +
            "\"FacilitiesLevel\":3,\"TrainingLevel\":3,\"YouthLevel\":2,\"Color1\":\"FF0000\",\"Color2\":\"FFFFFF\",\"Fanbase\":500000,\"ExpectedRank\":" + (c + 1) + "}")) + "]");
        // Player i joins ClubID 1 + i / 20, so players 0–19 go to club 1 and 20–39 to club 2.
        // Position cycles through i % 9, Overall is 58 + i % 10 and the birth year is 1990 + i %
        // 8. For example, player 27 joins club 2 with position 0, overall 65, born 1997.
        data.Players = JsonConvert.DeserializeObject<List<Player>>("[" + string.Join(",", Enumerable.Range(0, 20 * names.Length).Select(i =>
            "{\"PlayerID\":" + i + ",\"PlayerName\":\"Player " + i + "\",\"DateOfBirth\":\"5/5/" + (1990 + i % 8) + "\",\"Nationality\":\"English\",\"ClubID\":" + (1 + i / 20) +
            ",\"Wage\":2000,\"ContractStart\":\"7/1/2016\",\"ContractEnd\":\"6/30/2020\",\"Position\":" + (i % 9) + ",\"Potential\":75,\"Fitness\":100,\"Morale\":70,\"Goalkeeping\":60,\"Defending\":60," +
            "\"Midfielding\":60,\"Attacking\":60,\"Finishing\":60,\"Overall\":" + (58 + i % 10) + "}")) + "]");

        // The leagues are set up from the loaded clubs before any club initialises, and
        // GameManager is created only after both steps.
        CompetitionManager.InitialiseLeagues();
        foreach (Club club in data.Clubs)
        {
            club.Initialise(true);
        }

        GameManager.Create();
        return data.Clubs;
    }

    /// <summary>
    /// Adds a round-1 "E_2" fixture on the current game date to FixtureManager, then writes it into
    /// GameManager's private _todaysFixture field, so the match-day panels play this pairing
    /// without the game's own scheduling.
    /// </summary>
    private static Fixture TodaysFixture(Club home, Club away)
    {
        Fixture fixture = new Fixture { CompetitionID = "E_2", Round = 1, _matchDate = DateManager.GetDate(), _homeTeam = home, _awayTeam = away };
        FixtureManager.AddFixture(fixture);
        typeof(GameManager).GetField("_todaysFixture", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(GameManager.Instance, fixture);
        return fixture;
    }

    /// <summary>
    /// Creates the panel on its own object and gives its TransitionManager two empty transition
    /// collections. It then appends the panel to the group's array, so panels keep the order in
    /// which they are made.
    /// </summary>
    private static T Panel<T>(PanelGroup group) where T : BasePanel
    {
        T panel = new GameObject(typeof(T).Name).AddComponent<T>();
        panel.GetComponent<TransitionManager>().m_transitions = new[] { new TransitionManager.TransitionCollection(), new TransitionManager.TransitionCollection() };
        group.m_panels = group.m_panels.Concat(new BasePanel[] { panel }).ToArray();
        return panel;
    }

    /// <summary>
    /// Makes count child objects under owner, named after the type plus an index (Image0, Image1,
    /// ...), each with one T, returned in creation order.
    /// </summary>
    private static T[] Children<T>(Component owner, int count) where T : Component
    {
        return Enumerable.Range(0, count).Select(i =>
        {
            GameObject child = new GameObject(typeof(T).Name + i);
            child.transform.SetParent(owner.transform);
            return child.AddComponent<T>();
        }).ToArray();
    }

    private static void Formations(Dropdown dropdown)
    {
        // Option i is the name of FormationID i, for i from 0 to 11, so a dropdown index maps
        // straight to a formation.
        dropdown.AddOptions(Enumerable.Range(0, 12).Select(i => ((FormationID)i).ToString()).ToList());
    }

    // The "Match Day" scene's panels as the scene holds them: one group the match day goes through, one for the match views.
    private class MatchDay
    {
        public TeamSelection_Panel Selection;
        public SquadPreviewPanel HomePreview, AwayPreview;
        public ActiveMatch_Panel Match;
        public MatchChangesPanel Changes;
        public PostMatchSummary_Panel Summary;
        public MatchDisplayPanel_Pitch Pitch;

        /// <summary>
        /// Builds two groups: "MatchDisplay" holds the pitch, player and stats views, with the
        /// pitch active at start, and "Match" holds selection, both previews, the live match,
        /// changes and summary, in that order. The panels are then linked to one another before the
        /// PanelManager and the controller are created.
        /// </summary>
        public MatchDay()
        {
            PanelGroup views = new PanelGroup { m_groupID = "MatchDisplay", m_panels = new BasePanel[0] };
            PanelGroup main = new PanelGroup { m_groupID = "Match", m_panels = new BasePanel[0] };
            Pitch = Panel<MatchDisplayPanel_Pitch>(views);
            Pitch.m_startActive = true;
            // Three chevron images for each side.
            Pitch._homeChevrons = Children<Image>(Pitch, 3);
            Pitch._awayChevrons = Children<Image>(Pitch, 3);
            MatchDisplayPanel_Player players = Panel<MatchDisplayPanel_Player>(views);
            MatchDisplayPanel_Stats stats = Panel<MatchDisplayPanel_Stats>(views);

            Selection = Panel<TeamSelection_Panel>(main);
            HomePreview = Panel<SquadPreviewPanel>(main);
            AwayPreview = Panel<SquadPreviewPanel>(main);
            Match = Panel<ActiveMatch_Panel>(main);
            Changes = Panel<MatchChangesPanel>(main);
            Summary = Panel<PostMatchSummary_Panel>(main);

            // Eleven drop zones for the starting eleven and seven for substitutes; the changes
            // panel below gets the same counts.
            Selection._activeElevenContainers = Children<PlayerDropZone>(Selection, 11);
            Selection._subContainers = Children<PlayerDropZone>(Selection, 7);
            Formations(Selection._formationDropdown);
            Selection._homePreviewPanel = HomePreview;
            Selection._awayPreviewPanel = AwayPreview;
            // Neither preview has a pre-match press panel, and both lead into the same live match
            // panel.
            HomePreview.preMatchPress = null;
            HomePreview.activeMatchPanel = Match;
            AwayPreview.preMatchPress = null;
            AwayPreview.activeMatchPanel = Match;
            Match._displayPanels = new MatchDisplayPanel[] { Pitch, players, stats };
            Match._changesPanel = Changes;
            Match._postMatchPanel = Summary;
            Changes._activeElevenContainers = Children<PlayerChangeDropZone>(Changes, 11);
            Changes._subContainers = Children<PlayerChangeDropZone>(Changes, 7);
            Formations(Changes._formationDropdown);
            // The changes panel's player prefab gets two movement icons.
            Changes._playerPrefab._movementIcons = new[] { (Sprite)Activator.CreateInstance(typeof(Sprite), true), (Sprite)Activator.CreateInstance(typeof(Sprite), true) };
            Changes._matchPanel = Match;

            PanelManager manager = new GameObject("PanelManager").AddComponent<PanelManager>();
            manager.m_panelGroups = new[] { views, main };
            // Every public PanelManager field of a BasePanel type has its panel object
            // deactivated, destroyed and the field set to null.
            foreach (FieldInfo popUp in typeof(PanelManager).GetFields().Where(f => typeof(BasePanel).IsAssignableFrom(f.FieldType)))
            {
                GameObject held = ((BasePanel)popUp.GetValue(manager)).gameObject;
                held.SetActive(false);   // this scene holds none of these: a ticker message waits in the list
                UnityEngine.Object.Destroy(held);
                popUp.SetValue(manager, null);
            }
            // The controller is added last, when every panel and the panel manager exist, and its
            // pre-match panel is the selection panel.
            new GameObject("MatchDay_Controller").AddComponent<MatchDay_Controller>().PrematchPanel = Selection;
        }

        // Team selection (autopick, confirm), the two previews, kick-off.
        public MatchEngine KickOff()
        {
            // One frame lets the scene start, and the selection panel must be active after it.
            Host.Frame();
            Assert.True(Selection.IsActive());
            // Autopick fills the team before Confirm. Bringing in the away preview and beginning
            // from it must leave the live match panel active.
            Selection.Autopick();
            Selection.Confirm();
            AwayPreview.BringIn();
            AwayPreview.OnBeginMatch();
            Assert.True(Match.IsActive());
            Match.GetEngine().SetSpeed(3);
            return Match.GetEngine();
        }

        // Frames until the match stops for a break (the changes panel comes in) or ends.
        public void PlayOn(Fixture fixture)
        {
            // The loop ends at full time (_played), when the changes panel comes in, or after 5000
            // frames, so a match that never stops cannot hang the test. Callers check which of
            // these happened.
            for (int frame = 0; frame < 5000 && !fixture._played && !Changes.IsActive(); frame++)
            {
                Host.Frame();
            }
        }
    }

    [Fact]
    public void UsersFixturePlayedThroughTheMatchPanelIsReportedToTheTableAndBothClubsRecords()
    {
        // Rovers is club 1, the user's club, at home to United; the other four clubs play no match
        // here.
        List<Club> clubs = NewGame("Rovers", "United", "City", "Town", "Athletic", "Wanderers");
        Fixture fixture = TodaysFixture(clubs[0], clubs[1]);
        MatchDay scene = new MatchDay();
        var log = new List<string>();
        // Only "Exception" log entries are collected, and they are registered before kick-off so
        // errors raised during the match are caught; they become the failure messages below.
        Host.LogMessage += (k, t) => { if (k == "Exception") log.Add(t); };
        MatchEngine engine = scene.KickOff();

        scene.PlayOn(fixture);
        Assert.True(scene.Changes.IsActive());   // half-time: the match waits for the manager's changes
        Assert.False(fixture._played);
        scene.Changes.Confirm();
        Assert.True(scene.Match.IsActive());
        // After half-time, play continues and any further break is confirmed until the fixture is
        // marked played.
        while (!fixture._played)
        {
            scene.PlayOn(fixture);
            if (scene.Changes.IsActive())
            {
                scene.Changes.Confirm();
            }
        }

        Assert.True(scene.Summary.IsActive(), string.Join("\n", log));
        Assert.True(log.Count == 0, string.Join("\n", log));
        Assert.Equal(fixture._homeScore.ToString(), scene.Summary._homeTeamScore.text);
        Assert.Equal(fixture._homeScore.ToString(), scene.Match._homeTeamScore.text);
        LeagueInfo home = clubs[0].GetLeagueInfo();
        LeagueInfo away = clubs[1].GetLeagueInfo();
        Assert.Equal(1, home.played);
        Assert.Equal(1, away.played);
        Assert.Equal(fixture._homeScore, home.goalsFor);
        Assert.Equal(fixture._awayScore, home.goalsAgainst);
        Assert.Equal(fixture._awayScore, away.goalsFor);
        // A win gives 3, a draw 1 and a loss 0. For example, 2-1 gives home 3 and away 0, and 1-1
        // gives 1 each.
        int homePoints = fixture._homeScore > fixture._awayScore ? 3 : fixture._homeScore == fixture._awayScore ? 1 : 0;
        int awayPoints = fixture._awayScore > fixture._homeScore ? 3 : fixture._homeScore == fixture._awayScore ? 1 : 0;
        Assert.Equal(homePoints, home.points);
        Assert.Equal(awayPoints, away.points);
        // The user's club records follow the home side, since the user manages clubs[0].
        Assert.Equal(1, DataManager.Instance.CurrentUser._currentClubRecords._played);
        Assert.Equal(homePoints, DataManager.Instance.CurrentUser._currentClubRecords._points);
        // A club outside the match still has nothing played, so the report touched only the two
        // clubs.
        Assert.Equal(0, clubs[2].GetLeagueInfo().played);
    }

    [Fact]
    public void LeagueTableListsItsClubsByPointsThenGoalDifferenceThenGoals()
    {
        List<Club> clubs = NewGame("Fen", "Dale", "Brook", "Eden", "Cove", "Ashby");
        Club ashby = clubs[5], brook = clubs[2], cove = clubs[4], dale = clubs[1], eden = clubs[3], fen = clubs[0];
        // Worked table: Ashby 3 pts, GD +2, 3 scored; Cove 3 pts, +2, 2 scored; Eden 3 pts, +1;
        // Brook 1 pt, GD -2 (2 for, 4 against), 2 scored; Dale 1 pt, -2, 1 scored; Fen 0 pts, -1.
        // Ashby is above Cove and Brook above Dale only on goals scored.
        foreach (Fixture result in new[]
        {
            new Fixture { CompetitionID = "E_2", Round = 1, _homeTeam = ashby, _awayTeam = brook, _homeScore = 3, _awayScore = 1 },
            new Fixture { CompetitionID = "E_2", Round = 1, _homeTeam = cove, _awayTeam = dale, _homeScore = 2, _awayScore = 0 },
            new Fixture { CompetitionID = "E_2", Round = 1, _homeTeam = eden, _awayTeam = fen, _homeScore = 1, _awayScore = 0 },
            new Fixture { CompetitionID = "E_2", Round = 2, _homeTeam = brook, _awayTeam = dale, _homeScore = 1, _awayScore = 1 },
        })
        {
            // The results go straight to CompetitionManager, without a match or a fixture in
            // FixtureManager.
            CompetitionManager.ReportResult(result);
        }

        PMLeagueTable_Panel panel = new GameObject("PMLeagueTable_Panel").AddComponent<PMLeagueTable_Panel>();
        panel.GetComponent<TransitionManager>().m_transitions = new[] { new TransitionManager.TransitionCollection(), new TransitionManager.TransitionCollection() };
        // The panel is given a group of its own at index 0 before BringIn.
        panel.SetParentGroup(new PanelGroup { m_panels = new BasePanel[] { panel } }, 0);
        panel.BringIn();

        // The display is searched with inactive children included.
        LeagueTable_Display table = panel.GetComponentInChildren<LeagueTable_Display>(true);
        List<LeagueEntry> rows = new List<LeagueEntry>();
        // Rows are read in the container's child order, which is the order the table shows.
        foreach (Transform row in table._entryContainer)
        {
            rows.Add(row.GetComponent<LeagueEntry>());
        }
        Assert.Equal(new[] { "Ashby", "Cove", "Eden", "Brook", "Dale", "Fen" }, rows.Select(r => r._clubNameText.text));
        Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, rows.Select(r => r._positionText.text));
        Assert.Equal(new[] { "3", "3", "3", "1", "1", "0" }, rows.Select(r => r._pointsText.text));
        Assert.Equal(new[] { "2", "2", "1", "-2", "-2", "-1" }, rows.Select(r => r._goalDiffText.text));
        Assert.Equal(Country.England, table.GetCountry());
        Assert.Equal(2, table.GetTier());
    }
}
