/*
 * Shows the tactical profile of the GetMyClub staff member whose type matches the sibling
 * StaffDataCard. It covers personality, play style, formation, mentality and defensive tactic,
 * each as text. Extra info depends on the staff type, and a note appears when the user has
 * required the manager or coach to match their play style.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffDataCardTactical : StaffDataCardExtraBase
{
	public Text managementStyle;
	public Text playingStyle;
	public Text prefferedFormation;
	public Text possesionMentality;
	public Text defensiveStratergy;
	public Text extraInfo;
	public Text extraStyleText;

	void OnEnable()
	{
		UpdateCardData();
		// UpdateCardData must run first, so staffType holds the card's type rather than the enum
		// default.
		UpdateDisplayData();
	}

	public void UpdateDisplayData()
	{
		Club club = GameManager.Instance.GetMyClub();
		Staff staff = club.GetStaffMember(staffType);
		if(managementStyle != null)
		{
			managementStyle.text = Utils.GetPersonalityString(staff.Personality);
		}
		if(playingStyle != null)
		{
			playingStyle.text = Utils.GetPlayingStyleString(staff.GetPreferredPlaystyle(true));
		}
		if(prefferedFormation != null)
		{
			prefferedFormation.text = FormationManager.GetFormationString(staff.PreferredFormation);
		}
		if(possesionMentality != null)
		{
			possesionMentality.text = Utils.GetMentalityString(staff.Mentality);
		}
		if(defensiveStratergy != null)
		{
			defensiveStratergy.text = Utils.GetTacticString(staff.Tactic);
		}
		if(extraInfo != null)
		{
			// A manager gets the user's current manager record, and an assistant or coach gets
			// their play style compared with the manager's; other types leave the text unchanged.
			switch(staffType)
			{
				case StaffType.Manager:
				extraInfo.text = Utils.GetRecordAsString(DataManager.Instance.CurrentUser._currentManagerRecords);
				break;

				case StaffType.AssistantManager:
				case StaffType.Coach:
				Staff staff2 = club.GetStaffMember(StaffType.Manager);
				extraInfo.text = Utils.GetTacticalInfoString(staff.GetPreferredPlaystyle(true) ,staff2.GetPreferredPlaystyle(true));
				break;
			}
		}

		if(extraStyleText != null)
		{
			// The manager check comes first, and each note needs the matching user flag to equal
			// IConst.TRUE; otherwise the text is cleared.
			if(staff.Position == StaffType.Manager && DataManager.Instance.CurrentUser.ForceManagerToMatchYourPlayStyle == IConst.TRUE)
			{
				extraStyleText.text = string.Format(I2.Loc.ScriptLocalization.HasAdoptedStyleRequested, Utils.GetPlayingStyleString(DataManager.Instance.CurrentUser.PreferredPlaystyle));
			}
			else if(staff.Position == StaffType.Coach && DataManager.Instance.CurrentUser.ForceCoachToMatchYourPlayStyle == IConst.TRUE)
			{
				extraStyleText.text = string.Format(I2.Loc.ScriptLocalization.CoachingStyleRequested, Utils.GetPlayingStyleString(DataManager.Instance.CurrentUser.PreferredPlaystyle));
			}
			else
			{
				extraStyleText.text = string.Empty;
			}
		}
	}
}
