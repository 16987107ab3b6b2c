/*
 * Shows my club's staff and squad ratings as text, or the localized not-applicable string for both
 * when there is no club; RefreshPanel must be called to update them.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffSquadSnapshotPanel : MonoBehaviour 
{
	[SerializeField] private Text		staffRating;
	[SerializeField] private Text		squadRating;

	public void RefreshPanel()
	{
		if(GameManager.Instance.GetMyClub() != null)
		{
			staffRating.text = GetStaffRating().ToString();
			squadRating.text = GetSquadRating().ToString();
		}
		else
		{
			staffRating.text = I2.Loc.ScriptLocalization.NotApplicable;
			squadRating.text = I2.Loc.ScriptLocalization.NotApplicable;
		}
	}

	private int GetStaffRating()
	{
		int staffRating = 0;

		Club myClub = GameManager.Instance.GetMyClub();
		
		if(myClub != null)
		{
			staffRating = myClub.GetStaffRating();
		}

		return staffRating;
	}

	/// <summary>
	/// Unlike GetStaffRating, there is no null check on the club, so this relies on RefreshPanel
	/// having checked for a club first.
	/// </summary>
	private int GetSquadRating()
	{
		int squadRating;
		Club myClub = GameManager.Instance.GetMyClub();
		squadRating = myClub.GetClubRating();
		return squadRating;
	}
}
