/*
 * Keeps the top bar's club summary current: name, date, stadium level, capacity and reputation. It
 * redraws when enabled and on each DateManager.DateChanged while enabled, and shows placeholders
 * when there is no club. The reputation star is placed just right of the club name, both on
 * refresh and every frame.
 */
using UnityEngine;
using I2.Loc;
using UnityEngine.UI;

public class FacilitiesSnapshot : MonoBehaviour
{
    public Text teamName;
    public Text gameDate;
    public Text stadiumLvl;
    public Text capacity;
    public Text reputation;
    public GameObject reputationStar;

    /// <summary>
    /// Gap between the end of the club name and the reputation star.
    /// </summary>
    private const float space = 40f;

    private void OnEnable()
    {
        // The handler is added before the first refresh and removed in OnDisable, so a disabled
        // bar does not redraw on date changes.
        DateManager.DateChanged += RefeshPanel;
        RefeshPanel();
    }

    private void OnDisable()
    {
        DateManager.DateChanged -= RefeshPanel;
    }

    public void RefeshPanel()
    {
        Club myClub = GameManager.Instance.GetMyClub();

        if(myClub != null)
        {
            int level = myClub.GetStadiumTier();
            teamName.text = myClub.ClubName;
            gameDate.text = DateManager.GetDate().ToString("D");
            stadiumLvl.text = string.Format(ScriptLocalization.StadiumLevelWithLevel, level);
            capacity.text = string.Format(ScriptLocalization.CapacityWithAmount, myClub.GetCapacity().ToString("#,#"));

            if (reputation != null)
            {
                Staff manager = myClub.GetStaffMember(StaffType.Manager);
                // Reputation is the manager, staff and club ratings summed and divided by 3, plus
                // the facilities level, capped at 100. For example, ratings of 60, 70 and 80 with
                // facilities 3 give 70 + 3 = 73. Without a manager, 70 and 80 give 150 / 3 = 50,
                // plus 3 = 53.
                float w =0;

                if (manager != null)
                {
                    w  = (manager.Rating + myClub.GetStaffRating() + myClub.GetClubRating()) / 3f;
                }
                else
                {
                    w  = (myClub.GetStaffRating() + myClub.GetClubRating()) / 3f;
                }

                w = w + myClub.FacilitiesLevel;
                w = Mathf.Min(w, 100);
                reputation.text = ((int)w).ToString();
            }

            if (reputationStar != null)
            {
                reputationStar.SetActive(true);
                // preferredWidth is the width the name text needs, so the star sits after the
                // name's last character rather than after its box.
                reputationStar.transform.position = new Vector3(teamName.transform.position.x + teamName.preferredWidth + space, reputationStar.transform.position.y, reputationStar.transform.position.z);
            }
        }
        else
        {
            teamName.text = string.Empty;
            gameDate.text = DateManager.GetDate().ToString("D");
            stadiumLvl.text = string.Format(ScriptLocalization.StadiumLevelWithLevel, ScriptLocalization.NotApplicable);
            capacity.text = string.Format(ScriptLocalization.CapacityWithAmount, ScriptLocalization.NotApplicable);

            if (reputationStar != null)
            {
                reputationStar.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Repeats the star placement every frame, so the star follows the name even when its width
    /// changes between refreshes.
    /// </summary>
    public void Update()
    {
        if (reputationStar != null)
        {
            reputationStar.SetActive(true);
            reputationStar.transform.position = new Vector3(teamName.transform.position.x + teamName.preferredWidth + space, reputationStar.transform.position.y, reputationStar.transform.position.z);
        }
    }
}
