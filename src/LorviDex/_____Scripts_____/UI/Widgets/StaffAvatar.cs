/*
 * When enabled, seeds the sibling Avatar with the avatar ID of the GetMyClub club's staff member
 * of _staffType, if both exist.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(Avatar))]
public class StaffAvatar : MonoBehaviour
{
	public StaffType _staffType;

	void OnEnable()
	{
		if(GameManager.Instance.GetMyClub() != null)
		{
			Staff staff = GameManager.Instance.GetMyClub()._staffController.GetStaffMember(_staffType);
			if(staff!= null)
			{
			gameObject.GetComponent<Avatar>().SetFromSeed(GameManager.Instance.GetMyClub()._staffController.GetStaffMember(_staffType)._avatarID);
			}
		}
	}
}
