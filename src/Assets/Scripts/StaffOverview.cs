/*
 * Shows the name and role label of the club's staff member of one StaffType. On enable it uses the
 * player's club from GameManager, and callers can pass another club to the public overload.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class StaffOverview : MonoBehaviour
{
    public StaffType staffType;
    public Text staffName;

    public Text staffPosition;

    void OnEnable()
    {
        UpdateDisplayData();
    }

    void UpdateDisplayData()
    {
        Club myClub = GameManager.Instance.GetMyClub();
        if (myClub != null)
        {
            Staff s = myClub.GetStaffMember(staffType);
            // If the club has no staff member of that type, both texts keep what they showed
            // before.
            if (s != null)
            {
                staffName.text = s.Name;
                staffPosition.text = StaffController.GetStaffRoleString(staffType);
            }
        }
    }

    public void UpdateDisplayData(Club myClub)
    {
        if (myClub != null)
        {
            Staff s = myClub.GetStaffMember(staffType);
            if (s != null)
            {
                staffName.text = s.Name;
                staffPosition.text = StaffController.GetStaffRoleString(staffType);
            }
        }
    }
}
