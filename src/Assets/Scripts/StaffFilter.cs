/*
 * Holds staff search criteria. The defaults span ages and ratings 0 to 100, wages 0 to 1,000,000,
 * contract status "All" and sort order 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffFilter
{
    public string _name = string.Empty;
    public bool _interested = true;
    public int _minAge = 0;
    public int _maxAge = 100;
    public int _minRating = 0;
    public int _maxRating = 100;
    public int _minWage = 0;
    public int _maxWage = 1000000;
    public StaffType _staffRole = StaffType.Max;
    public string contractStatus = "All";
    public int sortOrder = 0;
}
