/*
 * Copies the staff type from a StaffDataCard on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffDataCardExtraBase : MonoBehaviour
{
	protected StaffType staffType;

	protected void UpdateCardData()
	{
		StaffDataCard card = GetComponent<StaffDataCard>();
		staffType = card.GetStaffType();
	}

}
