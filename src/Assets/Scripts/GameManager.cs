
/*
 * Runs the day-by-day simulation of a football-management season from a Unity singleton that
 * survives scene loads. Advance either hands over to the match scene when the user's fixture is
 * pending or starts the AdvancementProcess coroutine. That coroutine loops one day at a time: it
 * simulates other clubs' fixtures, runs daily, weekly, monthly and seasonal updates across
 * DataManager's clubs and players, and opens and closes transfer windows. Each day it then waits
 * in AdvanceDate until ResumeAdvance is called. The loop stops on the user's match day, at end of
 * season, or when the halt flag is set, with AdvanceStarted and AdvanceFinished raised around each
 * run, while SetClub switches or clears the user's club and the job-offer helpers mail openings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using UnityEngine.SceneManagement;

using I2.Loc;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set by Initialise and cleared only by the registered instance in OnDestroy; static helpers
    /// such as SendManagerOfTheMonthAndTopScorersEmails read it, so it must exist before they run.
    /// </summary>
    public static GameManager Instance;
    bool _seasonComplete;

    public System.Action ClubChanged;

    public static System.Action AdvanceStarted;
    public static System.Action AdvanceFinished;

    /// <summary>
    /// Raised by AdvanceDate after each day and cleared only by ResumeAdvance; while it stays true
    /// the advancement coroutine waits frame after frame.
    /// </summary>
    bool _pauseAdvance;

    User _currentUser;
    Club _myClub;
    /// <summary>
    /// Set by ProcessMatches when the user's club has an unplayed fixture today; the next Advance
    /// call reads it to load the match scene instead of simulating.
    /// </summary>
    bool _matchDay;
    /// <summary>
    /// Holds the user's fixture found by ProcessMatches; it is not cleared when the match day ends,
    /// so it keeps the last such fixture.
    /// </summary>
    Fixture _todaysFixture;

    /// <summary>
    /// Checked only at the end of each simulated day, so a halt request lets the current day finish
    /// before the loop stops; reset after the loop exits.
    /// </summary>
    bool _haltAdvancement;
    /// <summary>
    /// True from StartAdvance to StopAdvance; guards Advance against starting a second coroutine
    /// and makes HaltAdvance a no-op when idle.
    /// </summary>
    bool _advancing;

	/// <summary>
	/// Builds the singleton on a new GameObject only if none is registered yet; Initialise then
	/// records it and loads the user's club.
	/// </summary>
	public static void Create()
	{
		if (Instance == null)
		{
			GameManager manager = new GameObject().AddComponent<GameManager> ();
			manager.name = "Game Manager";
			manager.Initialise ();
		}

	}

    public bool IsMatchDay()
    {
        return _matchDay;
    }
    
    /// <summary>
    /// Must be called once per simulated day, after AdvanceDate sets the pause flag, or the
    /// advancement coroutine never moves on.
    /// </summary>
    public void ResumeAdvance()
    {
        _pauseAdvance = false;
    }

    /// <summary>
    /// Runs the duplicate check itself because Create calls it directly rather than relying on
    /// Awake; a second manager removes its component and keeps the first.
    /// </summary>
    void Initialise()
    {
        if (Instance != null)
        {
            Destroy(this);
            return;
        }

        Instance = this;

        // Keeps the manager alive across the Loading, Match Day and Game Hub scene switches that
        // this class triggers.
        DontDestroyOnLoad(gameObject);

        _currentUser = DataManager.Instance.CurrentUser;

        // Leaves _myClub null when no club matches the user's stored club id, which the rest of
        // the class treats as the user being unemployed.
        _myClub = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == _currentUser.club);
    }

    public Club GetMyClub()
    {
        return _myClub;
    }

    public Fixture GetTodaysFixture()
    {
        return _todaysFixture;    
    }

    /// <summary>
    /// Clears the static reference only when the registered instance is destroyed, so removing a
    /// rejected duplicate does not unregister the live one.
    /// </summary>
    void OnDestroy()
    {
        if(Instance == this)
        {
            Instance = null;
        }
    }

    void OnApplicationQuit()
    {
    }

    void OnApplicationPause(bool pause)
    {
    }

    /// <summary>
    /// Refuses to run while a run is already under way, or while any mail has _requiresAction of -1
    /// or 0, so such mail blocks progress until it changes.
    /// </summary>
    public void Advance()
    {
        if (_advancing)
        {
            return;
        }
        if (MailManager.GetMail(false).FirstOrDefault(m => m._requiresAction == -1 || m._requiresAction == 0) != null)
        {
            return;
        }
        // On a flagged match day no simulation runs; the Loading scene is told to open Match Day,
        // and the flag is cleared so the following Advance resumes normal days.
        if (_matchDay)
        {
            
            LoadingScene.s_sceneToLoad = "Match Day";
            SceneManager.LoadScene("Loading");
            _matchDay = false;
        }
        else
        {
            StartCoroutine(AdvancementProcess());
        }
    }

    /// <summary>
    /// Only records the request; AdvancementProcess reads the flag after finishing the current day
    /// and then exits.
    /// </summary>
    public void HaltAdvance()
    {
        if(!_advancing)
        {
            return;
        }
        _haltAdvancement = true;
    }

    /// <summary>
    /// Simulates one calendar day per loop pass until a break. Matches run for dates from August to
    /// May, and 7 June starts the new season. After that the day's processing steps run, and
    /// AdvanceDate moves the date on and waits for ResumeAdvance.
    /// </summary>
    IEnumerator AdvancementProcess()
    {
        StartAdvance();

        // A short delay after raising AdvanceStarted before the first day is processed.
        yield return new WaitForSeconds(0.3f);

        while(true)
        {
            DateTime date = DateManager.GetDate();

            //process matches
            if (date.Month > 7 || date.Month < 6)
            {
                // The user's own fixture is not simulated here; ProcessMatches only flags it, and
                // the loop breaks so the next Advance can load the match scene.
                yield return StartCoroutine(ProcessMatches(date));

                if(_matchDay)
                {
                    //switch to game scene
                    break;
                }
            }
            else if(date.Month == 6 && date.Day == 7 && date.Year > 2017)
            {
                //process new season stuff
                yield return StartCoroutine(PrepareNewSeason());

                // After new-season preparation an unemployed user stops the loop at the end of
                // this day so a club can be chosen.
                if(Instance.GetMyClub() == null)
                {
                    //halt advance, as we are simply picking a club now
                    _haltAdvancement = true;
                }
            }
            
            yield return null;

            // Monthly work runs on the last calendar day of each month, e.g. 28 or 29 February and
            // 31 March.
            bool monthlyProcessingDay = (date.Day == DateTime.DaysInMonth(date.Year, date.Month));
            bool weeklyProcessingDay = DateManager.IsWeeklyProcessDay();
            // Two days out of every three process staff searches and the third processes staff
            // offers; day indexes 0, 3, 6 and so on take offers.
            bool searchDay = (DateManager.GetDayIndex() % 3 != 0);
            if (searchDay)
            {
                StaffTransferMarket.ProcessSearches(); 
            }
            else
            {
                StaffTransferMarket.ProcessOffers();
            }

            yield return null;

            /////monthly processes
            if (monthlyProcessingDay)
            {
                for(int i = 0; i < DataManager.Instance.Players.Count; ++i)
                {
                    DataManager.Instance.Players[i].ApplyGrowth();
                }
                
                for(int i = 0; i < DataManager.Instance.Clubs.Count; ++i)
                {
                    DataManager.Instance.Clubs[i].MonthlyUpdate();
                }

                // The November check for vacancies after sackings runs on the month's last day.
                if(date.Month == 11)
                {
                    CheckForJobOfferAfterErraticSackings();
                }

                // Board-review morale updates run at the end of November, December, January and
                // May.
                if(date.Month == 11 || date.Month == 12 || date.Month == 1 || date.Month == 5)
                {
                    MoraleManager.UpdateMoraleBoardReview();
                }

                // New youth is generated at the end of June, September, December and March.
                if (date.Month == 6 || date.Month == 9 || date.Month == 12 || date.Month == 3)
                {
                    YouthManager.GenerateNewYouth();
                }
                // Manager of the Month mail is skipped at the end of June and July; an unemployed
                // user gets the summary for their preferred country with no top-scorer mail.
                if (date.Month != 6 && date.Month != 7)
                {
                    if (_myClub != null)
                    {
                        var assistantManager = _myClub.GetStaffMember(StaffType.AssistantManager);
                        SendManagerOfTheMonthAndTopScorersEmails(_myClub.Country, assistantManager);
                    }
                    else
                    {
                        SendManagerOfTheMonthAndTopScorersEmails(DataManager.Instance.CurrentUser.prefCountry, null);
                    }
                }
            }

            /////weekly processes
            if (weeklyProcessingDay)
            {
                // On a weekly processing day between 31 May and 6 June the season is closed.
                // EndOfSeason moves the date forward to 7 June itself, then the game is saved and
                // the loop exits without the rest of the day's steps.
                if((date.Month == 6 && date.Day < 7) || (date.Day == 31 && date.Month == 5))
                {
                    //end of season
                    yield return StartCoroutine(EndOfSeason());

                    //save
                    DataManager.Instance.SaveGame();

                    break;
                }
               
                for(int i = 0; i < DataManager.Instance.Clubs.Count; ++i)
                {
                    DataManager.Instance.Clubs[i].WeeklyUpdate();
                }
            }

            /////biweekly processes
            if(date.DayOfWeek == DayOfWeek.Sunday && DateManager.GetWeek() % 2 == 1)
            {
                MoraleManager.UpdateMoraleBiWeekly();
            }

            /////biweekly feedback process, OR Possible Player For User To Recommend
            if(date.DayOfWeek == DayOfWeek.Monday && _myClub != null)
            {
                bool transferWindowOpen = IsTransferWindowOpen();
                _myClub.CheckForBiWeeklyFeedbackMessages(transferWindowOpen);
                
                // Youth recommendations are only looked for on Mondays from 12 to 18 January, and
                // loanee offers on Mondays from 12 to 18 July.
                if(date.Month == 1 && date.Day > 11 && date.Day < 19)
                {
                    TransferMarket.FindYouthPlayerToRecommend();
                }
                
                if(date.Month == 7 && date.Day > 11 && date.Day < 19)
                {
                    TransferMarket.FindLoaneeOffer();
                }
            }
            
            /////daily processes
            for(int i = 0; i < DataManager.Instance.Clubs.Count; ++i)
            {
                DataManager.Instance.Clubs[i].DailyUpdate(date.DayOfWeek);
            }

            /////daily player recovery process
            List<Player> injuredPlayers = DataManager.Instance.Players.FindAll(p => p.IsInjured());
            for(int i = 0; i < injuredPlayers.Count; ++i)
            {
                injuredPlayers[i].UpdateRecovery();
            }

            /////semestrial processes
            if(_myClub != null)
            {
                // The squad report and the December job check only apply while the user has a
                // club.
                if((date.Month == 6 && date.Day == 30) || (date.Month == 12 && date.Day == 31))   //30/6 and 31/12
                {
                    //Squad report from manager
                    Staff manager = _myClub.GetStaffMember(StaffType.Manager);
                    PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagersSquadReport, ScriptLocalization.ButtonOkay, ScriptLocalization.Squad_Report, 0, -1, -1, -1);
                }
                if (date.Month == 12 && date.Day == 14)
                {
                    CheckForJobOfferFromTeamBelowExpectations();
                }
            }
            
            bool windowUpdated = false;
            // Uses tomorrow's date so the window opens on 30 June and 31 December, ready for 1
            // July and 1 January.
            DateTime tomorrow = date.AddDays(1);
            if(tomorrow.Day == 1) //first of tomorrow's month
            {
                if(tomorrow.Month == 7 || tomorrow.Month == 1) //July and January
                {
                    //open transfer window!
                    OpenTransferWindow(tomorrow);
                    windowUpdated = true;
                }
            }
            
            if(date.Month == 7 || date.Month == 8 || date.Month == 1)
            {
                // In August and January the last day of the month closes the window instead of
                // updating it; July has no such case, so 31 July still updates.
                if(!monthlyProcessingDay || date.Month == 7) //if it's July they can always process
                {
                    //process transfer window
                    TransferMarket.TransferWindowUpdate();
                    windowUpdated = true;

                    //warn two days before the window closes
                    if(date.Month == 8 || date.Month == 1)
                    {
                        // With 31 days in August and January, the warning goes out on the 29th.
                        if(date.Day == DateTime.DaysInMonth(date.Year, date.Month) - 2)
                        {
                            WarnAboutClosingTransferWindow();
                        }
                    }
                }
                else //Aug 31st and Jan 31st
                {
                    CloseTransferWindow();
                }
            }
            
            // Out-of-window market updates run only on days when neither opening nor updating the
            // window happened, so closing days also take this path.
            if(!windowUpdated)
            {
                TransferMarket.OutOfTransferWindowUpdate();
            }

            ////advance date
            yield return StartCoroutine(AdvanceDate());

            //saving
            if(tomorrow.Day == 1 && tomorrow.Month == 7) //July
            {
                DataManager.Instance.SaveGame();
            }
            
            if(_haltAdvancement)
            {
                break;
            }
        }

        // Clears any halt request so the next run starts fresh, then raises AdvanceFinished.
        _haltAdvancement = false;

        StopAdvance();
    }
    
    /// <summary>
    /// Moves the calendar on by one day and then blocks until ResumeAdvance clears the pause flag,
    /// followed by a 0.1 second delay.
    /// </summary>
    IEnumerator AdvanceDate()
    {
        DateManager.AdvanceDate();

        _pauseAdvance = true;
        while(_pauseAdvance)
        {
            yield return null;
        }

        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Builds one board mail listing, for each league tier of the country, the best manager of the
    /// month, and sends a top-scorers mail per tier only when an assistant manager is given.
    /// </summary>
    public static void SendManagerOfTheMonthAndTopScorersEmails(Country forCountry ,Staff assistantManager)
    {
        // generate manager of the month

        //League list for Manager of the Month
        int countryLeagueCount;
        countryLeagueCount = CompetitionManager.GetLeagueCountForCountry(forCountry);
        
        string managerMailContent = ScriptLocalization.ManagerOfTheMonth;

        // Tiers are numbered from 1 up to the country's league count; tiers with no qualifying
        // manager add no line.
        for (int tierIdx = 1; tierIdx <= countryLeagueCount; tierIdx++)
        {
            Staff manager = GetManagerOfTheMonth(forCountry ,tierIdx);
            if (manager != null)
            {
                managerMailContent += string.Format("{0}       -       {1}  ({2})\n", League.GetLeagueName(forCountry, tierIdx), manager.Name, manager.GetClub().ClubName);
                // When the winning manager's club is the user's club a newspaper headline is
                // queued; this reads the singleton, so it must exist.
                if (manager.GetClub() == GameManager.Instance.GetMyClub())
                {
                    Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ManagerofMonth, -1, null, 1);
                }
            }
        }

        MailManager.AddMail(Mail.MailType.ManagerOfTheMonth, ScriptLocalization.The_Board, 30, 0, -2, null, null, null, 0, managerMailContent);

        /////// top scorers
        if (assistantManager != null)
        {
            for (int tierIdx = 1; tierIdx <= countryLeagueCount; tierIdx++)
            {
                // Collects players of this country and tier with at least one season goal, sorted
                // by goals, highest first.
                List<Player> leagueTopScorers = DataManager.Instance.Players.FindAll(
                p => p.GetSeasonStats() != null && p.GetSeasonStats()._goals > 0 &&
                p.GetClub() != null && p.GetClub().Country == forCountry && p.GetClub().Tier == tierIdx).OrderByDescending(p => p.GetSeasonStats()._goals).ToList();
                
                string topScorersContent = ScriptLocalization.E_Topscores;
                
                if (leagueTopScorers.Count > 0)
                {
                    // Lists at most the top five; a tier with no scorers sends no mail.
                    for(int i = 0; i < 5; ++i)
                    {
                        if(leagueTopScorers.Count > i)
                        {
                            topScorersContent += string.Format("{0}       -      {1}  ({2})\n", leagueTopScorers[i].GetSeasonStats()._goals, leagueTopScorers[i].PlayerName, leagueTopScorers[i].GetClub().ClubName);
                        }
                    }

                    MailManager.AddMail(Mail.MailType.TopScorers, assistantManager.Name, 5, 0, -2, null, null, assistantManager.GetClub(), tierIdx, topScorersContent);
                }
            }
        }
        
    }

    /// <summary>
    /// Treats all of July, August and January as the window, matching the months in which
    /// AdvancementProcess updates the market.
    /// </summary>
    public static bool IsTransferWindowOpen()
    {
        bool open = false;
        DateTime date = DateManager.GetDate();

        if(date.Month == 7 || date.Month == 8 || date.Month == 1)
        {
            open = true;
        }

        return open;
    }

    //This function gives the manager that performed the best in the last month.
    public static Staff GetManagerOfTheMonth(Country forCountry, int tier)
    {
        //overall wins based on total points
        DateTime date = DateManager.GetDate();
        // Counts fixtures from the first day of the current month; it is called on the month's
        // last day, so that covers the whole month.
        DateTime startOfMonth = new DateTime(date.Year, date.Month, 1);

        Staff manager = null;
        // Starting at zero means a manager needs at least one point to be chosen, and ties keep
        // the earlier club in league-table order.
        float bestPercent = 0f;

        List<Club> clubs = CompetitionManager.GetLeague(forCountry, tier).GetLeagueTable(false);

        for(int i = 0; i < clubs.Count; ++i)
        {
            Staff clubManager = clubs[i].GetStaffMember(StaffType.Manager);

            if(clubManager != null)
            {
                int playedMatches = 0;
                int pointsWon = 0;

                List<Fixture> clubFixtures = FixtureManager.GetFixturesForClubFromDate(clubs[i], startOfMonth);
                for(int j = 0; j < clubFixtures.Count; ++j)
                {
                    if(clubFixtures[j]._played)
                    {
                        // Adds the points available rather than matches, so the ratio is points
                        // won over points possible.
                        playedMatches += 3;

                        Club winner = clubFixtures[j].GetWinner();
                        if(winner == null)
                        {
                            //draw, 1 point
                            pointsWon += 1;
                        }
                        else if(winner == clubs[i])
                        {
                            //win, 3 points
                            pointsWon += 3;
                        }
                    }
                }

                // Example: two wins and a draw give 7 of 9, about 0.78. With no played fixtures
                // this is 0 divided by 0, which gives NaN, and NaN never compares greater, so that
                // club is skipped.
                float percent = (float)pointsWon / (float)playedMatches;
                
                if(percent > bestPercent)
                {
                    manager = clubManager;
                    bestPercent = percent;
                }
            }
        }

        return manager;
    }
    
    /// <summary>
    /// Rolls the world into a new season in steps separated by single-frame yields. It updates
    /// morale, builds fixtures and budgets, resets the user's per-season flags, handles retirements
    /// and recycling, and clears youth and transfer history. It then generates vacancies and mails
    /// end-of-season job offers.
    /// </summary>
    IEnumerator PrepareNewSeason()
    {
        MoraleManager.UpdateMoraleAfterSeasonFinish();
        
        FixtureManager.GenerateFixtures();    //generate fixtures for new season
        
        yield return null;

        //calculate new year's budgets
        for(int i = 0; i < DataManager.Instance.Clubs.Count; ++i)
        {
            DataManager.Instance.Clubs[i]._financeController.CalculateBudgets();
        }       
         
        //reset user status indicators for new season
        DataManager.Instance.CurrentUser.BudgetChangedRequested = 0;
        DataManager.Instance.CurrentUser.BudgetChangedPreviously = 0;
        DataManager.Instance.CurrentUser.FacilitiesMessageShown = 0;
        DataManager.Instance.CurrentUser.PlayerStyleMessageShown = 0;
        DataManager.Instance.CurrentUser.SquadMoraleMessageShown = 0;
        DataManager.Instance.CurrentUser.CoachDoesntSuitManagerMessageShown = 0;
        DataManager.Instance.CurrentUser.PlayerLikesManagerMessageShown = 0;
        DataManager.Instance.CurrentUser.PlayerLikesCoachMessageShown = 0;
        DataManager.Instance.CurrentUser.PlayerDoesntLikeTrainingGroundMessageShown = 0;
        DataManager.Instance.CurrentUser.PlayerLikesManagerStyleMessageShown = 0;
        DataManager.Instance.CurrentUser.PlayerSquadNotGoodEnoughMessageShown = 0;
        DataManager.Instance.CurrentUser.PlayerSpecialistTrainingMessageShown = 0;
        DataManager.Instance.CurrentUser.TrainingCampMessageShown = 0;
        DataManager.Instance.CurrentUser.OverBudgetMessageShown = 0;
        DataManager.Instance.CurrentUser.NeedToPlayMoreMessageShown = 0;
        DataManager.Instance.CurrentUser.ManagerFacilitiesMessageShown = 0;
        DataManager.Instance.CurrentUser.ScoutReportMessageShown = 0;
        DataManager.Instance.CurrentUser.LastManagerStaffCheck = 0;
        DataManager.Instance.CurrentUser.PendingPreMatchQuestion = 0;
        DataManager.Instance.CurrentUser.PreMatchGeneral2Asked = 0;
        DataManager.Instance.CurrentUser.PreMatchGeneral3Asked = 0;
        DataManager.Instance.CurrentUser.PreMatchLowPlayerMorale1Asked = 0;
        DataManager.Instance.CurrentUser.PreMatchLowPlayerMorale2Asked = 0;
        DataManager.Instance.CurrentUser.PreMatchBoardConfInManager2Asked = 0;
        DataManager.Instance.CurrentUser.PreMatchBoardConfInManager1Asked = 0;
        DataManager.Instance.CurrentUser.PreMatchFansConfInYouAsked = 0;
        DataManager.Instance.CurrentUser.PreMatchBoardConfAsked = 0;
        DataManager.Instance.CurrentUser.PreMatchFansConfInManager1Asked = 0;
        DataManager.Instance.CurrentUser.PreMatchFansConfInManager2Asked = 0;
        DataManager.Instance.CurrentUser.UpgradeCoachingBadgeMsgShown = 0;
        DataManager.Instance.CurrentUser.ManagerBemoansInjuriesHeadline = 0;
        DataManager.Instance.CurrentUser.FansBooManagerHeadline = 0;
        DataManager.Instance.CurrentUser.LowCoinsMessageShown = 0;
        DataManager.Instance.CurrentUser.FanbaseBoostRequestShown = 0;
        DataManager.Instance.CurrentUser.UpgradeStadiumFacilitiesRequestShown = 0;

        yield return null;

        // Frees unused assets and forces garbage collection between the heavy season-reset steps.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        yield return null;
        
        // Both lists are captured before StartOfSeasonUpdate runs, so the retirement checks apply
        // only to those whose ClubID was 159 at that moment.
        List<Player> freeAgents = DataManager.Instance.Players.FindAll(p => p.ClubID == 159);
        List<Staff> freeStaff = DataManager.Instance.Staff.FindAll(s => s.ClubID == 159);

        for (int i = 0; i < DataManager.Instance.Clubs.Count; ++i)
        {
            DataManager.Instance.Clubs[i].StartOfSeasonUpdate();
        }
        
        //retirement rolls
        for(int i = 0; i < freeAgents.Count; ++i)
        {
            freeAgents[i].FreeAgentRetirementCheck();
        }
        
        yield return null;

        for(int i = 0; i < freeStaff.Count; ++i)
        {
            if(freeStaff[i].RetirementRoll())
            {
                freeStaff[i].Retire();
            }
        }

        yield return null;

        DataManager.Instance.StaffAndPlayerRecycling();

        yield return null;
        
        for(int i = 0; i < DataManager.Instance.Players.Count; ++i)
        {
            DataManager.Instance.Players[i].NewSeason();
        }
        
        //release all youth
        YouthManager.ReleaseAllYouth();
        TransferMarket.ClearTransferHistory();

        yield return null;

        JobManager.GenerateVacancies(true);
        // Uses the targets and finances flags stored on the user to decide which offers, if any,
        // are mailed.
        CheckForEndOfSeasonJobOffers(DataManager.Instance.CurrentUser.HitTargets, DataManager.Instance.CurrentUser.FinanceSuitableForJobOffers);
    }

    /// <summary>
    /// Creates one temporary MatchEngine for the day, quick-simulates every unplayed fixture with
    /// both teams set except the user's, and destroys the engine afterwards.
    /// </summary>
    IEnumerator ProcessMatches(DateTime date)
    {
        List<Fixture> fixtures = FixtureManager.GetFixturesForDate(date);

        if(fixtures.Count > 0)
        {
            MatchEngine matchEngine = new GameObject().AddComponent<MatchEngine>();

            for(int i = 0; i < fixtures.Count; ++i)
            {
                if(!fixtures[i]._played)
                {
                    if(fixtures[i]._homeTeam != null && fixtures[i]._awayTeam != null)
                    {
                        // Finding the user's fixture does not stop the loop, so the rest of the
                        // day's fixtures are still simulated.
                        if(fixtures[i]._homeTeam == _myClub || fixtures[i]._awayTeam == _myClub)
                        {
                            _matchDay = true;
                            _todaysFixture = fixtures[i];
                        }
                        else
                        {
                            matchEngine.QuickSimFixture(fixtures[i]);
                        }
                        yield return null;
                    }
                }
            }

            Destroy(matchEngine.gameObject);
        }
    }

    /// <summary>
    /// Runs end-of-season updates for every club, then advances the date at least once and keeps
    /// advancing until the day reaches the 7th; each step waits for ResumeAdvance.
    /// </summary>
    IEnumerator EndOfSeason()
    {
        CompetitionManager.UpdateClubRanks();

        StaffTransferMarket.ProcessOffers();
        StaffTransferMarket.ClearSearchRequests();
        
        yield return null;
        
        for(int i = 0; i < DataManager.Instance.Clubs.Count; ++i)
        {
            DataManager.Instance.Clubs[i].FinalWeeklyUpdate();
            DataManager.Instance.Clubs[i].EndOfYearUpdate();

            // Yields one frame every 30 clubs, at indexes 0, 30, 60 and so on, to spread the work
            // across frames.
            if(i % 30 == 0)
            {
                yield return null;
            }
        }

        //move on to start of new season
        yield return StartCoroutine(AdvanceDate());
        
        while(DateManager.GetDate().Day < 7)
        {
            yield return StartCoroutine(AdvanceDate());
        }
    }

	/// <summary>
	/// Resets the market and bids, prepares every squad, sends the user's window messages, and only
	/// then runs the first squad and market updates of the window.
	/// </summary>
	void OpenTransferWindow(DateTime tomorrowDate)
    {
        //preparation
        TransferMarket.Reset();
        TransferMarket.ClearPlayerBids();

        for(int i = 0; i < DataManager.Instance.Clubs.Count; ++i)
        {
            DataManager.Instance.Clubs[i]._squadController.PrepForTransferWindow();
        }

        if(_myClub != null)
        {
            //if the manager is rated well above the squad, the squad is not good enough
            Staff manager = _myClub.GetStaffMember(StaffType.Manager);
            if(manager != null && manager.Rating > _myClub.GetClubRating() + 3)
            {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.Squadnotgoodenough, -1, null, 1);
            }

            //tickertape - show scout that player can search for players
            PanelManager.Instance.ShowTickerTapeMessage(_myClub.GetStaffMember(StaffType.Scout), TickerTapeEntry.TickerTapePanelType.ScoutRequestInfo, ScriptLocalization.NotNow, ScriptLocalization.PlayerSearch, 0, -1, -1, -1);

            //send open transfer window message
            string emailSender = string.Format(ScriptLocalization.The_Board);
            // Tomorrow's month decides the season: July is above 2 and gets the summer mail and
            // possible wage offer, while January gets the winter mail.
            if(tomorrowDate.Month > 2)
            {
                //summer
                MailManager.AddMail(Mail.MailType.TransferWindowOpenSummer, emailSender, 3, 0, -1, null, null, null, 0);

                // The board wage offer only appears when neither budget-change flag is set and the
                // finance controller can accept an increase.
                if(DataManager.Instance.CurrentUser.BudgetChangedPreviously == 0 && DataManager.Instance.CurrentUser.BudgetChangedRequested == 0 &&
                _myClub._financeController.CanAcceptWageBudgetIncrease())
                {
                    PanelManager.Instance.ShowTickerTapeMessage(_myClub, TickerTapeEntry.TickerTapePanelType.BoardWageIncreaseOffer, ScriptLocalization.NotNow, ScriptLocalization.BtnYes, 0, -1, -1, -1);
                }
            }
            else
            {
                //winter
                MailManager.AddMail(Mail.MailType.TransferWindowOpenWinter, emailSender, 3, 0, -1, null, null, null, 0);
                _myClub.TransferWindowOpenCheckSquad();
            }
        }

        for(int i = 0; i < DataManager.Instance.Clubs.Count; ++i)
        {
            DataManager.Instance.Clubs[i]._squadController.TransferWindowUpdate();
        }
        TransferMarket.TransferWindowUpdate();      
    }

    void WarnAboutClosingTransferWindow()
    {
        if(_myClub != null)
        {
            //send closing transfer window message
            string emailSender = string.Format(ScriptLocalization.The_Board);

            MailManager.AddMail(Mail.MailType.TransferWindowClosing, emailSender, 1, 0, -1, null, null, null, 0);
        }
    }

	/// <summary>
	/// Offers are processed once more before searches and bids are wiped, so pending offers are
	/// resolved before the market is cleared.
	/// </summary>
	void CloseTransferWindow()
    {
        //preparation
        TransferMarket.ProcessOffers(true);
        TransferMarket.WipeSearches();      //We don't want to keep searches once the window's closed.

        for(int i = 0; i < DataManager.Instance.Clubs.Count; ++i)
        {
            DataManager.Instance.Clubs[i]._squadController.ClearActiveSearch();
        }
        
        TransferMarket.ClearPlayerBids();

        for(int i = 0; i < DataManager.Instance.Clubs.Count; ++i)
        {
            DataManager.Instance.Clubs[i]._squadController.PrepForTransferWindow();
        }

        if(_myClub != null)
        {
            //send closed transfer window message
            string emailSender = string.Format(ScriptLocalization.The_Board);

            MailManager.AddMail(Mail.MailType.TransferWindowClosed, emailSender, 2, 0, -1, null, null, null, 0);
        }
    }
    
    /// <summary>
    /// Returns the user's unplayed fixture with the earliest match date, or null when unemployed or
    /// when none remain.
    /// </summary>
    public Fixture GetNextMatch()
    {
        if(_myClub != null)
        {
            //search all fixtures for club
            List<Fixture> fixtures = FixtureManager.GetAllFixturesForClub(_myClub).FindAll(f => !f._played);
            if(fixtures.Count > 0)
            {
                return fixtures.OrderBy(f => f._matchDate).ToList()[0];
            }
        }
        return null;
    }

    /// <summary>
    /// AdvanceStarted and AdvanceFinished are static, so listeners on either can subscribe without
    /// holding the instance.
    /// </summary>
    void StartAdvance()
    {
        _advancing = true;
        if(AdvanceStarted != null)
        {
            AdvanceStarted();
        }
    }

    void StopAdvance()
    {
        _advancing = false;
        if(AdvanceFinished != null)
        {
            AdvanceFinished();
        }
    }

    /// <summary>
    /// A null club marks the user as unemployed. The method records the custom-club id, signs a
    /// contract for a new club, fires ClubChanged, and clears mail, ticker and transfer history. It
    /// then resets per-job user state and requests the Game Hub or Unemployment scene.
    /// </summary>
    public void SetClub(Club club,bool customClub = false)
    {
        _myClub = club;
#region Custom Managers

        if (customClub)
        {
            DataManager.Instance.CurrentUser.CustomClub = club.ClubID;
        }
        else
        {
            // Stores -1000 as the custom-club value whenever the chosen club is not custom.
            DataManager.Instance.CurrentUser.CustomClub = -1000;
        }
#endregion
        if (_myClub != null)
        {
            _currentUser.club = _myClub.ClubID;

            _myClub.SetSponsorsForNewManager();

            //give the appropriate contract conditions
            DateTime date = DateManager.GetDate();
            // Custom clubs sign with 100, a job taken in November or December signs with 3, and
            // other months sign with 2.
            if (_myClub.IsCustomClub())
            {
                _currentUser.SignContract(100);
            }
            else if (date.Month == 11 || date.Month == 12)
            {
                _currentUser.SignContract(3);
            }
            else
            {
                _currentUser.SignContract(2);
            }
        }
        else
        {
            // Stores -100 as the user's club id while unemployed.
            _currentUser.club = -100;
        }
        
        if(_matchDay)
        {
            _matchDay = false;
        }

        // ClubChanged fires before mail and ticker messages are cleared and before the new club's
        // welcome message is set up.
        if(ClubChanged != null)
        {
            ClubChanged();
        }
        
        MailManager.ClearMail();
        TickerTapeList.ClearAllMessages();

        if(_myClub != null)
        {
            _myClub.SetupNewClubMessage();
        }
        
        TransferMarket.ClearTransferHistory();

        DataManager.Instance.CurrentUser.ForceManagerToMatchYourPlayStyle = 0;
        DataManager.Instance.CurrentUser.ForceCoachToMatchYourPlayStyle = 0;
        DataManager.Instance.CurrentUser.PendingPreMatchQuestion = 0;

        DataManager.Instance.CurrentUser.ResetConfidenceForNewJob();

        if(_myClub != null)
        {
            YouthManager.GenerateNewYouth(true);

            LoadingScene.s_sceneToLoad = "Game Hub";
            SceneManager.LoadScene("Loading");
        }
        else
        {
            // Stops any running advancement at the end of its current day so the unemployment
            // screen can take over.
            HaltAdvance();

            //load scene for unemployed screen
            LoadingScene.s_sceneToLoad = "Unemployment";
            SceneManager.LoadScene("Loading");
        }
        
        // LoadScene does not switch scenes immediately, so job updates and record clearing still
        // run in this frame.
        JobManager.UpdateJobs();

        DataManager.Instance.CurrentUser.ClearCurrentClubRecords();
    }

    /// <summary>
    /// Mails an offer from one random club that has no manager, chosen from the league offered by
    /// GetPotentialEmployers. This only happens after at least 91 days in the current job.
    /// </summary>
    void CheckForJobOfferAfterErraticSackings()
    {
        if(DataManager.Instance.CurrentUser.GetTimeInCurrentJob() < 91)
        {
            return;
        }

        List<Club> potentialClubs = GetPotentialEmployers();
        List<Club> vacancies = new List<Club>();

        int myClubID;
        if(Instance.GetMyClub() != null)
        {
            myClubID = Instance.GetMyClub().ClubID;
        }
        else
        {
            myClubID = -1;
        }

        if(potentialClubs != null)
        {
            for(int i = 0; i < potentialClubs.Count; ++i)
            {
                //if not your own club
                if(potentialClubs[i].ClubID != myClubID)
                {
                    //the job is unfilled if the manager slot has no staff
                    Staff reputedJobHolder = potentialClubs[i].GetStaffMember(StaffType.Manager);
                    // A manager slot whose StaffID is -1 counts as a vacancy.
                    if(reputedJobHolder.StaffID == -1)
                    {
                        vacancies.Add(potentialClubs[i]);
                    }
                }
            }
                    
            if(vacancies != null && vacancies.Count > 0)
            {
                //send mail
                Club randomClub = vacancies[UnityEngine.Random.Range(0, vacancies.Count)];
                //JobEmail2
                MailManager.AddMail(Mail.MailType.JobEmail2, randomClub.ClubName, 14, 1, 0, null, null, randomClub, 0);
            }
        }
    }

    /// <summary>
    /// Mails an offer from one random club in the potential-employer league that is ranked below
    /// 15th and below its expected rank. Unemployed users and those with fewer than 91 days in the
    /// job get nothing.
    /// </summary>
    void CheckForJobOfferFromTeamBelowExpectations()
    {
        if(DataManager.Instance.CurrentUser.GetTimeInCurrentJob() < 91)
        {
            return;
        }

        List<Club> potentialClubs = GetPotentialEmployers();
        List<Club> vacancies = new List<Club>();
        
        int myClubID;
        if(Instance.GetMyClub() != null)
        {
            myClubID = Instance.GetMyClub().ClubID;
        }
        else
        {
            myClubID = -1;
            return;
        }
        
        if(potentialClubs != null)
        {
            for(int i = 0; i < potentialClubs.Count; ++i)
            {
                //if not your own club
                if(potentialClubs[i].ClubID != myClubID)
                {
                    // Example: a club ranked 18th with an expected rank of 12 qualifies; one
                    // ranked 18th but expected 20th does not.
                    if(potentialClubs[i].GetCurrentRank() > 15)
                    {
                        //if underachieving (currently ranked below the expected rank)
                        if(potentialClubs[i].GetCurrentRank() > potentialClubs[i].ExpectedRank)
                        {
                            vacancies.Add(potentialClubs[i]);
                        }
                    }
                }
            }
        }
        
        if(vacancies.Count > 0)
        {
            //send mail
            Club randomClub = vacancies[UnityEngine.Random.Range(0, vacancies.Count)];

            //JobEmail1
            MailManager.AddMail(Mail.MailType.JobEmail1, randomClub.ClubName, 14, 0, 0, null, null, randomClub, 0);
        }
    }
    
    /// <summary>
    /// Only an employed user who reached their targets can get up to four end-of-season offers,
    /// each mailed separately. They are the highest-rated club open to the user, a random club near
    /// the user's rating ceiling, and, with acceptable finances, a random well-funded club and a
    /// random club from the next tier.
    /// </summary>
    void CheckForEndOfSeasonJobOffers(bool targetsReached, bool financesAcceptable)
    {
        int myClubID;
        Club myClub = Instance.GetMyClub();
        if(myClub != null)
        {
            myClubID = myClub.ClubID;
        }
        else
        {
            myClubID = -1;
            return;
        }

        if(targetsReached)
        {
            //preferred country
            int preferredCountryIdentifier = 0;
            Club bestClub = null;
            Country preferredCountry = DataManager.Instance.CurrentUser.prefCountry;
            List<Club> club = DataManager.Instance.Clubs.FindAll(c => c.Country == preferredCountry && c.Tier <= CompetitionManager.GetLeagueCountForCountry(c.Country) && c.ClubID != myClubID && DataManager.Instance.CurrentUser.CanApplyForJob(c));

            if(club != null)
            {
                for(int i = 0; i < club.Count; ++i)
                {
                    // Keeps the club with the highest rating; ties keep the earlier one. No mail
                    // is sent when no club in the preferred country passes CanApplyForJob.
                    if(bestClub == null || club[i].GetClubRating() > bestClub.GetClubRating())
                    {
                        bestClub = club[i];
                    }
                }

                if(bestClub != null)
                {
                    MailManager.AddMail(Mail.MailType.JobEmail3, bestClub.ClubName, 14, preferredCountryIdentifier, 0, null, null, bestClub, 1);
                }
            }

            //random good club with the same reputation - post-season
            Club randGoodClub = null;
            // Clubs qualify when their rating is within 1 of the user's maximum applicable rating
            // plus 5; e.g. a maximum of 60 accepts ratings strictly between 64 and 66.
            club = DataManager.Instance.Clubs.FindAll(c => c.Country == preferredCountry && c.Tier <= CompetitionManager.GetLeagueCountForCountry(c.Country) && c.ClubID != myClubID && Mathf.Abs((DataManager.Instance.CurrentUser.MaxRatedJobYouCanApplyFor() + 5) - c.GetClubRating()) < 1f && (bestClub == null || !(c.ClubID == bestClub.ClubID)));

            if(club != null)
            {
                if(club.Count > 0)
                {
                    randGoodClub = club[UnityEngine.Random.Range(0, club.Count)];
                }

                if(randGoodClub != null)
                {
                    MailManager.AddMail(Mail.MailType.JobEmail3, randGoodClub.ClubName, 14, preferredCountryIdentifier, 0, null, null, randGoodClub, 0);
                }
            }

            //if finances acceptable
            if(financesAcceptable)
            {
                //random club with good funding - post-season
                Club randomClubWithFundingPostSeason = null;
                float userRating = DataManager.Instance.CurrentUser.GetRating();
                // Requires FinancialHealth above 3 and a rating less than 10 above attractiveness,
                // and excludes the two clubs already chosen.
                club = DataManager.Instance.Clubs.FindAll(c => c.Country == preferredCountry && c.ClubID != myClubID && c._financeController.FinancialHealth > 3 && (c.GetClubRating() - c.GetClubAttractiveness()) < 10 && (bestClub == null || c.ClubID != bestClub.ClubID) && !(c == randGoodClub));

                if(club != null)
                {
                    if(club.Count > 0)
                    {
                        randomClubWithFundingPostSeason = club[UnityEngine.Random.Range(0, club.Count)];
                    }

                    if(randomClubWithFundingPostSeason != null)
                    {
                        MailManager.AddMail(Mail.MailType.JobEmail4, randomClubWithFundingPostSeason.ClubName, 14, preferredCountryIdentifier, 0, null, null, randomClubWithFundingPostSeason, 0);
                    }
                }

                //club in the next tier
                if(myClub != null && myClub.Tier + 1 <= CompetitionManager.GetLeagueCountForCountry(myClub.Country))
                {
                    Club club2 = null;
                    // The next tier is Tier plus 1, the league numbered one higher; it is only
                    // used when the country has that many leagues.
                    League league = CompetitionManager.GetLeague(myClub.Country, myClub.Tier + 1);
                    if(league != null)
                    {
                        club = league.GetLeagueTable(false);
                        if(club != null)
                        {
                            if(club.Count > 0)
                            {
                                club2 = club[UnityEngine.Random.Range(0, club.Count)];
                            }
                        }
                        // Skips the next-tier club if it is the same one already offered by the
                        // funding mail; otherwise the club is set up for a funded job before the
                        // mail goes out.
                        if(club2 != null && club2 != randomClubWithFundingPostSeason)
                        {
                            club2.SetUpNewJobWithFunding();
                            MailManager.AddMail(Mail.MailType.JobEmail5, club2.ClubName, 14, preferredCountryIdentifier, 0, null, null, club2, 0);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Offers a league table only when the user's club ranks in the top five. A tier 1 club gets
    /// its own league and other tiers get the league numbered one lower; e.g. third place in tier 2
    /// returns the tier 1 table. Otherwise the result is null.
    /// </summary>
    List<Club> GetPotentialEmployers()
    {
        if(_myClub != null && _myClub.GetCurrentRank() < 6)
        {
            if(_myClub.Tier == 1)
            {
                League league = CompetitionManager.GetLeague(_myClub.Country, _myClub.Tier);
                List<Club> clubs = league.GetLeagueTable(false);
                return clubs;
            }
            else
            {
                League league = CompetitionManager.GetLeague(_myClub.Country, _myClub.Tier - 1);
                List<Club> clubs = league.GetLeagueTable(false);
                return clubs;
            }
        }
        return null;
    }
}
