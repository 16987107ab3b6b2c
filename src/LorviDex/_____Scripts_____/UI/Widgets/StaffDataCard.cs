/*
 * Fills a staff card's UI from one club staff member, chosen by _staffType, and routes its buttons
 * to training, contract and tactics pop-ups. The club is taken from DataManager's list by _clubID
 * when that is positive, otherwise from GameManager.GetMyClub. The training, renewal, play-style
 * and tactics handlers repeat this lookup. UpdateDisplayData runs on each enable and is public so
 * other code can refresh the card. Each text, avatar and button field is null-checked and skipped
 * when unassigned, and a club without a member of that type gets a blanked card.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffDataCard : MonoBehaviour
{
	[SerializeField] private Avatar _avatar;
	[SerializeField] private StaffType _staffType;

	//debug fake clubs
	[SerializeField] private int _clubID;

	[SerializeField] private Text _staffRoleText;
	[SerializeField] private Text _clubNameText;
	[SerializeField] private Text _nameText;
	[SerializeField] private Text _ratingText;
	[SerializeField] private Text _ageText;
	[SerializeField] private Text _nationalityText;
	[SerializeField] private Text _moraleText;
	[SerializeField] private Text _wageText;
	[SerializeField] private Text _contractExpiryText;
	[SerializeField] private Text levelText;
	[SerializeField] private Text status;

	[SerializeField] private GameObject moraleUp;
	[SerializeField] private GameObject moraleDown;
	[SerializeField] private GameObject moraleLevel;


	//debug
	[SerializeField] private GameObject[] staffMoraleStates;
	[SerializeField] private Button traingBtn;
	[SerializeField] private Text debugMoraleValue;


	public StaffTrainingPopUp trainingPopUp;
	public StaffRenewContractPopUp renewContractPopUp;
	public StaffTerminateContractPopUp terminateContractPopUp;
	public ForceTacticsPopUp forceTacticsPopUp;

	void OnEnable()
	{
		UpdateDisplayData();
	}

	/// <summary>
	/// Resolves the club, then writes each assigned field from the staff member; if the club lookup
	/// yields null nothing is changed and the card keeps what it showed before.
	/// </summary>
	public void UpdateDisplayData()
	{
		Club club;
		// A positive _clubID picks that club from DataManager's list, and an ID with no match
		// makes Find return null; zero or negative falls back to GetMyClub.
		if(_clubID > 0)
		{
			club = DataManager.Instance.Clubs.Find( c => c.ClubID == _clubID);
		}
		else
		{
			club = GameManager.Instance.GetMyClub();
		}

		if(club != null)
		{
			if(_clubNameText != null)
			{
				_clubNameText.text = club.ClubName;
			}

			Staff staffMember = club.GetStaffMember (_staffType);
			if(staffMember != null)
			{
				if(_avatar != null)
				{
					// SetBlankCard hides the avatar, so it has to be shown again once a member is
					// found.
					if(!_avatar.gameObject.activeSelf)
					{
						_avatar.gameObject.SetActive(true);
					}
					_avatar.SetFromSeed(staffMember._avatarID);
				}

				if(_staffRoleText != null)
				{
					_staffRoleText.text = Utils.GetRoleString(staffMember.Position);
				}

				if(_nameText != null)
				{
					_nameText.text = staffMember.Name;
				}

				if(_ageText != null)
				{
					_ageText.text = staffMember.GetAge().ToString();
				}

				if(_nationalityText != null)
				{
					_nationalityText.text = I2.Loc.ScriptLocalization.Get(staffMember.Nationality);
				}

				if(_ratingText != null)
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

				// The morale state's enum index selects the one object in staffMoraleStates to
				// show; e.g. state index 2 with three objects shows only the third. If the array
				// is too short for the index, nothing is toggled.
				Utils.MoraleState state = Utils.GetMoraleState(staffMember.Morale);
				//check if the array exists first
				if(staffMoraleStates != null && staffMoraleStates.Length > (int)state)
				{
					for(int i=0; i < staffMoraleStates.Length; i++)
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
					// Manager, assistant, coach, academy manager and scout show the coaching
					// qualification; physiotherapist and commercial manager both use the physio
					// one; any other type leaves the text unchanged.
					switch(_staffType)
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
							levelText.text = Staff.GetPhysioQualification(staffMember.Rating);
						break;

					}	
				}

				if(status !=null)
				{
					status.text = staffMember.GetContractStatusString();
				}
				if(debugMoraleValue != null)
				{
					debugMoraleValue.text = string.Empty;
				}

				if(traingBtn != null)
				{
					// Training is blocked above rating 90 or while TickerTapeList reports training
					// in progress for this member; e.g. rating 91 disables it, 90 still allows it.
					if(staffMember.Rating > 90 || TickerTapeList.IsStaffTrainingInProgress( staffMember ))
					{
						traingBtn.interactable = false;
					}
					else
					{
						traingBtn.interactable = true;
					}
				}
			}
			else
			{
				SetBlankCard();
			}
		}

	}
	/// <summary>
	/// Resets only the avatar, name and age; role, rating, wage and the other labels keep their
	/// previous values.
	/// </summary>
	void SetBlankCard()
	{
		if(_avatar != null)
		{
			_avatar.gameObject.SetActive(false);
		}

		if(_nameText != null)
		{
			_nameText.text = I2.Loc.ScriptLocalization.NotApplicable;
		}

		if(_ageText != null)
		{
			_ageText.text = string.Empty;
		}
	}


	public StaffType GetStaffType()
	{
		return _staffType;
	}

	/// <summary>
	/// Does nothing without a training pop-up or club; the member found for _staffType is handed to
	/// the pop-up before it is brought in.
	/// </summary>
	public void OnClickTraining()
	{
		if(trainingPopUp)
		{
			Club club;
			if(_clubID > 0)
			{
				club = DataManager.Instance.Clubs.Find( c => c.ClubID == _clubID);
			}
			else
			{
				club = GameManager.Instance.GetMyClub();
			}

			if(club != null)
			{
				Staff staff = club.GetStaffMember(_staffType);
				trainingPopUp.SetStaffType(staff);
				trainingPopUp.BringIn();
			}
		}
	}
	/// <summary>
	/// Checks run in order and the first match wins, each showing an agent warning: not attracted
	/// to a new contract, then fewer remaining contract days than days to the deadline, then more
	/// than 18 months left. Only when all pass does the renewal pop-up open, e.g. for an interested
	/// member with 12 months left and enough days.
	/// </summary>
	public void OnClickRenewContract()
	{	
		Club club;
		if(_clubID > 0)
		{
			club = DataManager.Instance.Clubs.Find( c => c.ClubID == _clubID);
		}
		else
		{
			club = GameManager.Instance.GetMyClub();
		}

		if(club != null)
		{
			Staff staff = club.GetStaffMember(_staffType);
			if(staff == null) return;
			if(staff.IsStaffMemberAtractedToNewContract() == false)
			{

				PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)staff.PreferredPlaystyle, false)), I2.Loc.ScriptLocalization.ThankYouClientNotInterestedNewChallenge, Utils.GetAgentAvatar((PlayStyle)staff.PreferredPlaystyle, false), false, true);
			}
			else if(staff.GetRemainingContractDays() < staff.GetDaysToContractDeadline())
			{
				PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)staff.PreferredPlaystyle, false)), I2.Loc.ScriptLocalization.ThankYouClientNotInterestedWillLeave, Utils.GetAgentAvatar((PlayStyle)staff.PreferredPlaystyle, false), false, false);
			}
			else if(staff.GetRemainingContractMonths() > 18)
			{
				PanelManager.Instance.ShowWarning(string.Format("{0}", Utils.GetAgentName((PlayStyle)staff.PreferredPlaystyle, false)), I2.Loc.ScriptLocalization.ThankYouClientNotInterestedYearsLeft, Utils.GetAgentAvatar((PlayStyle)staff.PreferredPlaystyle, false), false, false);
			}
			else if(renewContractPopUp)
			{
				renewContractPopUp.SetStaffType(_staffType);
				renewContractPopUp.BringIn();
			}
		}
	}
	/// <summary>
	/// Needs no club lookup, because the pop-up receives only the staff type.
	/// </summary>
	public void OnClickTerminateContract()
	{
		if(terminateContractPopUp != null)
		{
			terminateContractPopUp.SetStaffType(_staffType);
			terminateContractPopUp.BringIn();
		}
	}

	/// <summary>
	/// A match with the user's preferred play style shows an agreement message. Otherwise a member
	/// whose Personality is 5 gets a refusal with only Okay, and any other gets a No/Yes adoption
	/// prompt.
	/// </summary>
	public void OnSetPlayingStyle()
	{
		Club club;
		if(_clubID > 0)
		{
			club = DataManager.Instance.Clubs.Find( c => c.ClubID == _clubID);
		}
		else
		{
			club = GameManager.Instance.GetMyClub();
		}
		Staff staff = club.GetStaffMember(_staffType);
		if(staff == null) return;
		if(staff.PreferredPlaystyle != DataManager.Instance.CurrentUser.PreferredPlaystyle)
		{

			if(staff.Personality != 5)
			{
				PanelManager.Instance.ShowTickerTapeMessage(staff, TickerTapeEntry.TickerTapePanelType.CoachAdoptPlaystyle,I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.BtnYes, -1, -1, -1, -1);
			}
			else
			{
				PanelManager.Instance.ShowTickerTapeMessage(staff, TickerTapeEntry.TickerTapePanelType.CoachWontAdoptPlaystyle,null,I2.Loc.ScriptLocalization.ButtonOkay, -1, -1, -1, -1);
			}
		}
		else
		{
			PanelManager.Instance.ShowTickerTapeMessage(staff, TickerTapeEntry.TickerTapePanelType.CoachAgreesWithPlaystyle,null,I2.Loc.ScriptLocalization.ButtonOkay, -1, -1, -1, -1);
		}
	}

	/// <summary>
	/// Looks up the member like the other handlers and hands it, with this card, to the tactics
	/// pop-up before showing it.
	/// </summary>
	public void OnSuggestTactics()
	{
		Club club;
		if(_clubID > 0)
		{
			club = DataManager.Instance.Clubs.Find( c => c.ClubID == _clubID);
		}
		else
		{
			club = GameManager.Instance.GetMyClub();
		}
		Staff staff = club.GetStaffMember(_staffType);
		if(staff == null) return;
		forceTacticsPopUp.SetStaff(staff, this);
		forceTacticsPopUp.BringIn();
	}
}
