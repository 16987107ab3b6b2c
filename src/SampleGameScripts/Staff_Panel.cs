/*
 * Shows my club's staff rating and opens the prebuilt data card of a staff member chosen by
 * position.
 */
using UnityEngine;
using UnityEngine.UI;

public class Staff_Panel : BasePanel 
{
	//rating text
	public	Text		staffRatingText;
	public Text			staffRatingInfoText;
	
	//staff members
	public BasePanel[]	myClubStaffDataCards = new BasePanel[7];
	
	public override void BringIn( bool calledByManager )
	{
		base.BringIn(calledByManager);
		
		if(calledByManager)
		{
			Club myClub = GameManager.Instance.GetMyClub();
			staffRatingText.text = myClub.GetStaffRating().ToString();
		}
	}
	
	/// <summary>
	/// staffMember is both cast to StaffType and used as an index into myClubStaffDataCards, so
	/// card order must follow StaffType values; a StaffID of -1 or a missing card opens nothing.
	/// </summary>
	public void OnClickStaffMember(int staffMember)
	{
		//can detail data card because they are instantiated at the start
		Club myClub = GameManager.Instance.GetMyClub();
		
		if(myClub != null)
		{
			Staff s = myClub.GetStaffMember((StaffType)staffMember);
			
			if(s != null)
			{
				if(s.StaffID != -1)
				{
					if(myClubStaffDataCards[staffMember] != null)
					{	
						myClubStaffDataCards[staffMember].BringIn();
					}
				}
			}
		}
	}
}
