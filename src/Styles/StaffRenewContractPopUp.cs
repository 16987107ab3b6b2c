/*
 * Runs the wage-and-term negotiation dialog for signing, or renewing the contract of, either one
 * staff member or one player. A caller picks the subject with SetStaffType, SetStaffMember or
 * SetPlayer, then BringIn fills the labels and sets the starting wage, its limits and the term.
 * The wage and term buttons adjust those values, and OnAccept submits them. Own-club renewals go
 * to ProcessContractOffer and signings go to ProcessOffer. Both move a WageOfferState machine
 * whose SetState toggles the buttons and restarts the letter-by-letter agent speech drawn by
 * Update.
 */
using UnityEngine;
using UnityEngine.UI;

using I2.Loc;



public class StaffRenewContractPopUp : BasePanel
{
	/// <summary>
	/// Seconds per revealed character of the agent's speech, so about 67 characters appear per
	/// second.
	/// </summary>
	private const float timeToNextLetter = 0.015f;

	public Text titleText;
	public Text availableWage;
	public Text memberName;
	public Text memberInterestText;
	public Text memberDetailsText1;
	public Text memberDetailsText2;
	public Text wageOffer;
	public Text termOffer;

	public Avatar avatar;
	public Text avatarText;
	public Text avatarName;

	public GameObject decreaseWageBtn;
	public GameObject increaseWageBtn;
	public GameObject decreaseTermBtn;
	public GameObject increaseTermBtn;
	public GameObject backBtn;
	public Text backBtnText;
	public GameObject acceptBtn;
	public Text acceptBtnText;

	public NotificationPopUp notification;

	public HomeScreen_Panel homeScreen;

	Staff staff;
	Player player;

	/// <summary>
	/// The wage being offered before rounding; GetActualWageOffer rounds it to a multiple of 50 for
	/// display and for every submission.
	/// </summary>
	int wage = 0;
	int startingWage = 0;
	int minWage = 0;
	int maxWage = 0;
	int wageInterval = 0;
	int term = 0;
	int minTerm = 0;
	int maxTerm = 0;
	/// <summary>
	/// Fee passed on to Hire when a signing is accepted; filled from the market's last recorded bid
	/// for the subject.
	/// </summary>
	int fee = 0;

	/// <summary>
	/// Seconds since the current speech began; reset by StartTickerTape and advanced every frame by
	/// Update.
	/// </summary>
	float timeOnScreen = 0f;
	/// <summary>
	/// Full agent line for the current state; UpdateDisplayedText reveals it gradually, and an
	/// empty or null value leaves the speech label untouched.
	/// </summary>
	private string displayText;

	/// <summary>
	/// Grades a signing offer in WillStaffAcceptOffer and WillPlayerAcceptOffer; ProcessOffer maps
	/// each value onto a WageOfferState or dismisses the dialog.
	/// </summary>
	enum FreeAgentBidResponse
	{
		None,
		RejectOffer,
		RejectOfferForOtherBids,
		ConsideringOffer,
		ImproveOffer,
		FinalOffer,
		AcceptOffer,
		BoardBlockOffer,
		StaffPositionFilled
	};

	/// <summary>
	/// Negotiation stage; it chooses which buttons are live, what the accept button does and
	/// whether the next submission is accepted unconditionally.
	/// </summary>
	enum WageOfferState
	{
		makeInitialOffer,
		consideringBids,
		improveOffer,
		finalOffer,
		ultimatum,
		feeAgreed
	};
	WageOfferState currentState = WageOfferState.makeInitialOffer;

	/// <summary>
	/// Targets the club's current holder of the given staff role and clears any player, so BringIn
	/// takes the staff branch.
	/// </summary>
	public void SetStaffType(StaffType newStaffType)
	{
		Club club = GameManager.Instance.GetMyClub();
		staff = club.GetStaffMember(newStaffType);
		player = null;
	}

	/// <summary>
	/// Exactly one of staff and player is set after each setter; BringIn, SetState and OnAccept all
	/// test staff first.
	/// </summary>
	public void SetStaffMember(Staff newStaffMember, int compensationFee = 0)
	{
		fee = StaffTransferMarket.GetLastPlayerBidAmount(newStaffMember);
		staff = newStaffMember;
		player = null;
	}

	public void SetPlayer(Player newplayer, int transferFee = 0)
	{
		fee = TransferMarket.GetLastPlayerBidAmount(newplayer);
		staff = null;
		player = newplayer;
	}

	/// <summary>
	/// Fields are only reset when the panel manager brings the panel in; otherwise the previous
	/// negotiation state stays on screen.
	/// </summary>
	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);

		if (calledByManager == true)
		{
			Club club = GameManager.Instance.GetMyClub();

			if (availableWage)
			{
				availableWage.text = string.Format(ScriptLocalization.AvailableWages, Utils.GetFormattedCurrency(GameManager.Instance.GetMyClub()._financeController.GetRemainingWageBudget(true)));
			}

			if (staff != null)
			{
				avatar.SetFromSeed(Utils.GetAgentAvatar(staff));
				avatarName.text = Utils.GetAgentName(staff);

				if (memberName != null)
				{
					memberName.text = staff.Name;
				}

				if (memberInterestText != null)
				{   
				}

                // Stays 0 if either details label is missing; RoundWage then makes the starting
                // offer 50.
                startingWage = 0;
				if (memberDetailsText1 != null && memberDetailsText2 != null)
				{
					// A staff member already at the user's club gets a renewal; anyone else is
					// treated as a signing.
					if (staff.GetClub() != null && staff.GetClub() == club)
					{
						startingWage = staff.Wage;

						int agentDemands = 0;
						int minWage = 0;
						staff.GetNewminimumAndAgentDemands(club, out minWage, out agentDemands);
						// The term in the agent's line comes from a fresh random roll, so
						// reopening the panel may name a different number of years.
						displayText = string.Format(ScriptLocalization.ToAgreeNewDeal, Utils.GetFormattedCurrency(minWage), GetRandomAgentTerm(staff));
						memberDetailsText1.text = displayText;
						memberDetailsText2.text = string.Empty;

						if (titleText != null)
						{
							titleText.text = ScriptLocalization.ContractExtensionOffer;
						}
					}
					else
					{
						// Signings open at the board's recommended wage, rounded to 50.
						startingWage = RoundWage(FinanceController.GetBoardRecommendWageForStaff(staff));
						
						int agentDemands = 0;
						int boardMinimum = 0;
						staff.GetNewminimumAndAgentDemands(club, out agentDemands, out boardMinimum);
						displayText = string.Format(ScriptLocalization.AgentWageDemand, Utils.GetFormattedCurrency(agentDemands), GetRandomAgentTerm(staff));
						memberDetailsText1.text = displayText;
						// The board line shows the smaller of the opening offer and the agent's
						// demand, e.g. opening 1200 against a demand of 1000 shows 1000.
						if (startingWage > agentDemands)
						{
							memberDetailsText2.text = string.Format(ScriptLocalization.BoardRecommendedOffer, Utils.GetFormattedCurrency(agentDemands));
						}
						else
						{
							memberDetailsText2.text = string.Format(ScriptLocalization.BoardRecommendedOffer, Utils.GetFormattedCurrency(startingWage));
						}

						// The other-bids note goes only into the spoken text, since the details
						// label was already set above.
						if (StaffTransferMarket.HasOfferBeenMadeForStaffMember(staff) == true)
						{
							displayText += " ";
							displayText += string.Format(ScriptLocalization.RecivedOtherBids, staff.Name);
						}

						if (titleText != null)
						{
							titleText.text = ScriptLocalization.Contract_Offer;
						}
					}
				}

				// Staff limits: half to three times the opening wage, in 5% steps, e.g. 2000 gives
				// 1000 to 6000 in steps of 100.
				if (wageOffer != null)
				{
					wage = startingWage;
					minWage = wage / 2;
					maxWage = wage * 3;
					wageInterval = RoundWage(wage / 20.0f);
					UpdateWageText();
				}

				// Staff terms are always 1 to 3 years, starting at 2.
				if (termOffer != null)
				{
					minTerm = 1;
					maxTerm = 3;
					term = 2;
					UpdateTermText();
				}
			}
			else if (player != null)
			{
				avatar.SetFromSeed(Utils.GetAgentAvatar(player));
				avatarName.text = Utils.GetAgentName(player);

				if (memberName != null)
				{
					memberName.text = player.PlayerName;
				}

				if (memberInterestText != null)
				{   
				}

				startingWage = 0;
				if (memberDetailsText1 != null && memberDetailsText2 != null)
				{
					// Players loaned out from the user's club are also renewed rather than signed.
					if (player.GetClub() == club || (club!=null && club._squadController.IsLoanedOutFromThisClub(player) == true))
					{
						startingWage = player.Wage;

						int agentDemands = 0;
						int minWage = 0;
						player.GetNewMinimumAndAgentDemands(club, out minWage, out agentDemands);
						displayText = string.Format(ScriptLocalization.ToAgreeNewDeal, Utils.GetFormattedCurrency(minWage), GetRandomAgentTerm(player));
						memberDetailsText1.text = displayText;
						memberDetailsText2.text = string.Empty;

						if (titleText != null)
						{
							titleText.text = ScriptLocalization.ContractExtensionOffer;
						}
					}
					else
					{
						startingWage = RoundWage(player.GetWageEstimateForClub(club));

						int agentDemands = 0;
						int boardMinimum = 0;
						player.GetNewMinimumAndAgentDemands(club, out agentDemands, out boardMinimum);
						displayText = string.Format(ScriptLocalization.AgentWageDemand, Utils.GetFormattedCurrency(agentDemands), GetRandomAgentTerm(player));
						memberDetailsText1.text = displayText;
						if (startingWage > agentDemands)
						{
							memberDetailsText2.text = string.Format(ScriptLocalization.BoardRecommendedOffer, Utils.GetFormattedCurrency(agentDemands));
						}
						else
						{
							memberDetailsText2.text = string.Format(ScriptLocalization.BoardRecommendedOffer, Utils.GetFormattedCurrency(startingWage));
						}

						if (TransferMarket.HasOfferBeenMadeForPlayer(player) == true)
						{
							displayText += " ";
							displayText += string.Format(ScriptLocalization.RecivedOtherBids, player.PlayerName);
						}

						if (titleText != null)
						{
							titleText.text = ScriptLocalization.Contract_Offer;
						}
					}
				}

				// Player limits are tighter than staff: half to twice the opening wage in 10%
				// steps, e.g. 2000 gives 1000 to 4000 in steps of 200.
				if (wageOffer != null)
				{
					wage = startingWage;
					minWage = wage / 2;
					maxWage = wage * 2;
					wageInterval = RoundWage(wage / 10.0f);
					UpdateWageText();
				}

				if (termOffer != null)
				{
					minTerm = 1;
					// Players over 32 can only get one year; the default term falls with age:
					// under 23 three years, 23 to 27 two, otherwise one.
					if (player.GetAge() > 32)
					{
						maxTerm = 1;
					}
					else
					{
						maxTerm = 3;
					}

					if (player.GetAge() < 23)
					{
						term = 3;
					}
					else if (player.GetAge() < 28)
					{
						term = 2;
					}
					else
					{
						term = 1;
					}
					UpdateTermText();
				}
			}

			// Also starts the ticker for the text built above, because the makeInitialOffer case
			// leaves displayText unchanged.
			SetState(WageOfferState.makeInitialOffer);
		}
	}

	/// <summary>
	/// Applies one negotiation stage: sets the agent line, shows or hides the adjust, back and
	/// accept buttons and relabels them, then records the state and restarts the speech.
	/// </summary>
	void SetState(WageOfferState newState)
	{
		switch (newState)
		{
			case WageOfferState.makeInitialOffer:
				decreaseWageBtn.SetActive(true);
				increaseWageBtn.SetActive(true);
				decreaseTermBtn.SetActive(true);
				increaseTermBtn.SetActive(true);
				backBtn.SetActive(true);
				backBtnText.text = ScriptLocalization.No_Thanks;
				acceptBtn.SetActive(true);
				acceptBtnText.text = ScriptLocalization.SubmitOffer;
				break;


			// Locks all inputs and leaves only an OK button, which OnAccept treats as closing the
			// dialog.
			case WageOfferState.consideringBids:
				displayText = string.Format(ScriptLocalization.ThanksForOfferReview);
				decreaseWageBtn.SetActive(false);
				increaseWageBtn.SetActive(false);
				decreaseTermBtn.SetActive(false);
				increaseTermBtn.SetActive(false);
				backBtn.SetActive(false);
				acceptBtn.SetActive(true);
				acceptBtnText.text = ScriptLocalization.ButtonOkay;
				break;


			case WageOfferState.improveOffer:
				displayText = string.Format(ScriptLocalization.ThanksOfferRejected);
				decreaseWageBtn.SetActive(true);
				increaseWageBtn.SetActive(true);
				decreaseTermBtn.SetActive(true);
				increaseTermBtn.SetActive(true);
				backBtn.SetActive(true);
				backBtnText.text = ScriptLocalization.No_Thanks;
				acceptBtn.SetActive(true);
				acceptBtnText.text = ScriptLocalization.SubmitOffer;
				break;


			// Counter-offer mirrored around the agent demand: 2 × demand − offer, e.g. demand 1000
			// and offer 950 give 1050. The adjust buttons are hidden, so this is the wage accepted
			// on the next submission.
			case WageOfferState.finalOffer:
			{
				int minWage = 0;
				int agentDemands = 0;
				if (staff != null)
				{
					staff.GetNewminimumAndAgentDemands(GameManager.Instance.GetMyClub(), out minWage, out agentDemands);
				}
				else if (player != null)
				{
					player.GetNewMinimumAndAgentDemands(GameManager.Instance.GetMyClub(), out minWage, out agentDemands);
				}
				
				float ultiumatum = agentDemands - GetActualWageOffer() + agentDemands;
				wage = RoundWage(ultiumatum);
				UpdateWageText();
				displayText = string.Format(ScriptLocalization.AgreeToProceed, Utils.GetFormattedCurrency(GetActualWageOffer()));
				decreaseWageBtn.SetActive(false);
				increaseWageBtn.SetActive(false);
				decreaseTermBtn.SetActive(false);
				increaseTermBtn.SetActive(false);
				backBtn.SetActive(true);
				backBtnText.text = ScriptLocalization.PullOut;
				acceptBtn.SetActive(true);
				acceptBtnText.text = ScriptLocalization.Accept;
				break;
			}

			// Replaces the offer with the minimum wage from the same lookup and locks the adjust
			// buttons; the next submission accepts that figure.
			case WageOfferState.ultimatum:
			{
				int minWage = 0;
				int agentDemands = 0;
				if (staff != null)
				{
					staff.GetNewminimumAndAgentDemands(GameManager.Instance.GetMyClub(), out minWage, out agentDemands);
				}
				else if (player != null)
				{
					player.GetNewMinimumAndAgentDemands(GameManager.Instance.GetMyClub(), out minWage, out agentDemands);
				}
				
				wage = RoundWage(minWage);
				UpdateWageText();
				displayText = string.Format(ScriptLocalization.SorryOfferTooLow, Utils.GetFormattedCurrency(GetActualWageOffer()));
				decreaseWageBtn.SetActive(false);
				increaseWageBtn.SetActive(false);
				decreaseTermBtn.SetActive(false);
				increaseTermBtn.SetActive(false);
				backBtn.SetActive(true);
				backBtnText.text = ScriptLocalization.PullOut;
				acceptBtn.SetActive(true);
				acceptBtnText.text = ScriptLocalization.Accept;
				break;
			}

			case WageOfferState.feeAgreed:
				displayText = string.Format(ScriptLocalization.GreatOfferAgreed);
				decreaseWageBtn.SetActive(false);
				increaseWageBtn.SetActive(false);
				decreaseTermBtn.SetActive(false);
				increaseTermBtn.SetActive(false);
				backBtn.SetActive(false);
				acceptBtn.SetActive(true);
				acceptBtnText.text = ScriptLocalization.ButtonOkay;
				break;
		}

		currentState = newState;
		StartTickerTape();
	}

	/// <summary>
	/// Restarting from zero time shows the new line from its first letter; the avatar speaks until
	/// UpdateDisplayedText reaches the end.
	/// </summary>
	void StartTickerTape()
	{
		timeOnScreen = 0f;
		UpdateDisplayedText();
		avatar.Speak(true);
	}

	/// <summary>
	/// Runs each frame the panel is active, so the reveal continues even after the text is
	/// complete.
	/// </summary>
	void Update()
	{
		timeOnScreen += Time.deltaTime;
		UpdateDisplayedText();
	}

	void UpdateDisplayedText()
	{
		if (displayText == null || displayText.Length == 0)
		{
			return;
		}

		// Fractional count of letters to show, e.g. 0.3 s gives 20; clamped to the length, which
		// also stops the avatar speaking.
		float charsToShow = timeOnScreen / timeToNextLetter;
		int totalChars = displayText.Length;
		if (charsToShow > totalChars)
		{
			charsToShow = totalChars;
			avatar.Speak(false);
		}

		int charsHidden = totalChars - (int)charsToShow;
		string visibleText = displayText.Substring(0, (int)charsToShow);
		string hiddenText = displayText.Substring((int)charsToShow, charsHidden);

		// The hidden tail is drawn fully transparent rather than omitted, so the label's size and
		// wrapping stay constant while letters appear.
		avatarText.text = "<color=#" + Utils.ColorToHex(avatarText.color) + ">" + visibleText +
							"</color>" +
							"<color=#00000000>" + hiddenText + "</color>";
	}

	/// <summary>
	/// Grades a staff signing. An occupied role yields BoardBlockOffer if the wage bill plus the
	/// offer exceeds 105% of the weekly wage budget, otherwise StaffPositionFilled. An open role is
	/// graded only against the agent demand.
	/// </summary>
	FreeAgentBidResponse WillStaffAcceptOffer(Staff staffMember, Club biddingClub, int wageOffer, int termOffer)
	{
		bool inPosition = true;
		Staff currentStaffMember = biddingClub.GetStaffMember(staffMember.Position);
		if (currentStaffMember == null || currentStaffMember.StaffID == -1)
		{
			inPosition = false;
		}
		if (biddingClub != null)
		{
			float weeklyWageBudget = biddingClub._financeController.GetWeeklyWageBudget();
			weeklyWageBudget *= 1.05f;
			float currentWageBill = biddingClub._financeController.GetTotalWageBill(true);
			currentWageBill += wageOffer;

			if (currentWageBill > weeklyWageBudget && inPosition == true)
			{
				return FreeAgentBidResponse.BoardBlockOffer;
			}
		}

		if (inPosition == true)
		{
			return FreeAgentBidResponse.StaffPositionFilled;
		}

		bool multipleOffersPresent = StaffTransferMarket.HasOfferBeenMadeForStaffMember(staffMember);

		int agentDemands = 0;
		int minWage = 0;
		staffMember.GetNewminimumAndAgentDemands(biddingClub, out minWage, out agentDemands);
		float minRequired = agentDemands;
		// Once the agent has made a final offer or an ultimatum, the next submission from the
		// staff side is always accepted.
		if (currentState == WageOfferState.ultimatum || currentState == WageOfferState.finalOffer)
		{
			return FreeAgentBidResponse.AcceptOffer;
		}

		// Thresholds relative to the demand: below 75% rejected, 75% to 90% improve, 90% to 100%
		// final offer, at least 100% accepted. Competing bids turn each rejection tier into
		// RejectOfferForOtherBids and acceptance into ConsideringOffer.
		if (wageOffer < minRequired * 0.75f)
		{
			if (multipleOffersPresent == true)
			{
				return FreeAgentBidResponse.RejectOfferForOtherBids;
			}
			else
			{
				return FreeAgentBidResponse.RejectOffer;
			}
		}
		else if (wageOffer < minRequired * 0.9f)
		{
			if (multipleOffersPresent == true)
			{
				return FreeAgentBidResponse.RejectOfferForOtherBids;
			}
			else
			{
				return FreeAgentBidResponse.ImproveOffer;
			}
		}
		else if (wageOffer < minRequired)
		{
			if (multipleOffersPresent == true)
			{
				return FreeAgentBidResponse.RejectOfferForOtherBids;
			}
			else
			{
				return FreeAgentBidResponse.FinalOffer;
			}
		}
		else
		{
			if (multipleOffersPresent == true)
			{
				return FreeAgentBidResponse.ConsideringOffer;
			}
			else
			{
				return FreeAgentBidResponse.AcceptOffer;
			}
		}
	}

	/// <summary>
	/// The board check here applies to every player offer. Only ultimatum forces acceptance; in
	/// finalOffer the offer is graded again by the same thresholds.
	/// </summary>
	FreeAgentBidResponse WillPlayerAcceptOffer(Player player, Club biddingClub, int wageOffer, int termOffer)
	{
		if (biddingClub != null)
		{
			float weeklyWageBudget = biddingClub._financeController.GetWeeklyWageBudget();
			weeklyWageBudget *= 1.05f;
			float currentWageBill = biddingClub._financeController.GetTotalWageBill(true);
			currentWageBill += wageOffer;

			if (currentWageBill > weeklyWageBudget)
			{
				return FreeAgentBidResponse.BoardBlockOffer;
			}
		}


		bool multipleOffersPresent = TransferMarket.HasOfferBeenMadeForPlayer(player);

		int agentDemands = 0;
		int minWage = 0;
		player.GetNewMinimumAndAgentDemands(biddingClub, out minWage, out agentDemands);
		float minRequired = agentDemands;
		if (currentState == WageOfferState.ultimatum)
		{
			return FreeAgentBidResponse.AcceptOffer;
		}

		if (wageOffer < minRequired * 0.75f)
		{
			if (multipleOffersPresent == true)
			{
				return FreeAgentBidResponse.RejectOfferForOtherBids;
			}
			else
			{
				return FreeAgentBidResponse.RejectOffer;
			}
		}
		else if (wageOffer < minRequired * 0.9f)
		{
			if (multipleOffersPresent == true)
			{
				return FreeAgentBidResponse.RejectOfferForOtherBids;
			}
			else
			{
				return FreeAgentBidResponse.ImproveOffer;
			}
		}
		else if (wageOffer < minRequired)
		{
			if (multipleOffersPresent == true)
			{
				return FreeAgentBidResponse.RejectOfferForOtherBids;
			}
			else
			{
				return FreeAgentBidResponse.FinalOffer;
			}
		}
		else
		{
			if (multipleOffersPresent == true)
			{
				return FreeAgentBidResponse.ConsideringOffer;
			}
			else
			{
				return FreeAgentBidResponse.AcceptOffer;
			}
		}
	}

	/// <summary>
	/// Overloads feed the subject's age and remaining contract months into the roll below; the age
	/// is currently not used in it.
	/// </summary>
	public static int GetRandomAgentTerm(Player contractPlayer)
	{
		return GetRandomAgentTerm(contractPlayer.GetAge(), contractPlayer.GetRemainingContractMonths());
	}

	public static int GetRandomAgentTerm(Staff contractStaff)
	{
		return GetRandomAgentTerm(contractStaff.GetAge(), contractStaff.GetRemainingContractMonths());
	}

	/// <summary>
	/// Roll is 0 to 99. With 12 months or fewer left, 41 of 100 rolls give 1 year, otherwise 61 of
	/// 100 do; every other roll gives 2.
	/// </summary>
	public static int GetRandomAgentTerm(int age, int monthsRemaining)
	{
		int roll = Random.Range(0, 100);
		if (monthsRemaining <= 12)
		{
			if (roll <= 40)
			{
				return 1;
			}
			else
			{
				return 2;
			}
		}
		else
		{
			if (roll <= 60)
			{
				return 1;
			}
			else
			{
				return 2;
			}
		}
	}

	/// <summary>
	/// Renewal path for the club's own staff or players. After a final offer or ultimatum the
	/// submission is accepted as is; otherwise the offer is graded against the agent demand with
	/// the 75%, 90% and 100% thresholds.
	/// </summary>
	private void ProcessContractOffer()
	{
		Club myClub = GameManager.Instance.GetMyClub();
		float actualOffer = GetActualWageOffer();
		if (staff != null)
		{
			int agentDemands = 0;
			int minWage = 0;
			staff.GetNewminimumAndAgentDemands(myClub, out minWage, out agentDemands);

			Debug.Log("wageOffer for " + staff.Name + " = " + actualOffer + ", agentDemands = " + minWage + ", minWage = " + agentDemands);
			if (currentState == WageOfferState.ultimatum || currentState == WageOfferState.finalOffer)
			{
				AcceptContractOffer(staff, (int)actualOffer, term);
				SetState(WageOfferState.feeAgreed);
			}
			else
			{
				// Example with a demand of 1000: 700 goes to ultimatum, 800 to improveOffer, 950
				// to finalOffer, 1000 or more is accepted.
				if (actualOffer < agentDemands * 0.75f)
				{
					SetState(WageOfferState.ultimatum);
				}
				else if (actualOffer < agentDemands * 0.9f)
				{
					SetState(WageOfferState.improveOffer);
				}
				else if (actualOffer < agentDemands)
				{
					SetState(WageOfferState.finalOffer);
				}
				else
				{
					AcceptContractOffer(staff, (int)actualOffer, term);
					SetState(WageOfferState.feeAgreed);
				}
			}
		}
		else if (player != null)
		{
			int agentDemands = 0;
			int minWage = 0;
			player.GetNewMinimumAndAgentDemands(myClub, out minWage, out agentDemands);

			Debug.Log("wageOffer for " + player.PlayerName + " = " + actualOffer + ", agentDemands = " + minWage + ", minWage = " + agentDemands);
			if (currentState == WageOfferState.ultimatum || currentState == WageOfferState.finalOffer)
			{
				AcceptContractOffer(player, (int)actualOffer, term);
				SetState(WageOfferState.feeAgreed);
			}
			else
			{
				if (actualOffer < agentDemands * 0.75f)
				{
					SetState(WageOfferState.ultimatum);
				}
				else if (actualOffer < agentDemands * 0.9f)
				{
					SetState(WageOfferState.improveOffer);
				}
				else if (actualOffer < agentDemands)
				{
					SetState(WageOfferState.finalOffer);
				}
				else
				{
					AcceptContractOffer(player, (int)actualOffer, term);
					SetState(WageOfferState.feeAgreed);
				}
			}
		}
	}

	/// <summary>
	/// Applies an agreed renewal: sends the acceptance mail, sets the new wage, extends the
	/// contract by the term and updates morale.
	/// </summary>
	public static void AcceptContractOffer(Player player, int wageOffer, int term)
	{
		string boardname = string.Format(ScriptLocalization.The_Board);
		MailManager.AddMail(Mail.MailType.ContractRenewalAccepted, boardname, 30, 1, -2, player, null, null, term, null, wageOffer);

		player.Wage = wageOffer;
		player.ExtendContract(term);
		MoraleManager.UpdatePlayerMoraleAfterGettingNewContract(player);
	}

	public static void AcceptContractOffer(Staff staffMember, int wageOffer, int term)
	{
		string boardname = string.Format(ScriptLocalization.The_Board);
		MailManager.AddMail(Mail.MailType.ContractRenewalAccepted, boardname, 30, 1, -2, null, staffMember, null, term, null, wageOffer);

		staffMember.Wage = wageOffer;
		staffMember.ExtendContract(term);
		MoraleManager.UpdateStaffMoraleAfterGettingNewContract(staffMember);
	}

	/// <summary>
	/// Signing path. It grades the offer, logs the first proposal with the market, then moves the
	/// state, places a competing bid, completes the hire, or dismisses the panel.
	/// </summary>
	void ProcessOffer()
	{
		Club myClub = GameManager.Instance.GetMyClub();
		FreeAgentBidResponse bidResponse = FreeAgentBidResponse.None;
		bool switchingClubs = false;
		if (staff != null)
		{
			bidResponse = WillStaffAcceptOffer(staff, myClub, GetActualWageOffer(), term);
			if (staff.GetClub() != null && staff.GetClub() != myClub)
			{
				switchingClubs = true;
			}
			// Market registration happens only on the first submission, not on resubmissions after
			// improveOffer.
			if (currentState == WageOfferState.makeInitialOffer)
			{
				StaffTransferMarket.PlayerWagesProposed(staff);

				if (bidResponse != FreeAgentBidResponse.None && bidResponse != FreeAgentBidResponse.StaffPositionFilled)
				{
					TransferMarket.PlayerOrStaffOfferMade();
				}
			}
		}
		else if (player != null)
		{
			bidResponse = WillPlayerAcceptOffer(player, myClub, GetActualWageOffer(), term);
			if (player.GetClub() != null && player.GetClub() != myClub)
			{
				switchingClubs = true;
			}
			if (currentState == WageOfferState.makeInitialOffer)
			{
				TransferMarket.PlayerWagesProposed(player);

				if (bidResponse != FreeAgentBidResponse.None && bidResponse != FreeAgentBidResponse.StaffPositionFilled)
				{
					TransferMarket.PlayerOrStaffOfferMade();
				}
			}
		}

		switch (bidResponse)
		{
			case FreeAgentBidResponse.RejectOffer:
				SetState(WageOfferState.ultimatum);
				break;

			// With rival bids the offer is lodged in the market at the current wage with no fee,
			// and the dialog waits with an OK button.
			case FreeAgentBidResponse.RejectOfferForOtherBids:
			case FreeAgentBidResponse.ConsideringOffer:
				if (staff != null)
				{
					StaffTransferOffer offer = new StaffTransferOffer();
					offer._linkedRequest = null;
					offer._linkedRequestID = -1;
					offer._club = myClub;
					offer._clubID = myClub.ClubID;
					offer._wageAmount = GetActualWageOffer();
					offer._feeAmount = 0;
					StaffTransferMarket.MakeOffer(staff, offer);
					SetState(WageOfferState.consideringBids);
				}
				else if (player != null)
				{
					PlayerTransferOffer offer = new PlayerTransferOffer();
					offer._linkedRequest = null;
					offer._linkedRequestID = -1;
					offer._club = myClub;
					offer._clubID = myClub.ClubID;
					offer._wageAmount = GetActualWageOffer();
					TransferMarket.MakeOffer(player, offer);
					SetState(WageOfferState.consideringBids);
				}
				break;

			case FreeAgentBidResponse.ImproveOffer:
				SetState(WageOfferState.improveOffer);
				break;

			case FreeAgentBidResponse.FinalOffer:
				SetState(WageOfferState.finalOffer);
				break;

			// Completes the signing. A different mail is sent when the subject leaves another
			// club, the hire uses the stored fee and chosen term, and pending bids and interest
			// mail are cleared.
			case FreeAgentBidResponse.AcceptOffer:
			{
				if (staff != null)
				{
					string boardname;
					if (switchingClubs)
					{
                        boardname = string.Format(ScriptLocalization.The_Board);
						MailManager.AddMail(Mail.MailType.StaffTransferComplete, boardname, 30, 1, -2, null, staff);
					}
					else
					{
						boardname = string.Format(ScriptLocalization.The_Board);
						MailManager.AddMail(Mail.MailType.NewContractOfferConfirmed, boardname, 30, 1, -2, null, staff);
					}
					AssignStaffToClub(myClub, staff, GetActualWageOffer(), fee, term);
					StaffTransferMarket.ClearPlayerBid(staff);
					MailManager.ClearMailForStaff(Mail.MailType.ContractOfferInterested, staff);
				}
				else if (player != null)
				{
					string boardname;
					if (switchingClubs)
					{
                        boardname = string.Format(ScriptLocalization.The_Board);
						MailManager.AddMail(Mail.MailType.YourTransferCompleted, boardname, 30, 1, -2, player, null, myClub, fee);

						notification.SetMessageText(string.Format("{0}", Utils.GetAgentName((PlayStyle)player.PreferredPlaystyle)), ScriptLocalization.Offerreceived);
					}
					else
					{
						boardname = string.Format(ScriptLocalization.The_Board);
						MailManager.AddMail(Mail.MailType.NewContractOfferConfirmed, boardname, 30, 1, -2, player);
						notification.SetMessageText(string.Format("{0}", Utils.GetAgentName((PlayStyle)player.PreferredPlaystyle)), ScriptLocalization.Offerreceived);
					}

					AssignPlayerToClub(myClub, player, GetActualWageOffer(), fee, term);
					MailManager.ClearMailForPlayer(Mail.MailType.ContractOfferInterested, player);
					TransferMarket.ClearPlayerBid(player);
				}

				SetState(WageOfferState.feeAgreed);
				break;
			}

			// Catches BoardBlockOffer and None. It sends a board mail, blocked-budget for free
			// agents and transfer-blocked otherwise, then closes this panel and shows the
			// notification.
			default:
			{
				//Dismiss and display notification
				if (staff != null)
				{
					string boardname = string.Format(ScriptLocalization.The_Board);
					if (staff.GetClub() == null)
					{
						MailManager.AddMail(Mail.MailType.BoardBlocksContractBudget, boardname, 30, 0, -2, null, staff);
					}
					else
					{
						MailManager.AddMail(Mail.MailType.YourTransferBlocked, boardname, 30, 0, -2, null, staff);
					}
					notification.SetMessageText(ScriptLocalization.The_Board, ScriptLocalization.Offerreceived);
				}
				else if (player != null)
				{
					string boardname = string.Format(ScriptLocalization.The_Board);
					if (player.GetClub() == null)
					{
						MailManager.AddMail(Mail.MailType.BoardBlocksContractBudget, boardname, 30, 0, -2, player);
					}
					else
					{
						MailManager.AddMail(Mail.MailType.YourTransferBlocked, boardname, 30, 0, -2, player);
					}
					notification.SetMessageText(ScriptLocalization.The_Board, ScriptLocalization.Offerreceived);
				}

				Dismiss();
				notification.BringIn();
				break;
			}

			// Leaves the state unchanged, so the user can adjust and submit again after the
			// warning.
			case FreeAgentBidResponse.StaffPositionFilled:
			{
				//Position is filled, show dialog, and then stay
				if (staff != null)
				{
					PanelManager.Instance.ShowWarning(ScriptLocalization.The_Board, string.Format(ScriptLocalization.FireBeforeHire, StaffController.GetStaffRoleString(staff.Position)), Avatar.GetSeedForBoard(GameManager.Instance.GetMyClub()), false);
				}
				break;
			}
		}
	}

	void AssignPlayerToClub(Club club, Player player, int wage, int fee, int term)
	{
		club._squadController.Hire(player, wage, fee, term);
	}

	void AssignStaffToClub(Club club, Staff staff, int wage, int fee, int term)
	{
		club._staffController.Hire(staff, wage, fee, term);
	}

	/// <summary>
	/// Rounds to the nearest multiple of 50 with a floor of 50, e.g. 1234 becomes 1250 and 10
	/// becomes 50.
	/// </summary>
	int RoundWage(float wage)
	{
		wage = Mathf.Round(wage / 50.0f) * 50.0f;
		wage = Mathf.Max(wage, 50.0f);
		return (int)wage;
	}

	void UpdateWageText()
	{
		wageOffer.text = string.Format("{0}", Utils.GetFormattedCurrency(GetActualWageOffer()));
	}

	void UpdateTermText()
	{
		termOffer.text = string.Format(ScriptLocalization.NumYears, term);
	}

	/// <summary>
	/// Moves by the step set in BringIn and clamps at maxWage; the label shows the rounded value.
	/// </summary>
	public void IncreaseWage()
	{
		wage += wageInterval;
		if (wage > maxWage)
		{
			wage = maxWage;
		}
		UpdateWageText();
	}

	public void DecreaseWage()
	{
		wage -= wageInterval;
		if (wage < minWage)
		{
			wage = minWage;
		}
		UpdateWageText();
	}

	/// <summary>
	/// Every submitted, displayed and hired wage goes through this rounding rather than using the
	/// raw wage field.
	/// </summary>
	int GetActualWageOffer()
	{
		return RoundWage(wage);
	}

	/// <summary>
	/// Term changes by one year and is clamped to the range set in BringIn.
	/// </summary>
	public void IncreaseTerm()
	{
		term++;
		if (term > maxTerm)
		{
			term = maxTerm;
		}
		UpdateTermText();
	}

	public void DecreaseTerm()
	{
		term--;
		if (term < minTerm)
		{
			term = minTerm;
		}
		UpdateTermText();
	}

	/// <summary>
	/// Once agreed or waiting on bids, the button closes the dialog to the home screen. Otherwise
	/// it submits: a renewal if the subject is at the user's club or on loan from it, a signing
	/// otherwise.
	/// </summary>
	public void OnAccept()
	{
		if (currentState == WageOfferState.feeAgreed || currentState == WageOfferState.consideringBids)
		{
			homeScreen.BringIn();
			Dismiss();
		}
		else
		{
			if (staff != null)
			{
				if (staff.GetClub() != null && staff.GetClub() == GameManager.Instance.GetMyClub())
				{
					ProcessContractOffer();
				}
				else
				{
					ProcessOffer();
				}
			}
			else if (player != null)
			{
				if ((player.GetClub() == GameManager.Instance.GetMyClub() || (GameManager.Instance.GetMyClub() != null && GameManager.Instance.GetMyClub()._squadController.IsLoanedOutFromThisClub(player) == true)))
				{
					ProcessContractOffer();
				}
				else
				{
					ProcessOffer();
				}
			}
		}
	}
}
