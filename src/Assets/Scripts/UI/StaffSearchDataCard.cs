/*
 * Shows a searched staff member's details and handles an approach to sign them. SetStaff stores
 * the member, and a BringIn from the panel manager then runs UpdateDisplayData, which fills each
 * assigned widget and compares the member with the player's club staff rating, remaining wage
 * budget and manager's playing style. OnMakeApproach checks the board's limits in a fixed order,
 * then opens the contract pop-up or the compensation pop-up, or shows a warning from the board or
 * the member's agent.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class StaffSearchDataCard : BasePanel
{
	[SerializeField]
	private Avatar _avatar;
	[SerializeField]
	private Text _roleText;
	[SerializeField]
	private Text _teamText;
	[SerializeField]
	private Text _nameText;
	[SerializeField]
	private Text _ratingText;
	[SerializeField]
	private Text _ageText;
	[SerializeField]
	private Text _nationalityText;
	[SerializeField]
	private Text _moraleText;
	[SerializeField]
	private Text _wageText;
	[SerializeField]
	private Text _contractExpiryText;
	[SerializeField]
	private Text tierRating;
	[SerializeField]
	private Text levelText;
	[SerializeField]
	private Text status;
	
	[SerializeField]
	private GameObject moraleUp;
	[SerializeField]
	private GameObject moraleDown;
	[SerializeField]
	private GameObject moraleLevel;
	
	/// <summary>
	/// One object per morale state, indexed by the integer value of Utils.MoraleState; only the
	/// matching object is shown.
	/// </summary>
	[SerializeField]
	private GameObject[] staffMoraleStates;

	// sub panels
	public Text managementStyle;
	public Text playingStyle;
	public Text prefferedFormation;
	public Text possesionMentality;
	public Text defensiveStratergy;
	public Text extraInfo;

    public GameObject tacticleInfoPanel;
    public GameObject extraInfoPanel;

    public Text staffRatingText;
	public Text wageBudgetText;
	public Text playingSTyleText;
	public Text makeApproachBtnText;

	/// <summary>
	/// Opened directly for a free agent, or once a fee has been accepted, so that only the salary
	/// remains to be agreed.
	/// </summary>
	public StaffRenewContractPopUp offerContractPopUp;

	/// <summary>
	/// Opened when the member has a club, no bid for them is open and they are attracted to the
	/// player's club.
	/// </summary>
	public StaffAgreeCompensationPopUp agreeCompensationPopUp;

	/// <summary>
	/// Set by SetStaff, and it must be set before BringIn(true) because the display code reads it.
	/// </summary>
	private Staff staffMember;
	
	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		
		if(calledByManager)
		{
			UpdateDisplayData();
		}
	}
	
	/// <summary>
	/// Only stores the reference; the widgets are not refreshed until the panel manager next brings
	/// the panel in.
	/// </summary>
	public void SetStaff(Staff newStaffMember)
	{
		staffMember = newStaffMember;
	}
	
	/// <summary>
	/// Most widgets are checked before use, so a card missing some of them still fills the rest.
	/// </summary>
	private void UpdateDisplayData()
	{
		/* - Display the player data - */
		if(staffMember != null)
		{
            Club staffClub = staffMember.GetClub();

			if(_avatar != null)
			{
				_avatar.SetFromSeed(staffMember._avatarID);
			}
			
			if(_roleText != null)
			{
				_roleText.text = Utils.GetRoleString(staffMember.Position);
			}

			if(_teamText != null)
			{
                // A free agent has no club, so the team text is cleared instead of keeping the
                // previous member's team.
                if (staffClub != null)
                {
                    _teamText.text = staffMember.GetClub().ClubName;
                }
                else
                {
                    _teamText.text = string.Empty;
                }
			}
			
			if(_nameText != null)
			{
				_nameText.text = staffMember.Name;
			}
			
			if(_ageText != null)
			{
				_ageText.text = staffMember.GetAge().ToString();
			}


            if (_nationalityText != null)
            {
                // The nationality value is used as a localization term and is not shown raw.
                _nationalityText.text = ScriptLocalization.Get(staffMember.Nationality);
            }

            if (_ratingText != null)
			{
				_ratingText.text = staffMember.Rating.ToString();
			}
			
			if(_wageText != null)
			{
				_wageText.text = string.Format("{0}", Utils.GetFormattedCurrency(staffMember.Wage));
			}
			
			if(_contractExpiryText != null)
			{
				_contractExpiryText.text = staffMember.GetContractExpiryYearString();
			}
			
			if(_moraleText != null)
			{
				_moraleText.text = Utils.GetMoraleString(staffMember.Morale);
			}
			
			// The arrows change only when all three are assigned; exactly one is then active,
			// picked by the sign of the morale change.
			if(moraleUp != null && moraleDown != null && moraleLevel != null)
			{
				if(staffMember.MoraleChange > 0.0)
				{
					moraleUp.SetActive(true);
					moraleDown.SetActive(false);
					moraleLevel.SetActive(false);
				}
				else if (staffMember.MoraleChange < 0.0 )
				{
					moraleUp.SetActive(false);
					moraleDown.SetActive(true);
					moraleLevel.SetActive(false);
				}
				else 
				{
					moraleUp.SetActive(false);
					moraleDown.SetActive(false);
					moraleLevel.SetActive(true);
				}
			}
			
			Utils.MoraleState state = Utils.GetMoraleState(staffMember.Morale);
			// The bounds check skips the whole loop when the array is too short; with five objects
			// and state 2, only element 2 is active.
			if (staffMoraleStates != null && staffMoraleStates.Length > (int)state)
			{
				for(int i = 0; i < staffMoraleStates.Length; i ++ )
				{
					if((int)state == i)
					{
						staffMoraleStates[i].SetActive(true);
					}
					else
					{
						staffMoraleStates[i].SetActive(false);
					}
				}
			}
			
			if(levelText != null)
			{
				// Scouts and commercial managers use the coaching scale and physiotherapists use
				// the physio scale; any other role leaves levelText as it was for the last member
				// shown.
				switch (staffMember.Position)
				{
					case StaffType.Manager:
					case StaffType.AssistantManager:
					case StaffType.Coach:
					case StaffType.AcademyManager:
					case StaffType.Scout:
						levelText.text = Staff.GetCoachingQualification(staffMember.Rating);
						break;
					case StaffType.Physiotherapist:
						levelText.text = Staff.GetPhysioQualification(staffMember.Rating);
						break;
					case StaffType.CommercialManager:
						levelText.text = Staff.GetCoachingQualification(staffMember.Rating);
						break;
					default:
						break;
				}
			}

			// Both branches activate the tactical and extra panels; the four managerial roles fill
			// them with their own style, formation, mentality and tactic, while other roles show
			// Unknown.
			if (staffMember.Position == StaffType.Manager ||
			    staffMember.Position == StaffType.AssistantManager ||
			    staffMember.Position == StaffType.Coach ||
			    staffMember.Position == StaffType.AcademyManager)
			{
                if (tacticleInfoPanel != null)
                {
                    tacticleInfoPanel.SetActive(true);
                }

                if (extraInfoPanel != null)
                {
                    extraInfoPanel.SetActive(true);
                }

				if (managementStyle != null) 
				{
					managementStyle.text = Utils.GetPersonalityString (staffMember.Personality);
				}
				
				if (playingStyle != null) 
				{
					playingStyle.text = Utils.GetPlayingStyleString (staffMember.PreferredPlaystyle);
				}
				
				if(prefferedFormation != null)
				{
					prefferedFormation.text = FormationManager.GetFormationString (staffMember.PreferredFormation);
				}
				
				if(possesionMentality != null)
				{
					possesionMentality.text = Utils.GetMentalityString (staffMember.Mentality);
				}
				
				if(defensiveStratergy != null)
				{
					defensiveStratergy.text = Utils.GetTacticString (staffMember.Tactic);
				}
				
				if (extraInfo != null) 
				{
					extraInfo.text = staffMember.GetContractStatusString ();
				}
			} 
			else
			{
                if (tacticleInfoPanel != null)
                {
                    tacticleInfoPanel.SetActive(true);
                }

                if (extraInfoPanel != null)
                {
                    extraInfoPanel.SetActive(true);
                }

				if (managementStyle != null) 
				{
					managementStyle.text = ScriptLocalization.Unknown;
				}
				
				if (playingStyle != null) 
				{
					playingStyle.text = ScriptLocalization.Unknown;
				}
				
				if(prefferedFormation != null)
				{
					prefferedFormation.text = ScriptLocalization.Unknown;
				}
				
				if(possesionMentality != null)
				{
					possesionMentality.text = ScriptLocalization.Unknown;
				}
				
				if(defensiveStratergy != null)
				{
					defensiveStratergy.text = ScriptLocalization.Unknown;
				}
				
				if (extraInfo != null) 
				{
					extraInfo.text = staffMember.GetContractStatusString ();
				}
			}

			if (status != null) 
			{
				status.text = staffMember.GetContractStatusString ();
			}

			// The remaining widgets compare the member with the player's own club.
			Club myClub  = GameManager.Instance.GetMyClub ();
				
			if (staffRatingText != null) 
			{
				// The member's rating is compared with the club staff rating, so 62 against 60
				// reports higher than average.
				if(staffMember.Rating > myClub.GetStaffRating ())
				{
					staffRatingText.text = ScriptLocalization.StaffRatedHigherThanAverage;
				}
				else if(staffMember.Rating < myClub.GetStaffRating ())
				{
					staffRatingText.text = ScriptLocalization.StaffRatedLowerThanAverage;
				}
				else
				{
					staffRatingText.text = ScriptLocalization.StaffRatedSameAverage;
				}
			}

			// Uses Unity's object truth test, which is false for an unassigned or destroyed
			// component.
			if(wageBudgetText)
			{
				wageBudgetText.text = string.Format (ScriptLocalization.RemainingWageBudgetAvailable, Utils.GetFormattedCurrency (myClub._financeController.GetRemainingWageBudget (true)));
			}

			if (playingSTyleText) 
			{
				// The manager is not compared with itself; only these three roles show the text,
				// and every other role hides it.
				if(staffMember.Position == StaffType.AssistantManager ||
				   staffMember.Position == StaffType.Coach ||
				   staffMember.Position == StaffType.AcademyManager)
				{
					playingSTyleText.gameObject.SetActive(true);
					
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					
					// Styles are compared by their display strings, so two values that map to the
					// same string count as a match.
					if(Utils.GetPlayingStyleString(staffMember.PreferredPlaystyle).Equals(Utils.GetPlayingStyleString(manager.PreferredPlaystyle)))
					{
						playingSTyleText.text = ScriptLocalization.MatchesManagersPreferredPlayStyle;
					}
					else
					{
						playingSTyleText.text = ScriptLocalization.DoesntMatchManagersPreferredPlayingStyle;
					}
				}
				else
				{
					playingSTyleText.gameObject.SetActive(false);
				}
			}
		}

		if (makeApproachBtnText != null) 
		{
			// A free agent, or a member whose fee has been accepted, needs only a contract, so the
			// button reads Offer Contract.
			if(staffMember.GetClub() == null || StaffTransferMarket.HasHadBidAccepted(staffMember))
			{
				makeApproachBtnText.text = ScriptLocalization.Offer_Contract;
			}
			else
			{
				makeApproachBtnText.text = ScriptLocalization.Make_Approach;
			}
		}
	}
	
	/// <summary>
	/// The first check that applies decides the result: an open offer for this role, a filled role,
	/// then the daily offer limit. After those, free agents go straight to salary, open bids follow
	/// their state, three or more bids are refused, and otherwise a compensation fee is agreed
	/// first.
	/// </summary>
	public void OnMakeApproach()
	{
		Club myClub = GameManager.Instance.GetMyClub();
		// The player's club's current holder of this role; a missing member or a StaffID of -1
		// counts as a vacancy.
		Staff existingStaff = myClub.GetStaffMember (staffMember.Position);

		if(StaffTransferMarket.OpenOffersForStaffInThisRole(staffMember.Position))
		{
			PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), string.Format(ScriptLocalization.MadeOfferForThisRoleAlready, StaffController.GetStaffRoleString(staffMember.Position)), Avatar.GetSeedForBoard(GameManager.Instance.GetMyClub()));

		}
		else if (existingStaff != null && existingStaff.StaffID != -1)
		{
			PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), string.Format(ScriptLocalization.NeedToFire, StaffController.GetStaffRoleString(staffMember.Position)), Avatar.GetSeedForBoard(GameManager.Instance.GetMyClub()));
		}
		else if(TransferMarket.HasReachedMaxDailyOffers ())
		{
			PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), string.Format(ScriptLocalization.NoMoreOffersCanBeMadeToday), Avatar.GetSeedForBoard(GameManager.Instance.GetMyClub()));
		}
		else
		{
			// Whether the member is attracted to the club; when this is false, every path that
			// would open a pop-up shows the agent's refusal instead.
			bool doesPlaystyleMatch = staffMember.IsStaffMemberAtractedToClub (myClub);
			StaffTransferState transferState;
			
			if(staffMember.GetClub() == null)
			{
				if(doesPlaystyleMatch)
				{
					GoToSalary();
				}
				else
				{
					// The refusal comes from an agent chosen by the member's preferred playstyle,
					// which sets both the name and the avatar.
					PanelManager.Instance.ShowWarning ( string.Format ("{0}", Utils.GetAgentName ((PlayStyle)(staffMember.PreferredPlaystyle))), string.Format (ScriptLocalization.NoInterestInJoiningClubOfYourSize), Utils.GetAgentAvatar ((PlayStyle)staffMember.PreferredPlaystyle), false, true);
				}
			}
			else if (StaffTransferMarket.IsPlayerBidOpen (staffMember, out transferState))
			{
				// Fee accepted means only wages remain, so the salary pop-up opens; wages already
				// proposed means waiting for a reply; any other open state does nothing.
				if(transferState == StaffTransferState.feeAccepted)
				{
					if(doesPlaystyleMatch)
					{
						GoToSalary();
					}
					else
					{
						PanelManager.Instance.ShowWarning ( string.Format ("{0}", Utils.GetAgentName ((PlayStyle)(staffMember.PreferredPlaystyle))), string.Format (ScriptLocalization.NoInterestInJoiningClubOfYourSize), Utils.GetAgentAvatar ((PlayStyle)staffMember.PreferredPlaystyle), false, true);
					}
				}
				else if (transferState == StaffTransferState.wagesProposed)
				{
					ShowWaitingForResponseWarning();
				}
			}
			else if (StaffTransferMarket.GetNumPlayerBids(staffMember) >= 3)
			{
				ShowTooManyBidsWarning();
			}
			else if(doesPlaystyleMatch)
			{
				GoToCompensation();
			}
			else
			{
				PanelManager.Instance.ShowWarning ( string.Format ("{0}", Utils.GetAgentName ((PlayStyle)(staffMember.PreferredPlaystyle))), string.Format (ScriptLocalization.NoInterestInJoiningClubOfYourSize), Utils.GetAgentAvatar ((PlayStyle)staffMember.PreferredPlaystyle), false,true);
			}
		}
	}

	private void GoToCompensation()
	{
		// The member is set before BringIn so the pop-up opens on this staff member.
		agreeCompensationPopUp.SetStaffMember (staffMember);
		agreeCompensationPopUp.BringIn ();
	}

	private void GoToSalary()
	{
		offerContractPopUp.SetStaffMember (staffMember, 0);
		offerContractPopUp.BringIn ();
	}

	private void ShowWaitingForResponseWarning()
	{
		PanelManager.Instance.ShowWarning(string.Format(ScriptLocalization.The_Board), string.Format(ScriptLocalization.OfferForStaffMemberPending), Avatar.GetSeedForBoard(GameManager.Instance.GetMyClub()));
	}
	
	private void ShowTooManyBidsWarning()
	{
		// Both the agent name and the avatar come from the member's preferred playstyle, as in the
		// other agent refusals.
		PanelManager.Instance.ShowWarning ( string.Format ("{0}", Utils.GetAgentName ((PlayStyle)staffMember.PreferredPlaystyle)), string.Format (ScriptLocalization.NotAcceptingOffersFromYouAtThisTime), Utils.GetAgentAvatar ((PlayStyle)staffMember.PreferredPlaystyle));
	}
}
