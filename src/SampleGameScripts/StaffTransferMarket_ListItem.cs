/*
 * Shows one staff member as a row in a managed scrolling list. The list passes data in through
 * UpdateData, SetStaff fills the avatar, texts and attraction marker, and Pressed opens the staff
 * data card for the stored member.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

//-------------------------------------------------
//
// CLASS "StaffTransferMarket_ListItem" is the
//transfer market list item
//
//-------------------------------------------------

public class StaffTransferMarket_ListItem : ManagedScrollItem
{
	[SerializeField] private Avatar 	_avatar;				
	[SerializeField] private Text 		_targetName;
	[SerializeField] private Text 		_targetRating;
	[SerializeField] private Text 		_targetAge;
	[SerializeField] private Text 		_targetRole;
	[SerializeField] private Text 		_targetClub;
	[SerializeField] private Text 		_prefstyle;
	[SerializeField] private Text 		wage;
	[SerializeField] private Image		attractedToYourClubImg;
	
	public RectTransform 				_rect;
	private Staff 						_staff;
	private StaffSearchDataCard 		goToStaffDataCard;
	
	public override RectTransform GetRect()
	{
		return _rect;
	}
	
	/// <summary>
	/// The data is cast with as, so non-Staff data becomes null and SetStaff returns early, leaving
	/// the row's previous contents.
	/// </summary>
	public override void UpdateData<T>(T data)
	{
		if(null != data)
			SetStaff(data as Staff);
	}
	
	public override void Destroy()
	{
		Destroy(this.gameObject);
	}
	
	public void SetStaffDataCard(Staff s, StaffSearchDataCard targetDataCard)
	{
		goToStaffDataCard = targetDataCard;
	}
	
	public void SetStaff(Staff s)
	{
		if(s == null)
		{
			return;
		}
		
		_staff = s;
		_avatar.SetFromSeed(_staff._avatarID);
		
		_targetName.text = s.Name;
		_targetAge.text = s.GetAge().ToString();
		_targetRating.text = s.Rating.ToString();
		_targetRole.text = Utils.GetRoleString(s.Position);
		
		// Play style is shown only for Manager, AssistantManager, Coach and AcademyManager; the
		// other roles get empty text.
		if(_staff.Position == StaffType.Manager ||
		   _staff.Position == StaffType.AssistantManager ||
		   _staff.Position == StaffType.Coach ||
		   _staff.Position == StaffType.AcademyManager)
		{
			_prefstyle.text = Utils.GetPlayingStyleString(s.PreferredPlaystyle);
		}
		else
		{
			_prefstyle.text = string.Empty;
		}
		
		// A staff member with no club is shown as a free agent.
		if(s.GetClub() == null)
		{
			_targetClub.text = I2.Loc.ScriptLocalization.FreeAgent;
		}
		else
		{
			_targetClub.text = s.GetClub().ClubName;
		}
		
		wage.text = Utils.GetFormattedCurrency(s.Wage);
		
		// The marker is optional; when assigned, it is visible only if the member is attracted to
		// my club.
		if(attractedToYourClubImg != null)
		{
			if(s.IsStaffMemberAtractedToClub(GameManager.Instance.GetMyClub()))
			{
				attractedToYourClubImg.gameObject.SetActive(true);
			}
			else
			{
				attractedToYourClubImg.gameObject.SetActive(false);
			}
		}
	}
	
	public void Pressed()
	{
		// Fixed index 40 in the MainNav group; if that panel is not a StaffSearchDataCard, the
		// cast yields null and nothing opens.
		StaffSearchDataCard pc = (PanelManager.Instance.GetPanelGroup("MainNav").m_panels[40] as StaffSearchDataCard);
		
		if(pc != null && _staff != null)
		{
			pc.SetStaff(_staff);
			pc.BringIn();
		}	
	}
}
