using System;

/// <summary>
/// Day month type.
/// </summary>
[System.Serializable]
public class DayMonthType
{
    /// <summary>
    /// Is the day.
    /// </summary>
    public int day;
    /// <summary>
    /// Is the month.
    /// </summary>
    public int month;
}
