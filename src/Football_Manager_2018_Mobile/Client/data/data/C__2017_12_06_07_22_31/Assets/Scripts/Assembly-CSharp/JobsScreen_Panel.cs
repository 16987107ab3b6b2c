/*
 * Shows the job market as a list of toggle buttons plus a details pane for the chosen club. A
 * manager-driven bring-in clears the selection and list, then adds one button per non-null entry
 * from JobManager. When fakeJobs is set, it adds up to eight random clubs from the user's
 * preferred country that the user cannot apply for. Every button shares one toggle group and
 * reports back to this panel. SeeMore_Pressed starts a Standard interview for the selected club.
 */
using System.Collections.Generic;

public class JobsScreen_Panel : BasePanel, JobsPanel
{

	public UnityEngine.UI.Text managerNameText;

	public UnityEngine.UI.Text expectationsText;

	public UnityEngine.UI.Text currentRankText;

	public UnityEngine.UI.Text playingStyleText;

	public UnityEngine.UI.Text boardStyleText;

	public UnityEngine.UI.Text financialHealthText;

	public UnityEngine.UI.Text wageBudgetText;

	public UnityEngine.UI.Text wageBillText;

	public UnityEngine.UI.Text availableFunds;

	public UnityEngine.UI.Text squadRating;

	public UnityEngine.UI.Text staffRating;

	public UnityEngine.UI.Text clubText;

	public UnityEngine.UI.Text leagueText;

	public UnityEngine.GameObject jobBtnPrefab;

	public UnityEngine.RectTransform jobsParent;

	public float jobGap;

	public InterviewPanel interviewPanel;

	public ClubOverviewPanel jobTargetPanel;

	public ScrollList jobList;

	public bool fakeJobs;

	/// <summary>
	/// The club last passed to SelectClub. It is null when nothing is selected, and then
	/// SeeMore_Pressed does nothing.
	/// </summary>
	private Club _selectedClub;

	public UnityEngine.UI.ToggleGroup _toggleGroup;

	public UnityEngine.UI.Image[] _stars;

	public JobsScreen_Panel()
	{
	}

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		if (calledByManager)
		{
			this.ClearPreviousJobs();
			this.PopulateJobsList();
		}
	}

	/// <summary>
	/// Passing null blanks every text field but leaves the difficulty stars coloured as they were.
	/// </summary>
	public void SelectClub(Club club)
	{
		this._selectedClub = club;
		if (club == null)
		{
			this.managerNameText.text = string.Empty;
			this.expectationsText.text = string.Empty;
			this.currentRankText.text = string.Empty;
			this.playingStyleText.text = string.Empty;
			this.boardStyleText.text = string.Empty;
			this.financialHealthText.text = string.Empty;
			this.wageBudgetText.text = string.Empty;
			this.wageBillText.text = string.Empty;
			this.availableFunds.text = string.Empty;
			this.squadRating.text = string.Empty;
			this.staffRating.text = string.Empty;
			this.clubText.text = string.Empty;
			this.leagueText.text = string.Empty;
		}
		else
		{
			this.managerNameText.text = club.GetStaffMember(StaffType.Manager).Name;
			this.expectationsText.text = club.GetExpectedFinishAsString();
			this.currentRankText.text = club.GetCurrentPositionString();
			this.playingStyleText.text = Utils.GetPlayingStyleString(club.PlayingStyle);
			this.boardStyleText.text = club.GetBoardStyleString();
			this.financialHealthText.text = club._financeController.GetFinancialHealthString();
			this.wageBudgetText.text = Utils.GetFormattedCurrency(club._financeController.GetWeeklyWageBudget());
			this.wageBillText.text = Utils.GetFormattedCurrency(club._financeController.GetTotalWageBill(true));
			this.availableFunds.text = Utils.GetFormattedCurrency(club._financeController.GetRemainingTransferBudget(false));
			this.squadRating.text = club.GetClubRating().ToString();
			this.staffRating.text = club.GetStaffRating().ToString();
			this.clubText.text = club.ClubName;
			this.leagueText.text = League.GetLeagueName(club.Country, club.Tier);
			// Lights star i when the difficulty exceeds 20 * i. A difficulty of 45 lights stars 0
			// to 2 (thresholds 0, 20, 40) and greys stars 3 and 4. Missing or null star slots are
			// skipped.
			int jobDifficulty = club.GetJobDifficulty();
			for (int i = 0; i < 5; i++)
			{
				if (this._stars.Length > i && this._stars[i] != null)
				{
					if (jobDifficulty > i * 20)
					{
						this._stars[i].color = UnityEngine.Color.yellow;
					}
					else
					{
						this._stars[i].color = UnityEngine.Color.grey;
					}
				}
			}
		}
	}

	private void ClearPreviousJobs()
	{
		this.SelectClub(null);
		if (this.jobList != null)
		{
			this.jobList.ClearList(true);
		}
	}

	/// <summary>
	/// Null job slots are skipped. Each button is parented under jobsParent and joined to the
	/// shared toggle group, so only one can be on at a time.
	/// </summary>
	private void PopulateJobsList()
	{
		Job[] jobs = JobManager.GetJobs();
		for (int i = 0; i < jobs.Length; i++)
		{
			if (jobs[i] != null)
			{
				UnityEngine.GameObject gameObject = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.jobBtnPrefab);
				JobButton component = gameObject.GetComponent<JobButton>();
				component.SetParentPanel(this);
				component.SetTeam(jobs[i]._club);
				gameObject.transform.parent = this.jobsParent;
				component.GetToggle().group = this._toggleGroup;
				this.jobList.AddItem(gameObject);
			}
		}
		if (this.fakeJobs)
		{
			User me = DataManager.Instance.CurrentUser;
			float value = UnityEngine.Mathf.Clamp(me.GetRating() + 6f, 59f, 100f);
			// Candidates are clubs in the user's preferred country that the user cannot apply for,
			// limited to tiers the country actually has leagues for.
			List<Club> clubsToShow = DataManager.Instance.Clubs.FindAll((Club c) => !me.CanApplyForJob(c) && c.Tier <= CompetitionManager.GetLeagueCountForCountry(c.Country) && c.Country == me.prefCountry);
			if (clubsToShow.Count > 0)
			{
				// Removing each pick prevents repeats. Breaking once the pool is empty stops
				// Random.Range(0, 0) from running with no clubs left.
				for (int k = 0; k < 8; k++)
				{
					Club club = clubsToShow[UnityEngine.Random.Range(0, clubsToShow.Count)];
					clubsToShow.Remove(club);
					UnityEngine.GameObject gameObject = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.jobBtnPrefab);
					JobButton component = gameObject.GetComponent<JobButton>();
					component.SetParentPanel(this);
					component.SetTeam(club);
					gameObject.transform.parent = this.jobsParent;
					component.GetToggle().group = this._toggleGroup;
					this.jobList.AddItem(gameObject);
					if (clubsToShow.Count == 0)
					{
						break;
					}
				}
			}
		}
	}

	public void SeeMore_Pressed()
	{
		if (this._selectedClub != null)
		{
			this.interviewPanel.StartInterview(this._selectedClub, InterviewPanel.InterviewType.Standard);
		}
	}
}
