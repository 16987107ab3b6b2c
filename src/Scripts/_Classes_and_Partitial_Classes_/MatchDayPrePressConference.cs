/*
 * Runs a pre-match press conference for the user's club. ShowPressConference picks one question
 * type from today's fixture, a stored pending question, calendar rules or a random pool, and
 * reports whether one exists. BringIn then resets the panel and starts a state machine. Update
 * adds frame time to timeInState, UpdateDisplayedText types the intro, question and outro letter
 * by letter, and SetState does each state's entry work and restarts the timer. The response
 * handlers change morale or confidence for the chosen type and lead to the outro, after which the
 * match panel is brought in.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// A BasePanel whose methods mostly share state through fields rather than parameters: the chosen
/// question in conferenceType, the current ConferenceState with its timer, and the line being typed
/// in showText.
/// </summary>
public class MatchDayPrePressConference : BasePanel
{
	/// <summary>
	/// Question kinds, stored as ints in the user's PendingPreMatchQuestion, so reordering members
	/// would change which question a stored int maps to. General2, General3, Points1, Points2,
	/// ManagerMorale, ManagerNoConfidence1 and ManagerNoConfidence2 are never chosen by
	/// ShowPressConference itself; in this class they can only arrive as a pending question.
	/// </summary>
	public enum PreConferenceType
	{
		/// <summary>
		/// Value 0, the same value ShowPressConference treats as "nothing pending".
		/// </summary>
		None,
		ThoughtsOnManager,
		General1,
		General2,
		General3,
		General4,
		General5,
		General6,
		ManagerLowerThanSquad,
		ManagerHigherThanSquad,
		FinancialIssues,
		LowPlayerMorale1,
		LowPlayerMorale2,
		Points1,
		Points2,
		BoardConfInManager1,
		BoardConfInManager2,
		FansConfInYou,
		BoardConf,
		BehindExpectations,
		ManagerMorale,
		FansConfInManager1,
		FansConfInManager2,
		ManagerNoConfidence1,
		ManagerNoConfidence2,
		BigGame
	}

	/// <summary>
	/// Phases in play order: StartDelay, Intro, IntroPause, Question, WaitForResponse, then Finish
	/// after a response, EndDelay and End. Intro, Question and Finish type out showText, and
	/// StartDelay, IntroPause and EndDelay wait on timers. WaitForResponse is left only through a
	/// response handler. End stays put until BringIn restarts at StartDelay.
	/// </summary>
	public enum ConferenceState
	{
		StartDelay,
		Intro,
		IntroPause,
		Question,
		WaitForResponse,
		Finish,
		EndDelay,
		End
	}

	/// <summary>
	/// Seconds before the intro starts typing; the timer checks use a strict &gt;, so at least one
	/// frame must pass beyond this value.
	/// </summary>
	private const float startDelay = 0.5f;
	/// <summary>
	/// Seconds per revealed character, about 62.5 characters a second; an 80-character line
	/// finishes in 80 × 0.016 = 1.28 s.
	/// </summary>
	private const float timeToNextLetter = 0.016f;
	/// <summary>
	/// Silent gap after the intro before the question starts typing.
	/// </summary>
	private const float speechPauseDuration = 0.5f;
	/// <summary>
	/// Wait after the outro is fully typed before End is entered and the match panel is brought in.
	/// </summary>
	private const float endDelay = 0.5f;
	/// <summary>
	/// Scale for the random draws: ShowPressConference divides a draw in 0..999 by it to get a slot
	/// 0..9, and GetIntroText and GetFinishText use it as the exclusive upper bound of a 1..99
	/// roll.
	/// </summary>
	private const int multiplierForBetterRand = 100;

	/// <summary>
	/// Scene references set outside this class. managerAvatar is switched to speaking with
	/// Speak(true) while a line types, and introText shows each typed line in turn.
	/// </summary>
	public Avatar managerAvatar;
	public Text introText;
	public Text positiveBtnText;
	public Text negativeBtnText;
	public Text neutralBrnText;
	/// <summary>
	/// Optional; brought in when the conference reaches End, and skipped when unassigned.
	/// </summary>
	public ActiveMatch_Panel activeMatchPanel;

	/// <summary>
	/// Made interactable only in WaitForResponse; ShowBtns tolerates a null or empty array.
	/// </summary>
	public Button[] responseBtns;
	/// <summary>
	/// Shown whenever the response buttons are disabled, and hidden while they accept input.
	/// </summary>
	public GameObject skipThroughBtn;

	/// <summary>
	/// Chosen by ShowPressConference and read by every text getter and response handler. BringIn
	/// does not set it, so ShowPressConference has to run first.
	/// </summary>
	PreConferenceType conferenceType = PreConferenceType.None;
	/// <summary>
	/// Assigned from GameManager in both BringIn and ShowPressConference; supplies names, ratings
	/// and the target of morale changes.
	/// </summary>
	Club myClub;

	/// <summary>
	/// timeInState counts seconds since the last SetState, and OnClickThrough can push it forward
	/// to skip. showText is the full line being typed and stays null until the first Intro.
	/// </summary>
	ConferenceState state;
	float timeInState = 0f;
	string showText = null;

	#region utils

	/// <summary>
	/// Queues a question for a later conference. ShowPressConference uses it and clears it unless
	/// the fixture counts as a big game, in which case it stays queued. Passing None clears the
	/// queue.
	/// </summary>
	public static void SetPendingPreMatchQuestion(PreConferenceType question)
	{
		DataManager.Instance.CurrentUser.PendingPreMatchQuestion = (int)question;
	}

	#endregion

	/// <summary>
	/// Restarts the conference only when calledByManager is true; otherwise the state machine
	/// carries on from its current state.
	/// </summary>
	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);

		if(calledByManager)
		{
			myClub = GameManager.Instance.GetMyClub();

			// Entering StartDelay stops the avatar, clears every label and disables the buttons
			// before the timer starts.
			SetState(ConferenceState.StartDelay);
		}
	}

	/// <summary>
	/// Finds today's place among the club's fixtures this month. fixtureNumber is the zero-based
	/// position in date order, so 1 means the second match of the month, and totalFixtures is the
	/// month's count. It returns false with fixtureNumber -1 when no fixture this month falls on
	/// today.
	/// </summary>
	public static bool GetFixtureNumberForMonth(Club club, out int fixtureNumber, out int totalFixtures)
	{
		System.DateTime date = DateManager.GetDate();
		List<Fixture> fixtures = FixtureManager.GetFixturesForClubForMonth(club, date.Month);
		totalFixtures = fixtures.Count;

		fixtureNumber = -1;
		if(fixtures.Count > 0)
		{
			// Sorting by match date makes list positions follow the calendar. List.Sort is not
			// stable, so fixtures with equal dates have no fixed order.
			fixtures.Sort(delegate(Fixture p1, Fixture p2) {
				return p1._matchDate.CompareTo(p2._matchDate);

			});

			for(int i=0; i<fixtures.Count; i++)
			{
				// DateTime.Equals compares ticks, so the match date and the current date must
				// agree down to the time of day.
				if(fixtures[i]._matchDate.Equals(date))
				{
					fixtureNumber = i;
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Chooses conferenceType in priority order and returns true when a question was found. A
	/// single-match round or a five-character competition ID gives BigGame. Otherwise a pending
	/// question beats the calendar rules. If everything still leaves None, a random pool is drawn.
	/// Side effects: the pending question is consumed, and every candidate added to the pool gets
	/// its asked-week field stamped.
	/// </summary>
	public bool ShowPressConference()
	{
		conferenceType = PreConferenceType.None;

		// Requires a fixture today, since its competition ID and round are read directly.
		Fixture fixture = GameManager.Instance.GetTodaysFixture();
		myClub = GameManager.Instance.GetMyClub();

		// On this branch a pending question is left untouched and waits for a later conference.
		if(CompetitionManager.GetMatchCount(fixture.CompetitionID, fixture.Round) == 1 || fixture.CompetitionID.Length == 5) // Big fixture, e.g. league final, cup final, playoff final
		{
			conferenceType = PreConferenceType.BigGame;
		}
		else if(DataManager.Instance.CurrentUser.PendingPreMatchQuestion == 0)
		{

			// Calendar rules depend on the month and on today's zero-based fixture position. For
			// example, January with fixtureNumber 1 is that month's second match. A fixture not
			// found this month gives -1, which matches none of the rules.
			int fixtureNumber;
			int totalFixtures;
			GetFixtureNumberForMonth(myClub, out fixtureNumber, out totalFixtures);

			System.DateTime date = DateManager.GetDate();

			// The remaining transfer budget must also be below 1000; otherwise January yields no
			// calendar question and falls through to the random pool.
			if(date.Month == 1 && fixtureNumber == 1 && myClub._financeController.GetRemainingTransferBudget(true) < 1000)
			{
				conferenceType = PreConferenceType.FinancialIssues;
			}
			else if(date.Month == 2)
			{
				if(fixtureNumber == 1)
				{
					conferenceType = PreConferenceType.General4;
				}
				else if(fixtureNumber == 3)
				{
					// fixtureNumber 3 is the fourth match of February. This fires only when the
					// current rank is numerically larger than ExpectedRank; otherwise that match
					// gets no calendar question.
					if(myClub.GetCurrentRank() > myClub.ExpectedRank)
						conferenceType = PreConferenceType.BehindExpectations;
				}
			}
			else if(date.Month == 3 && fixtureNumber == 1)
			{
				conferenceType = PreConferenceType.General1;
			}
			else if(date.Month == 9 && fixtureNumber == 1)
			{
				conferenceType = PreConferenceType.General5;
			}
			else if(date.Month == 11 && fixtureNumber == 1)
			{
				// A manager rated below the club counts only if the rank is also numerically
				// larger than expected. A manager rated above the club counts on its own. Equal
				// ratings give no calendar question.
				Staff manager = myClub.GetStaffMember(StaffType.Manager);
				if(manager.Rating < myClub.GetClubRating() && myClub.GetCurrentRank() > myClub.ExpectedRank)
				{
					conferenceType = PreConferenceType.ManagerLowerThanSquad;
				}
				else if(manager.Rating > myClub.GetClubRating())
				{
					conferenceType = PreConferenceType.ManagerHigherThanSquad;
				}
			}
			else if(date.Month == 12)
			{
				// fixtureNumber 1 and 3 are the second and fourth matches of December.
				if(fixtureNumber == 1)
				{
					conferenceType = PreConferenceType.ThoughtsOnManager;
				}
				else if(fixtureNumber == 3)
				{
					conferenceType = PreConferenceType.General6;
				}
			}
		}
		else
		{
			// The stored int is cast back to the enum and reset to None, so a queued question is
			// asked once.
			conferenceType = (PreConferenceType)DataManager.Instance.CurrentUser.PendingPreMatchQuestion;
			DataManager.Instance.CurrentUser.PendingPreMatchQuestion = (int)PreConferenceType.None;
		}

		if(conferenceType == PreConferenceType.None)
		{
			// Random pool: each block below adds a candidate when its threshold is met and its
			// cooldown allows it. A stored week of 0 means never asked. Otherwise four weeks must
			// pass: asked in week 10 allows it again from week 14. The week is stored as soon as
			// the candidate enters the pool, whether or not it is drawn.
			int week = DateManager.GetWeek();

			// Random ones
			List<int> randomQuestions = new List<int>();

			List<Player> players = myClub._squadController.GetPlayers();
			// Average squad morale. With no players this is 0/0, which is NaN for floats, so
			// neither morale comparison holds.
			float teamMorale = 0f;
			for(int i=0; i<players.Count; i++)
			{
				teamMorale += players[i].Morale;
			}
			teamMorale /= players.Count;

			if(teamMorale < 50f)
			{
				if(DataManager.Instance.CurrentUser.PreMatchLowPlayerMorale1Asked == 0 || DataManager.Instance.CurrentUser.PreMatchLowPlayerMorale1Asked + 4 <= week)
				{
					randomQuestions.Add((int)PreConferenceType.LowPlayerMorale1);
					DataManager.Instance.CurrentUser.PreMatchLowPlayerMorale1Asked = DateManager.GetWeek();
				}
			}
			// These are separate ifs, not else-ifs, so below 35 both morale questions can enter
			// the pool; the confidence thresholds below pair up the same way.
			if(teamMorale < 35f)
			{
				if(DataManager.Instance.CurrentUser.PreMatchLowPlayerMorale2Asked == 0 || DataManager.Instance.CurrentUser.PreMatchLowPlayerMorale2Asked + 4 <= week)
				{
					randomQuestions.Add((int)PreConferenceType.LowPlayerMorale2);
					DataManager.Instance.CurrentUser.PreMatchLowPlayerMorale2Asked = DateManager.GetWeek();
				}
			}

			if(DataManager.Instance.CurrentUser.BoardConfidenceInManager < 40f)
			{
				if(DataManager.Instance.CurrentUser.PreMatchBoardConfInManager2Asked == 0 || DataManager.Instance.CurrentUser.PreMatchBoardConfInManager2Asked + 4 <= week)
				{
					randomQuestions.Add((int)PreConferenceType.BoardConfInManager2);
					DataManager.Instance.CurrentUser.PreMatchBoardConfInManager2Asked = DateManager.GetWeek();
				}
			}
			if(DataManager.Instance.CurrentUser.BoardConfidenceInManager < 25f)
			{
				if(DataManager.Instance.CurrentUser.PreMatchBoardConfInManager1Asked == 0 || DataManager.Instance.CurrentUser.PreMatchBoardConfInManager1Asked + 4 <= week)
				{
					randomQuestions.Add((int)PreConferenceType.BoardConfInManager1);
					DataManager.Instance.CurrentUser.PreMatchBoardConfInManager1Asked = DateManager.GetWeek();
				}
			}
			if(DataManager.Instance.CurrentUser.FansConfidenceInYou < 30f)
			{
				if(DataManager.Instance.CurrentUser.PreMatchFansConfInYouAsked == 0 || DataManager.Instance.CurrentUser.PreMatchFansConfInYouAsked + 4 <= week)
				{
					randomQuestions.Add((int)PreConferenceType.FansConfInYou);
					DataManager.Instance.CurrentUser.PreMatchFansConfInYouAsked = DateManager.GetWeek();
				}
			}
			if(DataManager.Instance.CurrentUser.BoardConfidenceInYou < 25f)
			{
				if(DataManager.Instance.CurrentUser.PreMatchBoardConfAsked == 0 || DataManager.Instance.CurrentUser.PreMatchBoardConfAsked + 4 <= week)
				{
					randomQuestions.Add((int)PreConferenceType.BoardConf);
					DataManager.Instance.CurrentUser.PreMatchBoardConfAsked = DateManager.GetWeek();
				}
			}

			if(DataManager.Instance.CurrentUser.FansConfidenceInManager < 40f)
			{
				if(DataManager.Instance.CurrentUser.PreMatchFansConfInManager1Asked == 0 || DataManager.Instance.CurrentUser.PreMatchFansConfInManager1Asked + 4 <= week)
				{
					randomQuestions.Add((int)PreConferenceType.FansConfInManager1);
					DataManager.Instance.CurrentUser.PreMatchFansConfInManager1Asked = DateManager.GetWeek();
				}
			}
			if(DataManager.Instance.CurrentUser.FansConfidenceInManager < 25f)
			{
				if(DataManager.Instance.CurrentUser.PreMatchFansConfInManager2Asked == 0 || DataManager.Instance.CurrentUser.PreMatchFansConfInManager2Asked + 4 <= week)
				{
					randomQuestions.Add((int)PreConferenceType.FansConfInManager2);
					DataManager.Instance.CurrentUser.PreMatchFansConfInManager2Asked = DateManager.GetWeek();
				}
			}

			// With fewer than 10 candidates, a draw in 0..999 divided by 100 gives a slot 0..9,
			// and only slots below the pool size pick a question. With 3 candidates, slots 0–2
			// win, a 30% chance, and an empty pool never picks. With 10 or more candidates the
			// range is count × 100, so the slot always lands inside the pool.
			int rand = 0;
			if(randomQuestions.Count < 10)
			{
				rand = Random.Range(0, 1000);
			}
			else
			{
				rand = Random.Range(0, (randomQuestions.Count * multiplierForBetterRand));
			}
			rand /= multiplierForBetterRand;
			if(rand < randomQuestions.Count)
			{
				conferenceType = (PreConferenceType)randomQuestions[rand];
			}
		}

		// False tells the caller no conference is needed, and conferenceType stays None.
		if(conferenceType == PreConferenceType.None)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Random.Range(1, 100) yields 1..99. The first intro is used for 50 of 99 rolls, and the
	/// second, which names the user and the club, for the other 49.
	/// </summary>
	string GetIntroText()
	{
		int rand = Random.Range(1, multiplierForBetterRand);
		if(rand <= 50)
		{
			return string.Format(ScriptLocalization.PressConfIntro1);
		}
		else
		{
			return string.Format(ScriptLocalization.PressConfIntro2, DataManager.Instance.CurrentUser.firstName, DataManager.Instance.CurrentUser.lastName, myClub.ClubName);
		}
	}

	/// <summary>
	/// Unity calls this every frame while the component is enabled. Every timing decision in
	/// UpdateDisplayedText reads the accumulated timeInState.
	/// </summary>
	void Update()
	{
		timeInState += Time.deltaTime;

		UpdateDisplayedText();
	}

	/// <summary>
	/// Moves the state machine on by elapsed time and redraws the line being typed.
	/// </summary>
	private void UpdateDisplayedText()
	{
		switch(state)
		{
		case ConferenceState.StartDelay:
			if(timeInState > startDelay)
			{
				SetState(ConferenceState.Intro);
			}
			break;
		case ConferenceState.Intro:
		case ConferenceState.Question:
		case ConferenceState.Finish:
			// Typewriter: one more character every 0.016 s, capped at the text length. For
			// example, a 50-character line after 0.4 s shows 25 characters and has 25 left.
			float charCount = timeInState / timeToNextLetter;
			// showText must be non-null here. In Question that requires conferenceType other than
			// None, because GetQuestionText returns null for None.
			int charsTotal = showText.Length;
			if(charCount > charsTotal)
			{
				charCount = charsTotal;
			}
			int charsLeft = charsTotal - (int)charCount;
			// When the line is complete, the next state is entered at once. SetState does not
			// replace showText on these transitions, so the assignment below still draws the full
			// line this frame. For WaitForResponse, that frame is the last redraw of the question.
			if (charsLeft == 0)
			{
				if(state == ConferenceState.Intro)
				{
					SetState(ConferenceState.IntroPause);
				}
				else if(state == ConferenceState.Question)
				{
					SetState(ConferenceState.WaitForResponse);
				}
				else
				{
					SetState(ConferenceState.EndDelay);
				}
			}
			// The unrevealed rest is still written, in a fully transparent color, so the laid-out
			// text keeps its final shape instead of reflowing as letters appear. The revealed part
			// uses introText's own color through Utils.ColorToHex.
			introText.text = "<color=#" + Utils.ColorToHex(introText.color) + ">" + showText.Substring(0, (int)charCount) + "</color><color=#00000000>" + showText.Substring((int)charCount, showText.Length - (int)charCount) + "</color>";
			break;
		case ConferenceState.IntroPause:
			if(timeInState > speechPauseDuration)
			{
				SetState(ConferenceState.Question);
			}
			break;
		case ConferenceState.WaitForResponse:
			break;
		case ConferenceState.EndDelay:
			if(timeInState > endDelay)
			{
				SetState(ConferenceState.End);

				// The match panel is brought in only on the single EndDelay-to-End transition.
				if(activeMatchPanel != null)
					activeMatchPanel.BringIn();
			}
			break;
		case ConferenceState.End:
			break;
		}
	}

	/// <summary>
	/// Runs the entry work for newState, then records the state and zeroes timeInState. Because the
	/// reset comes last, entry work must not depend on the old timer. States without a case, such
	/// as End, only get the reset.
	/// </summary>
	private void SetState(ConferenceState newState)
	{
		switch(newState)
		{
		// Full reset for a new conference: silent avatar, empty labels, disabled buttons and a
		// visible skip control.
		case ConferenceState.StartDelay:
			managerAvatar.Speak(false);
			positiveBtnText.text = string.Empty;
			negativeBtnText.text = string.Empty;
			neutralBrnText.text = string.Empty;
			introText.text = string.Empty;
			ShowBtns(false);
			break;

		// The intro line is rolled again each time a conference starts.
		case ConferenceState.Intro:
			showText = GetIntroText();
			StartAnim();
			break;

		case ConferenceState.IntroPause:
			StopAnim();
			break;

		// introText is cleared so the finished intro does not stay on screen until the first typed
		// frame of the question.
		case ConferenceState.Question:
			StartAnim();
			showText = GetQuestionText();
			introText.text = string.Empty;
			break;

		// Labels are filled before the buttons become interactable, and the skip control is hidden
		// at the same moment.
		case ConferenceState.WaitForResponse:
			positiveBtnText.text = GetPositiveBtnText();
			negativeBtnText.text = GetNegativeBtnText();
			neutralBrnText.text = GetNeutralBtnText();
			ShowBtns(true);
			StopAnim();
			break;

		// Reached through ShowFinish from the response handlers. Disabling the buttons first keeps
		// them from accepting a second response during the outro.
		case ConferenceState.Finish:
			ShowBtns(false);
			introText.text = string.Empty;
			showText = GetFinishText();
			StartAnim();
			break;

		case ConferenceState.EndDelay:
			StopAnim();
			break;
		}

		state = newState;
		timeInState = 0f;
	}

	/// <summary>
	/// The speaking animation runs during the typing states, and StopAnim is called as each of them
	/// ends.
	/// </summary>
	private void StartAnim()
	{
		managerAvatar.Speak(true);
	}

	private void StopAnim()
	{
		managerAvatar.Speak(false);
	}

	/// <summary>
	/// Sets every response button's interactable flag together, and activates the skip control
	/// exactly when the buttons are off.
	/// </summary>
	private void ShowBtns(bool show)
	{
		if(responseBtns != null && responseBtns.Length > 0)
		{
			for(int i=0; i<responseBtns.Length; i++)
			{
				responseBtns[i].interactable = show;
			}
		}

		if(skipThroughBtn != null)
			skipThroughBtn.gameObject.SetActive(!show);
	}

	#region Panel Texts

	/// <summary>
	/// Maps conferenceType to its localized question. Manager-related types insert the manager
	/// staff member's name as argument 0, and None returns null. Calls without arguments still go
	/// through string.Format, so doubled braces in the localized text collapse to single ones.
	/// </summary>
	string GetQuestionText()
	{
		if(conferenceType == PreConferenceType.ThoughtsOnManager)
		{
			Staff manager = myClub.GetStaffMember(StaffType.Manager);
			return string.Format(ScriptLocalization.PressConfThoughtsOnManagerQtn, manager.Name);
		}
		else if(conferenceType == PreConferenceType.General1)
		{
			return string.Format(ScriptLocalization.PressConfGeneral1Qtn);
		}
		else if(conferenceType == PreConferenceType.General2)
		{
			return string.Format(ScriptLocalization.PressConfGeneral2Qtn);
		}
		else if(conferenceType == PreConferenceType.General3)
		{
			return string.Format(ScriptLocalization.PressConfGeneral3Qtn);
		}
		else if(conferenceType == PreConferenceType.General4)
		{
			return string.Format(ScriptLocalization.PressConfGeneral4Qtn);
		}
		else if(conferenceType == PreConferenceType.General5)
		{
			return string.Format(ScriptLocalization.PressConfGeneral5Qtn);
		}
		else if(conferenceType == PreConferenceType.General6)
		{
			return string.Format(ScriptLocalization.PressConfGeneral6Qtn);
		}
		else if(conferenceType == PreConferenceType.ManagerLowerThanSquad)
		{
			Staff manager = myClub.GetStaffMember(StaffType.Manager);
			return string.Format(ScriptLocalization.PressConfManagerLowerThanSquadQtn, manager.Name);
		}
		else if(conferenceType == PreConferenceType.ManagerHigherThanSquad)
		{
			Staff manager = myClub.GetStaffMember(StaffType.Manager);
			return string.Format(ScriptLocalization.PressConfManagerHigherThanSquadQtn, manager.Name);
		}
		else if(conferenceType == PreConferenceType.FinancialIssues)
		{
			return string.Format(ScriptLocalization.PressConfFinancialIssuesQtn);
		}
		else if(conferenceType == PreConferenceType.LowPlayerMorale1)
		{
			return string.Format(ScriptLocalization.PressConfLowPlayerMorale1Qtn);
		}
		else if(conferenceType == PreConferenceType.LowPlayerMorale2)
		{
			return string.Format(ScriptLocalization.PressConfLowPlayerMorale2Qtn);
		}
		else if(conferenceType == PreConferenceType.Points1)
		{
			return string.Format(ScriptLocalization.PressConfPoints1Qtn);
		}
		else if(conferenceType == PreConferenceType.Points2)
		{
			return string.Format(ScriptLocalization.PressConfPoints2Qtn);
		}
		else if(conferenceType == PreConferenceType.BoardConfInManager1)
		{
			Staff manager = myClub.GetStaffMember(StaffType.Manager);
			return string.Format(ScriptLocalization.PressConfBoardConfInManager1Qtn, manager.Name);
		}
		else if(conferenceType == PreConferenceType.BoardConfInManager2)
		{
			Staff manager = myClub.GetStaffMember(StaffType.Manager);
			return string.Format(ScriptLocalization.PressConfBoardConfInManager2Qtn, manager.Name);
		}
		else if(conferenceType == PreConferenceType.FansConfInYou)
		{
			return string.Format(ScriptLocalization.PressConfFansConfInYouQtn);
		}
		else if(conferenceType == PreConferenceType.BoardConf)
		{
			return string.Format(ScriptLocalization.PressConfBoardConfQtn);
		}
		else if(conferenceType == PreConferenceType.BehindExpectations)
		{
			return string.Format(ScriptLocalization.PressConfBehindExpectationsQtn);
		}
		else if(conferenceType == PreConferenceType.ManagerMorale)
		{
			Staff manager = myClub.GetStaffMember(StaffType.Manager);
			return string.Format(ScriptLocalization.PressConfManagerMoraleQtn, manager.Name);
		}
		else if(conferenceType == PreConferenceType.FansConfInManager1)
		{
			return string.Format(ScriptLocalization.PressConfFansConfInManager1Qtn);
		}
		else if(conferenceType == PreConferenceType.FansConfInManager2)
		{
			return string.Format(ScriptLocalization.PressConfFansConfInManager2Qtn);
		}
		else if(conferenceType == PreConferenceType.ManagerNoConfidence1)
		{
			Staff manager = myClub.GetStaffMember(StaffType.Manager);
			return string.Format(ScriptLocalization.PressConfManagerNoConfidence1Qtn, manager.Name);
		}
		else if(conferenceType == PreConferenceType.ManagerNoConfidence2)
		{
			Staff manager = myClub.GetStaffMember(StaffType.Manager);
			return string.Format(ScriptLocalization.PressConfManagerNoConfidence2Qtn, manager.Name);
		}
		else if(conferenceType == PreConferenceType.BigGame)
		{
			return string.Format(ScriptLocalization.PressConfBigGameQtn);
		}

		return null;
	}

	/// <summary>
	/// Positive button label for each type, or null for None. GetNegativeBtnText covers the same
	/// types in the same order, and every type shares one neutral label.
	/// </summary>
	string GetPositiveBtnText()
	{
		if(conferenceType == PreConferenceType.ThoughtsOnManager)
		{
			return string.Format(ScriptLocalization.PressConfThoughtsOnManagerPos);
		}
		else if(conferenceType == PreConferenceType.General1)
		{
			return string.Format(ScriptLocalization.PressConfGeneral1Pos);
		}
		else if(conferenceType == PreConferenceType.General2)
		{
			return string.Format(ScriptLocalization.PressConfGeneral2Pos);
		}
		else if(conferenceType == PreConferenceType.General3)
		{
			return string.Format(ScriptLocalization.PressConfGeneral3Pos);
		}
		else if(conferenceType == PreConferenceType.General4)
		{
			return string.Format(ScriptLocalization.PressConfGeneral4Pos);
		}
		else if(conferenceType == PreConferenceType.General5)
		{
			return string.Format(ScriptLocalization.PressConfGeneral5Pos);
		}
		else if(conferenceType == PreConferenceType.General6)
		{
			return string.Format(ScriptLocalization.PressConfGeneral6Pos);
		}
		else if(conferenceType == PreConferenceType.ManagerLowerThanSquad)
		{
			return string.Format(ScriptLocalization.PressConfManagerLowerThanSquadPos);
		}
		else if(conferenceType == PreConferenceType.ManagerHigherThanSquad)
		{
			return string.Format(ScriptLocalization.PressConfManagerHigherThanSquadPos);
		}
		else if(conferenceType == PreConferenceType.FinancialIssues)
		{
			return string.Format(ScriptLocalization.PressConfFinancialIssuesPos);
		}
		else if(conferenceType == PreConferenceType.LowPlayerMorale1)
		{
			return string.Format(ScriptLocalization.PressConfLowPlayerMorale1Pos);
		}
		else if(conferenceType == PreConferenceType.LowPlayerMorale2)
		{
			return string.Format(ScriptLocalization.PressConfLowPlayerMorale2Pos);
		}
		else if(conferenceType == PreConferenceType.Points1)
		{
			return string.Format(ScriptLocalization.PressConfPoints1Pos);
		}
		else if(conferenceType == PreConferenceType.Points2)
		{
			return string.Format(ScriptLocalization.PressConfPoints2Pos);
		}
		else if(conferenceType == PreConferenceType.BoardConfInManager1)
		{
			return string.Format(ScriptLocalization.PressConfBoardConfInManager1Pos);
		}
		else if(conferenceType == PreConferenceType.BoardConfInManager2)
		{
			return string.Format(ScriptLocalization.PressConfBoardConfInManager2Pos);
		}
		else if(conferenceType == PreConferenceType.FansConfInYou)
		{
			return string.Format(ScriptLocalization.PressConfFansConfInYouPos);
		}
		else if(conferenceType == PreConferenceType.BoardConf)
		{
			return string.Format(ScriptLocalization.PressConfBoardConfPos);
		}
		else if(conferenceType == PreConferenceType.BehindExpectations)
		{
			return string.Format(ScriptLocalization.PressConfBehindExpectationsPos);
		}
		else if(conferenceType == PreConferenceType.ManagerMorale)
		{
			return string.Format(ScriptLocalization.PressConfManagerMoralePos);
		}
		else if(conferenceType == PreConferenceType.FansConfInManager1)
		{
			return string.Format(ScriptLocalization.PressConfFansConfInManager1Pos);
		}
		else if(conferenceType == PreConferenceType.FansConfInManager2)
		{
			return string.Format(ScriptLocalization.PressConfFansConfInManager2Pos);
		}
		else if(conferenceType == PreConferenceType.ManagerNoConfidence1)
		{
			return string.Format(ScriptLocalization.PressConfManagerNoConfidence1Pos);
		}
		else if(conferenceType == PreConferenceType.ManagerNoConfidence2)
		{
			return string.Format(ScriptLocalization.PressConfManagerNoConfidence2Pos);
		}
		else if(conferenceType == PreConferenceType.BigGame)
		{
			return string.Format(ScriptLocalization.PressConfBigGamePos);
		}

		return null;
	}

	/// <summary>
	/// Same mapping as GetPositiveBtnText, returning the negative label, or null for None.
	/// </summary>
	string GetNegativeBtnText()
	{
		if(conferenceType == PreConferenceType.ThoughtsOnManager)
		{
			return string.Format(ScriptLocalization.PressConfThoughtsOnManagerNeg);
		}
		else if(conferenceType == PreConferenceType.General1)
		{
			return string.Format(ScriptLocalization.PressConfGeneral1Neg);
		}
		else if(conferenceType == PreConferenceType.General2)
		{
			return string.Format(ScriptLocalization.PressConfGeneral2Neg);
		}
		else if(conferenceType == PreConferenceType.General3)
		{
			return string.Format(ScriptLocalization.PressConfGeneral3Neg);
		}
		else if(conferenceType == PreConferenceType.General4)
		{
			return string.Format(ScriptLocalization.PressConfGeneral4Neg);
		}
		else if(conferenceType == PreConferenceType.General5)
		{
			return string.Format(ScriptLocalization.PressConfGeneral5Neg);
		}
		else if(conferenceType == PreConferenceType.General6)
		{
			return string.Format(ScriptLocalization.PressConfGeneral6Neg);
		}
		else if(conferenceType == PreConferenceType.ManagerLowerThanSquad)
		{
			return string.Format(ScriptLocalization.PressConfManagerLowerThanSquadNeg);
		}
		else if(conferenceType == PreConferenceType.ManagerHigherThanSquad)
		{
			return string.Format(ScriptLocalization.PressConfManagerHigherThanSquadNeg);
		}
		else if(conferenceType == PreConferenceType.FinancialIssues)
		{
			return string.Format(ScriptLocalization.PressConfFinancialIssuesNeg);
		}
		else if(conferenceType == PreConferenceType.LowPlayerMorale1)
		{
			return string.Format(ScriptLocalization.PressConfLowPlayerMorale1Neg);
		}
		else if(conferenceType == PreConferenceType.LowPlayerMorale2)
		{
			return string.Format(ScriptLocalization.PressConfLowPlayerMorale2Neg);
		}
		else if(conferenceType == PreConferenceType.Points1)
		{
			return string.Format(ScriptLocalization.PressConfPoints1Neg);
		}
		else if(conferenceType == PreConferenceType.Points2)
		{
			return string.Format(ScriptLocalization.PressConfPoints2Neg);
		}
		else if(conferenceType == PreConferenceType.BoardConfInManager1)
		{
			return string.Format(ScriptLocalization.PressConfBoardConfInManager1Neg);
		}
		else if(conferenceType == PreConferenceType.BoardConfInManager2)
		{
			return string.Format(ScriptLocalization.PressConfBoardConfInManager2Neg);
		}
		else if(conferenceType == PreConferenceType.FansConfInYou)
		{
			return string.Format(ScriptLocalization.PressConfFansConfInYouNeg);
		}
		else if(conferenceType == PreConferenceType.BoardConf)
		{
			return string.Format(ScriptLocalization.PressConfBoardConfNeg);
		}
		else if(conferenceType == PreConferenceType.BehindExpectations)
		{
			return string.Format(ScriptLocalization.PressConfBehindExpectationsNeg);
		}
		else if(conferenceType == PreConferenceType.ManagerMorale)
		{
			return string.Format(ScriptLocalization.PressConfManagerMoraleNeg);
		}
		else if(conferenceType == PreConferenceType.FansConfInManager1)
		{
			return string.Format(ScriptLocalization.PressConfFansConfInManager1Neg);
		}
		else if(conferenceType == PreConferenceType.FansConfInManager2)
		{
			return string.Format(ScriptLocalization.PressConfFansConfInManager2Neg);
		}
		else if(conferenceType == PreConferenceType.ManagerNoConfidence1)
		{
			return string.Format(ScriptLocalization.PressConfManagerNoConfidence1Neg);
		}
		else if(conferenceType == PreConferenceType.ManagerNoConfidence2)
		{
			return string.Format(ScriptLocalization.PressConfManagerNoConfidence2Neg);
		}
		else if(conferenceType == PreConferenceType.BigGame)
		{
			return string.Format(ScriptLocalization.PressConfBigGameNeg);
		}

		return null;
	}

	string GetNeutralBtnText()
	{
		return ScriptLocalization.PressConfNeutral;
	}

	/// <summary>
	/// Outro line: a 1..99 roll where 50 of 99 rolls give the outro that uses the user's first
	/// name.
	/// </summary>
	string GetFinishText()
	{
		int rand = Random.Range(1, multiplierForBetterRand);
		Club club = GameManager.Instance.GetMyClub();

		if(rand <= 50)
		{
			return string.Format(ScriptLocalization.PressConfOutro1, DataManager.Instance.CurrentUser.firstName);
		}
		return string.Format(ScriptLocalization.PressConfOutro2);
	}

	/// <summary>
	/// Single entry point into Finish, shared by all three response handlers.
	/// </summary>
	void ShowFinish()
	{
		SetState(ConferenceState.Finish);
	}

	#endregion


	#region Click Events

	/// <summary>
	/// Skips the current wait by moving timeInState to its end. The next Update makes the
	/// transition, because adding deltaTime pushes the value past the strict &gt; checks.
	/// WaitForResponse, EndDelay and End ignore the skip.
	/// </summary>
	public void OnClickThrough()
	{
		switch(state)
		{
		case ConferenceState.StartDelay:
			timeInState = startDelay;
			break;
		case ConferenceState.Intro:
		case ConferenceState.Question:
		case ConferenceState.Finish:
			// One extra letter's worth of time makes the computed count reach the full length
			// despite float rounding. A 40-character line gets 41 × 0.016 = 0.656 s, about 41
			// characters, capped to 40, so charsLeft is 0.
			timeInState = (showText.Length + 1) * timeToNextLetter;
			break;
		case ConferenceState.IntroPause:
			timeInState = speechPauseDuration;
			break;
		case ConferenceState.WaitForResponse:
			break;
		case ConferenceState.EndDelay:
			break;
		case ConferenceState.End:
			break;
		}
	}

	/// <summary>
	/// Applies the positive answer's effect for conferenceType, then starts the outro. Amounts
	/// passed to MoraleManager are 2 or 5 here, with negative values for FansConfInManager1 and
	/// FansConfInManager2. General1 and None have no branch and change nothing.
	/// </summary>
	public void OnPositiveResponse()
	{
		if(conferenceType == PreConferenceType.ThoughtsOnManager)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
		}
		else if(conferenceType == PreConferenceType.General2)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
		}
		else if(conferenceType == PreConferenceType.General3)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
		}
		else if(conferenceType == PreConferenceType.General4)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
		}
		else if(conferenceType == PreConferenceType.General5)
		{
			MoraleManager.AdjustAllStaffMoraleByPercentage(myClub, 2f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
		}
		else if(conferenceType == PreConferenceType.General6)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
		}
		else if(conferenceType == PreConferenceType.ManagerLowerThanSquad)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
		}
		else if(conferenceType == PreConferenceType.ManagerHigherThanSquad)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
		}
		else if(conferenceType == PreConferenceType.FinancialIssues)
		{
			MoraleManager.AdjustBoardConfidenceInYouByPercentage(2f);
		}
		else if(conferenceType == PreConferenceType.LowPlayerMorale1)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
		}
		else if(conferenceType == PreConferenceType.LowPlayerMorale2)	// HARD
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
		}
		else if(conferenceType == PreConferenceType.Points1)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
		}
		else if(conferenceType == PreConferenceType.Points2)	// HARD
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
		}
		else if(conferenceType == PreConferenceType.BoardConfInManager1)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 5f);
		}
		else if(conferenceType == PreConferenceType.BoardConfInManager2)	// HARD
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 5f);
		}
		else if(conferenceType == PreConferenceType.FansConfInYou)
		{
			MoraleManager.AdjustFansConfidenceInYouByPercentage(5f);
		}
		else if(conferenceType == PreConferenceType.BoardConf)
		{
			MoraleManager.AdjustBoardConfidenceInYouByPercentage(5f);
		}
		else if(conferenceType == PreConferenceType.BehindExpectations)
		{
			MoraleManager.AdjustAllStaffMoraleByPercentage(myClub, 2f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
		}
		else if(conferenceType == PreConferenceType.ManagerMorale)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
		}
		else if(conferenceType == PreConferenceType.FansConfInManager1)
		{
			MoraleManager.AdjustBoardConfidenceInYouByPercentage(-2f);
		}
		else if(conferenceType == PreConferenceType.FansConfInManager2)
		{
			MoraleManager.AdjustBoardConfidenceInYouByPercentage(-5f);
		}
		else if(conferenceType == PreConferenceType.ManagerNoConfidence1)	// HARD
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
		}
		else if(conferenceType == PreConferenceType.ManagerNoConfidence2)
		{
			MoraleManager.AdjustBoardConfidenceInYouByPercentage(2f);
		}
		else if(conferenceType == PreConferenceType.BigGame)
		{
			MoraleManager.AdjustAllStaffMoraleByPercentage(myClub, 5f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 5f);
		}

		ShowFinish();
	}

	/// <summary>
	/// Applies the negative answer's effect, then starts the outro. Most amounts are cuts of 2 or
	/// 5, though some types pass positive amounts here. General1 and None again change nothing.
	/// </summary>
	public void OnNegativeResponse()
	{
		if(conferenceType == PreConferenceType.ThoughtsOnManager)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
		}
		else if(conferenceType == PreConferenceType.General2)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -2f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -2f);
		}
		else if(conferenceType == PreConferenceType.General3)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -5f);
		}
		else if(conferenceType == PreConferenceType.General4)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -5f);
		}
		else if(conferenceType == PreConferenceType.General5)
		{
			MoraleManager.AdjustAllStaffMoraleByPercentage(myClub, -5f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -5f);
		}
		else if(conferenceType == PreConferenceType.General6)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -2f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -2f);
		}
		else if(conferenceType == PreConferenceType.ManagerLowerThanSquad)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
		}
		else if(conferenceType == PreConferenceType.ManagerHigherThanSquad)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, 2f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
		}
		else if(conferenceType == PreConferenceType.FinancialIssues)
		{
			MoraleManager.AdjustBoardConfidenceInYouByPercentage(-5f);
		}
		else if(conferenceType == PreConferenceType.LowPlayerMorale1)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -5f);
		}
		else if(conferenceType == PreConferenceType.LowPlayerMorale2)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -2f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -2f);
		}
		else if(conferenceType == PreConferenceType.Points1)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -5f);
		}
		else if(conferenceType == PreConferenceType.Points2)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -5f);
		}
		else if(conferenceType == PreConferenceType.BoardConfInManager1)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -2f);
		}
		else if(conferenceType == PreConferenceType.BoardConfInManager2)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
		}
		else if(conferenceType == PreConferenceType.FansConfInYou)
		{
			MoraleManager.AdjustFansConfidenceInYouByPercentage(-5f);
		}
		else if(conferenceType == PreConferenceType.BoardConf)
		{
			MoraleManager.AdjustBoardConfidenceInYouByPercentage(-5f);
		}
		else if(conferenceType == PreConferenceType.BehindExpectations)
		{
			MoraleManager.AdjustAllStaffMoraleByPercentage(myClub, -5f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, -5f);
		}
		else if(conferenceType == PreConferenceType.ManagerMorale)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
		}
		else if(conferenceType == PreConferenceType.FansConfInManager1)
		{
			MoraleManager.AdjustBoardConfidenceInYouByPercentage(2f);
		}
		else if(conferenceType == PreConferenceType.FansConfInManager2)
		{
			MoraleManager.AdjustBoardConfidenceInYouByPercentage(5f);
		}
		else if(conferenceType == PreConferenceType.ManagerNoConfidence1)
		{
			MoraleManager.AdjustStaffMoraleByPercentage(myClub, StaffType.Manager, -5f);
		}
		else if(conferenceType == PreConferenceType.ManagerNoConfidence2)
		{
			MoraleManager.AdjustBoardConfidenceInYouByPercentage(-5f);
		}
		else if(conferenceType == PreConferenceType.BigGame)
		{
			MoraleManager.AdjustAllStaffMoraleByPercentage(myClub, 2f);
			MoraleManager.AdjustAllPlayersMoraleByPrecentage(myClub, 2f);
		}

		ShowFinish();
	}

	/// <summary>
	/// The neutral answer changes no morale or confidence for any type and goes straight to the
	/// outro.
	/// </summary>
	public void OnNeutralResponse()
	{
		ShowFinish();
	}

	#endregion
}
