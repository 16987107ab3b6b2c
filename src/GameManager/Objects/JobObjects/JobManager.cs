/*
 * Keeps a shared, static board of eight job offers from clubs. GetJobs fills empty slots on demand
 * through GenerateVacancies. UpdateJobs ages each offer once per call, drops expired offers and
 * offers from the user's current club, refills the board and then raises JobsUpdated. Each Job
 * records its club and how many UpdateJobs calls it has left.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
public class JobManager
{
	/// <summary>
	/// Shared eight-slot board in which null marks an empty slot; every method here reads and
	/// writes this one array.
	/// </summary>
	private static Job[] _currentJobs = new Job[8];
    private static int s_latestJob = 0;
    private static int s_expiryInterval = 7;

    public static Action JobsUpdated;
    public static int GetLastJobIndex()
    {
        return s_latestJob;
    }

	/// <summary>
	/// Refills only when at least one slot is empty, then returns the live array itself, so callers
	/// see later changes.
	/// </summary>
	public static Job[] GetJobs()
	{
        for (int i = 0; i < _currentJobs.Length; i++)
        {
            if(_currentJobs[i] == null)
            {
                GenerateVacancies(false);
                break;
            }
        }
		return _currentJobs;
	}

    public static void GenerateVacancies(bool seasonStart)
    {
        User me = DataManager.Instance.CurrentUser;
        // Candidates are clubs whose tier is within their country's league count, that the user
        // can apply for, not already on the board and not the user's club. They are sorted by tier
        // ascending, then rating descending, and the random picks below draw from the front of
        // this list.
        List<Club> _clubVacancies = DataManager.Instance.Clubs.FindAll(c => (c.Tier <= CompetitionManager.GetLeagueCountForCountry(c.Country)) && me.CanApplyForJob(c) && _currentJobs.FirstOrDefault(j => j != null && j._clubID == c.ClubID) == null && c.ClubID != me.club).OrderBy(c => c.Tier).ThenByDescending(c => c.GetClubRating()).ToList();
        // The first offer created gets 56 and each later one 7 fewer; refilling only slots 2 and 5
        // gives them 56 and 49.
        int _expiry = 56;
        DateTime date = DateManager.GetDate();

        // && binds tighter than ||, so nothing is generated from 1 February to 6 June; empty slots
        // then stay null, and GetJobs can return nulls.
        if(date.Month > 1 && date.Month < 6 || (date.Month == 6 && date.Day < 7))
        {
            return;
        }

        if(date.Month == 1 || date.Month == 12)
        {
            // In January and December only clubs whose current rank is above 10 stay candidates.
            _clubVacancies = _clubVacancies.FindAll(c => c.GetCurrentRank() > 10);
        }
        // Remove user's job in case of superstarring and changing club early
        for (int g = 0; g < _currentJobs.Length; g++)
        {
            if (_currentJobs[g] != null && _currentJobs[g]._clubID == me.club)
            {
                _currentJobs[g] = null;
            }
        }

        if (_clubVacancies.Count < 8)
        {
            Debug.LogError("Not enough clubs to generate vacancies");
        }

        List<Club> idealVacanciesLocal = _clubVacancies.FindAll(c => c.Country == me.prefCountry).OrderByDescending(c => c.GetClubRating()).ToList();

        int rand = 0;

        //Local clubs get the first slots when there are any
        for (int i = 0; i < 6; i++)
        {
            
            // Slots 0-5 prefer clubs in the user's preferred country, drawn from its 20 highest
            // rated. Once none remain, slots 0-1 draw from the first 6 candidates and slots 2-5
            // from the first 20.
            if(idealVacanciesLocal.Count == 0)
            {
                if (i < 2)
                {
                    rand = UnityEngine.Random.Range(0, Mathf.Min(6, _clubVacancies.Count));
                }
                else
                {
                    rand = UnityEngine.Random.Range(0, Mathf.Min(20, _clubVacancies.Count));
                }
                if (_currentJobs[i] == null && _clubVacancies.Count > 0)
                {
                    _currentJobs[i] = new Job(_clubVacancies[rand], _expiry);
                    s_latestJob = i;
                    _expiry -= s_expiryInterval;
                    _clubVacancies.RemoveAt(rand);
                }
            }
            else
            {
                rand = UnityEngine.Random.Range(0, Mathf.Min(20, idealVacanciesLocal.Count));
                if (_currentJobs[i] == null)
                {
                    _currentJobs[i] = new Job(idealVacanciesLocal[rand], _expiry);
                    s_latestJob = i;
                    _expiry -= s_expiryInterval;
                    // Removed from both lists so the same club can't fill a later slot.
                    _clubVacancies.Remove(idealVacanciesLocal[rand]);
                    idealVacanciesLocal.RemoveAt(rand);
                }
            }
            
           
        }
        // Slots 6 and 7 draw from the first 8, then the first 6, of the remaining candidates.
        rand = UnityEngine.Random.Range(0, Mathf.Min(8, _clubVacancies.Count));
        if (_currentJobs[6] == null && _clubVacancies.Count > 0)
        {
            _currentJobs[6] = new Job(_clubVacancies[rand], _expiry);
            s_latestJob = 0;
            _expiry -= s_expiryInterval;
            _clubVacancies.RemoveAt(rand);
        }
        rand = UnityEngine.Random.Range(0, Mathf.Min(6, _clubVacancies.Count));
        if(_currentJobs[7] == null && _clubVacancies.Count > 0)
        {
            _currentJobs[7] = new Job(_clubVacancies[rand], _expiry);
            s_latestJob = 1;
            _expiry -= s_expiryInterval;
            _clubVacancies.RemoveAt(rand);
        }
        
    }
    public void Load()
    {

    }
    public void Save()
    {

    }

    public static void UpdateJobs()
    {
        bool regenClubs = false;
        for (int i = 0; i < 8; i++)
        {
            if (_currentJobs[i] != null)
            {
                _currentJobs[i]._expiry--;
                // A job created with 56 is removed on the 56th call; an offer from the club the
                // user now manages is dropped at once, whatever its expiry.
                if (_currentJobs[i]._expiry <= 0 || _currentJobs[i]._clubID == DataManager.Instance.CurrentUser.club)
                {
                    _currentJobs[i] = null;
                    regenClubs = true;
                }
            }
            else
            {
                // An already empty slot also triggers a refill, so every call runs
                // GenerateVacancies while any slot stays empty.
                regenClubs = true;
            }

        }

        if (regenClubs)
        {
            GenerateVacancies(false);
        }

        if (JobsUpdated != null)
        {
            JobsUpdated();
        }

    }
}
public class Job
{
    public Club _club;
    public int _clubID = -1;
	public int _expiry = 56;
	/// <summary>
	/// Stores the club and its ID; the ID is what the duplicate and user-club checks compare.
	/// </summary>
	public Job(Club club, int exp)
	{
        _clubID = club.ClubID;
		_club = club;
		_expiry = exp;
	}
}
