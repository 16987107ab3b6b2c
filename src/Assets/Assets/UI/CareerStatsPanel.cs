/*
 * Fills the career history scroll list with the user's club records on a manager-driven BringIn.
 * The current club record comes first, followed by the earlier records in reverse of their stored
 * order, and any record with a negative club ID is left out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class CareerStatsPanel : BasePanel
{
    public ManagedScrollList careerHistory;
    
    public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);

		if(calledByManager)
		{
            PopulateHistory();
		}
	}

    public void PopulateHistory()
    {
        List<User.ClubRecord> list = new List<User.ClubRecord>();
        // A negative club ID marks an empty record, so it is skipped.
        if(DataManager.Instance.CurrentUser._currentClubRecords.clubID >= 0)
        {
            list.Add(DataManager.Instance.CurrentUser._currentClubRecords);
        }
        
        if(DataManager.Instance.CurrentUser._playerClubRecords != null)
        {
            // Iterating backwards puts the last stored record straight after the current one.
            for (int i = DataManager.Instance.CurrentUser._playerClubRecords.Count - 1; i >= 0; i--)
            {
                if (DataManager.Instance.CurrentUser._playerClubRecords[i].clubID >= 0)
                {
                    list.Add(DataManager.Instance.CurrentUser._playerClubRecords[i]);
                }
            }
        }

        careerHistory.SetListData(list);
    }
}
