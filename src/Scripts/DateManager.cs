/*
 * Keeps the single game date and a season day index as static state shared by all callers. Both
 * SetDate overloads count the index from June 6, so June 7 is day 1, and AdvanceDate steps one
 * day, resets to 1 on June 7 and then drives the daily updates of the other game systems.
 * DateChanged listeners run after each date change, before those updates.
 */
using UnityEngine;
using System;

public class DateManager
{
    private static DateTime _gameDate;
    /// <summary>
    /// Days since the last June 6; the value 1 falls on June 7.
    /// </summary>
    private static int _dayIndex = 1;

    public static Action DateChanged;

    public DateManager()
	{
	}

    /// <summary>
    /// If parsing fails, TryParse still sets _gameDate to DateTime.MinValue, while the day index
    /// and listeners are left untouched.
    /// </summary>
    public static void SetDate(string date)
    {
        if (DateTime.TryParse(date,  DataManager.DateCulture,  System.Globalization.DateTimeStyles.None, out _gameDate))
        {
            // After June 6 the season started this year, so July 1 gives 25; on or before June 6
            // the count runs from the previous year's June 6, so June 6 itself gives 365 or 366.
            if (_gameDate.Month > 6 || (_gameDate.Month == 6 && _gameDate.Day > 6))
            {
                _dayIndex = _gameDate.Subtract(new DateTime(_gameDate.Year, 6, 6)).Days;
            }
            else
            {
                _dayIndex = _gameDate.Subtract(new DateTime(_gameDate.Year - 1, 6, 6)).Days;
            }

            if (DateChanged != null)
            {
                DateChanged();
            }
        }
        else
        {
            Debug.LogError("Not a valid date");
        }
    }

    public static void SetDate(DateTime newDate)
    {
        _gameDate = newDate;

        if (_gameDate.Month > 6 || (_gameDate.Month == 6 && _gameDate.Day > 6))
        {
            _dayIndex = _gameDate.Subtract(new DateTime(_gameDate.Year, 6, 6)).Days;
        }
        else
        {
            _dayIndex = _gameDate.Subtract(new DateTime(_gameDate.Year - 1, 6, 6)).Days;
        }

        if (DateChanged != null)
        {
            DateChanged();
        }
    }


    public static DateTime GetDate()
    {
        return _gameDate;
    }

    /// <summary>
    /// True on Fridays, except a Friday June 7, and a Friday June 8 when the following year is
    /// divisible by 4.
    /// </summary>
    public static bool IsWeeklyProcessDay()
    {
        if (_gameDate.DayOfWeek == DayOfWeek.Friday)
        {
            if (_gameDate.Month == 6)
            {
                if (_gameDate.Day == 7)
                {
                    return false;
                }
                else if (_gameDate.Day == 8)
                {
                    if ((_gameDate.Year + 1) % 4 != 0)
                    {
                        return true;
                    }

                    return false;
                }
            }

            return true;
        }

        return false;
    }

    public static void AdvanceDate()
    {
        _gameDate = _gameDate.AddDays(1);
        
        ++_dayIndex;

        // Resetting here keeps the index matching what SetDate would compute for June 7.
        if (_gameDate.Month == 6 && _gameDate.Day == 7)
        {
            _dayIndex = 1;
        }

        if (DateChanged != null)
        {
            DateChanged();
        }

        MailManager.AdvanceDate(1);
        TickerTapeList.AdvanceDay();
        JobManager.UpdateJobs();
        TransferMarket.DailyUpdate();
        StaffTransferMarket.DailyUpdate();
        ConstructionController.UpdateConstruction();

        Club myClub = GameManager.Instance.GetMyClub();

        if (myClub != null)
        {
            myClub._squadController.CheckForAndWarnAboutEndingContracts();
            myClub._staffController.CheckForAndWarnAboutEndingContracts();
            myClub._financeController.CheckSponsorshipRenewals();

            myClub.CheckDailyMessage();
        }
        else
        {
            // With no club, reputation drops each day, so a week unemployed costs 0.175.
            DataManager.Instance.CurrentUser.AdjustReputation(-0.025f);
        }
    }

    public static int GetDayIndex()
    {
        return _dayIndex;
    }


    public static int GetWeek()
    {
        // Whole weeks by integer division: days 1 to 6 are week 0 and day 7 starts week 1.
        return GetDayIndex() / 7;
    }

    public static int GetWeeksUntilEndOfSeason()
    {
        TimeSpan ts =  GetEndOfSeasonDate() - _gameDate;
        // Whole weeks only, truncated: 13 days remaining gives 1.
        return ts.Days / 7;
    }

    /// <summary>
    /// The season ends on May 31, this year if the current month is May or earlier, otherwise next
    /// year.
    /// </summary>
    private static DateTime GetEndOfSeasonDate()
    {
        int curSeasonEnd = 5;

        if (_gameDate.Month <= curSeasonEnd)
        {
            return new DateTime(_gameDate.Year, curSeasonEnd, 31);
        }

        return new DateTime(_gameDate.Year + 1, curSeasonEnd, 31);
    }
}
