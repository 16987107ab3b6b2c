using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
/*--------------------------------------------------------------------------------------
**
** *DESCRIPTION*
** "StaffTerminateContractPopUp" this panel allows the user to propose the termination of the contract of the staff member within it's display
** along with an amount of compensation. This panel GameObject initiates the popup with default values from the scouting system. 
**
**---------------------------------------------------------------------------------------*/

/// <summary>
/// <para>
/// C# CLASS "StaffTerminateContractPopUp" this panel allows the user to propose the termination of the contract of
/// the staff member within it's display along with an amount of compensation. This panel GameObject initiates 
/// the popup with default values from the scouting system.
/// </para>
/// </summary>
public class StaffTerminateContractPopUp : BasePanel 
{
	public Avatar							avatar;
	public Text								agentName;
	public Text								memberName;
	public Text								memberWages;
	public Text								talkText;
	public Text								compensationText;
	public GameObject						decreaseBtn;
	public GameObject						increaseBtn;
	public NotificationPopUp				notification;	//the message being displayed to you
	public HomeScreen_Panel					homeScreen;

	/// <summary>
	/// Cached reference to the staff member defined by SetStaffType.
	/// </summary>
	private Staff							staff;
	private Player							player;

	private int								compensationAmount;
	private int								maxCompensationAmount;
	private int								compensationIncrements;



	/// <summary>
	/// Sets the staff member of my club whose contract this popup refers to.
	/// Called by external popup initiation 
	/// </summary>
	/// <param name="newStaffType">type of staff member that STC popup refers to.</param>
	public void SetStaffType(StaffType newStaffType)
	{
		Club myClub = GameManager.Instance.GetMyClub();
		staff = myClub.GetStaffMember(newStaffType);
		// Staff and player are exclusive. Clearing player keeps a null staff lookup from falling
		// through to a player set earlier.
		player = null;
	}

	public void SetPlayer(Player newplayer)
	{
		// Clear staff, because BringIn and OnAccept check staff before player.
		staff = null;
		player = newplayer;
	}

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		
		if(calledByManager)
		{
			Club myClub = GameManager.Instance.GetMyClub();
			
			if(staff != null)
			{
				if(memberName != null)
				{
					memberName.text = string.Format(ScriptLocalization.ForHeader, staff.Name);	
				}
				
				if(memberWages != null)
				{
					memberWages.text = string.Format(ScriptLocalization.WageHeader, Utils.GetFormattedCurrency(staff.Wage));	
				}
				
				if(talkText != null)
				{
					talkText.text = string.Format( ScriptLocalization.TerminateClientContract, staff.GetRemainingContractMonths());	
				}
				
				if(compensationText != null)
				{
					// These values are only computed when compensationText is assigned. Otherwise
					// they keep what an earlier opening left.
					compensationAmount = myClub._staffController.GetDefaultSeverence(staff);
					
					// The cap is twice the default, and each step is a fifth of it, truncated. A
					// default of 1,000 gives a cap of 2,000 and steps of 200. A default below 5
					// gives a step of 0.
					maxCompensationAmount = compensationAmount * 2;
					compensationIncrements = (int)((float)compensationAmount * 0.2f); 
					
					UpdateCompensationText();
				}
				
				if(decreaseBtn != null)
				{
					decreaseBtn.SetActive(false);
				}
				
				if(increaseBtn != null)
				{
					increaseBtn.gameObject.SetActive(false);
				}
				
				if(avatar != null)
				{
					avatar.SetFromSeed(Utils.GetAgentAvatar(staff, false));
				}

				if(agentName != null)
				{
					agentName.text = Utils.GetAgentName(staff, false);
				}
			}
			else if(player != null)
			{
				if(memberName != null)
				{
					memberName.text = string.Format(ScriptLocalization.ForHeader, player.PlayerName);	
				}
				
				if(memberWages != null)
				{
					memberWages.text = string.Format(ScriptLocalization.WageHeader, Utils.GetFormattedCurrency(player.Wage));	
				}
				
				if(talkText != null)
				{
					talkText.text = string.Format( ScriptLocalization.TerminateClientContract, player.GetRemainingContractMonths());	
				}
				
				if(compensationText != null)
				{
					compensationAmount = myClub._squadController.GetDefaultSeverence(player);
					
					maxCompensationAmount = compensationAmount * 2;
					compensationIncrements = (int)((float)compensationAmount * 0.2f); 
					
					UpdateCompensationText();
				}
				
				if(decreaseBtn != null)
				{
					decreaseBtn.SetActive(false);
				}
				
				if(increaseBtn != null)
				{
					increaseBtn.gameObject.SetActive(false);
				}
				
				if(avatar != null)
				{
					avatar.SetFromSeed(Utils.GetAgentAvatar(player, false));
				}

				if(agentName != null)
				{
					agentName.text = Utils.GetAgentName(player, false);
				}
			}
		}
	}

	private void UpdateCompensationText()
	{
		compensationText.text = string.Format("{0}", Utils.GetFormattedCurrency(compensationAmount));
	}
	
	/// <summary>
	/// Raises the amount by one step and never lets it pass the cap set in BringIn.
	/// </summary>
	public void OnIncrease()
	{
		compensationAmount += compensationIncrements;
		
		if (compensationAmount > maxCompensationAmount)
		{
			compensationAmount = maxCompensationAmount;
		}
		
		UpdateCompensationText();
	}
	
	/// <summary>
	/// Lowers the amount by one step, with a floor of zero.
	/// </summary>
	public void OnDecrease()
	{
		compensationAmount -= compensationIncrements;
		
		if (compensationAmount < 0 )
		{
			compensationAmount = 0;
		}
		
		UpdateCompensationText();
	}

	/// <summary>
	/// Outcomes depend on the default severance, the budget, ratings and squad state.
	/// compensationAmount does not enter them.
	/// </summary>
	public void OnAccept()
	{
		Club myClub = GameManager.Instance.GetMyClub();
		
		if(staff != null)
		{
			// A staff member rated at least two above the manager refuses. With no manager this
			// check is skipped. The budget check runs first, so a budget refusal takes precedence.
			Staff manager = myClub.GetStaffMember(StaffType.Manager);
			
			// A zero default severance always passes this check, whatever the remaining transfer
			// budget.
			if(myClub._staffController.GetDefaultSeverence(staff) > 0 && myClub._financeController.GetRemainingTransferBudget(false) < myClub._staffController.GetDefaultSeverence(staff))
			{
				//board refusal
				string memberName = ScriptLocalization.The_Board;
				MailManager.AddMail(Mail.MailType.TerminateContractBoardRefusal3, memberName, 3, 0, -1, null, staff);
			}
			else if (manager != null && staff.Rating >= manager.Rating + 2)
			{
				//staff member refuses
				string memberName = ScriptLocalization.The_Board;
				MailManager.AddMail(Mail.MailType.TerminateContractBoardRefusal1, memberName, 3, 0, -1, null, staff);
			} 
			else
			{
				//go ahead
				myClub._staffController.Fire(staff, true, false, false);
				// The staff member is fired first, so applicants are set up for the position that
				// is now vacant.
				StaffTransferMarket.SetUpStaffApplicants(staff.Position);
				
				string mailName = ScriptLocalization.The_Board;
				MailManager.AddMail(Mail.MailType.TerminateContractAgreed, mailName, 2, 0, -2, null, staff);
			}
		}
		else if(player != null)
		{
			// A player is refused if the squad has fewer than 19 players or the player is first
			// string. This is checked before the budget.
			if(myClub._squadController.GetPlayerCount() < 19 || player._squadStatus == SquadStatus.FirstString)
			{
				//refusal
				string memberName = ScriptLocalization.The_Board;
				MailManager.AddMail(Mail.MailType.TerminateContractBoardRefusal1, memberName, 3, 0, -1, player, null, null);
			}
			else if(myClub._squadController.GetDefaultSeverence(player) > 0 && myClub._financeController.GetRemainingTransferBudget(false) < myClub._squadController.GetDefaultSeverence(player))
			{
				//board refusal
				string memberName = ScriptLocalization.The_Board;
				MailManager.AddMail(Mail.MailType.TerminateContractBoardRefusal3, memberName, 3, 0, -1, player, null, null);
			}
			else
			{
				//go ahead
				myClub._squadController.ReleasePlayer(player, true, null, 0);
				string memberName = ScriptLocalization.The_Board;
				MailManager.AddMail(Mail.MailType.TerminateContractAgreed, memberName, 2, 0, -2, player, null, null);
			}
		}
		
		// The same notification is shown for every outcome, and even when neither staff nor player
		// is set. The result reaches the user through the mail added above.
		notification.SetMessageText(ScriptLocalization.The_Board, ScriptLocalization.ReceivedRequest);
		homeScreen.BringIn();
		notification.BringIn();
	}
}
