/*--------------------------------------------------------------------------------------
**
** *DESCRIPTION*
** "StaffTrainingPopUp" is a popup that is instigated from any of the active staff Panels.
** It defines whether the staff member can get a qualification increase and whose qualification
** they are trying to increase. This interacts with the purchasing and store functionality.
**
**---------------------------------------------------------------------------------------*/
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// <para>
/// C# CLASS "StaffTrainingPopUp" is a popup that is instigated from any of the active staff Panels. It defines
/// whether the staff member can get a qualification increase and whose qualification they are trying to increase.
/// This interacts with the purchasing and store functionality.
/// </para>
/// </summary>
public class StaffTrainingPopUp : BasePanel 
{
	public Text								titleText;
	public Text								courseName;
	public Text								bodyText;
	public Text								cost;
	public Image							CoachingBadge;
	public Image							PhysioBadge;
	public Image							commercialBadge;

	/// <summary>
	/// The staff member defined by the set request that instigates this Panel.
	/// </summary>
	private Staff							_staffMember;

	/// <summary>
	/// Instigates this popup from external callers and defines the StaffMember member
	/// </summary>
	/// <param name="staff">Staff.</param>
	public void SetStaffType(Staff staff)
	{
		_staffMember = staff;
	}

	/// <summary>
	/// Brings the panel in, defining the next qualification that the staff member can receive
	/// and the associated UI text/icons/info for that qualification.
	/// </summary>
	/// <param name="calledByManager">If set to <c>true</c> called by manager instigator.</param>
	public override void BringIn( bool calledByManager )
	{
		base.BringIn( calledByManager );
		
		if( calledByManager )
		{
			// All setup depends on courseName being assigned. _staffMember must be set through
			// SetStaffType before this runs, or reading Position fails.
			if( courseName != null)
			{
				//get staff member
				Club myClub = GameManager.Instance.GetMyClub();
		
				// A position not listed here leaves the title, text and badges as the previous
				// opening left them.
				switch(_staffMember.Position)
				{
					// All coaching-line roles share the coaching title and badge, and exactly one
					// badge is shown.
					case StaffType.Manager:
					case StaffType.AssistantManager:
					case StaffType.Coach:
					case StaffType.AcademyManager:
					case StaffType.Scout:
					
						titleText.text = I2.Loc.ScriptLocalization.INCREASE_COACHING_LEVEL;
						bodyText.text = string.Format(I2.Loc.ScriptLocalization.EnrolStaff);
						courseName.text = Staff.GetNextQualification(_staffMember);
						CoachingBadge.gameObject.SetActive(true);
						PhysioBadge.gameObject.SetActive(false);
						commercialBadge.gameObject.SetActive(false);
						break;
					
					case StaffType.Physiotherapist:	
					
						titleText.text = I2.Loc.ScriptLocalization.INCREASE_PHYSIO_LEVEL;
						bodyText.text = string.Format(I2.Loc.ScriptLocalization.EnrolPhysio);
						courseName.text = Staff.GetNextQualification(_staffMember);
						CoachingBadge.gameObject.SetActive(false);
						PhysioBadge.gameObject.SetActive(true);
						commercialBadge.gameObject.SetActive(false);
						break;

					case StaffType.CommercialManager:

						titleText.text = I2.Loc.ScriptLocalization.INCREASE_COMMERCIAL_LEVEL;
						bodyText.text = string.Format(I2.Loc.ScriptLocalization.EnrolCommercialManager);
						courseName.text = Staff.GetNextQualification(_staffMember);
						CoachingBadge.gameObject.SetActive(false);
						PhysioBadge.gameObject.SetActive(false);
						commercialBadge.gameObject.SetActive(true);
						break;
				}
			
				// workout cost
				cost.text = StoreManager.GetBasePrice(StoreManager.PurchaseID.TrainStaff).ToString();
			}
		}
	}

	/// <summary>
	/// Purchaseds the pressed. Handles the cost of the qualification upgrade (calls the store manager to do so), defines the
	/// ticker tape messages for progression, sets the staff member's level
	/// </summary>
	public void PurchasePressed()
	{
		//check to see if we can make the purchase	
		if(StoreManager.PurchaseStaffTraining(_staffMember))
		{

			//first message
			PanelManager.Instance.ShowTickerTapeMessage(_staffMember, TickerTapeEntry.TickerTapePanelType.StaffTrainingConfirm, null, I2.Loc.ScriptLocalization.ButtonOkay);

			//raise morale
			_staffMember.Morale = Mathf.Min(100, _staffMember.Morale + 25);

			//second message
			PanelManager.Instance.ShowTickerTapeMessage(_staffMember, TickerTapeEntry.TickerTapePanelType.StaffTrainingComplete, null, I2.Loc.ScriptLocalization.ButtonOkay, 60);
		} 
		else
		{
			// Any false result from PurchaseStaffTraining opens the coin purchase panel.
			PanelManager.Instance.ShowBuyCoinsPanel(true);
		}
		
		// The popup is dismissed in both cases, so it closes even when the coin panel opens.
		Dismiss();
	}
}
