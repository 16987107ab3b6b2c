/*
 * Runs a scripted board interview for one club, typing each line out letter by letter while the
 * board avatar talks. StartInterview stores the club and interview type and brings the panel in. A
 * bring-in flagged as coming from the manager seeds the avatar from that club and starts the
 * dialogue at the intro. Each SetState call builds the localized text for the new state, sets up
 * the two action buttons and restarts the letter-by-letter reveal, which Update then advances
 * every frame. OnAccept steps through the states in enum order. At the summary it hands over to
 * the club overview panel, and at the badge check it opens the coaching badge popup.
 */
using System;
using System.Collections.Generic;

public class InterviewPanel : BasePanel
{

	/// <summary>
	/// At 0.015 s per character, about 67 characters appear each second. UpdateDisplayedText
	/// divides by the same value written as a literal, so both places must change together.
	/// </summary>
	private const float timeToNextLetter = 0.015f;

	/// <summary>
	/// OnAccept advances by adding 1 to the value, so intro through summary must stay consecutive.
	/// checkTier sits at 0, outside that sequence, and is only reached through StartBadgeDialog.
	/// </summary>
	private enum InterviewState
	{
		checkTier = 0,
		intro = 1,
		clubInfo = 2,
		currentManager = 3,
		squadDetails = 4,
		funds = 5,
		summary = 6,
	}

	/// <summary>
	/// Only the intro text depends on this value. Any type other than Standard also skips the funds
	/// step in OnAccept.
	/// </summary>
	public enum InterviewType
	{
		Standard = 0,
		EmailJob1 = 1,
		EmailJob2 = 2,
		EmailJob3BestInLeague = 3,
		EmailJob3PlusFive = 4,
		EmailJob4 = 5,
		EmailJob5 = 6,
	}

	public Avatar avatar;

	public UnityEngine.UI.Text messageText;

	public UnityEngine.GameObject[] actionBtns;

	public UnityEngine.UI.Text[] actionBtnsText;

	public UnityEngine.UI.Text mainText;

	public ClubOverviewPanel jobTargetPanel;

	/// <summary>
	/// Holds the full text for the current state. UpdateDisplayedText reveals it gradually.
	/// </summary>
	private string displayText = string.Empty;

	public UserCreation userCreation;

	public UpgradeTierPopUp upgradeTier;

	public UpgradeCoachingBadgePopUp coachingBadgePopUp;

	private Club interviewingForClub;

	private InterviewPanel.InterviewState currentState;

	/// <summary>
	/// Seconds since the current text started. StartTickerTape resets it and Update increases it.
	/// </summary>
	private float timeOnScreen;

	private InterviewPanel.InterviewType interviewType;

	public InterviewPanel()
	{
	}

	/// <summary>
	/// The avatar and dialogue are reset only when calledByManager is true. Otherwise the panel
	/// keeps its current state and text.
	/// </summary>
	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		if (calledByManager)
		{
			this.avatar.SetFromSeed(Avatar.GetSeedForBoard(this.interviewingForClub));
			this.StartInterviewDialog();
		}
	}

	/// <summary>
	/// Uses the club stored by the last StartInterview, so that club must already be set. The
	/// dialogue jumps straight to the badge check.
	/// </summary>
	public void BringInBadgeWarning()
	{
		this.BringIn();
		this.avatar.SetFromSeed(Avatar.GetSeedForBoard(this.interviewingForClub));
		this.StartBadgeDialog();
	}

	/// <summary>
	/// The badge is derived from how far the club rating exceeds the user's rating plus 6. For
	/// example, club 70 and user 60 give 70 - 6 - 60 = 4. Doubling gives 8, and a managerialRating
	/// of 10 brings it to 18, which Staff.GetCoachingQualification turns into a badge name.
	/// </summary>
	private string GetDesiredCoachingBadge()
	{
		int num = this.interviewingForClub.GetClubRating() - 6 - (int)DataManager.Instance.CurrentUser.GetRating();
		num *= 2;
		num += (int)DataManager.Instance.CurrentUser.managerialRating;
		return Staff.GetCoachingQualification(num);
	}

	/// <summary>
	/// Returns the localized line for currentState. It returns null when the intro type matches no
	/// branch or the club is not found in its league table.
	/// </summary>
	private string GetDisplayText()
	{
		switch (this.currentState)
		{
		case InterviewPanel.InterviewState.checkTier:
		{
			string desiredCoachingBadge = this.GetDesiredCoachingBadge();
			return string.Format(I2.Loc.ScriptLocalization.InterviewCheckTier, desiredCoachingBadge);
		}
		case InterviewPanel.InterviewState.intro:
		{
			InterviewPanel.InterviewType interviewType = this.interviewType;
			if (interviewType == InterviewPanel.InterviewType.Standard)
			{
				return string.Format(I2.Loc.ScriptLocalization.InterviewIntoStandard, new object[0]);
			}
			if (interviewType == InterviewPanel.InterviewType.EmailJob1 || interviewType == InterviewPanel.InterviewType.EmailJob2)
			{
				return string.Format(I2.Loc.ScriptLocalization.InterviewIntoJob1, new object[0]);
			}
			if (interviewType == InterviewPanel.InterviewType.EmailJob3BestInLeague)
			{
				return string.Format(I2.Loc.ScriptLocalization.InterviewIntoJobBestInLeague, new object[0]);
			}
			if (interviewType == InterviewPanel.InterviewType.EmailJob3PlusFive)
			{
				return string.Format(I2.Loc.ScriptLocalization.InterviewIntoJobPlusFive, new object[0]);
			}
			if (interviewType != InterviewPanel.InterviewType.EmailJob4)
			{
				if (interviewType == InterviewPanel.InterviewType.EmailJob5)
				{
					return string.Format(I2.Loc.ScriptLocalization.InterviewIntoJob5, new object[0]);
				}
			}
			else
			{
				return string.Format(I2.Loc.ScriptLocalization.InterviewIntoJob4, new object[0]);
			}
			break;
		}
		case InterviewPanel.InterviewState.clubInfo:
		{
			// October to April use the late-season text with the current position. May to
			// September use the early text with the playing style.
			DateTime date = DateManager.GetDate();
			if (date.Month > 9 || date.Month < 5)
			{
				return string.Format(I2.Loc.ScriptLocalization.InterviewClubInfoLate, this.interviewingForClub.GetExpectedFinishAsString(), this.interviewingForClub.GetCurrentPositionString());
			}
			return string.Format(I2.Loc.ScriptLocalization.InterviewClubInfoEarly, Utils.GetPlayingStyleString(this.interviewingForClub.PlayingStyle), this.interviewingForClub.GetExpectedFinishAsString());
		}
		case InterviewPanel.InterviewState.currentManager:
		{
			// A missing manager, or one with StaffID -1, gets the "none" text. Otherwise, with a
			// club rating of 70, a manager rated 77 is good, 72 is average and 71 is poor.
			Staff staffMember = this.interviewingForClub.GetStaffMember(StaffType.Manager);
			string text;
			if (staffMember == null || staffMember.StaffID == -1)
			{
				return string.Format(I2.Loc.ScriptLocalization.InterviewCurrentManagerNone, new object[0]);
			}
			if (staffMember.Rating > this.interviewingForClub.GetClubRating() + 6)
			{
				text = I2.Loc.ScriptLocalization.InterviewCurrentManagerGood;
			}
			else if (staffMember.Rating > this.interviewingForClub.GetClubRating() + 1)
			{
				text = I2.Loc.ScriptLocalization.InterviewCurrentManagerAverage;
			}
			else
			{
				text = I2.Loc.ScriptLocalization.InterviewCurrentManagerPoor;
			}
			return string.Format(I2.Loc.ScriptLocalization.InterviewCurrentManager, staffMember.Name, text);
		}
		case InterviewPanel.InterviewState.squadDetails:
		{
			// Ranks the league's clubs by club rating and compares the club's zero-based position
			// with ExpectedRank. With ExpectedRank 5, indices 0 to 3 read strong, 4 to 6 read good
			// and 7 or more read not strong.
			List<Club> list = new List<Club>(CompetitionManager.GetLeague(this.interviewingForClub.Country, this.interviewingForClub.Tier).GetLeagueTable(false));
			// Comparing y to x sorts the highest rating first.
			list.Sort((Club x, Club y) => y.GetClubRating().CompareTo(x.GetClubRating()));
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] == this.interviewingForClub)
				{
					if (i < this.interviewingForClub.ExpectedRank - 1)
					{
						return string.Format(I2.Loc.ScriptLocalization.InterviewSquadStrong, new object[0]);
					}
					if (i > this.interviewingForClub.ExpectedRank + 1)
					{
						return string.Format(I2.Loc.ScriptLocalization.InterviewSquadNotStrong, new object[0]);
					}
					return string.Format(I2.Loc.ScriptLocalization.InterviewSquadGood, new object[0]);
				}
			}
			break;
		}
		case InterviewPanel.InterviewState.funds:
			return string.Format(I2.Loc.ScriptLocalization.InterviewFunds, new object[0]);
		case InterviewPanel.InterviewState.summary:
		{
			// If the user may apply, the summary gives the contract text. Otherwise it names the
			// coaching badge required. November and December pick the end-of-year variants.
			if (DataManager.Instance.CurrentUser.CanApplyForJob(this.interviewingForClub))
			{
				DateTime date2 = DateManager.GetDate();
				if (date2.Month == 11 || date2.Month == 12)
				{
					return string.Format(I2.Loc.ScriptLocalization.InterviewSummaryEndYearContract, new object[0]);
				}
				return string.Format(I2.Loc.ScriptLocalization.InterviewSummaryContract, new object[0]);
			}
			DateTime date3 = DateManager.GetDate();
			if (date3.Month == 11 || date3.Month == 12)
			{
				return string.Format(I2.Loc.ScriptLocalization.InterviewSummaryEndYearContractQualifications, this.GetDesiredCoachingBadge());
			}
			return string.Format(I2.Loc.ScriptLocalization.InterviewSummaryContractQualifications, this.GetDesiredCoachingBadge());
		}
		}
		return null;
	}

	/// <summary>
	/// The text is computed before the buttons are set up and the reveal restarts, so
	/// StartTickerTape always reveals the new state's text. Button 0 is hidden during the linear
	/// steps and appears only at the summary and the badge check.
	/// </summary>
	private void SetState(InterviewPanel.InterviewState newState)
	{
		this.currentState = newState;
		this.displayText = this.GetDisplayText();
		switch (this.currentState)
		{
		case InterviewPanel.InterviewState.intro:
		case InterviewPanel.InterviewState.clubInfo:
		case InterviewPanel.InterviewState.currentManager:
		case InterviewPanel.InterviewState.squadDetails:
		case InterviewPanel.InterviewState.funds:
			this.actionBtns[0].SetActive(false);
			this.actionBtns[1].SetActive(true);
			this.actionBtnsText[1].text = I2.Loc.ScriptLocalization.ButtonOkay;
			break;
		case InterviewPanel.InterviewState.summary:
			this.actionBtns[0].SetActive(true);
			this.actionBtns[1].SetActive(true);
			this.actionBtnsText[0].text = I2.Loc.ScriptLocalization.DeclineRole;
			this.actionBtnsText[1].text = I2.Loc.ScriptLocalization.ViewDetails;
			break;
		case InterviewPanel.InterviewState.checkTier:
			this.actionBtns[0].SetActive(true);
			this.actionBtns[1].SetActive(true);
			this.actionBtnsText[0].text = I2.Loc.ScriptLocalization.Back;
			this.actionBtnsText[1].text = I2.Loc.ScriptLocalization.ViewCoachingBadges;
			break;
		}
		this.StartTickerTape();
	}

	public void StartInterview(Club club, InterviewPanel.InterviewType jobInterviewType = InterviewPanel.InterviewType.Standard)
	{
		this.interviewingForClub = club;
		this.interviewType = jobInterviewType;
		this.BringIn();
	}

	public void StartInterviewDialog()
	{
		this.SetState(InterviewPanel.InterviewState.intro);
	}

	public void StartBadgeDialog()
	{
		this.SetState(InterviewPanel.InterviewState.checkTier);
	}

	/// <summary>
	/// Called for the primary button, which reads okay, view details or view coaching badges
	/// depending on the state.
	/// </summary>
	public void OnAccept()
	{
		switch (this.currentState)
		{
		case InterviewPanel.InterviewState.intro:
		case InterviewPanel.InterviewState.clubInfo:
		case InterviewPanel.InterviewState.currentManager:
		case InterviewPanel.InterviewState.funds:
			// Relies on consecutive enum values, so funds + 1 is summary.
			this.SetState((InterviewPanel.InterviewState)((int)this.currentState + 1));
			break;
		case InterviewPanel.InterviewState.squadDetails:
			if (this.interviewType != InterviewPanel.InterviewType.Standard)
			{
				this.SetState(InterviewPanel.InterviewState.summary);
			}
			else
			{
				this.SetState((InterviewPanel.InterviewState)((int)this.currentState + 1));
			}
			break;
		case InterviewPanel.InterviewState.summary:
			this.Dismiss();
			// The club ID is passed to the overview panel before it is brought in, so it opens on
			// that club's job.
			this.jobTargetPanel.ShowClubJobID(this.interviewingForClub.ClubID);
			this.jobTargetPanel.BringIn();
			break;
		case InterviewPanel.InterviewState.checkTier:
			// Without an assigned badge popup, the press does nothing and the panel stays open.
			if (this.coachingBadgePopUp != null)
			{
				this.Dismiss();
				this.coachingBadgePopUp.BringIn();
			}
			break;
		}
	}

	public void OnDecline()
	{
		this.Dismiss();
	}

	private void StartTickerTape()
	{
		this.timeOnScreen = 0f;
		this.UpdateDisplayedText();
		this.avatar.Speak(true);
	}

	/// <summary>
	/// Unity calls this every frame while the component is enabled, so the reveal keeps running
	/// even after the text is complete.
	/// </summary>
	private void Update()
	{
		this.timeOnScreen += UnityEngine.Time.deltaTime;
		this.UpdateDisplayedText();
	}

	private void UpdateDisplayedText()
	{
		// Characters to show so far: after 0.3 s, 0.3 / 0.015 = 20 characters.
		float shownLength = this.timeOnScreen / 0.015f;
		int textLength = 0;
		if (!string.IsNullOrEmpty(this.displayText))
		{
			textLength = this.displayText.Length;
		}
		// Once the whole text is visible, the count is clamped and the avatar stops talking. This
		// repeats on every later frame.
		if (shownLength > textLength)
		{
			shownLength = textLength;
			this.avatar.Speak(false);
		}
		int hiddenLength = textLength - (int)shownLength;
		// The hidden remainder stays in the string with a fully transparent colour, so the layout
		// and line breaks don't shift as letters appear. The visible part uses the label's own
		// colour converted to hex.
		this.messageText.text = string.Concat(new string[]
		{
			"<color=#",
			Utils.ColorToHex(this.messageText.color),
			">",
			this.displayText.Substring(0, (int)shownLength),
			"</color><color=#00000000>",
			this.displayText.Substring((int)shownLength, hiddenLength),
			"</color>"
		});
	}
}
