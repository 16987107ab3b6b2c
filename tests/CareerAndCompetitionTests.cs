/*
 * Drives the running game through the Play and Program helpers, naming panel methods and fields,
 * then checks game state, scenes and what the panels show. Two private helpers are shared.
 * ReadMessages clears whatever newspaper, ticker tape or mail the hub has opened. ToMatchDay moves
 * the calendar to the club's next fixture and advances into it. The tests start from Play.Hired or
 * Play.NewGame and call ReadMessages, directly or through ToMatchDay, before they drive the hub.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using I2.Loc;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

// A manager's career and the competitions, played through the start: a new manager, jobs and unemployment, a custom
// club, the match day and its press conferences, the tables, fixtures and statistics.
[Collection("Host")]
public class CareerAndCompetitionTests
{
    /// <summary>
    /// Counts a component as on screen only when a live instance is active in the hierarchy and,
    /// for a BasePanel, also reports IsActive. FindObjectsOfTypeAll also returns inactive objects,
    /// hence the checks. The cast through object lets the generic T be tested as a BasePanel.
    /// </summary>
    private static bool Shown<T>() where T : Component
    {
        return Resources.FindObjectsOfTypeAll<T>().Any(c => c && c.gameObject.activeInHierarchy && (!(c is BasePanel) || ((BasePanel)(object)c).IsActive()));
    }

    // The news, the staff's messages and the mails the hub opens are read, as a manager reads them before going on.
    private static void ReadMessages()
    {
        // Dismisses one item a pass: a newspaper first, then a ticker tape, then a mail. It
        // returns at the first pass with none showing, and after 40 passes it stops without
        // failing even if items remain.
        for (int i = 0; i < 40; i++)
        {
            if (Shown<Newspaper>()) Play.Do("Newspaper.OnDismiss");
            else if (Shown<TickerTapePopUp>()) Play.Do("TickerTapePopUp.OnDecline");
            else if (Shown<MailDisplay_Panel>()) Play.Do("MailDisplay_Panel.OnBack");
            else return;
        }
    }

    // The calendar is put to the club's first fixture and the manager advances into it: the "Match Day" scene.
    private static Fixture ToMatchDay(Club club)
    {
        // The earliest fixture from today on; First throws if the club has none left.
        Fixture fixture = FixtureManager.GetFixturesForClubFromDate(club, DateManager.GetDate()).OrderBy(f => f._matchDate).First();
        ReadMessages();
        DateManager.SetDate(fixture._matchDate);
        // Up to five advances, with messages read before each, since one advance may not reach the
        // match day; the asserts below fail if it still hasn't.
        for (int i = 0; i < 5 && Scenes.Current != "Match Day"; i++)
        {
            ReadMessages();
            Play.Do("HomeScreen_Panel.BringIn", "HomeScreen_Panel.AdvancePressed");
        }
        Assert.Equal("Match Day", Scenes.Current);
        // Same, not Equal: the fixture the game plays today must be the very object found above.
        Assert.Same(fixture, GameManager.Instance.GetTodaysFixture());
        return fixture;
    }

    [Fact]
    public void MatchDayIsPlayedWithTheChosenTacticsAndPressConferencesThenReportedAndSavedBeforeTheHub()
    {
        Club club = Play.Hired();
        Fixture fixture = ToMatchDay(club);
        MatchSquad squad = club._squadController.GetMatchDaySquad();
        Staff manager = club.GetStaffMember(StaffType.Manager);

        // the press asks about the manager, as it does in December; a dismissive answer costs him morale
        MatchDayPrePressConference.SetPendingPreMatchQuestion(MatchDayPrePressConference.PreConferenceType.ThoughtsOnManager);
        // Dropdown index 5 is checked below as FormationID._433. The question is set pending
        // before the match begins, so the pre-match conference opens with it.
        Play.Do("TeamSelection_Panel.Autopick", "TeamSelection_Panel._formationDropdown = 5", "TeamSelection_Panel.Confirm", "SquadPreviewPanel.OnBeginMatch");
        Assert.Equal("PressConfThoughtsOnManagerNeg", Play.Get<MatchDayPrePressConference>().negativeBtnText.text);
        float morale = manager.Morale;
        Play.Do("MatchDayPrePressConference.OnNegativeResponse");
        Assert.True(manager.Morale < morale);
        Assert.Equal(FormationID._433, squad._formation);

        // half-time: only the mentality changes
        Assert.True(Shown<MatchChangesPanel>());
        // Picks whichever of the two differs from the current mentality, so the change shows
        // whatever the autopick chose.
        Mentality mentality = squad._mentality == Mentality.Cautious ? Mentality.Attacking : Mentality.Cautious;
        Play.Do("MatchChangesPanel._mentalityDropdown = " + (int)mentality, "MatchChangesPanel.Confirm");
        Assert.True(fixture._played);
        Assert.Equal(mentality, squad._mentality);
        Assert.True(Shown<PostMatchSummary_Panel>());

        // the results save the game before the hub loads
        Play.Do("PMResults_Panel.BringIn");
        // Reads the save slot named by the LastSave preference straight from disk, proving that
        // the write with one game played happened before the hub.
        string saved = File.ReadAllText(Path.Combine(Application.persistentDataPath, PlayerPrefs.GetInt("LastSave").ToString(), "User.txt"));
        Assert.Equal(1, (int)JObject.Parse(saved)["_currentClubRecords"]["_played"]);

        Play.Do("PMResults_Panel.ContinuePressed", "PMLeagueTable_Panel.OnGoToPressConference");
        // The conferences run home manager first, then away, whichever side the user's club is on.
        Assert.Equal(fixture._homeTeam.GetStaffMember(StaffType.Manager).Name, Play.Get<PMPressConference_Panel>().managerName.text);
        Play.Do("PMPressConference_Panel.OnAdvance");
        Assert.Equal(fixture._awayTeam.GetStaffMember(StaffType.Manager).Name, Play.Get<PMPressConference_Panel>().managerName.text);
        Play.Do("PMPressConference_Panel.OnAdvance");
        Assert.Equal("Game Hub", Scenes.Current);
        Assert.Equal(1, club.GetLeagueInfo().played);
        Assert.Equal(1, DataManager.Instance.CurrentUser._currentClubRecords._played);
    }

    [Fact]
    public void SubstitutionConfirmedInTheChangesPanelTakesThePlayerOffForTheRestOfTheMatch()
    {
        Club club = Play.Hired();
        Fixture fixture = ToMatchDay(club);
        Play.Do("TeamSelection_Panel.Autopick", "TeamSelection_Panel.Confirm", "SquadPreviewPanel.OnBeginMatch");
        if (Shown<MatchDayPrePressConference>()) Play.Do("MatchDayPrePressConference.OnPositiveResponse");
        MatchChangesPanel changes = Play.Get<MatchChangesPanel>();
        // A marker is named by its index in this list of active markers, so the indexes are taken
        // from the same list the input uses.
        List<Component> markers = Program.Active(typeof(PlayerChangeMarker));
        // The eleventh starter goes off and the first substitute comes on.
        Player off = changes._startingEleven[10].GetPlayer(), on = changes._substitutes[0].GetPlayer();

        // the player picks the two markers by the numbers the screen gives them
        Play.Do("MatchChangesPanel.SwitchMarkers PlayerChangeMarker[" + markers.IndexOf(changes._startingEleven[10]) + "] PlayerChangeMarker["
            + markers.IndexOf(changes._substitutes[0]) + "]", "MatchChangesPanel.Confirm");
        while (Shown<MatchChangesPanel>()) Play.Do("MatchChangesPanel.Confirm");
        Assert.True(fixture._played);
        Player[] onPitch = club._squadController.GetMatchDaySquad()._activePlayers;
        // unless the engine replaced him after an injury in the second half
        Assert.True(onPitch.Contains(on) || on.IsInjured());
        Assert.DoesNotContain(off, onPitch);
        // The switch happens at one moment: the player taken off ends where the substitute starts.
        Assert.Equal(off._lastMatchStats._endTime, on._lastMatchStats._startTime);
    }

    [Fact]
    public void ChangesPanelOpenedAgainAfterThreeSubstitutionsListsEachPlayerOnce()
    {
        Club club = Play.Hired();
        ToMatchDay(club);
        Play.Do("TeamSelection_Panel.Autopick", "TeamSelection_Panel.Confirm", "SquadPreviewPanel.OnBeginMatch");
        if (Shown<MatchDayPrePressConference>()) Play.Do("MatchDayPrePressConference.OnPositiveResponse");
        MatchChangesPanel changes = Play.Get<MatchChangesPanel>();
        MatchSquad squad = club._squadController.GetMatchDaySquad();
        // up to three substitutions in all: the engine may have replaced an injured player in the first half
        for (int i = 0; i < 3 - squad._stats._subsMade; i++)
        {
            List<Component> markers = Program.Active(typeof(PlayerChangeMarker));
            // Starters 8, 9 and 10 are paired with substitutes 0, 1 and 2, fewer when the engine
            // has already made a substitution.
            Play.Do("MatchChangesPanel.SwitchMarkers PlayerChangeMarker[" + markers.IndexOf(changes._startingEleven[8 + i]) + "] PlayerChangeMarker["
                + markers.IndexOf(changes._substitutes[i]) + "]");
        }

        // confirmed, then opened again twice with the match panel's changes button while the second half is played
        for (int i = 0; i < 3; i++)
        {
            // Program.Input followed by twenty frames lets the match run on between checks; after
            // each confirm no reserve may be on the pitch or listed twice.
            Program.Input("MatchChangesPanel.Confirm");
            for (int frame = 0; frame < 20; frame++) Host.Frame();
            Assert.Empty(squad._reserves.Intersect(squad._activePlayers));
            Assert.Equal(squad._reserves.Count, squad._reserves.Distinct().Count());
            if (i < 2) Play.Do("ActiveMatch_Panel.MakeChanges");
        }
    }

    [Fact]
    public void TeamPickedAgainAfterThePreviewListsEachPlayerOnceAndThePreviewShowsOneTeam()
    {
        Club club = Play.Hired();
        ToMatchDay(club);
        Play.Do("TeamSelection_Panel.Autopick");
        // The counts after the first pick are the baseline: picking and confirming again must add
        // no markers or previews.
        int markers = Program.Active(typeof(PlayerSelectMarker)).Count;
        Play.Do("TeamSelection_Panel.Confirm");
        int previews = Program.Active(typeof(PlayerPreview)).Count;

        // back from the preview to the team selection, picked and confirmed again
        Play.Do("TeamSelection_Panel.BringIn", "TeamSelection_Panel.Autopick");
        Assert.Equal(markers, Program.Active(typeof(PlayerSelectMarker)).Count);
        Play.Do("TeamSelection_Panel.Confirm");
        Assert.Equal(previews, Program.Active(typeof(PlayerPreview)).Count);
        MatchSquad squad = club._squadController.GetMatchDaySquad();
        Assert.Empty(squad._reserves.Intersect(squad._activePlayers));
        Assert.Equal(squad._reserves.Count, squad._reserves.Distinct().Count());
    }

    [Fact]
    public void NewManagersCountryAndFaceAreKeptAndTheJobListOffersThatCountryFirst()
    {
        Play.NewGame();
        Play.Do("NewGame_Panel._inputFirstName = Ana", "NewGame_Panel._inputLastName = Roux", "NewGame_Panel._inputNationality = French",
            "SettingsPanel.PrefferedCountryToggles[1] = on", "SettingsPanel.OnChangePrefferedCountry 1", "NewGame_Panel.NewGame_Pressed",
            "CreateAvatar_Panel.BringIn", "GenderOptions_Panel._maleToggle = off", "GenderOptions_Panel._femaleToggle = on", "GenderOptions_Panel.SetGender",
            "HairOptions_Panel.BringIn", "HairOptions_Panel.SetHair 5", "CreateAvatar_Panel.SetHairColor 2", "UserCreation.FinishAvatar_Pressed",
            "JobsScreen_Panel.BringIn");

        User user = DataManager.Instance.CurrentUser;
        Assert.Equal("Roux", user.lastName);
        Assert.Equal(Country.France, user.prefCountry);
        // A bare Avatar decodes the stored seed, so the chosen gender, hair style and hair colour
        // (1, 5 and 2) are read back out of the packed int.
        Avatar face = new GameObject("Face").AddComponent<Avatar>();
        face.SetFromSeed(user.avatar);
        Assert.Equal(new[] { 1, 5, 2 }, new[] { face._genderID, face._hairStyleID, face._hairColorID });
        // The first six jobs on offer must all be at French clubs, the country picked by the
        // preference toggle.
        Assert.All(JobManager.GetJobs().Take(6), job => Assert.Equal(Country.France, job._club.Country));
    }

    [Fact]
    public void CustomClubTakesTheNameKitAndCountryChosenAndTheManagerStartsThere()
    {
        Play.NewGame();
        Play.Do("NewGame_Panel._inputFirstName = Ana", "NewGame_Panel._inputLastName = Roux", "NewGame_Panel.NewGame_Pressed",
            "ClubCreation_Panel.BringIn", "ClubCreation_Panel._clubName = Harbour Town", "ClubCreation_Panel._stadiumName = Quay Park",
            "ClubCreation_Panel.SetCountry 2", "ClubCreation_Panel.Apply", "ClubCreation_Panel.SetKitStyle 3",
            "ClubCreation_Panel._primaryGreen = 0.5", "ClubCreation_Panel.UpdatePrimary", "ClubCreation_Panel._secondaryBlue = 0", "ClubCreation_Panel.UpdateSecondary");
        ClubCreation_Panel creation = Play.Get<ClubCreation_Panel>();
        // Kit style 3 shows the preview at index 2. With green set to 0.5 the primary reads (1,
        // 0.5, 0), and with blue set to 0 the secondary reads (1, 1, 0).
        Assert.True(creation._kitPreviews[2].gameObject.activeSelf);
        Assert.Equal(new Color(1f, 0.5f, 0f), creation._kitPreviews[2]._primaryImages[0].color);
        Assert.Equal(new Color(1f, 1f, 0f), creation._kitToggles[0]._secondaryImages[0].color);
        Play.Do("ClubCreation_Panel.Apply");

        Club club = GameManager.Instance.GetMyClub();
        Assert.Equal("Game Hub", Scenes.Current);
        // The club keeps its colours as hex strings, so the expected colours are converted the
        // same way.
        Assert.Equal(new[] { "Harbour Town", "Quay Park", Utils.ColorToHex(new Color(1f, 0.5f, 0f)), Utils.ColorToHex(new Color(1f, 1f, 0f)) },
            new[] { club.ClubName, club.Ground, club.Color1, club.Color2 });
        Assert.Equal(3, club.KitStyle);
        Assert.Equal(Country.France, club.Country);
        // A new custom club starts in the division whose tier number equals France's league count.
        Assert.Equal(CompetitionManager.GetLeagueCountForCountry(Country.France), club.Tier);
        Assert.True(DataManager.Instance.CurrentUser.RunningCustomClub());
        Assert.Equal(club.ClubID, DataManager.Instance.CurrentUser.club);
        Assert.InRange(club._squadController.GetPlayerCount(), 18, 30);
        Assert.Contains(club._squadController.GetPlayers(), p => p.GetRole() == PlayerRole.GoalKeeper);
        // The generated squad has 18 to 30 players, including a goalkeeper, each rated 55 to 65.
        Assert.All(club._squadController.GetPlayers(), p => Assert.InRange(p.Overall, 55, 65));
        Assert.Equal(-1, club.GetStaffMember(StaffType.Manager).StaffID);   // the user himself

        // the next day the board welcomes the owner and asks him for the club's playing style
        ReadMessages();
        Play.Do("HomeScreen_Panel.BringIn", "HomeScreen_Panel.AdvancePressed");
        // Up to five steps dismiss newspapers or accept the first action of other ticker tapes,
        // until the one whose third button offers playing style 3 is shown; its button 2 then sets
        // that style.
        for (int i = 0; i < 5 && !(Shown<TickerTapePopUp>() && Play.Get<TickerTapePopUp>().actionBtnsText[2].text == Utils.GetPlayingStyleString(3)); i++)
        {
            Play.Do(Shown<Newspaper>() ? "Newspaper.OnDismiss" : "TickerTapePopUp.OnAccept 0");
        }
        Play.Do("TickerTapePopUp.OnAccept 2");
        Assert.Equal(3, club.PlayingStyle);
    }

    [Fact]
    public void ManagerWhoResignsTakesAJobFromTheUnemploymentHubAndTheNewHubTakesInput()
    {
        Club old = Play.Hired();
        ReadMessages();
        Play.Do("HomeScreen_Panel.AdvancePressed");   // a day on: on the 7th of June the unemployment hub rolls the calendar on by itself
        ReadMessages();
        // the board allows a resignation after ninety days at the club (ResignPopup.BringIn)
        DataManager.Instance.CurrentUser._currentClubRecords.startDate = DateManager.GetDate().AddDays(-90).ToString("M/d/yyyy");
        Play.Do("MainHubManager.OnResign", "ResignPopup.ResignPressed");
        Assert.Equal("Unemployment", Scenes.Current);
        Assert.Null(GameManager.Instance.GetMyClub());
        // -100 is the club value the user holds once he has no club.
        Assert.Equal(-100, DataManager.Instance.CurrentUser.club);
        User.ClubRecord record = DataManager.Instance.CurrentUser._playerClubRecords.Last();
        Assert.Equal(old.ClubID, record.clubID);
        // The record closed by resigning is the last one, for the old club, ending today.
        Assert.Equal(DateManager.GetDate().ToString("M/d/yyyy"), record.endDate);

        // The first job is toggled and its club name read from the hub, then six interview answers
        // are accepted before applying.
        Play.Do("JobButton[0]._toggle = on", "JobButton[0].OnToggle", "UnemploymentHub.SeeMore_Pressed");
        string name = Play.Get<UnemploymentHub>().clubText.text;
        for (int i = 0; i < 6; i++) Play.Do("InterviewPanel.OnAccept");
        Play.Do("ClubOverviewPanel.ApplyPressed");

        Assert.Equal("Game Hub", Scenes.Current);
        Assert.Equal(name, GameManager.Instance.GetMyClub().ClubName);
        Assert.NotSame(old, GameManager.Instance.GetMyClub());
        Assert.Equal(GameManager.Instance.GetMyClub().ClubID, DataManager.Instance.CurrentUser.club);
        // Input must be unlocked after the scene change, or the new hub would not respond.
        Assert.False(UIManager.Instance.InputLocked());
    }

    [Fact]
    public void JobOfferMailLeadsThroughTheInterviewToTheOfferingClub()
    {
        Play.Hired();
        ReadMessages();
        // the season ends with the targets hit: the best club of the manager's country that he may manage writes
        typeof(GameManager).GetMethod("CheckForEndOfSeasonJobOffers", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(GameManager.Instance, new object[] { true, false });
        // Single: exactly one JobEmail3 mail with value 1 must exist.
        Mail offer = MailManager.GetMail(false).Single(m => m._mailType == Mail.MailType.JobEmail3 && m._value1 == 1);
        Club club = offer.GetClub();
        // The offering club's rating must equal the best rating among English clubs of tier at
        // most 5 that the user could apply for, leaving out his own.
        Assert.Equal(DataManager.Instance.Clubs.Where(c => c.Country == Country.England && c.Tier <= 5 && c.ClubID != DataManager.Instance.CurrentUser.club
            && DataManager.Instance.CurrentUser.CanApplyForJob(c)).Max(c => c.GetClubRating()), club.GetClubRating());

        Play.Do("MailBox_Panel.BringIn");
        // The mail entry is found by its sender text among the active entries, and its index is
        // how the input names it.
        int entry = Resources.FindObjectsOfTypeAll<EmailEntry>().Where(e => e && e.gameObject.activeInHierarchy).ToList().FindIndex(e => e._senderText.text == club.ClubName);
        Play.Do("EmailEntry[" + entry + "].Pressed", "MailDisplay_Panel.OnAccept");
        for (int i = 0; i < 5; i++) Play.Do("InterviewPanel.OnAccept");   // an offer skips the talk about funds
        Assert.Equal(club.ClubName, Play.Get<ClubOverviewPanel>().clubName.text);
        Play.Do("ClubOverviewPanel.ApplyPressed");

        Assert.Equal("Game Hub", Scenes.Current);
        Assert.Same(club, GameManager.Instance.GetMyClub());
        Assert.False(UIManager.Instance.InputLocked());
    }

    [Fact]
    public void CompetitionsShowTheFirstRoundAndTheMonthsAwardsComeByMail()
    {
        Club club = Play.Hired();
        ReadMessages();
        // the season's first Saturday: the other clubs' games, simulated as the advance plays them
        DateManager.SetDate(new DateTime(2017, 8, 5));
        MatchEngine engine = new GameObject("Engine").AddComponent<MatchEngine>();
        // Every fixture of the day is quick-simulated except the user's club's and any with a
        // missing team.
        foreach (Fixture f in FixtureManager.GetFixturesForDate(DateManager.GetDate()).Where(f => f._homeTeam != null && f._awayTeam != null && f._homeTeam != club && f._awayTeam != club))
        {
            engine.QuickSimFixture(f);
        }
        List<Club> table = CompetitionManager.GetLeague(club.Country, club.Tier).GetLeagueTable(true);

        Play.Do("CompetitionDisplay_Panel.BringIn");
        CompetitionDisplay_Panel competitions = Play.Get<CompetitionDisplay_Panel>();
        LeagueEntry[] rows = competitions._leagueDisplayHolder.transform.GetComponentsInChildren<LeagueEntry>();
        // The rows must match the league table in order, by name and by points.
        Assert.Equal(table.Select(c => c.ClubName), rows.Select(r => r._clubNameText.text));
        Assert.Equal(table.Select(c => c.GetLeagueInfo().points.ToString()), rows.Select(r => r._pointsText.text));
        Play.Do("CompetitionDisplay_Panel._countryDropdown = 5", "CompetitionDisplay_Panel.CountryChanged", "CompetitionDisplay_Panel.CompetitionChanged");
        Assert.All(rows, r => Assert.False(r.gameObject.activeInHierarchy));   // the league table gives way to the groups
        // Group number 8 is held at _clGroups[7]; names are sorted on both sides, so only
        // membership is compared.
        Assert.Equal(CompetitionManager.GetChampionsLeagueGroup(8).Select(e => e._club.ClubName).OrderBy(n => n),
            competitions._clGroups[7]._entries.Select(e => e._clubNameText.text).OrderBy(n => n));

        // the division's fixtures, the first round's with its scores
        Play.Do("FixturesResultsDisplay_Panel.BringIn", "FixturesResultsDisplay_Panel.countryDropdown = 1", "FixturesResultsDisplay_Panel.CountryChanged true",
            "FixturesResultsDisplay_Panel.competitionDropdown = " + (club.Tier - 1), "FixturesResultsDisplay_Panel.CompetitionChanged");
        FixtureEntry[] shown = Play.Get<FixturesResultsDisplay_Panel>().fixtureList.GetComponentsInChildren<FixtureEntry>();
        // The round is the day's played fixtures whose home team is in the division's table.
        List<Fixture> round = FixtureManager.GetFixturesForDate(DateManager.GetDate()).FindAll(f => f._played && table.Contains(f._homeTeam));
        Assert.NotEmpty(shown);
        // The user's club's game is skipped, since it was not simulated above; every other shown
        // result must match exactly one fixture by both names and show the same score.
        foreach (FixtureEntry result in shown.Where(e => e._homeTeam.text != club.ClubName && e._awayTeam.text != club.ClubName))
        {
            Fixture f = round.Single(x => x._homeTeam.ClubName == result._homeTeam.text && x._awayTeam.ClubName == result._awayTeam.text);
            Assert.Equal(f._homeScore + "-" + f._awayScore, result._homeScore.text + "-" + result._awayScore.text);
        }

        // the goals table of the club's division, sorted by goals
        Play.Do("PlayerStatsPanel.BringIn", "PlayerStatsPanel._tierSelect = " + (club.Tier - 1), "PlayerStatsPanel._statSelect = 3", "PlayerStatsPanel.NeedsUpdate");
        // Stat index 3 lists goals; the top row must show the highest season goal count among all
        // players in the club's division.
        int topGoals = DataManager.Instance.Clubs.Where(c => c.Country == club.Country && c.Tier == club.Tier)
            .SelectMany(c => c._squadController.GetPlayers()).Max(p => p.GetSeasonStats()._goals);
        Assert.Equal(topGoals.ToString(), Play.Get<PlayerStatsEntry>(0)._goals.text);

        // the month's last day: the manager of the month and the top scorers by mail
        DateManager.SetDate(new DateTime(2017, 8, 31));
        Play.Do("HomeScreen_Panel.BringIn", "HomeScreen_Panel.AdvancePressed");
        string league = League.GetLeagueName(club.Country, club.Tier);
        Mail awards = MailManager.GetMail(false).Single(m => m._mailType == Mail.MailType.ManagerOfTheMonth);
        // The awards text holds one line per league, and the division's line starts with the
        // league name and a space.
        string winner = awards._fixedString1.Split('\n').Single(l => l.StartsWith(league + " "));
        // The line ends with the winning club's name in parentheses, and exactly one winner in the
        // round must match it.
        Assert.Single(round, f => f.GetWinner() != null && winner.EndsWith("(" + f.GetWinner().ClubName + ")"));   // the manager's club won its game
        Play.Do("MailBox_Panel.BringIn");
        int entry = Resources.FindObjectsOfTypeAll<EmailEntry>().Where(e => e && e.gameObject.activeInHierarchy).ToList().FindIndex(e => e._headerText.text == awards.GetHeader());
        Play.Do("EmailEntry[" + entry + "].Pressed");
        Assert.Contains(winner, Play.Get<MailDisplay_Panel>()._standardBody._body.text);
        Mail scorers = MailManager.GetMail(false).Single(m => m._mailType == Mail.MailType.TopScorers && m._value1 == club.Tier);
        // The top scorers mail for this tier starts with the localized heading, then the goal
        // count found above, then a space.
        Assert.StartsWith(ScriptLocalization.E_Topscores + topGoals + " ", scorers._fixedString1);
    }
}
