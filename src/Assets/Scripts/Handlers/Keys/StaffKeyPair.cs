/*
 * Saves a staff member by ID only. After loading, Load resolves _staff by searching DataManager's
 * staff list for a matching StaffID, and leaves it null when none matches.
 */
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class StaffKeyPair
{
    [JsonProperty]
    public int _staffID;
    public Staff _staff;

    public StaffKeyPair(Staff s)
    {
        if (s == null)
        {
            Debug.Log("Error");
            return;
        }
        _staff = s;
        _staffID = s.StaffID;
    }

    public void Load()
    {
        _staff = DataManager.Instance.Staff.FirstOrDefault(s => s.StaffID == _staffID);
    }
}
