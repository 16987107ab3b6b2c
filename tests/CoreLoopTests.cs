/*
 * Plays the game's daily loop as a player would. Step answers the first panel shown from the
 * Answers table, or presses advance on the current hub. StepUntil repeats Step until a condition
 * holds or its step budget runs out. Restart boots the program again on the same save folder.
 * SavedState serialises the user, clubs, players and fixtures to JSON, so a session can be
 * compared before and after loading. The tests cover save fallback and reset, mail that blocks the
 * advance, ticker and warning queues, the newspaper, loading hints, and a full first season.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

[Collection("Host")]
public class CoreLoopTests
{
    /// <summary>
    /// Receives the timing lines the season test writes as it goes.
    /// </summary>
    private readonly ITestOutputHelper _output;

    public CoreLoopTests(ITestOutputHelper output)
    {
        _output = output;
    }

    // What a player answers to whatever the game shows, in this order: pop-ups first, then the match day's panels.
    private static readonly (Type panel, string[] lines)[] Answers =
    {
        (typeof(Newspaper), new[] { "Newspaper.OnDismiss" }),
        (typeof(TickerTapePopUp), new[] { "TickerTapePopUp.OnDecline" }),
        (typeof(WarningsPopUp), new[] { "WarningsPopUp.OnDismiss" }),
        (typeof(MailDisplay_Panel), new[] { "MailDisplay_Panel.OnBack" }),
        (typeof(TeamSelection_Panel), new[] { "TeamSelection_Panel.Autopick", "TeamSelection_Panel.Confirm" }),
        (typeof(SquadPreviewPanel), new[] { "SquadPreviewPanel.OnBeginMatch" }),
        (typeof(MatchDayPrePressConference), new[] { "MatchDayPrePressConference.OnPositiveResponse" }),
        (typeof(MatchChangesPanel), new[] { "MatchChangesPanel.Confirm" }),
        (typeof(PostMatchSummary_Panel), new[] { "PMResults_Panel.BringIn" }),
        (typeof(PMResults_Panel), new[] { "PMResults_Panel.ContinuePressed" }),
        (typeof(PMLeagueTable_Panel), new[] { "PMLeagueTable_Panel.OnGoToPressConference" }),
        (typeof(PMPressConference_Panel), new[] { "PMPressConference_Panel.OnAdvance" }),
    };

    private static bool Showing(Type t)
    {
        // Prefab assets returned by FindObjectsOfTypeAll are excluded, so only live scene
        // instances count. Cast<Component> requires the type to be a component.
        return Resources.FindObjectsOfTypeAll(t).Cast<Component>().Any(c => c && c.gameObject.activeInHierarchy && !Scenes.IsPrefab(c));
    }

    // Answers what the game shows, else goes to the hub's home panel and presses advance.
    private static void Step()
    {
        // Only the first shown panel in table order is answered per step, so pop-ups are cleared
        // before the match-day panels are handled.
        foreach (var (panel, lines) in Answers)
        {
            if (Showing(panel))
            {
                Play.Do(lines);
                return;
            }
        }
        // The hub type is looked up by name in BasePanel's assembly and brought in only if it is
        // not already showing.
        string hub = Scenes.Current == "Unemployment" ? "UnemploymentHub" : "HomeScreen_Panel";
        if (!Showing(typeof(BasePanel).Assembly.GetType(hub)))
        {
            Play.Do(hub + ".BringIn");
        }
        Play.Do(hub + ".AdvancePressed");
    }

    private static void StepUntil(Func<bool> done, int steps = 400)
    {
        for (int i = 0; i < steps && !done(); i++)
        {
            Step();
        }
        // On failure, the message gives the date and scene reached when the step budget ran out.
        Assert.True(done(), "not reached by " + DateManager.GetDate().ToShortDateString() + " in " + Scenes.Current);
    }

    // The start run again on the same save folder, as the player's next session (statics reset as Play.NewGame does).
    private static void Restart()
    {
        // The paths are read before Host.Reset so that the reboot uses the same save and data
        // folders.
        string save = Application.persistentDataPath, data = Application.streamingAssetsPath;
        Host.Reset();
        Play.Errors.Clear();
        // Exceptions logged while booting are collected, and the boot must produce none.
        Host.LogMessage += (kind, text) => { if (kind == "Exception") Play.Errors.Add(text); };
        Play.ResetStatics();
        Program.Boot(save, data);
        Assert.Empty(Play.Errors);
    }

    // What a save holds: the manager, the clubs, the players and the fixtures, as the game serialises them.
    private static string SavedState()
    {
        DataManager data = DataManager.Instance;
        // Fixtures are ordered by GameId so that their order does not affect the comparison.
        // Reference loops are ignored rather than serialised.
        return JsonConvert.SerializeObject(new object[] { data.CurrentUser, data.Clubs, data.Players, FixtureManager.GetAllFixtures().OrderBy(f => f.GameId) },
            new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
    }

    // A ticker's message as it shows once typed out (rich text, the untyped rest transparent).
    private static string Message(TickerTapePopUp ticker)
    {
        // Strips every rich-text tag and keeps only the plain message.
        return System.Text.RegularExpressions.Regex.Replace(ticker.messageText.text, "<[^>]+>", "");
    }

    private static void Truncate(string file)
    {
        byte[] bytes = File.ReadAllBytes(file);
        // Keeps the first half of the bytes. For example, a 1000-byte file is cut to 500.
        File.WriteAllBytes(file, bytes.Take(bytes.Length / 2).ToArray());
    }

    [Fact]
    public void SavedAndQuitGameLoadsBackTheSameAndResetStartsANewOne()
    {
        Club club = Play.Hired();
        Play.Do("Newspaper.OnDismiss", "MyProfilePanel.BringIn", "MyProfilePanel.OnSaveAndQuit");
        Assert.True(Host.QuitRequested);
        string saved = SavedState();

        Restart();
        Assert.Equal("Game Hub", Scenes.Current);
        Assert.Equal(club.ClubID, GameManager.Instance.GetMyClub().ClubID);
        string loaded = SavedState();
        // Finds the first differing index. It is 0 when none differs within the shared length, for
        // example when one string is a prefix of the other.
        int at = Enumerable.Range(0, Math.Min(saved.Length, loaded.Length)).FirstOrDefault(i => saved[i] != loaded[i]);
        // On failure, shows up to 400 characters of the loaded state, starting 200 before the
        // difference.
        Assert.True(saved == loaded, "differs at: " + loaded.Substring(Math.Max(0, at - 200), Math.Min(400, loaded.Length - Math.Max(0, at - 200))));

        Play.Do("MainHubManager.ResetAndExit");
        Assert.True(Host.QuitRequested);
        // Reset deletes the whole save folder, so the next boot finds no user and starts user
        // creation.
        Assert.False(Directory.Exists(Application.persistentDataPath));
        Restart();
        Assert.Equal("User Creation", Scenes.Current);
        Assert.Null(DataManager.Instance.CurrentUser);
    }

    [Fact]
    public void CorruptSaveFallsBackToTheSaveBeforeAndWhenAllAreCorruptRestartsANewGame()
    {
        Club club = Play.Hired();
        int rating = DataManager.Instance.CurrentUser.managerialRating;
        int before = PlayerPrefs.GetInt("LastSave");
        Play.Do("Newspaper.OnDismiss", "OptionsPanel.BringIn", "OptionsPanel.OnSaveGame");
        int slot = PlayerPrefs.GetInt("LastSave");
        Assert.Equal(before + 1, slot);
        Assert.Equal(DateManager.GetDate().ToLongDateString(), Play.Get<OptionsPanel>().saveButtonText.text);
        NotificationPopUp notification = Play.Get<OptionsPanel>().notification;
        Assert.Equal(I2.Loc.ScriptLocalization.GameSaved, notification.titleText.text);
        Assert.False(notification.IsActive());   // gone by itself after two seconds

        string save = Application.persistentDataPath;
        Truncate(Path.Combine(save, slot.ToString(), "Staff.txt"));
        Restart();
        Assert.Equal("Game Hub", Scenes.Current);
        Assert.Equal(club.ClubID, GameManager.Instance.GetMyClub().ClubID);
        Assert.True(File.Exists(Path.Combine(save, "CorruptData", "Staff.txt")));
        Assert.Equal(rating, DataManager.Instance.CurrentUser.managerialRating);   // no coaching licence from the fallback

        // Every Staff.txt in a save subfolder is cut, but not one at the top level, so no save
        // slot can load.
        foreach (string staff in Directory.GetFiles(save, "Staff.txt", SearchOption.AllDirectories).Where(f => Path.GetDirectoryName(f) != save))
        {
            Truncate(staff);
        }
        Restart();
        // With every save corrupt, boot stops and shows the CorruptData panel. Restart then begins
        // a new game with the default clubs reloaded.
        Assert.Equal("Boot", Scenes.Current);
        Assert.True(Play.Get<CorruptData>().IsActive());
        Play.Do("CorruptData.RestartPressed");
        Assert.Equal("User Creation", Scenes.Current);
        Assert.Null(DataManager.Instance.CurrentUser);
        Assert.NotEmpty(DataManager.Instance.Clubs);
    }

    [Fact]
    public void AdvanceRunsTheDaysIntoTheTransferWindowWithTheClubsUpdates()
    {
        Club club = Play.Hired();
        int lastSave = PlayerPrefs.GetInt("LastSave");
        // Steps through the days until the transfer window's month, with Step answering every
        // match day and pop-up on the way.
        StepUntil(() => DateManager.GetDate() >= new DateTime(2017, 7, 1));

        Assert.False(CalendarDisplay._isActive);
        Assert.False(UIManager.Instance.InputLocked());
        Assert.True(club._financeController.GetLastWeekOutgoings() > 0);   // the weekly finances ran
        Assert.Contains(MailManager.GetMail(false), m => m._mailType == Mail.MailType.TransferWindowOpenSummer);
        Assert.True(GameManager.IsTransferWindowOpen());
        // Save slots cycle through 1 to 3. For example, a last save of 3 gives 1, and 1 gives 2.
        Assert.Equal(lastSave % 3 + 1, PlayerPrefs.GetInt("LastSave"));   // saved on the window's first day
    }

    [Fact]
    public void MailNeedingAnAnswerStopsTheAdvanceUntilReadAndDeclinedLeavesTheBudgets()
    {
        Club club = Play.Hired();
        FinanceController finances = club._financeController;
        finances.GrantAwardMoney(club.Fanbase * 20);   // a prize well above the balance the board keeps, so it offers more
        int transferBudget = finances.GetRemainingTransferBudget(true);
        int wageBudget = finances.GetTotalWageBudget();
        DateTime today = DateManager.GetDate();

        Play.Do("Newspaper.OnDismiss", "BudgetIncreasePopUp.BringIn", "BudgetIncreasePopUp.OnRequestAllBudgetIncrease");
        Mail offer = MailManager.GetMail(false).Single(m => m._mailType == Mail.MailType.AllBudgetsIncreaseRequest);
        Assert.True(offer.IsUnread());

        Play.Do("HomeScreen_Panel.BringIn", "HomeScreen_Panel.AdvancePressed");
        // The advance must not move the date while the mail is unanswered. It opens the mail
        // instead and marks it read.
        Assert.Equal(today, DateManager.GetDate());
        MailDisplay_Panel display = Play.Get<MailDisplay_Panel>();
        Assert.Equal(offer.GetHeader(), display._headerText.text);
        Assert.True(display._button1.activeSelf && display._button2.activeSelf);
        Assert.False(offer.IsUnread());

        Play.Do("MailDisplay_Panel.OnBack");
        Assert.True(Play.Get<MailBox_Panel>().IsActive());
        Assert.Single(Resources.FindObjectsOfTypeAll<EmailEntry>().Where(e => e && e.gameObject.activeInHierarchy && e._headerText.text == offer.GetHeader()));
        // Backing out of the mail without accepting must leave both budgets unchanged.
        Assert.Equal(transferBudget, finances.GetRemainingTransferBudget(true));
        Assert.Equal(wageBudget, finances.GetTotalWageBudget());

        Play.Do("EmailEntry[0].Pressed");
        Assert.Equal(offer.GetHeader(), Play.Get<MailDisplay_Panel>()._headerText.text);
        // With the mail read, the loop's answers back out of it and advance, and the date must
        // move within ten steps.
        StepUntil(() => DateManager.GetDate() > today, 10);
    }

    [Fact]
    public void TickerMessagesComeOneAfterAnotherAndAcceptingThePhilosophySetsTheManagersStyle()
    {
        Club club = Play.Hired();
        Play.Do("Newspaper.OnDismiss");
        TickerTapePopUp ticker = Play.Get<TickerTapePopUp>();
        Assert.Equal(I2.Loc.ScriptLocalization.BoardWelcome, Message(ticker));
        Play.Do("TickerTapePopUp.OnDecline");
        // Declining the welcome must bring the next queued message into the same ticker.
        Assert.NotEqual(I2.Loc.ScriptLocalization.BoardWelcome, Message(ticker));

        // Step declines other tickers on the way, for up to 40 steps, until the philosophy request
        // is shown.
        StepUntil(() => Showing(typeof(TickerTapePopUp)) && Message(Play.Get<TickerTapePopUp>()).StartsWith("BoardSetPhilosophy"), 40);
        Play.Do("TickerTapePopUp.OnAccept 2");
        Assert.Equal(3, DataManager.Instance.CurrentUser.PreferredPlaystyle);
        // The reply depends on whether the club's style already equals the chosen style 3.
        Assert.Equal(club.PlayingStyle == 3 ? "BoardPhilosopyResponse1" : "BoardPhilosopyResponse2", Message(Play.Get<TickerTapePopUp>()));
    }

    [Fact]
    public void WarningsQueueAndDismiss()
    {
        Play.Hired();
        // A second scout search while the first is still active raises the warning.
        Play.Do("Newspaper.OnDismiss", "ScoutSearch_Panel.BringIn", "ScoutSearch_Panel.SearchClicked", "ScoutSearch_Panel.BringIn", "ScoutSearch_Panel.SearchClicked");
        WarningsPopUp warning = Play.Get<WarningsPopUp>();
        Assert.Equal(I2.Loc.ScriptLocalization.SearchAlreadyActive, warning.titleText.text);
        Play.Do("WarningsPopUp.OnDismiss");
        Assert.False(warning.IsActive());
    }

    [Fact]
    public void AppointmentMakesTheHeadlineAndTheBoardWaitsForThePaper()
    {
        Play.Hired();
        Newspaper paper = Play.Get<Newspaper>();
        Assert.Equal(I2.Loc.ScriptLocalization.NewsHeadlineYouAppointed, paper.headline.text);
        // The pending headline is cleared once the paper shows it. The board's ticker stays hidden
        // until the paper is dismissed.
        Assert.Equal(0, DataManager.Instance.CurrentUser.PendingNewsPaperHeadline);
        Assert.False(Showing(typeof(TickerTapePopUp)));

        Play.Do("Newspaper.OnDismiss");
        Assert.False(paper.IsActive());
        Assert.False(Newspaper.showingHeadline);
        Assert.Equal(I2.Loc.ScriptLocalization.BoardWelcome, Message(Play.Get<TickerTapePopUp>()));
    }

    [Fact]
    public void LoadingShowsAHintAndTheHintsPanelRatesTheClub()
    {
        Play.NewGame();
        var hints = new List<Hints>();
        Action<string> build = Host.SceneBuilder;
        // Wraps the scene builder, calling the original first, so that the Hints present when the
        // Loading scene is built are captured.
        Host.SceneBuilder = scene =>
        {
            build(scene);
            if (scene == "Loading") hints.AddRange(Resources.FindObjectsOfTypeAll<Hints>());
        };
        Play.Do("NewGame_Panel._inputFirstName = Sam", "NewGame_Panel._inputLastName = Carter", "NewGame_Panel._inputNationality = English",
           "NewGame_Panel.NewGame_Pressed", "JobsScreen_Panel.BringIn", "JobButton[0]._toggle = on", "JobButton[0].OnToggle",
           "JobsScreen_Panel.SeeMore_Pressed");
        for (int i = 0; i < 6; i++) Play.Do("InterviewPanel.OnAccept");
        Play.Do("ClubOverviewPanel.ApplyPressed");
        Assert.Equal("Game Hub", Scenes.Current);
        // The hint text must be one of the keys Hints1 to Hints25, and only one Hints instance may
        // be found.
        Assert.Matches("^Hints([1-9]|1[0-9]|2[0-5])$", hints.Single()._hintText.text);

        Play.Do("Newspaper.OnDismiss", "HintsAndTipsPanel.BringIn");
        HintsAndTipsPanel panel = Play.Get<HintsAndTipsPanel>();
        Assert.All(panel.ratingText, text => Assert.StartsWith("Tips", text.text));
    }

    [Fact]
    public void FirstSeasonHasAChampionInEveryLeagueAndAWinnerOfEveryCup()
    {
        var watch = Stopwatch.StartNew();
        Play.Hired();
        var errors = new List<string>();
        // Each logged error is stamped with the game date so that failures can be placed in the
        // season.
        Host.LogMessage += (kind, text) => { if (kind == "Error") errors.Add(DateManager.GetDate().ToShortDateString() + " " + text); };
        // the manager resigns as soon as the board allows (ninety days in), so that no later match day stops the advance
        StepUntil(() => (DateManager.GetDate() - new DateTime(2017, 6, 7)).Days >= 90 && Scenes.Current == "Game Hub", 600);
        _output.WriteLine(watch.Elapsed + " resigning on " + DateManager.GetDate().ToShortDateString());
        Play.Do("MainHubManager.OnResign", "ResignPopup.ResignPressed");
        Assert.Equal("Unemployment", Scenes.Current);
        // Up to 100 steps from the unemployment hub to the season's end, where the calendar runs
        // on by itself.
        StepUntil(() => DateManager.GetDate() >= new DateTime(2018, 6, 7), 100);
        _output.WriteLine(watch.Elapsed + " season over on " + DateManager.GetDate().ToShortDateString());

        // For every league of every country, each fixture must be played, and exactly one club
        // must be ranked first, with the highest points in the table.
        foreach (Country country in Enum.GetValues(typeof(Country)))
        {
            for (int tier = 1; tier <= CompetitionManager.GetLeagueCountForCountry(country); tier++)
            {
                string id = CompetitionManager.GetLeagueID(country, tier);
                Assert.All(FixtureManager.GetAllFixturesForCompetition(id), f => Assert.True(f._played, id));
                List<Club> table = CompetitionManager.GetLeague(country, tier).GetLeagueTable(false);
                Club champion = table.Single(c => c.GetCurrentRank() == 1);
                Assert.Equal(table.Max(c => c.GetLeagueInfo().points), champion.GetLeagueInfo().points);
            }
        }
        // Every cup with a MatchesRemaining entry must have a winner.
        foreach (string cup in CompetitionManager.MatchesRemaining.Keys)
        {
            Assert.True(CompetitionManager.GetCompetitionWinner(cup) != null, cup);
        }

        // the next season is prepared on the first day after
        Step();
        // After one more step there must be fixtures again, and none of them played.
        Assert.True(FixtureManager.GetAllFixtures().Count > 0 && FixtureManager.GetAllFixtures().All(f => !f._played));
        _output.WriteLine(watch.Elapsed + " next season prepared");
        // Lists up to 30 distinct errors if any were logged during the season.
        Assert.True(errors.Count == 0, string.Join("\n", errors.Distinct().Take(30)));
    }
}
