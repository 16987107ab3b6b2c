/*
 * Records that a stat on one record changed by an integer amount at a given time;
 * StatsChangeManager writes and reads lists of these as JSON.
 */
using UnityEngine;

public class StatChange
{
    public StatChange(string statId, string recordId, int changeAmount, System.DateTime changeDate)
    {
        StatId = statId;
        RecordId = recordId;
        ChangeAmount = changeAmount;
        ChangeDate = changeDate;
    }

    public string StatId { get; set; }
    public string RecordId { get; set; }
    public int ChangeAmount { get; set; }
    public System.DateTime ChangeDate { get; set; }

}
