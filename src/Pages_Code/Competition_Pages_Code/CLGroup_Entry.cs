/*
 * Ranks a four-club group by points, then goal difference, goals for and club name, all
 * descending, and fills the four rows, tinting the top two light blue.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class CLGroup_Entry : MonoBehaviour 
{
    public LeagueEntry[] _entries = new LeagueEntry[4];

    public void SetGroup(CompetitionManager.CupEntry[] clGroup)
    {
        // Any other group size leaves the rows untouched.
        if (clGroup.Length == 4)
        {
            clGroup = clGroup.OrderByDescending(c => c._info.points).ThenByDescending(c => c._info.goalDiff).
                ThenByDescending(c => c._info.goalsFor).ThenByDescending(c => c._club.ClubName).ToArray();
            for (int i = 0; i < 4; i++)
            {
                if (i < 2)
                    _entries[i].SetTint(new Color(0.686f, 0.867f, 0.992f));
				else
					_entries[i].SetTint(Color.white);

				_entries[i].SetEntryInfo(clGroup[i]._club, clGroup[i]._info, i + 1);
            }
        }
    }
}
