/*
 * Drives the home screen, which shows the next fixture card, the league position, recent results,
 * the mail count and several snapshot panels. RefreshPanel rebuilds all of these and is called
 * from Start, from BringIn when the manager calls it, and on every DateChanged event. The handlers
 * are attached to static GameManager and DateManager events only while the panel is enabled.
 * AdvancePressed chooses its action in order: an action-requiring mail, then a match day, then the
 * calendar. SetAdvancementIcon applies the same order to pick the button's icon.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class HomeScreen_Panel : BasePanel
{
    public Button[] navButtons;
    /// <summary>
    /// SetAdvancementIcon uses index 0 for a normal day, 1 for a match day and 2 for pending action
    /// mail, so this array needs at least three sprites.
    /// </summary>
    public Sprite[] _advancementIcons;
   
    [SerializeField]
    private Text _nmRound;
    
    [SerializeField]
    private Text _nmHomeTeam;
    [SerializeField]
    private Text _nmAwayTeam;
 
    [SerializeField]
    private Text _nmCompetition;
   
    [SerializeField]
    private Text _nmNextMatchDate;

    [SerializeField]
    private Image _nmHomeShieldPrimary;
    [SerializeField]
    private Image _nmHomeShieldSecondary;
    [SerializeField]
    private Image _nmAwayShieldPrimary;
    [SerializeField]
    private Image _nmAwayShieldSecondary;
   
    [SerializeField]
    private Text _mailCount;
  
    [SerializeField]  
    private Text _currentPosition;

    [SerializeField]
    private Text _matchHistory;

    [SerializeField]
    private FinancialSnapshotPanel financePanel;
    [SerializeField]
    private BoardSnapshotPanel BoardPanel;
    [SerializeField]
    private LeagueSnapshotPanel leagePanel;
    [SerializeField]
    private FansSnapshotPanel fansPanel;
    [SerializeField]
    private StaffSquadSnapshotPanel squadStaffPanel;
    [SerializeField]
    private Animator calendarAnim;
    [SerializeField]
    private MailDisplay_Panel _mailPanel;
    [SerializeField]
    private CalendarDisplay _calendarDisplay;
    [SerializeField] private Image _advancementImage;

    /// <summary>
    /// Raised at the start of every BringIn, before the base call, whether or not the manager made
    /// the call.
    /// </summary>
    public static Action OnReturnHome;

    [SerializeField] private StadiumDisplayController _stadDisplay;

    public NewsBar newsBar;
    public Newspaper newsPaper;

    void Start ()
    {
        CheckForDailyCoinBonus();

        RefreshPanel();
        _stadDisplay.UpdateStadium(GameManager.Instance.GetMyClub());
    }

    public override void BringIn(bool calledByManager)
    {
        if (OnReturnHome != null)
        {
            OnReturnHome();
        }

        base.BringIn(calledByManager);

        if (calledByManager)
        {
            EnableNavButtons(true);

            RefreshPanel();

            _stadDisplay.UpdateStadium(GameManager.Instance.GetMyClub());
        }
    }

   

    public override void Dismiss(bool calledByManager)
    {
        base.Dismiss(calledByManager);
    }

    void OnEnable()
    {
        // The events are static and keep a reference to this panel, so the matching removal in
        // OnDisable stops callbacks while the panel is inactive.
        GameManager.AdvanceFinished += AdvanceStopped;
        DateManager.DateChanged += AdvanceDay;
    }

    private void OnDisable()
    {
        GameManager.AdvanceFinished -= AdvanceStopped;
        DateManager.DateChanged -= AdvanceDay;
    }

    public void MailUpdated()
    {
	    _mailCount.text = _mailCount.text = MailManager.GetMail(true).Count.ToString();

        SetAdvancementIcon();
	}

    private void SetAdvancementIcon()
    {
        // A mail counts as pending when its _requiresAction is -1 or 0; AdvancePressed uses the
        // same test, so the icon matches what the button will do.
        bool isMail = MailManager.GetMail(false).FirstOrDefault(m => m._requiresAction == -1 || m._requiresAction == 0) != null;

        if(isMail)
        {
            _advancementImage.sprite = _advancementIcons[2];
        }
        else if(GameManager.Instance.IsMatchDay())
        {
            _advancementImage.sprite = _advancementIcons[1];
        }
        else
        {
            _advancementImage.sprite = _advancementIcons[0];
        }
    }

    public void RefreshPanel()
    {
        Fixture nextFixture = GameManager.Instance.GetNextMatch();
        if (nextFixture != null)
        {
            // The round name is set only when the competition ID length is neither 3 nor 5;
            // otherwise _nmRound keeps whatever text it already had.
            if (nextFixture.CompetitionID.Length != 3 && nextFixture.CompetitionID.Length != 5)
            {
                _nmRound.text = CompetitionManager.GetRoundName(nextFixture.CompetitionID, nextFixture.Round);                
            }
            _nmHomeTeam.text = nextFixture._homeTeam.ClubName;
            _nmAwayTeam.text = nextFixture._awayTeam.ClubName;

	        _nmHomeShieldPrimary.color = Utils.HexToColor(nextFixture._homeTeam.Color1);
	        _nmHomeShieldSecondary.color = Utils.HexToColor(nextFixture._homeTeam.Color2);

			_nmAwayShieldPrimary.color = Utils.HexToColor(nextFixture._awayTeam.Color1);
	        _nmAwayShieldSecondary.color = Utils.HexToColor(nextFixture._awayTeam.Color2);

	        _nmCompetition.text = CompetitionManager.GetCompetitionName(nextFixture.CompetitionID);
            // The "D" format is the current culture's long date pattern.
            _nmNextMatchDate.text = nextFixture._matchDate.ToString("D");
        }

        if(GameManager.Instance.GetMyClub() != null)
        {
            _currentPosition.text = string.Format(I2.Loc.ScriptLocalization.CurrentlyPosInLeague, GameManager.Instance.GetMyClub().GetCurrentPositionString(), League.GetLeagueName(GameManager.Instance.GetMyClub().Country, GameManager.Instance.GetMyClub().Tier));

            // Passes 9 to GetMatchHistory; the returned string is shown as it is.
            _matchHistory.text = GameManager.Instance.GetMyClub().GetMatchHistory(9);
        }
        else
        {
            _currentPosition.text = string.Empty;
            _matchHistory.text = string.Empty;
        }

        _mailCount.text = MailManager.GetMail(true).Count.ToString();
        SetAdvancementIcon();

        financePanel.RefreshPanel();
        leagePanel.RefreshPanel(Country.Ukraine, 0);
        fansPanel.RefreshPanel();
        BoardPanel.RefreshPanel();
        squadStaffPanel.RefreshPanel();

        // The next ticker message is shown only when the transfer market does not need to advance
        // now and the calendar display is not active.
        if(!TransferMarket.NeedToAdvanceNow()&& !CalendarDisplay._isActive)
        {
            TickerTapeList.ShowNextMessage();
        }
        newsBar.Startup();
        
    }

    public void AdvancePressed()
    {
        // If the club's tier number is higher than the country's league count, the club is cleared
        // with SetClub(null, false) and the press does nothing more.
        if (GameManager.Instance.GetMyClub() !=null && GameManager.Instance.GetMyClub().Tier > CompetitionManager.GetLeagueCountForCountry(GameManager.Instance.GetMyClub().Country))
        {
            GameManager.Instance.SetClub(null, false);
            return;
        }


        Mail firstActionMail = MailManager.GetMail(false).FirstOrDefault(m => m._requiresAction == -1 || m._requiresAction == 0);

        if(firstActionMail != null)
        {
            _mailPanel.SetMail(firstActionMail);
            _mailPanel.BringIn();
        }
        else if (GameManager.Instance.IsMatchDay())
        {
            GameManager.Instance.Advance();
        }
        else
        {

            _calendarDisplay.BringIn();
        }
    }

    public void AdvanceStopped()
    {
        // When an advance stops, the calendar is closed and the icon is recomputed, since the mail
        // and match-day state may have changed.
        _calendarDisplay.Finish();
        SetAdvancementIcon();
    }

    public void AdvanceDay()
    {
        if(calendarAnim != null)
        {
            // "NewDay" must match a trigger parameter on the assigned animator; without an
            // animator, only the panel refresh runs.
            calendarAnim.SetTrigger("NewDay");
        }
        RefreshPanel();
    }

    public void EnableNavButtons(bool enable)
    {

        Debug.Log( "nav buttons " + enable);
        // A null or empty array is allowed and leaves nothing to toggle; each assigned button gets
        // the same interactable state.
        if(navButtons!= null && navButtons.Length > 0)
        {
            for(int i = 0; i < navButtons.Length; i++)
            {
                navButtons[i].interactable = enable;
            }
        }
    }

    private void CheckForDailyCoinBonus()
    {
    }
}
