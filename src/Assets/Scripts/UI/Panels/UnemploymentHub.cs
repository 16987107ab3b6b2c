/*
 * Shows the user's profile, a job list, a league snapshot and a club detail pane, and drives day
 * advancement. Job buttons come from JobManager's jobs plus up to eight random clubs from the
 * user's preferred country. SelectClub fills the detail texts, and SeeMore_Pressed starts an
 * interview for the selected club. Static mail, job, advance and date events, subscribed only
 * while enabled, keep the mail count, job buttons, advance icon and profile current.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class UnemploymentHub : BasePanel, JobsPanel
{
    /// <summary>
    /// The club last passed to SelectClub; SeeMore_Pressed needs it to be non-null.
    /// </summary>
    private Club _selectedClub;

    [SerializeField]
    private Text _mailCount;
    [SerializeField]
    private LeagueSnapshotPanel leaguePanel;
    [SerializeField]
    private CalendarDisplay _calendarDisplay;
    [SerializeField]
    private Image _advancementImage;
    public Sprite[] _advancementIcons;
    public NewsBar newsBar;
    [SerializeField]
    private Animator calendarAnim;
    [SerializeField]
    private MailDisplay_Panel _mailPanel;

    public Text managerNameText;
    public Text expectationsText;
    public Text currentRankText;
    public Text playingStyleText;
    public Text boardStyleText;
    public Text financialHealthText;
    public Text wageBudgetText;
    public Text wageBillText;
    public Text availableFunds;
    public Text squadRating;
    public Text staffRating;

    public Text clubText;
    public Text leagueText;

    public GameObject jobBtnPrefab;
    public RectTransform jobsParent;
    public float jobGap = 0.0f;

    public ClubOverviewPanel jobTargetPanel;
    public InterviewPanel interviewPanel;
    public ScrollList jobList;
    public ToggleGroup _toggleGroup;

    public BasePanel _clubPreview;

    /// <summary>
    /// Parallel to JobManager.GetJobs(): slot i holds the button for job i, or null where that job
    /// was null.
    /// </summary>
    public JobButton[] _jobButtons;
    /// <summary>
    /// Set once PopulateJobsList has built the buttons; until then JobsUpdated builds the list
    /// instead of retargeting buttons.
    /// </summary>
    private bool jobsInitialised = false;

    [SerializeField]
    private Text _nameText;
    [SerializeField]
    private Avatar _avatar;
    [SerializeField]
    private Text _nationalityText;
    [SerializeField]
    private Text _repText;
    [SerializeField]
    private Slider _repSlider;
    [SerializeField]
    private Text _coachingLevelText;
    public LeagueTable_Display _leagueTable;
    // Use this for initialization
    public void Start()
    {
        RefreshPanel();

        ClearPreviousJobs();
        PopulateJobsList();
        // Start uses Ukraine, tier 0 for the snapshot, while BringIn uses the league table's
        // current country and tier.
        leaguePanel.RefreshPanel(Country.Ukraine, 0);

        // When the current date's month is 6 and day is 7, the hub advances at once, as if the
        // player had pressed advance.
        if (DateManager.GetDate().Month == 6)
        {
            if (DateManager.GetDate().Day == 7)
            {
                AdvancePressed();
            }
        }
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            RefreshPanel();

            ClearPreviousJobs();
            PopulateJobsList();
            leaguePanel.RefreshPanel(_leagueTable.GetCountry(), _leagueTable.GetTier());
        }
    }

    public void RefreshPanel()
    {
        SetAdvancementIcon();
        TickerTapeList.ShowNextMessage();

        newsBar.Startup();

        User _user = DataManager.Instance.CurrentUser;
        _nameText.text = string.Format("{0} {1}", _user.firstName, _user.lastName);
        _avatar.SetFromSeed(_user.avatar);
        _nationalityText.text = _user.nationality;
        _coachingLevelText.text = DataManager.Instance.CurrentUser.GetCoachingLevelString();
        _repText.text = _user.GetRating().ToString();
        // Rating divided by 100 sets the slider: a rating of 75 gives 0.75.
        _repSlider.value = (float)(_user.GetRating() / 100.0f);
    }

    //Called when this object becomes active
    private void OnEnable()
    {
        //Register this object's events
        MailManager.MailBoxUpdated += MailUpdated;
        // These are static events, so the matching removals in OnDisable stop them from calling
        // this panel while it is inactive.
        JobManager.JobsUpdated += JobsUpdated;

        GameManager.AdvanceFinished += AdvanceStopped;
        DateManager.DateChanged += AdvanceDay;
    }

    //Called when this object becomes inactive
    private void OnDisable()
    {
        //Unregister this object from events
        JobManager.JobsUpdated -= JobsUpdated;
        MailManager.MailBoxUpdated -= MailUpdated;

        GameManager.AdvanceFinished -= AdvanceStopped;
        DateManager.DateChanged -= AdvanceDay;
    }

    public void MailUpdated()
    {
        // Shows the size of MailManager.GetMail(true). The icon is refreshed because mail can
        // change which icon applies.
        _mailCount.text = _mailCount.text = MailManager.GetMail(true).Count.ToString();
        SetAdvancementIcon();
    }

    public void JobsUpdated()
    {
        if (!jobsInitialised)
        {
            PopulateJobsList();
        }
        else
        {
            Job[] _jobs = JobManager.GetJobs();

            if (_jobs != null && _jobs.Length > 0)
            {
                // Buttons are retargeted in rotation from the last job index: with 4 buttons and
                // last index 2, buttons 0 to 3 get jobs 2, 3, 0 and 1.
                int index = JobManager.GetLastJobIndex();

                //Iterater through all buttons
                for (int i = 0; i < _jobButtons.Length; i++)
                {
                    //Loop over indexs from last jobs to the current index jobs
                    int _index = (index) % _jobButtons.Length;

                    //Check whether the index is valid
                    if (_index < _jobs.Length && _index >= 0)
                    {
                        // Null checks skip slots whose job was null when the buttons were built.
                        if (_jobs[_index] != null && _jobButtons[i] != null)
                        {
                            _jobButtons[i].SetTeam(_jobs[_index]._club);
                        }
                    }

                    index++;
                }
            }
        }
    }

    void SetAdvancementIcon()
    {
        // Priority order: mail with _requiresAction of -1 or 0 shows icon 2; otherwise a match day
        // shows icon 1; otherwise icon 0. _advancementIcons needs at least three sprites.
        Mail requireAction = MailManager.GetMail(false).FirstOrDefault(m => m._requiresAction == -1 || m._requiresAction == 0);

        if (requireAction != null)
        {
            _advancementImage.sprite = _advancementIcons[2];
        }
        else
        {
            if (GameManager.Instance.IsMatchDay())
            {
                _advancementImage.sprite = _advancementIcons[1];
            }
            else
            {
                _advancementImage.sprite = _advancementIcons[0];
            }
        }
    }

    public void AdvancePressed()
    {
        // Follows the same order as SetAdvancementIcon, so the action matches the icon shown: open
        // the pending mail, advance a match day, or open the calendar.
        Mail requireAction = MailManager.GetMail(false).FirstOrDefault(m => m._requiresAction == -1 || m._requiresAction == 0);

        if (requireAction != null)
        {
            _mailPanel.SetMail(requireAction);
            _mailPanel.BringIn();
        }
        else
        {
            if (GameManager.Instance.IsMatchDay())
            {
                GameManager.Instance.Advance();
            }
            else
            {
                _calendarDisplay.BringIn();
            }
        }
    }

    public void AdvanceStopped()
    {
        // Closes the calendar display and refreshes the icon once GameManager reports the advance
        // finished.
        _calendarDisplay.Finish();

        SetAdvancementIcon();
    }

    public void AdvanceDay()
    {
        // The animator is optional; the panel refreshes either way.
        if (calendarAnim != null)
        {
            calendarAnim.SetTrigger("NewDay");
        }

        RefreshPanel();
    }

    public void SelectClub(Club club)
    {
        _selectedClub = club;

        if (club == null)
        {
            managerNameText.text = string.Empty;
            expectationsText.text = string.Empty;
            currentRankText.text = string.Empty;
            playingStyleText.text = string.Empty;
            boardStyleText.text = string.Empty;
            financialHealthText.text = string.Empty;
            wageBudgetText.text = string.Empty;
            wageBillText.text = string.Empty;
            availableFunds.text = string.Empty;
            squadRating.text = string.Empty;
            staffRating.text = string.Empty;

            clubText.text = string.Empty;
            leagueText.text = string.Empty;
        }
        else
        {
            // A club with no manager shows an empty manager name.
            managerNameText.text = club.GetStaffMember(StaffType.Manager) != null ? club.GetStaffMember(StaffType.Manager).Name : string.Empty;
            expectationsText.text = club.GetExpectedFinishAsString();
            currentRankText.text = club.GetCurrentPositionString();
            playingStyleText.text = Utils.GetPlayingStyleString(club.PlayingStyle);
            boardStyleText.text = club.GetBoardStyleString();
            financialHealthText.text = club._financeController.GetFinancialHealthString();
            wageBudgetText.text = Utils.GetFormattedCurrency(club._financeController.GetWeeklyWageBudget());
            wageBillText.text = Utils.GetFormattedCurrency(club._financeController.GetTotalWageBill(true));
            availableFunds.text = Utils.GetFormattedCurrency(club._financeController.GetRemainingTransferBudget(false));
            squadRating.text = club.GetClubRating().ToString();
            staffRating.text = club.GetStaffRating().ToString();

            clubText.text = club.ClubName;
            leagueText.text = League.GetLeagueName(club.Country, club.Tier);

            // The preview pane is brought in only when inactive, so selecting another club just
            // updates the texts.
            if (!_clubPreview.IsActive())
            {
                _clubPreview.BringIn();
            }
        }
    }

    void ClearPreviousJobs()
    {
        // Deselecting first blanks the detail texts before the list items are cleared.
        SelectClub(null);
        jobList.ClearList(true);
    }

    void PopulateJobsList()
    {
        Job[] _jobs = JobManager.GetJobs();
        // Sized to the job count so button indices match JobManager's array, which JobsUpdated
        // relies on.
        _jobButtons = new JobButton[_jobs.Length];

        //Create the listed jobs
        for (int i = 0; i < _jobs.Length; i++)
        {
            if (_jobs[i] != null)
            {
                GameObject _jobBtnObject = Instantiate(jobBtnPrefab);
                JobButton _jobButton = _jobBtnObject.GetComponent<JobButton>();

                _jobButton.SetParentPanel(this);
                _jobButton.SetTeam(_jobs[i]._club);
                _jobBtnObject.transform.parent = jobsParent;
                _jobButton.GetToggle().group = _toggleGroup;

                jobList.AddItem(_jobBtnObject);

                _jobButtons[i] = _jobButton;
            }
        }

        // This must be set before JobsUpdated runs below; otherwise JobsUpdated would call
        // PopulateJobsList again.
        jobsInitialised = true;


        User me = DataManager.Instance.CurrentUser;
        // Candidates are clubs in the user's preferred country, at a tier no deeper than that
        // country's league count, for which CanApplyForJob returns false.
        List<Club> availableClubs = DataManager.Instance.Clubs.FindAll(c => !me.CanApplyForJob(c) && c.Tier <= CompetitionManager.GetLeagueCountForCountry(c.Country) && c.Country == me.prefCountry);

        if (availableClubs.Count > 0)
        {
            // Up to eight picks with no repeats: each chosen club is removed from the list, and
            // the loop stops early when the list runs out. These buttons are not stored in
            // _jobButtons, so JobsUpdated never retargets them.
            for (int i = 0; i < 8; i++)
            {
                // Random.Range with int arguments excludes the maximum, so the index is always
                // within the list.
                Club c = availableClubs[UnityEngine.Random.Range(0, availableClubs.Count)];
                availableClubs.Remove(c);

                GameObject _jobBtnObject = Instantiate(jobBtnPrefab);
                JobButton _jobButton = _jobBtnObject.GetComponent<JobButton>();

                _jobButton.SetParentPanel(this);
                _jobButton.SetTeam(c);
                _jobBtnObject.transform.parent = jobsParent;
                _jobButton.GetToggle().group = _toggleGroup;

                jobList.AddItem(_jobBtnObject);

                if (availableClubs.Count == 0)
                {
                    break;
                }
            }
        }

        JobsUpdated();
    }

    public void SeeMore_Pressed()
    {
        // Without a selected club, the press does nothing.
        if (_selectedClub != null)
        {
            interviewPanel.StartInterview(_selectedClub, InterviewPanel.InterviewType.Standard);
        }
    }
}
