/*
 * Shows queued in-game messages one at a time in a popup, with the sender's portrait and title and
 * the text revealed letter by letter. ShowMessage fills the panel from a TickerTapeEntry and
 * brings it in. When the manager brings it in, navigation is locked and the reveal starts; Update
 * then advances the shared timeOnScreen each frame. OnAccept and OnDecline apply the entry's
 * outcome by its panel type, then either open another panel or look at the next queued entry. If
 * that entry comes from the same sender, the panel is reused; otherwise it is dismissed and
 * TickerTapeList shows the next message. Navigation comes back only in DismissCompleteEvent.
 */
using UnityEngine;
using UnityEngine.UI;

public class TickerTapePopUp : BasePanel
{
	/// <summary>
	/// Seconds per revealed character, so a 200-character message is fully shown after 200 × 0.015
	/// = 3 seconds.
	/// </summary>
	private const float timeToNextLetter = 0.015f;

	public Text titleTextTop;
	public Text titleTextBottom;
	public Text messageText;
	public GameObject button1;
	public Text button1Text;
	public GameObject[] actionBtns;
	public Text[] actionBtnsText;
	public Avatar avatar;
	public StaffSearchDataCard staffDataCard;
	public PlayerInfo_Panel playerDataCard;
	public PlayerInfo_Panel youthPlayerDataCard;
	public PlayerInfo_Panel myPlayerDataCards;

	/// <summary>
	/// Indexed by (int)staff.Position in OnSelectStaffCard, so every position shown there must cast
	/// to 0–6 or the lookup throws.
	/// </summary>
	public BasePanel[] myClubStaffDataCards = new BasePanel[7];

	/// <summary>
	/// Seconds since the current reveal began; reset by StartTickerTape, advanced by Update and
	/// pushed past the end by OnClickThrough.
	/// </summary>
	private float timeOnScreen;
	/// <summary>
	/// Full text of the current message; UpdateDisplayedText only changes how much of it is
	/// visible, not its content.
	/// </summary>
	private string displayText;
	/// <summary>
	/// Entry whose buttons OnAccept and OnDecline act on, and the reference CanSamePanelBeUsed
	/// compares the next entry against.
	/// </summary>
	private TickerTapeEntry thisEntry;
	/// <summary>
	/// Set when a message is loaded and cleared in DismissThisPanel; read through IsShowingMsg.
	/// </summary>
	private bool showingMsg;

	public override void BringIn( bool calledByManager )
	{
		// The base call runs first, so the panel is brought in before nav buttons are locked and
		// the reveal restarts.
		base.BringIn( calledByManager );

		if (calledByManager)
		{
			// Don't allow pressing nav buttons while ticker tapes are displaying to ever get to inconsistent states
			PanelManager.Instance.EnableNavButtons(false);
			StartTickerTape();
		}
	}

	public bool ShowMessage(TickerTapeEntry entry)
	{
		// Game advancing is halted and the entry is stored before the message text is checked.
		GameManager.Instance.HaltAdvance();
		thisEntry = entry;
		displayText = TickerTapeEntry.GetMessage(entry);
		// A null message means nothing is set up or shown, and the caller gets false.
		if ( displayText == null )
		{
			return false;
		}

		// Set either the manager's or a player's photo
		if (entry.staff != null)
		{
			avatar.SetFromSeed( entry.staff._avatarID );
			titleTextTop.text = entry.staff.Name;
			titleTextBottom.text = Utils.GetRoleString( entry.staff.Position );

		}
		else if (entry.player != null)
		{
			avatar.SetFromSeed( entry.player._avatarID );
			titleTextTop.text = entry.player.PlayerName;
			titleTextBottom.text = entry.player.GetRoleString();
		}
		else if (entry.club != null)
		{
			avatar.SetFromSeed( Avatar.GetSeedForBoard(entry.club) );
			titleTextTop.text = I2.Loc.ScriptLocalization.Chairman;
			titleTextBottom.text = I2.Loc.ScriptLocalization.Board_of_Directors;
		}

		// A null backBtnText hides the first button entirely, so the entry decides whether a
		// second choice is offered.
		if ( entry.backBtnText == null )
		{
			button1.SetActive(false);
		}
		else
		{
			button1.SetActive (true);
			button1Text.text = entry.backBtnText;
		}
		SetUpActionBtns(entry);
		showingMsg = true;
		BringIn ();
		return true;
	}

	/// <summary>
	/// Same setup as ShowMessage, but the avatar and titles are left alone because the sender
	/// matches the panel already on screen. The reveal restarts directly instead of bringing the
	/// panel in again, and the entry is taken out of the queue here. thisEntry is replaced even
	/// when false is returned.
	/// </summary>
	private bool ShowMessageFromSameAvatar(TickerTapeEntry entry)
	{
		GameManager.Instance.HaltAdvance();
		thisEntry = entry;
		displayText = TickerTapeEntry.GetMessage(entry);
		if ( displayText == null )
		{
			return false;
		}

		if ( entry.backBtnText == null )
		{
			button1.SetActive(false);
		}
		else
		{
			button1.SetActive (true);
			button1Text.text = entry.backBtnText;
		}
		SetUpActionBtns(entry);
		showingMsg = true;
		StartTickerTape();
		// Reached only when a message exists; on a null message the caller has to remove the entry
		// itself, as OnAccept does.
		TickerTapeList.RemoveEntry(entry);
		return true;
	}

	/// <summary>
	/// Picks one of three button layouts by panel type. actionBtnsText must be at least as long as
	/// actionBtns, since both are read with the same index.
	/// </summary>
	private void SetUpActionBtns(TickerTapeEntry entry)
	{
		switch ( entry.panelType )
		{
		case TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophy:
		case TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophyForCustom:
			// Multiple buttons
			for (int i = 0; i < actionBtns.Length; i++)
			{
				string btnText = null;
				// Button i offers playing style i + 1; OnAccept adds the 1 back. Indexes with no
				// style string get a hidden button.
				btnText = Utils.GetPlayingStyleString(i + 1);
				if (actionBtns[i] != null && actionBtnsText[i] != null)
				{
					if (btnText != null)
					{
						actionBtns [i].SetActive (true);
						actionBtnsText [i].text = btnText;
					} else
					{
						actionBtns [i].SetActive (false);
					}
				}
			}
			break;
		// Button 0 is no bonus, 1 is 5% and 2 is 10%, matching the 0, 0.05 and 0.1 that OnAccept
		// stores. Any further buttons are hidden.
		case TickerTapeEntry.TickerTapePanelType.ManagerRequestsBonus:
			for (int i = 0; i < actionBtns.Length; i++)
			{
				string btnText = null;
				switch (i)
				{
					case 0:
					btnText = I2.Loc.ScriptLocalization.Nothing;
					break;
					case 1:
					btnText = "5%";
					break;
					case 2:
					btnText = "10%";
					break;
					default:
					btnText = null;
					break;
				}
				if (actionBtns[i] != null && actionBtnsText[i] != null)
				{
					if (btnText != null)
					{
						actionBtns [i].SetActive (true);
						actionBtnsText [i].text = btnText;
					} else
					{
						actionBtns [i].SetActive (false);
					}
				}
			}
			break;
		default:
			// Standard optional 2nd btn uage
			for (int i = 0; i < actionBtns.Length; i++)
			{
				// Only the first button is shown, labelled with the entry's advanceBtnText. Unlike
				// the other two layouts, the slots are not null-checked here.
				if (i == 0)
				{
					actionBtns [i].SetActive (true);
					actionBtnsText [i].text = entry.advanceBtnText;
				} else
				{
					actionBtns [i].SetActive (false);
				}
			}
			break;
		}
	}

	private void StartTickerTape()
	{
		// Rendering right after the reset leaves zero characters visible, so no text from the
		// previous message flashes up.
		timeOnScreen = 0;
		UpdateDisplayedText();
		// The avatar speaks until UpdateDisplayedText reaches the end of the text.
		avatar.Speak(true);
	}

	void Update()
	{
		// Runs every frame while the component is enabled, so the reveal speed is tied to elapsed
		// time, not frame rate.
		timeOnScreen += UnityEngine.Time.deltaTime;
		UpdateDisplayedText();
	}

	private void UpdateDisplayedText()
	{
		// Fractional character count, cast down later. For example, 0.1 s / 0.015 = 6.67, so 6
		// characters show.
		float charToShow = timeOnScreen / timeToNextLetter;
		if ( displayText != null )
		{
			int charLength = displayText.Length;
			// Past the end, the count is clamped to the full length and speaking stops.
			// Speak(false) is then called again on every later frame.
			if (charToShow > charLength)
			{
				charToShow = charLength;
				avatar.Speak(false);
			}
			int charLeft = charLength-(int)charToShow;


			// The whole string is always in the Text. The unrevealed tail is drawn fully
			// transparent, so line wrapping stays the same as letters appear. This relies on rich
			// text being enabled. For "Hello" at 0.045 s, three characters are visible: "Hel" in
			// the text's own colour and "lo" in #00000000.
			messageText.text = "<color=#" + Utils.ColorToHex( messageText.color ) + ">" + displayText.Substring(0, (int)charToShow) 
				+ "</color><color=#00000000>" + displayText.Substring( (int)charToShow, charLeft ) + "</color>";
		}
	}

	/// <summary>
	/// One character past the end is enough for the next UpdateDisplayedText to clamp and show
	/// everything. displayText must be non-null here.
	/// </summary>
	public void OnClickThrough()
	{
		// skip to end of ticker tape
		timeOnScreen = (displayText.Length + 1) * timeToNextLetter;
	}

	/// <summary>
	/// Two entries can share the panel when both have the same kind of sender with the same ID.
	/// Staff is checked first, then player, then club. An entry from a staff member never matches
	/// one from a player, even when both exist. A null entry on either side gives false.
	/// </summary>
	public bool CanSamePanelBeUsed(TickerTapeEntry nextEntry)
	{
		// Determine if entries are from the same source and can be combined into one panel
		if (nextEntry != null && thisEntry != null)
		{
			if (nextEntry.staff != null && thisEntry.staff != null && nextEntry.staff.StaffID == thisEntry.staff.StaffID)
			{
				return true;
			}
			else if (nextEntry.player != null && thisEntry.player != null && nextEntry.player.PlayerID == thisEntry.player.PlayerID)
			{
				return true;
			}
			else if (nextEntry.club != null && thisEntry.club != null && nextEntry.club.ClubID == thisEntry.club.ClubID)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Handles the back or decline choice for the current entry. Follow-up messages are queued
	/// through PanelManager rather than shown here, and then the queue path below decides what the
	/// popup does next.
	/// </summary>
	public void OnDecline()
	{
		BasePanel nextPanelToShow = null;
		switch (thisEntry.panelType)
		{
		case TickerTapeEntry.TickerTapePanelType.ManagerStaffNotWanted:
		case TickerTapeEntry.TickerTapePanelType.ManagerStaffNotWanted2:
			// The rejected-termination reply comes from the same staff member and offers only an
			// okay button.
			PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, 
				TickerTapeEntry.TickerTapePanelType.ManagerStaffTerminationRejected,
				null, 
				I2.Loc.ScriptLocalization.ButtonOkay);
			break;
		case TickerTapeEntry.TickerTapePanelType.ScoutSearchTooBusy:
			// param1 carries the playing position of the scout search being cancelled.
			TransferMarket.CancelScoutSearch((PlayingPosition) thisEntry.param1);
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerAdoptPlaystyle:
			// StaffID -1 is excluded, so no reply is queued for that staff.
			if (thisEntry.staff != null && thisEntry.staff.StaffID != -1)
			{
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, 
					TickerTapeEntry.TickerTapePanelType.ManagerAdoptPlaystyleNo,
					null, 
					I2.Loc.ScriptLocalization.ButtonOkay);
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.CoachAdoptPlaystyle:
			PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, 
				TickerTapeEntry.TickerTapePanelType.CoachAdoptPlaystyleNo,
				null, 
				I2.Loc.ScriptLocalization.ButtonOkay);
			break;
		case TickerTapeEntry.TickerTapePanelType.EndSeasonExpireNewDeal2Year:
			LeaveClub();
			break;
		case TickerTapeEntry.TickerTapePanelType.EndSeasonExpireNewDeal1Year:
			LeaveClub();
			break;
		case TickerTapeEntry.TickerTapePanelType.PlayerUnhappy:
			// Declining an unhappy player costs that player 10 morale.
			MoraleManager.AdjustPlayersMorale(thisEntry.player, -10f);
			break;
		default:
			break;
		}

		if (nextPanelToShow != null)
		{
			DismissThisPanel ();
			nextPanelToShow.BringIn ();
		} else
		{
			bool bShowNextMessage = false;
			// The next entry is only peeked at here. When the sender matches, the panel stays up
			// with nav still locked and the new text is typed over the old.
			TickerTapeEntry nextEntry = TickerTapeList.GetNextEntry();
			if (CanSamePanelBeUsed(nextEntry))
			{

				bShowNextMessage = true;
			}

			if (!bShowNextMessage)
			{
				DismissThisPanel();
				TickerTapeList.ShowNextMessage();
			}
			else
			{
				if (bShowNextMessage)
				{
					ShowMessageFromSameAvatar(nextEntry);
				}
			}
		}
	}

	public void DismissThisPanel()
	{
		Dismiss();

		// This should stay false so we can pop up tape tapes during other popup pauses.
		// Otherwise the popup will never actuall finish
		showingMsg = false; 
	}

	/// <summary>
	/// Nav buttons come back only when the dismiss finishes, pairing with the lock taken in
	/// BringIn.
	/// </summary>
	public override void DismissCompleteEvent()
	{
		// Allow navigation again
		PanelManager.Instance.EnableNavButtons(true);
		base.DismissCompleteEvent();
	}

	// This is used for any this message has basic info and you can choose to
	// press an extra 'accept' button in addition to the okay/cancel
	public void OnAccept(int acceptBtnNumber)
	{
		// acceptBtnNumber is the action button index. Only the philosophy and bonus cases read it;
		// the other cases ignore it.
		BasePanel nextPanelToShow = null;
		switch (thisEntry.panelType)
		{
		case TickerTapeEntry.TickerTapePanelType.ManagersSquadReport:
			// Cases that only set nextPanelToShow hand off to the panel opened at the end of this
			// method.
			nextPanelToShow = PanelManager.Instance.GetPanelByName("Manager Recommendations");
			break;
		case TickerTapeEntry.TickerTapePanelType.ScoutRequestInfo:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("Transfers Player Search");
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerMoraleLow:
			// The purchase is attempted first. When it fails, the coin purchase panel is offered
			// instead of the follow-up.
			if (PurchaseProduct(StoreManager.PurchaseID.ManagerAwayTrip))
			{
				Club c = GameManager.Instance.GetMyClub();
				if (c != null)
				{
					Staff m = c.GetStaffMember(StaffType.Manager);
					if (m != null)
					{
						PanelManager.Instance.ShowTickerTapeMessage(m, TickerTapeEntry.TickerTapePanelType.ManagerAwayTrip, 
							null, 
							I2.Loc.ScriptLocalization.ButtonOkay,
							2);
					}
				}
			} else
			{
				nextPanelToShow = PanelManager.Instance.GetPurchaseCoinsPanel();
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerStaffNotWanted:
		case TickerTapeEntry.TickerTapePanelType.ManagerStaffNotWanted2:
			// param1 names the staff member to fire. After firing, applicants are refreshed for
			// that member's position.
			Staff s = TickerTapeEntry.GetStaff(thisEntry.param1);
			if (s != null)
			{
				Club c = s.GetClub();
				if (c != null)
				{
					c._staffController.Fire(s, true, false);
					StaffTransferMarket.SetUpStaffApplicants(s.Position);
				}
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophy:
		case TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophyForCustom:
			// Converts the 0-based button index back to a style number, so button 0 selects style
			// 1.
			acceptBtnNumber ++;
			DataManager.Instance.CurrentUser.PreferredPlaystyle = acceptBtnNumber;
			Club myClub = GameManager.Instance.GetMyClub();
			// A custom club takes the style directly, with no board reply. Other clubs get one of
			// two board replies, depending on whether the choice equals the club's current style.
			// The manager check below runs in every case.
			if (myClub.IsCustomClub())
			{
				myClub.PlayingStyle = acceptBtnNumber;
			} else if (acceptBtnNumber == myClub.PlayingStyle)
			{
				PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.BoardPhilosopyResponse1, 
					I2.Loc.ScriptLocalization.ButtonOkay,
					I2.Loc.ScriptLocalization.Club_Overview);
			} else
			{
				PanelManager.Instance.ShowTickerTapeMessage(myClub, TickerTapeEntry.TickerTapePanelType.BoardPhilosopyResponse2, 
					I2.Loc.ScriptLocalization.ButtonOkay,
					I2.Loc.ScriptLocalization.Club_Overview);
			}

			Staff manager = myClub.GetStaffMember(StaffType.Manager);
			if (manager != null && manager.StaffID != -1)
			{
				if (DataManager.Instance.CurrentUser.PreferredPlaystyle != manager.PreferredPlaystyle)
				{
					// Any manager personality other than 5 gets a yes/no offer to adopt the style;
					// personality 5 gets a refusal instead.
					if (manager.Personality != 5 )
					{
						PanelManager.Instance.ShowTickerTapeMessage(manager, 
							TickerTapeEntry.TickerTapePanelType.ManagerAdoptPlaystyle,
							I2.Loc.ScriptLocalization.BtnNo,
							I2.Loc.ScriptLocalization.BtnYes,
							3);
					} else
					{
						PanelManager.Instance.ShowTickerTapeMessage(manager, 
							TickerTapeEntry.TickerTapePanelType.ManagerWontAdoptPlaystyle,
							null, 
							I2.Loc.ScriptLocalization.ButtonOkay,
							3);
					}
				}
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerRequestFitnessCamp:
			if (PurchaseProduct (StoreManager.PurchaseID.FitnessCamp))
			{
				Club c = GameManager.Instance.GetMyClub();
				if (c != null)
				{
					Staff m = c.GetStaffMember(StaffType.Manager);
					if (m != null)
					{
						PanelManager.Instance.ShowTickerTapeMessage(m, TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport, 
							null, 
							I2.Loc.ScriptLocalization.ButtonOkay);
					}

					Staff c2 = c.GetStaffMember(StaffType.Coach);
					if (c2 != null)
					{
						PanelManager.Instance.ShowTickerTapeMessage(c2, TickerTapeEntry.TickerTapePanelType.SquadRecovery, 
							null, 
							I2.Loc.ScriptLocalization.ButtonOkay, 2);
					}
				}
			} else
			{
				nextPanelToShow = PanelManager.Instance.GetPurchaseCoinsPanel();
			}
			break;

		case TickerTapeEntry.TickerTapePanelType.ManagerRequestPlayerRehab:
			Player player = TickerTapeEntry.GetPlayer(thisEntry.param1);
			if (player != null)
			{
				// The rehab purchase is charged here. On failure the coin panel is offered and no
				// messages are queued.
				if (StoreManager.PurchasePlayerRehab(player))
				{
					// Tickertape animation requests added here, as these don't take up any time to expire. Other Ticker Tapes like manager bonuses are sitting in the queue and displaying at the same time otherwise
					Staff m = GameManager.Instance.GetMyClub().GetStaffMember(StaffType.Manager);
					if (m != null)
					{
						PanelManager.Instance.ShowTickerTapeMessage(m, TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport, 
							null, 
							I2.Loc.ScriptLocalization.ButtonOkay);
					}

					Staff p = GameManager.Instance.GetMyClub().GetStaffMember(StaffType.Physiotherapist);
					// The physio's follow-up is queued only when the player's estimated recovery
					// is more than 2 days. The player's param1 is passed along with it.
					if (p != null && player.GetEstimatedDaysLeftUntilRecovery() > 2)
					{
						PanelManager.Instance.ShowTickerTapeMessage(p, 
							TickerTapeEntry.TickerTapePanelType.PlayerReturnsRehab, 
							null,
							I2.Loc.ScriptLocalization.ButtonOkay,
							2, thisEntry.param1);
					}
				} else
				{
					nextPanelToShow = PanelManager.Instance.GetPurchaseCoinsPanel();
				}
			}

			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerRequestSpecialistTraining:
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerPlayerTerminateRequest:
			Club club2 = GameManager.Instance.GetMyClub();
			Player player3 = TickerTapeEntry.GetPlayer(thisEntry.param1);
			if (club2 != null && player3 != null)
			{
				// If there is a positive severance cost above the remaining transfer budget, the
				// board refuses by mail. For example, 500000 against 300000 gives a refusal. A
				// severance of zero always releases the player.
				double severence = club2._squadController.GetDefaultSeverence(player3);
				if (severence > 0 && club2._financeController.GetRemainingTransferBudget(false) < severence)
				{
					string from = I2.Loc.ScriptLocalization.The_Board;
					MailManager.AddMail(
						Mail.MailType.TerminateContractBoardRefusal3,
						from,
						3,
						0,
						-1,
						player3
					);
				} else
				{
					// Kick off player from squad
					club2._squadController.ReleasePlayer(player3, true, null, 0);

					// Send an email update that it's agreed and done
					string from = I2.Loc.ScriptLocalization.The_Board;
					MailManager.AddMail(
						Mail.MailType.TerminateContractAgreed,
						from,
						2,
						0,
						-2,
						player3
					);

				}
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerDontSellPlayer:
		case TickerTapeEntry.TickerTapePanelType.ManagerDontSellPlayerRes:
		case TickerTapeEntry.TickerTapePanelType.ManagerPlayerNotInPlans:
			Player player6 = TickerTapeEntry.GetPlayer(thisEntry.param1);
			// A null card result falls through to the queue handling at the end instead of opening
			// a panel.
			nextPanelToShow = OnSelectPlayerCard(player6);
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerRequestMoraleCamp:
			if (PurchaseProduct (StoreManager.PurchaseID.MoraleCamp))
			{
				// Tickertape animation requests added here, as these don't take up any time to expire. Other Ticker Tapes like manager bonuses are sitting in the queue and displaying at the same time otherwise
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport, 
					null, 
					I2.Loc.ScriptLocalization.ButtonOkay);
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, 
					TickerTapeEntry.TickerTapePanelType.SquadMoraleCamp,
					null,
					I2.Loc.ScriptLocalization.ButtonOkay, 
					2);
			} else
			{
				nextPanelToShow = PanelManager.Instance.GetPurchaseCoinsPanel();
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerRequestsBonus:
			// For a button number outside 0–2, no bonus or message is set, but the morale update
			// still runs with an adjustment of 0.
			float moraleAdj = 0f;
			Staff m2 = GameManager.Instance.GetMyClub().GetStaffMember(StaffType.Manager);
			switch (acceptBtnNumber)
			{
			case 0:
				DataManager.Instance.CurrentUser.hittingTargetBonus = 0f;
				moraleAdj = -0.15f;
				PanelManager.Instance.ShowTickerTapeMessage(m2, TickerTapeEntry.TickerTapePanelType.ManagerNotHappyNoBonus, 
					null, 
					I2.Loc.ScriptLocalization.ButtonOkay, 0);
				break;
			case 1:
				DataManager.Instance.CurrentUser.hittingTargetBonus = 0.05f;
				moraleAdj = 0.02f;
				PanelManager.Instance.ShowTickerTapeMessage(m2, TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport, 
					null, 
					I2.Loc.ScriptLocalization.ButtonOkay);
				break;
			case 2:
				DataManager.Instance.CurrentUser.hittingTargetBonus = 0.1f;
				moraleAdj = 0.06f;
				PanelManager.Instance.ShowTickerTapeMessage(m2, TickerTapeEntry.TickerTapePanelType.ManagerThanksSupport, 
					null, 
					I2.Loc.ScriptLocalization.ButtonOkay);
				break;
			}
			MoraleManager.UpdateMoraleAfterBonusRequest(moraleAdj);
			break;
		case TickerTapeEntry.TickerTapePanelType.BoardWageIncreaseOffer:
			int wageTotalPlusIncrease;
			int wageIncreaseTotal;
			string from_W = string.Format(I2.Loc.ScriptLocalization.The_Board);
			// Returns the annual wage total with the increase, and the increase itself, which is
			// taken off the transfer budget.
			GameManager.Instance.GetMyClub()._financeController.GetNewBudgetsIfWageIncreaseRequestAccepted(out wageTotalPlusIncrease, out wageIncreaseTotal);
			int currTransferBudget = GameManager.Instance.GetMyClub()._financeController.TransferBudget - wageIncreaseTotal;
			MailManager.AddMail(
				Mail.MailType.WageBudgetIncreaseRequest,
				from_W,
				7,
				0,
				0,
				null,
				null,
				GameManager.Instance.GetMyClub(),
				wageTotalPlusIncrease / 52, // Weekly
				null,
				currTransferBudget
			);
			break;
		case TickerTapeEntry.TickerTapePanelType.PlayerTransferRequest:
			// Listing is skipped for a player who is already on the transfer list.
			if (!thisEntry.player.IsTransferListed())
			{
				thisEntry.player.TransferListPlayer(thisEntry.player.GetGenericPlayerValuation());
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.StaffWantsTraining:
			if (!StoreManager.PurchaseStaffTraining(thisEntry.staff))
			{
				nextPanelToShow = PanelManager.Instance.GetPurchaseCoinsPanel();
			} else
			{
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.StaffTrainingConfirm, 
					null, 
					I2.Loc.ScriptLocalization.ButtonOkay);
				// Morale is capped at 100, so 90 + 25 gives 100.
				thisEntry.staff.Morale = Mathf.Min(100, thisEntry.staff.Morale + 25);
				PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, TickerTapeEntry.TickerTapePanelType.StaffTrainingComplete, 
					null, 
					I2.Loc.ScriptLocalization.ButtonOkay, 60);
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerTargetsToHard:
		case TickerTapeEntry.TickerTapePanelType.BoardBudgetsSet:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("The Board - Main");
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagersMoodNotHelping:
		case TickerTapeEntry.TickerTapePanelType.PlayerDislikesManager:
		case TickerTapeEntry.TickerTapePanelType.ManagerIntroduction:
			Club club4 = GameManager.Instance.GetMyClub();
			Staff manager2 = club4.GetStaffMember(StaffType.Manager);
			nextPanelToShow = OnSelectStaffCard(manager2);
			break;
		case TickerTapeEntry.TickerTapePanelType.ComManagerIntroduction:
			Club club7 = GameManager.Instance.GetMyClub();
			Staff commMng2 = club7.GetStaffMember(StaffType.CommercialManager);
			nextPanelToShow = OnSelectStaffCard(commMng2);
			break;
		case TickerTapeEntry.TickerTapePanelType.ScoutIntroduction:
			Club club3 = GameManager.Instance.GetMyClub();
			Staff scout2 = club3.GetStaffMember(StaffType.Scout);
			nextPanelToShow = OnSelectStaffCard(scout2);
			break;
		case TickerTapeEntry.TickerTapePanelType.PlayerDislikesCoach:
			Club club6 = GameManager.Instance.GetMyClub();
			Staff coach = club6.GetStaffMember(StaffType.Coach);
			nextPanelToShow = OnSelectStaffCard(coach);
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerMoanInjuries:
			Club club8 = GameManager.Instance.GetMyClub();
			Staff physio3 = club8.GetStaffMember(StaffType.Physiotherapist);
			nextPanelToShow = OnSelectStaffCard(physio3);
			break;
		case TickerTapeEntry.TickerTapePanelType.SquadMoraleHigh:
		case TickerTapeEntry.TickerTapePanelType.SquadMoraleLow:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("Team Main");
			break;
		case TickerTapeEntry.TickerTapePanelType.OverBudget1:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("Finances");
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerYouthFacToPoor:
		case TickerTapeEntry.TickerTapePanelType.AcademyFacilitiesPoor:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("ConstructionPanel");
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerTrainingGroundPoor:
		case TickerTapeEntry.TickerTapePanelType.PlayerDoesntLikeTrainingGround:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("ConstructionPanel");
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagementChangesNeeded:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("Staff Main");
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerSquadBelow:
		case TickerTapeEntry.TickerTapePanelType.PlayerSquadNotStrongEnough:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("Team Main");
			break;
		case TickerTapeEntry.TickerTapePanelType.BoardPhilosopyResponse1:
		case TickerTapeEntry.TickerTapePanelType.BoardPhilosopyResponse2:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("Board - Club Overview");
			break;
		case TickerTapeEntry.TickerTapePanelType.Setticketpriceing:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("Commercial Overview");
			break;
		case TickerTapeEntry.TickerTapePanelType.BoardUpgradeAdvice:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("ConstructionPanel");
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerUpgradeRequest:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("ConstructionPanel");
			break;
		case TickerTapeEntry.TickerTapePanelType.ScoutPotentialReport:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("Team Main");
			break;
		case TickerTapeEntry.TickerTapePanelType.PlayerMoansAboutPlayer:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("Team Main");
			break;
		case TickerTapeEntry.TickerTapePanelType.Boardurgesimprovements:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("ConstructionPanel");
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerContractUp:
			Club club5 = GameManager.Instance.GetMyClub();
			Staff manager3 = club5.GetStaffMember(StaffType.Manager);
			nextPanelToShow = OnSelectStaffCard(manager3);
			break;
		case TickerTapeEntry.TickerTapePanelType.ScoutSearchResults:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("Transfers Targets");
			break;
		case TickerTapeEntry.TickerTapePanelType.ScoutSearchStart:
		case TickerTapeEntry.TickerTapePanelType.ScoutSearchTooBusy:
			// Accepting either scout message buys an expedited search for the position in param1;
			// a failed purchase offers coins.
			if (StoreManager.PurchaseExpeditedScoutSearch((PlayingPosition) thisEntry.param1))
			{
				TransferMarket.OptimizeScoutSearch((PlayingPosition) thisEntry.param1);
				PanelManager.Instance.ShowTickerTapeMessage (thisEntry.staff, TickerTapeEntry.TickerTapePanelType.ScoutSearchExternal, 
					null, 
					I2.Loc.ScriptLocalization.ButtonOkay);
			} else
			{
				nextPanelToShow = PanelManager.Instance.GetPurchaseCoinsPanel();
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.ManagerAdoptPlaystyle:
			// Accepting records on the user that the manager is forced to match the user's play
			// style.
			DataManager.Instance.CurrentUser.ForceManagerToMatchYourPlayStyle = 1;
			PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, 
				TickerTapeEntry.TickerTapePanelType.ManagerAdoptPlaystyleYes,
				null, 
				I2.Loc.ScriptLocalization.ButtonOkay);
			break;
		case TickerTapeEntry.TickerTapePanelType.CoachAdoptPlaystyle:
			DataManager.Instance.CurrentUser.ForceCoachToMatchYourPlayStyle = 1;
			MoraleManager.AdjustMoraleAfterForcingPlayStyle(thisEntry.staff);
			PanelManager.Instance.ShowTickerTapeMessage(thisEntry.staff, 
				TickerTapeEntry.TickerTapePanelType.CoachAdoptPlaystyleYes,
				null, 
				I2.Loc.ScriptLocalization.ButtonOkay);
			break;
		case TickerTapeEntry.TickerTapePanelType.EndSeasonContractNewDeal:
			// The number passed is the length of the new deal, so the two-year offer extends by 2.
			DataManager.Instance.CurrentUser.ExtendContract(1);
			break;
		case TickerTapeEntry.TickerTapePanelType.EndSeasonContractDismiss:
			LeaveClub();
			break;
		case TickerTapeEntry.TickerTapePanelType.EndSeasonExpireNewDeal2Year:
			DataManager.Instance.CurrentUser.ExtendContract(2);
			break;
		case TickerTapeEntry.TickerTapePanelType.EndSeasonExpireNewDeal1Year:
			DataManager.Instance.CurrentUser.ExtendContract(1);
			break;
		case TickerTapeEntry.TickerTapePanelType.EndSeasonExpireDismiss:
			LeaveClub();
			break;
		case TickerTapeEntry.TickerTapePanelType.UpgradeCoachingBadge:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("You IAP Pop Up - Upgrade Badge");
			break;
		case TickerTapeEntry.TickerTapePanelType.SquadRehab:
			Club club9 = GameManager.Instance.GetMyClub();
			Staff physio = club9.GetStaffMember(StaffType.Physiotherapist);
			nextPanelToShow = OnSelectStaffCard(physio);
			break;
		case TickerTapeEntry.TickerTapePanelType.UpgradeCoachingBadge1:
			DataManager.Instance.CurrentUser.ExtendContract(1);
			break;
		case TickerTapeEntry.TickerTapePanelType.StaffTrainingComplete:
			thisEntry.staff.IncreaseStaffRatingAfterTraining();
			break;
		case TickerTapeEntry.TickerTapePanelType.AcademyManagerRecommend:
			Player youthPlayer = TickerTapeEntry.GetPlayer(thisEntry.param1);
			if (youthPlayer != null)
			{
				nextPanelToShow = OnSelectYouthPlayerCard(youthPlayer);
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.AcademyManagerRemind:
			Club club10 = GameManager.Instance.GetMyClub();
			Staff acadManager = club10.GetStaffMember(StaffType.AcademyManager);
			nextPanelToShow = OnSelectStaffCard(acadManager);
			break;
		case TickerTapeEntry.TickerTapePanelType.BoardBuyCoins:
			nextPanelToShow = PanelManager.Instance.GetPurchaseCoinsPanel();
			break;
		case TickerTapeEntry.TickerTapePanelType.Hints:
			nextPanelToShow = PanelManager.Instance.GetHintsAndTipsPanel();
			break;
		case TickerTapeEntry.TickerTapePanelType.BoardInvestmentReq:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("Board - IAP Pop Up - Raise Finance");
			break;
		case TickerTapeEntry.TickerTapePanelType.FanBoostRequest:
			if (!PurchaseProduct(StoreManager.PurchaseID.FanbaseIncrease))
			{
				nextPanelToShow = PanelManager.Instance.GetPurchaseCoinsPanel();
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.LowerPricesRequest:
			// param1 of this entry holds the new gate price.
			DataManager.Instance.CurrentUser.GatePrice = thisEntry.param1;
			break;
		case TickerTapeEntry.TickerTapePanelType.UpgradeFacReq:
			nextPanelToShow = PanelManager.Instance.GetPanelByName("ConstructionPanel");
			break;
		case TickerTapeEntry.TickerTapePanelType.PlayerUnhappy:
			if (!thisEntry.player.IsTransferListed())
			{
				thisEntry.player.TransferListPlayer(thisEntry.player.GetGenericPlayerValuation());
			}
			break;
		case TickerTapeEntry.TickerTapePanelType.PhysioPlayerReturn:
			Club club14 = GameManager.Instance.GetMyClub();
			Staff physio2 = club14.GetStaffMember(StaffType.Physiotherapist);
			nextPanelToShow = OnSelectStaffCard(physio2);
			break;
		}

		// The coin panel is matched by reference. Only a BoardBuyCoins entry dismisses the popup
		// first. After a failed purchase the popup stays up under the coin panel, so the same
		// offer can still be accepted.
		if (nextPanelToShow != null)
		{
			if (nextPanelToShow == PanelManager.Instance.GetPurchaseCoinsPanel())
			{
				if (thisEntry.panelType == TickerTapeEntry.TickerTapePanelType.BoardBuyCoins)
				{
					DismissThisPanel();
				}
				PanelManager.Instance.ShowBuyCoinsPanel(true);
			}
			else
			{
				DismissThisPanel ();
				nextPanelToShow.BringIn ();
			}
		} else
		{
			// With no panel to open, the popup either continues with the same sender or dismisses
			// and hands control back to the queue.
			bool bShowNextMessage = false;
			TickerTapeEntry nextEntry = TickerTapeList.GetNextEntry();
			if (CanSamePanelBeUsed(nextEntry))
			{
				bShowNextMessage = true;
			}

			if (!bShowNextMessage)
			{
				DismissThisPanel();
				TickerTapeList.ShowNextMessage();
			} else if (bShowNextMessage)
			{
				// If the next entry has no message, ShowMessageFromSameAvatar has already made it
				// thisEntry. The entry is dropped from the queue and OnAccept runs again with the
				// same button number. So the silent entry's accept outcome is applied, and the
				// queue after it is checked.
				if (!ShowMessageFromSameAvatar(nextEntry))
				{
					TickerTapeList.RemoveEntry(nextEntry);
					OnAccept(acceptBtnNumber);
				}
			}
		}
	}

	private void LeaveClub()
	{
		// The user is left with no club.
		GameManager.Instance.SetClub(null, false);
	}

	private BasePanel OnSelectPlayerCard(Player player)
	{
		// A player with ClubID -10 is routed to the youth card.
		if (player != null && player.ClubID == -10)
		{
			return OnSelectYouthPlayerCard(player);
		}

		// playerDataCard must be assigned even for the user's own players, since it gates both
		// branches.
		if (player != null && playerDataCard != null)
		{
			Club club = GameManager.Instance.GetMyClub();
			// Players from other clubs get the general card; the user's own players get the
			// full-stats card.
			if (player.GetClub()!=club)
			{
				// Show normal players data card (where can see other details)
				playerDataCard.SetPlayer(player);
				return playerDataCard;
			} else
			{
				// Show data card as this is your club so can see full stats
				myPlayerDataCards.SetPlayer(player);
				return myPlayerDataCards;
			}
		}
		return null;
	}

	private BasePanel OnSelectYouthPlayerCard(Player player)
	{
		if (player != null && youthPlayerDataCard != null)
		{
			youthPlayerDataCard.SetPlayer(player);
			return youthPlayerDataCard;
		}
		return null;
	}

	private BasePanel OnSelectStaffCard(Staff staff)
	{
		if (staff != null)
		{
			Club cl = GameManager.Instance.GetMyClub();
			// Staff at another club, or any staff when the user has no club, get the search card
			// filled with that staff member. The user's own staff get the card for their position,
			// returned without being given the staff member.
			if (staff.GetClub() != cl || cl == null)
			{
				if (staffDataCard != null)
				{
					staffDataCard.SetStaff(staff);
					return staffDataCard;
				}
			} else
			{
				// your staff show out your club stuff - coach, fitness coach, physio, scout, youth manager,con manager, lead physio, etc
				BasePanel othercard = myClubStaffDataCards[(int)staff.Position];
				if (othercard != null)
				{
					return othercard;
				}
			}
		}
		return null;
	}

	public bool IsShowingMsg()
	{
		return showingMsg;
	}

	public bool PurchaseProduct(StoreManager.PurchaseID purchase)
	{
		// Looks up the price data for the product, then attempts the currency purchase. The result
		// tells whether it succeeded.
		StoreManager.CurrencyPurchase coinPurchase = StoreManager.GetPurchaseData(purchase);
		return StoreManager.MakeCurrencyPurchase( coinPurchase );
	}
}
