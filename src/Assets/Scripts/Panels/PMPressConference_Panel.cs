/*
 * Runs the post-match press conference for one side at a time. It reads today's fixture, shows
 * that club's manager with the score line, then types out a two-part speech letter by letter.
 * SetDisplayText picks the first part from a shot-based performance score, bucketed by result. It
 * picks the second part from a pool of stat-triggered and generic lines, and joins the two with a
 * blank line in fullDisplayText. A small state machine (start delay, part one, pause, part two,
 * finished) is advanced from Update using timeInState, which SetState zeroes on each transition.
 * SetNextTeam must run before BringIn because BringIn reads homeTeamScreen to choose the club, and
 * OnAdvance moves from the home screen to the away screen and then on to the results panel's
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class PMPressConference_Panel : BasePanel
{
	/// <summary>
	/// True while the home club's manager is shown; BringIn and SetDisplayText read it to decide
	/// whose stats count as own, and OnAdvance reads it to choose between showing the away side and
	/// leaving.
	/// </summary>
	public bool homeTeamScreen;
	public Avatar managerAvatar;
	public Text managerSpeech;
	public Text managerName;
	public Text resultText;
	public PMResults_Panel resultsPanel;

	/// <summary>
	/// Seconds of silence before the first letter appears.
	/// </summary>
	private const float startDelay = 1f;
	/// <summary>
	/// Seconds per revealed character, so text appears at 40 characters per second; a 120-character
	/// part takes 3 seconds.
	/// </summary>
	private const float timeToNextLetter = 0.025f;
	/// <summary>
	/// Seconds between the end of part one and the start of part two, during which the avatar is
	/// silent.
	/// </summary>
	private const float speechPauseDuration = 0.8f;

	/// <summary>
	/// Seconds spent in the current speechState; Update accumulates it and SetState resets it to
	/// zero, so each phase times itself from its own start.
	/// </summary>
	private float timeInState;
	/// <summary>
	/// First speech part, the performance comment from GetMatchPointsText; its length decides when
	/// part one ends.
	/// </summary>
	private string displayText1;
	/// <summary>
	/// Second speech part, the stat comment from GetMatchStatsText.
	/// </summary>
	private string displayText2;
	/// <summary>
	/// displayText1, a blank line and displayText2; both reveal phases write this whole string,
	/// split into a visible and a transparent piece, so the hidden remainder keeps its place in the
	/// layout.
	/// </summary>
	private string fullDisplayText;
	/// <summary>
	/// Starts as speechFinished so Update does nothing until StartTickerTape sets startDelay.
	/// </summary>
	private SpeechState speechState = SpeechState.speechFinished;

	/*********************************
        Public Methods
    **********************************/
	public void SetNextTeam(bool homeTeam)
	{
		// Only stores the flag; the next BringIn reads it, so this has to be called first.
		homeTeamScreen = homeTeam;
	}

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		if (calledByManager)
		{
			// Both sides' stats are fetched because the score line and SetDisplayText need home
			// and away figures whichever manager is shown.
			Fixture fix = GameManager.Instance.GetTodaysFixture();
			MatchStats homeTeamStats = fix.GetTeamStats(true);
			MatchStats awayTeamStats = fix.GetTeamStats(false);
	        
			Club manager;
			if (homeTeamScreen) {
				manager = fix._homeTeam;
			} else {
				manager = fix._awayTeam;
			}
			// The chosen club's manager entry supplies the name and the avatar seed for the
			// header.
			Staff managerStaff = manager.GetStaffMember(StaffType.Manager);

			managerName.text = managerStaff.Name;
			managerAvatar.SetFromSeed(managerStaff._avatarID);
			// The score line always lists home first, e.g. "A 2 - B 1", whichever manager is
			// speaking.
			resultText.text = string.Format("{0} {1} - {2} {3}", fix._homeTeam.ClubName, homeTeamStats._goals, fix._awayTeam.ClubName, awayTeamStats._goals);
			// The speech restarts on each manager-driven opening, replacing any text and state
			// left from the previous side.
			StartTickerTape(homeTeamStats, awayTeamStats);
		}//otherwise, host just wants the panel open to load the next panel
	}

	//sets display text based on whether we are home, then updates it to display, animating during active phases
	private void StartTickerTape(MatchStats homeTeamStats, MatchStats awayTeamStats)
	{
		// Clears the previous speech so nothing shows during the start delay.
		managerSpeech.text = string.Empty;
		// The avatar stays silent through the start delay; StartAnim turns talking on when the
		// first letter is due.
		managerAvatar.Speak(false);
		// The texts must exist before any phase reads displayText1, displayText2 or
		// fullDisplayText.
		SetDisplayText(homeTeamScreen, homeTeamStats, awayTeamStats);
		//Small gap until the speech starts so its not super disjointed
		SetState(SpeechState.startDelay);
		// With timeInState at zero this call only checks the delay; Update carries on from the
		// next frame.
		UpdateDisplayedText();
	}

	//These two methods toggle the avatar's speaking animation
	private void StartAnim()
	{
		managerAvatar.Speak(true);
	}
	private void StopAnim()
	{
		managerAvatar.Speak(false);
	}

	/// <summary>
	/// Drives the speech each frame; once speechFinished is reached the timer stops and the text
	/// stays as last written.
	/// </summary>
	private void Update()
	{
		if (speechState != SpeechState.speechFinished)
		{
			// Frame time is added before updating so the reveal follows real elapsed time at any
			// frame rate.
			timeInState += Time.deltaTime;
			UpdateDisplayedText();
		}
	}

	/// <summary>
	/// Every transition goes through here so the new phase's timer starts at zero; carrying time
	/// over would reveal letters at once.
	/// </summary>
	private void SetState(SpeechState newState)
	{
		speechState = newState;
		timeInState = 0f;
	}

	//increments display text, changes state when text is finished, toggles avatar anim
	private void UpdateDisplayedText()
	{
		switch (speechState)
		{
		case SpeechState.startDelay:
			//Basically just a small timer before we start the speech - makes it look better IMO
			if (timeInState > startDelay)
			{
				// Talking starts together with the first visible letter.
				StartAnim();
				SetState (SpeechState.speechPartOne);
			}
			break;

		case SpeechState.speechPartOne:
			// Letters due so far, e.g. 0.5 s into this phase gives 0.5 / 0.025 = 20.
			float lettersToShow = timeInState / timeToNextLetter;
			int fullLength = displayText1.Length;
			// The clamp keeps the substrings below within part one even when a long frame
			// overshoots.
			if (lettersToShow >= fullLength)
			{
				lettersToShow = fullLength;
			}
			// Letters of part one still hidden; the int cast drops the partial letter, so 20.9
			// shows 20.
			int numClear = fullLength - (int)lettersToShow;
			//Find the length, minus how many letters (converted to int to lose .0) we are to show
			//Because we need to span the whole length of the string, we need to start with the uncolored bit
			//Then end with the colored part we want

			if (numClear == 0)
			{
				// Part one is fully shown, so the avatar stops and the pause begins, yet this same
				// call still writes the complete part one below.
				StopAnim();
				SetState(SpeechState.speechPause);
			}

			// The visible prefix uses the Text's own colour via Utils.ColorToHex and the rest is
			// written fully transparent with rich-text tags, so wrapping is laid out on the whole
			// speech and letters don't shift as they appear. Example: a 50-character displayText1
			// at 20 letters shows characters 0 to 19 and hides the other 30 plus the blank line
			// and part two.
			managerSpeech.text = string.Format("<color=#{0}>{1}</color><color=#00000000>{2}</color>", Utils.ColorToHex(managerSpeech.color), fullDisplayText.Substring(0, (int)lettersToShow), fullDisplayText.Substring((int)lettersToShow, fullDisplayText.Length - (int)lettersToShow));
			break;

		case SpeechState.speechPause:
			// This case writes no text, so part one stays on screen unchanged through the gap.
			if (timeInState > speechPauseDuration)
			{
				StartAnim();
				SetState(SpeechState.speechPartTwo);
			}
			break;

		case SpeechState.speechPartTwo:
			// Same 40-letters-per-second rate, counted from the start of part two.
			float lettersToShowPartTwo = timeInState / timeToNextLetter;
			int fullPartLength = displayText2.Length;
			// The clamp stops the visible length from passing the end of the string.
			if (lettersToShowPartTwo >= fullPartLength)
			{
				lettersToShowPartTwo = fullPartLength;
			}
			// Part two letters still hidden.
			int numClearPartTwo = fullPartLength - (int)lettersToShowPartTwo;

			if (numClearPartTwo == 0)
			{
				// Part two is done, so the speech ends and Update stops advancing it.
				StopAnim();
				SetState(SpeechState.speechFinished);
			}

			// The visible length is measured back from the end of fullDisplayText, so part one and
			// the blank line show from the first frame of part two. Example: part one 10
			// characters, part two 20 (full 32); 0.25 s in, 10 letters are due and 10 stay hidden,
			// so the first 22 characters show.
			managerSpeech.text = string.Format("<color=#{0}>{1}</color><color=#00000000>{2}</color>"
				, Utils.ColorToHex(managerSpeech.color)
				, fullDisplayText.Substring(0, fullDisplayText.Length - numClearPartTwo)
				, fullDisplayText.Substring(fullDisplayText.Length - numClearPartTwo, numClearPartTwo));
			break;

		// Nothing left to reveal; Update doesn't call this method in this state.
		case SpeechState.speechFinished:
			break;
		}
	}

	//Looks at stats, gets appropriate comment for them
	private void SetDisplayText(bool homeManager, MatchStats homeTeamStats, MatchStats awayTeamStats)
	{
		// Performance score is own shots on target plus a fifth of shots off target, minus the
		// same for the opponent. Example: 6 on and 10 off gives 8, against 3 on and 4 off (3.8), a
		// score of 4.2.
		float ownMatchPoints;
		if (homeManager)
		{
			ownMatchPoints = homeTeamStats._shotsOnTarget + (homeTeamStats._shotsOffTarget / 5f);
			ownMatchPoints -= (awayTeamStats._shotsOnTarget + (awayTeamStats._shotsOffTarget / 5f));
			// The int cast truncates toward zero, so 4.2 becomes 4 and -2.6 becomes -2, landing in
			// a gentler bucket than -3.
			displayText1 = GetMatchPointsText((int)ownMatchPoints, homeTeamStats._goals, awayTeamStats._goals);
			displayText2 = GetMatchStatsText(homeTeamStats, awayTeamStats);
		}
		else
		{
			// Mirrors the home branch with the sides swapped, so the speaking club is always the
			// own side.
			ownMatchPoints = awayTeamStats._shotsOnTarget + (awayTeamStats._shotsOffTarget / 5f);
			ownMatchPoints -= (homeTeamStats._shotsOnTarget + (homeTeamStats._shotsOffTarget / 5f));
			displayText1 = GetMatchPointsText((int)ownMatchPoints, awayTeamStats._goals, homeTeamStats._goals);
			displayText2 = GetMatchStatsText(awayTeamStats, homeTeamStats);
		}
		// The blank line is two characters inside fullDisplayText, which part two's reveal counts
		// as already shown.
		fullDisplayText = displayText1 + "\n\n" + displayText2;
	}

	//Match points basically describes overall performance
	private string GetMatchPointsText(int matchPoints, int ourScore, int opponentScore)
	{
		// Integer Random.Range excludes the upper bound, so rand is 0 to 3 and picks one of four
		// localized variants in the matching bucket, with 3 taking the final else.
		int rand = Random.Range(0, 4);
		// The result picks the table, then the first threshold that matchPoints is at or below
		// picks the bucket.
		if (ourScore < opponentScore)
		{
			//We have lost
			if (matchPoints <= -12)
			{//DOMINANT
				if (rand == 0)
					return ScriptLocalization.PostMatchLoseText1;
				else if (rand == 1)
					return ScriptLocalization.PostMatchLoseText2;
				else if (rand == 2)
					return ScriptLocalization.PostMatchLoseText3;
				else
					return ScriptLocalization.PostMatchLoseText4;
			}
			else if (matchPoints <= -9)
			{//CLEAR
				if (rand == 0)
					return ScriptLocalization.PostMatchLoseText5;
				else if (rand == 1)
					return ScriptLocalization.PostMatchLoseText6;
				else if (rand == 2)
					return ScriptLocalization.PostMatchLoseText7;
				else
					return ScriptLocalization.PostMatchLoseText8;
			}
			else if (matchPoints <= -6)
			{//SIGNIFICANT
				if (rand == 0)
					return ScriptLocalization.PostMatchLoseText9;
				else if (rand == 1)
					return ScriptLocalization.PostMatchLoseText10;
				else if (rand == 2)
					return ScriptLocalization.PostMatchLoseText11;
				else
					return ScriptLocalization.PostMatchLoseText12;
			}
			else if (matchPoints <= -4)
			{//NOTICEABLE
				if (rand == 0)
					return ScriptLocalization.PostMatchLoseText13;
				else if (rand == 1)
					return ScriptLocalization.PostMatchLoseText14;
				else if (rand == 2)
					return ScriptLocalization.PostMatchLoseText15;
				else
					return ScriptLocalization.PostMatchLoseText16;
			}
			else if (matchPoints <= -2)
			{//SLIGHT
				if (rand == 0)
					return ScriptLocalization.PostMatchLoseText17;
				else if (rand == 1)
					return ScriptLocalization.PostMatchLoseText18;
				else if (rand == 2)
					return ScriptLocalization.PostMatchLoseText19;
				else
					return ScriptLocalization.PostMatchLoseText20;
			}
			else if (matchPoints <= 1)
			{//ALMOST EVEN
				// A loss scored from -1 to 1, e.g. 0, gives texts 21 to 24.
				if (rand == 0)
					return ScriptLocalization.PostMatchLoseText21;
				else if (rand == 1)
					return ScriptLocalization.PostMatchLoseText22;
				else if (rand == 2)
					return ScriptLocalization.PostMatchLoseText23;
				else
					return ScriptLocalization.PostMatchLoseText24;
			}
			else if (matchPoints <= 3)
			{//SLIGHT
				if (rand == 0)
					return ScriptLocalization.PostMatchLoseText25;
				else if (rand == 1)
					return ScriptLocalization.PostMatchLoseText26;
				else if (rand == 2)
					return ScriptLocalization.PostMatchLoseText27;
				else
					return ScriptLocalization.PostMatchLoseText28;
			}
			else if (matchPoints <= 5)
			{//NOTICEABLE
				if (rand == 0)
					return ScriptLocalization.PostMatchLoseText29;
				else if (rand == 1)
					return ScriptLocalization.PostMatchLoseText30;
				else if (rand == 2)
					return ScriptLocalization.PostMatchLoseText31;
				else
					return ScriptLocalization.PostMatchLoseText32;
			}
			else if (matchPoints <= 7)
			{//SIGNIFICANTLY
				if (rand == 0)
					return ScriptLocalization.PostMatchLoseText33;
				else if (rand == 1)
					return ScriptLocalization.PostMatchLoseText34;
				else if (rand == 2)
					return ScriptLocalization.PostMatchLoseText35;
				else
					return ScriptLocalization.PostMatchLoseText36;
			}
			else
			{//DOMINANTLY
				// Lost despite a score of 8 or more.
				if (rand == 0)
					return ScriptLocalization.PostMatchLoseText37;
				else if (rand == 1)
					return ScriptLocalization.PostMatchLoseText38;
				else if (rand == 2)
					return ScriptLocalization.PostMatchLoseText39;
				else
					return ScriptLocalization.PostMatchLoseText40;
			}
		}
		else if (opponentScore == ourScore)
		{
			//We have drawn
			if (matchPoints <= -9)
			{
				// Draw thresholds are -9, -7, -4, -2, 0, 2, 4 and 7; a draw scored 3 gets texts 25
				// to 28.
				if (rand == 0)
					return ScriptLocalization.PostMatchDrawText1;
				else if (rand == 1)
					return ScriptLocalization.PostMatchDrawText2;
				else if (rand == 2)
					return ScriptLocalization.PostMatchDrawText3;
				else
					return ScriptLocalization.PostMatchDrawText4;
			}
			else if (matchPoints <= -7)
			{
				if (rand == 0)
					return ScriptLocalization.PostMatchDrawText5;
				else if (rand == 1)
					return ScriptLocalization.PostMatchDrawText6;
				else if (rand == 2)
					return ScriptLocalization.PostMatchDrawText7;
				else
					return ScriptLocalization.PostMatchDrawText8;
			}
			else if (matchPoints <= -4)
			{
				if (rand == 0)
					return ScriptLocalization.PostMatchDrawText9;
				else if (rand == 1)
					return ScriptLocalization.PostMatchDrawText10;
				else if (rand == 2)
					return ScriptLocalization.PostMatchDrawText11;
				else
					return ScriptLocalization.PostMatchDrawText12;
			}
			else if (matchPoints <= -2)
			{
				if (rand == 0)
					return ScriptLocalization.PostMatchDrawText13;
				else if (rand == 1)
					return ScriptLocalization.PostMatchDrawText14;
				else if (rand == 2)
					return ScriptLocalization.PostMatchDrawText15;
				else
					return ScriptLocalization.PostMatchDrawText16;
			}
			else if (matchPoints <= 0)
			{
				if (rand == 0)
					return ScriptLocalization.PostMatchDrawText17;
				else if (rand == 1)
					return ScriptLocalization.PostMatchDrawText18;
				else if (rand == 2)
					return ScriptLocalization.PostMatchDrawText19;
				else
					return ScriptLocalization.PostMatchDrawText20;
			}
			else if (matchPoints <= 2)
			{
				if (rand == 0)
					return ScriptLocalization.PostMatchDrawText21;
				else if (rand == 1)
					return ScriptLocalization.PostMatchDrawText22;
				else if (rand == 2)
					return ScriptLocalization.PostMatchDrawText23;
				else
					return ScriptLocalization.PostMatchDrawText24;
			}
			else if (matchPoints <= 4)
			{
				if (rand == 0)
					return ScriptLocalization.PostMatchDrawText25;
				else if (rand == 1)
					return ScriptLocalization.PostMatchDrawText26;
				else if (rand == 2)
					return ScriptLocalization.PostMatchDrawText27;
				else
					return ScriptLocalization.PostMatchDrawText28;
			}
			else if (matchPoints <= 7)
			{
				if (rand == 0)
					return ScriptLocalization.PostMatchDrawText29;
				else if (rand == 1)
					return ScriptLocalization.PostMatchDrawText30;
				else if (rand == 2)
					return ScriptLocalization.PostMatchDrawText31;
				else
					return ScriptLocalization.PostMatchDrawText32;
			}
			else
			{
				// A draw scored 8 or more.
				if (rand == 0)
					return ScriptLocalization.PostMatchDrawText33;
				else if (rand == 1)
					return ScriptLocalization.PostMatchDrawText34;
				else if (rand == 2)
					return ScriptLocalization.PostMatchDrawText35;
				else
					return ScriptLocalization.PostMatchDrawText36;
			}
		}
		else
		{
			//We have won
			if (matchPoints <= -8)
			{
				// Win thresholds are -8, -6, -4, -2, 0, 2, 5, 7 and 10, so a win scored 6 gets
				// texts 29 to 32.
				if (rand == 0)
					return ScriptLocalization.PostMatchWinText1;
				else if (rand == 1)
					return ScriptLocalization.PostMatchWinText2;
				else if (rand == 2)
					return ScriptLocalization.PostMatchWinText3;
				else
					return ScriptLocalization.PostMatchWinText4;
			}
			else if (matchPoints <= -6)
			{
				if (rand == 0)
					return ScriptLocalization.PostMatchWinText5;
				else if (rand == 1)
					return ScriptLocalization.PostMatchWinText6;
				else if (rand == 2)
					return ScriptLocalization.PostMatchWinText7;
				else
					return ScriptLocalization.PostMatchWinText8;
			}
			else if (matchPoints <= -4)
			{
				if (rand == 0)
					return ScriptLocalization.PostMatchWinText9;
				else if (rand == 1)
					return ScriptLocalization.PostMatchWinText10;
				else if (rand == 2)
					return ScriptLocalization.PostMatchWinText11;
				else
					return ScriptLocalization.PostMatchWinText12;
			}
			else if (matchPoints <= -2)
			{
				if (rand == 0)
					return ScriptLocalization.PostMatchWinText13;
				else if (rand == 1)
					return ScriptLocalization.PostMatchWinText14;
				else if (rand == 2)
					return ScriptLocalization.PostMatchWinText15;
				else
					return ScriptLocalization.PostMatchWinText16;
			}
			else if (matchPoints <= 0)
			{
				if (rand == 0)
					return ScriptLocalization.PostMatchWinText17;
				else if (rand == 1)
					return ScriptLocalization.PostMatchWinText18;
				else if (rand == 2)
					return ScriptLocalization.PostMatchWinText19;
				else
					return ScriptLocalization.PostMatchWinText20;
			}
			else if (matchPoints <= 2)
			{
				if (rand == 0)
					return ScriptLocalization.PostMatchWinText21;
				else if (rand == 1)
					return ScriptLocalization.PostMatchWinText22;
				else if (rand == 2)
					return ScriptLocalization.PostMatchWinText23;
				else
					return ScriptLocalization.PostMatchWinText24;
			}
			else if (matchPoints <= 5)
			{
				if (rand == 0)
					return ScriptLocalization.PostMatchWinText25;
				else if (rand == 1)
					return ScriptLocalization.PostMatchWinText26;
				else if (rand == 2)
					return ScriptLocalization.PostMatchWinText27;
				else
					return ScriptLocalization.PostMatchWinText28;
			}
			else if (matchPoints <= 7)
			{
				if (rand == 0)
					return ScriptLocalization.PostMatchWinText29;
				else if (rand == 1)
					return ScriptLocalization.PostMatchWinText30;
				else if (rand == 2)
					return ScriptLocalization.PostMatchWinText31;
				else
					return ScriptLocalization.PostMatchWinText32;
			}
			else if (matchPoints <= 10)
			{
				if (rand == 0)
					return ScriptLocalization.PostMatchWinText33;
				else if (rand == 1)
					return ScriptLocalization.PostMatchWinText34;
				else if (rand == 2)
					return ScriptLocalization.PostMatchWinText35;
				else
					return ScriptLocalization.PostMatchWinText36;
			}
			else
			{
				// A win scored 11 or more.
				if (rand == 0)
					return ScriptLocalization.PostMatchWinText37;
				else if (rand == 1)
					return ScriptLocalization.PostMatchWinText38;
				else if (rand == 2)
					return ScriptLocalization.PostMatchWinText39;
				else
					return ScriptLocalization.PostMatchWinText40;
			}
		}
	}

	//Randomly returns a line based on stats
	private string GetMatchStatsText(MatchStats ourStats, MatchStats opponentsStats)
	{
		// Candidate lines; each branch below may add to it, and one entry is picked at random at
		// the end.
		List<string> statStrings = new List<string>();
		// Possession becomes a percentage of the combined total; if both sides hold zero the share
		// is NaN, every comparison on it is false, and no possession line is added.
		float totalPossession = ourStats._possession + opponentsStats._possession;
		// theirStats holds the opponent's goals; ourGoals against it picks the draw, win or loss
		// variant throughout.
		int theirStats = opponentsStats._goals;
		int ourGoals = ourStats._goals;
		// Positive when we had more red cards, negative when the opponent had more.
		int redDelta = ourStats._redCards - opponentsStats._redCards;

		totalPossession = ourStats._possession / totalPossession;
		totalPossession *= 100;
		// Only a clear split adds a line: under 46% or over 54%. Example: 40 against 60 gives 40%,
		// so a side that won gets text 2.
		if (totalPossession < 46)
		{
			if (ourGoals == theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText1);
			else if (ourGoals > theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText2);
			else
				statStrings.Add(ScriptLocalization.MatchStatsText3);
		}
		else if (totalPossession > 54)
		{
			if (ourGoals == theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText4);
			else if (ourGoals > theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText5);
			else
				statStrings.Add(ScriptLocalization.MatchStatsText6);
		}
		// Pass accuracy from 70 to 74 adds no line.
		if (ourStats.GetPassAccuracy() > 74)
		{
			if (ourGoals == theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText7);
			else if (ourGoals > theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText8);
			else
				statStrings.Add(ScriptLocalization.MatchStatsText9);
		}
		else if (ourStats.GetPassAccuracy() < 70)
		{
			if (ourGoals == theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText10);
			else if (ourGoals > theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText11);
			else
				statStrings.Add(ScriptLocalization.MatchStatsText12);
		}
		// Shots on target bands are more than 7, 4 to 7 and fewer than 3; exactly 3 adds nothing.
		if (ourStats._shotsOnTarget > 7)
		{
			if (ourGoals == theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText13);
			else if (ourGoals > theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText14);
			else
				statStrings.Add(ScriptLocalization.MatchStatsText15);
		}
		else if (ourStats._shotsOnTarget > 3)
		{
			if (ourGoals == theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText16);
			else if (ourGoals > theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText17);
			else
				statStrings.Add(ScriptLocalization.MatchStatsText18);
		}
		else if (ourStats._shotsOnTarget < 3)
		{
			if (ourGoals == theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText19);
			else if (ourGoals > theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText20);
			else
				statStrings.Add(ScriptLocalization.MatchStatsText21);
		}
		// Off target adds a line above 14 or below 6; 6 to 14 adds nothing.
		if (ourStats._shotsOffTarget > 14)
		{
			if (ourGoals == theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText22);
			else if (ourGoals > theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText23);
			else
				statStrings.Add(ScriptLocalization.MatchStatsText24);
		}
		else if (ourStats._shotsOffTarget < 6)
		{
			if (ourGoals == theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText25);
			else if (ourGoals > theirStats)
				statStrings.Add(ScriptLocalization.MatchStatsText26);
			else
				statStrings.Add(ScriptLocalization.MatchStatsText27);
		}
		// Adds a line only when we won and they had more reds, or we lost and we had more; a draw
		// or any other mix adds nothing.
		if (redDelta != 0)
		{
			if (ourGoals > theirStats && redDelta < 0)
			{
				//they have reds - want to rub it in as we win
				statStrings.Add(ScriptLocalization.MatchStatsText28);
			}
			else if (ourGoals < theirStats && redDelta > 0)
			{
				//we have reds but lost, point out the hypocrisy
				statStrings.Add(ScriptLocalization.MatchStatsText29);
			}
		}

		//Now adding more generic stats, still relatively static
		if (ourGoals == theirStats)
		{
			// Ten generic lines per result are always added, so the list holds 10 to 15 entries
			// and any one stat-specific line has at most a 1 in 11 chance.
			statStrings.Add(ScriptLocalization.MatchStatsText30);
			statStrings.Add(ScriptLocalization.MatchStatsText31);
			statStrings.Add(ScriptLocalization.MatchStatsText32);
			statStrings.Add(ScriptLocalization.MatchStatsText33);
			statStrings.Add(ScriptLocalization.MatchStatsText34);
			statStrings.Add(ScriptLocalization.MatchStatsText35);
			statStrings.Add(ScriptLocalization.MatchStatsText36);
			statStrings.Add(ScriptLocalization.MatchStatsText37);
			statStrings.Add(ScriptLocalization.MatchStatsText38);
			statStrings.Add(ScriptLocalization.MatchStatsText39);
		}
		else if (ourGoals > theirStats)
		{
			statStrings.Add(ScriptLocalization.MatchStatsText40);
			statStrings.Add(ScriptLocalization.MatchStatsText41);
			statStrings.Add(ScriptLocalization.MatchStatsText42);
			statStrings.Add(ScriptLocalization.MatchStatsText43);
			statStrings.Add(ScriptLocalization.MatchStatsText44);
			statStrings.Add(ScriptLocalization.MatchStatsText45);
			statStrings.Add(ScriptLocalization.MatchStatsText46);
			statStrings.Add(ScriptLocalization.MatchStatsText47);
			statStrings.Add(ScriptLocalization.MatchStatsText48);
			statStrings.Add(ScriptLocalization.MatchStatsText49);
		}
		else
		{
			statStrings.Add(ScriptLocalization.MatchStatsText50);
			statStrings.Add(ScriptLocalization.MatchStatsText51);
			statStrings.Add(ScriptLocalization.MatchStatsText52);
			statStrings.Add(ScriptLocalization.MatchStatsText53);
			statStrings.Add(ScriptLocalization.MatchStatsText54);
			statStrings.Add(ScriptLocalization.MatchStatsText55);
			statStrings.Add(ScriptLocalization.MatchStatsText56);
			statStrings.Add(ScriptLocalization.MatchStatsText57);
			statStrings.Add(ScriptLocalization.MatchStatsText58);
			statStrings.Add(ScriptLocalization.MatchStatsText59);
		}

		// Integer Random.Range excludes Count, so the index is valid, and the generic lines keep
		// the list from being empty.
		int i = Random.Range(0, statStrings.Count);

		return statStrings[i];
	}

	/*********************************
        Event Methods
    **********************************/
	public void OnAdvance()
	{
		// From the home screen the panel is closed and reopened with the away side selected.
		if(homeTeamScreen)			//if showing home team, bring in away team
		{
			Dismiss();
			SetNextTeam(false);
			BringIn();
		} else if(resultsPanel != null)		//else allow continuing to results panel
		{
			// The away screen continues by letting the results panel activate the scene it has
			// been loading; with no results panel set, advancing does nothing.
			resultsPanel.LoadScene();
		}
	}

	/// <summary>
	/// Phases in the order they run; speechFinished is both the idle starting state and the end.
	/// </summary>
	private enum SpeechState
	{
		startDelay,
		speechPartOne,
		speechPause,
		speechPartTwo,
		speechFinished
	}
}
