/*
 * Tracks upgrade construction jobs for clubs (stadium, seating, facilities, training ground,
 * academy) and applies their results when they finish. ConstructionJob is a serializable record
 * that counts days toward a fixed length. ConstructionController works out the duration, registers
 * each new job with DataManager.Instance.CurrentUser, and sends confirmation mail. Each call to
 * UpdateConstruction advances every job; finished jobs write their new level onto the owning club
 * and are removed from the list returned by GetConstructionJobs. The static activeJobs field is
 * reloaded from the current user at the start of each method that reads it, so the user data is
 * the real store.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using Newtonsoft.Json;
using I2.Loc;

/// <summary>
/// With OptIn, only the members marked JsonProperty are serialized. Because each of these
/// properties is marked, Json.NET can also restore its private setter when loading.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class ConstructionJob
{
    [JsonProperty]
    public int _clubID { get; private set; }

    [JsonProperty]
    public ConstructionType _jobType { get; private set; }

    [JsonProperty]
    public int _jobLength { get; private set; }

    [JsonProperty]
    public int _daysPassed { get; private set; }

    [JsonProperty]
    public bool _expedited { get; private set; }

    [JsonProperty]
    public int _newLevel { get; private set; }

    /// <summary>
    /// Progress always starts at zero days. The length is given in plain days, whether or not the
    /// job is expedited.
    /// </summary>
    public ConstructionJob(int clubID, ConstructionType type, int duration, int newLevel, bool expedited)
    {
        _clubID = clubID;
        _jobType = type;
        _jobLength = duration;
        _daysPassed = 0;
        _newLevel = newLevel;
        _expedited = expedited;
    }

    /// <summary>
    /// Only sets the flag. The length stays the same, but every later Advance moves faster and
    /// GetRemainingJobDuration divides by the same step.
    /// </summary>
    public void Expedite()
    {
        _expedited = true;
    }

    //Advance the construction a day, returns true if the construction job is now finished.
    public bool Advance()
    {
        // An expedited stadium job gains 4 days per call and other expedited jobs gain 3. For
        // example, an expedited 63-day facilities job finishes after 21 calls instead of 63.
        if (_expedited)
        {
            if (_jobType == ConstructionType.stadium)
            {
                _daysPassed += 4;
            }
            else
            {
                _daysPassed += 3;
            }
        }
        else
        {
            _daysPassed++;
        }

        // Uses >= rather than == because a 3- or 4-day step can pass the length. A job of length 0
        // finishes on its first call.
        if (_daysPassed >= _jobLength)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the number of remaining Advance calls, using integer division that truncates. For
    /// example, an expedited non-stadium job with 53 days left gives 53 / 3 = 17.
    /// </summary>
    public int GetRemainingJobDuration()
    {
        if (_expedited)
        {
            if (_jobType == ConstructionType.stadium)
            {
                return (_jobLength - _daysPassed) / 4;
            }
            else
            {
                return (_jobLength - _daysPassed) / 3;
            }
        }
        else
        {
            return _jobLength - _daysPassed;
        }
    }
}

public class ConstructionController
{
    /// <summary>
    /// A static cache that each method overwrites from CurrentUser.GetConstructionJobs(), so it
    /// holds no state of its own between calls.
    /// </summary>
    private static List<ConstructionJob> activeJobs = new List<ConstructionJob>();

    /// <summary>
    /// The duration uses the club's current stadium tier, and upgradeNumber is passed in as
    /// increaseAmount. The job is registered whether or not a mail is sent.
    /// </summary>
    public static ConstructionJob BeginNewConstructionJob(Club club, ConstructionType type, int newLevel, int cost = 0, bool expedited = false, int upgradeNumber = 1)
    {
        ConstructionJob newJob = new ConstructionJob(club.ClubID, type, GetDefaultJobDuration(type, newLevel, expedited, club.GetStadiumTier(), upgradeNumber), newLevel, expedited);
        DataManager.Instance.CurrentUser.RegisterConstructionJob(newJob);

        // Mail is sent only for the user's own club. Other clubs' jobs are registered silently.
        if (club == GameManager.Instance.GetMyClub() && GameManager.Instance.GetMyClub() != null)
        {
            switch (type)
            {
                case ConstructionType.stadium:
                    MailManager.AddMail(Mail.MailType.UpgradeStadiumConfirmed, ScriptLocalization.The_Board, 30, 0, -1, null, null, null, 0, null, 0, 0, 0, 0);
                    break;
                case ConstructionType.seating:
					// The seating mail carries the capacity the club will have at its stadium tier
					// with the new seating level, the cost, and the current capacity.
					MailManager.AddMail(Mail.MailType.UpgradeSeatingConfirmed, ScriptLocalization.The_Board, 30, 0, -1, null, null, null, Club.GetCapacity(club.GetStadiumTier(), newLevel), null, cost, club.GetCapacity(true), 0, 0);
                    break;
                case ConstructionType.facilities:
                    MailManager.AddMail(Mail.MailType.UpgradeFacilitiesConfirmed, ScriptLocalization.The_Board, 30, 0, -1, null, null, null, cost, null, 0, 0, 0, 0);
                    break;
                case ConstructionType.trainingGround:
                    MailManager.AddMail(Mail.MailType.UpgradeTrainingGConfirmed, ScriptLocalization.The_Board, 30, 0, -1, null, null, null, cost, null, 0, 0, 0, 0);
                    break;
                case ConstructionType.academy:
                    MailManager.AddMail(Mail.MailType.UpgradeAcademyConfirmed, ScriptLocalization.The_Board, 30, 0, -1, null, null, null, cost, null, 0, 0, 0, 0);
                    break;
            }
        }
        return newJob;
    }

    public static void ExpediteConstruction(int clubID, ConstructionType type)
    {
        // Finds the first job that matches both the club and the type.
        ConstructionJob job = DataManager.Instance.CurrentUser.GetConstructionJobs().FirstOrDefault<ConstructionJob>((j) => j._clubID == clubID && j._jobType == type);

        if (job != null)
        {
            job.Expedite();
        }
        else
        {
            Debug.LogError("Trying to expedite none existant job");
        }
    }

    public static void UpdateConstruction()
    {
        // If no job list exists, nothing advances.
        activeJobs = DataManager.Instance.CurrentUser.GetConstructionJobs();
        
        if (activeJobs == null)
        {
            return;
        }
        
        // Iterates backwards so that RemoveAt(i) shifts only jobs that have already been visited.
        for (int i = activeJobs.Count - 1; i >= 0; --i)
        {
            if (activeJobs[i].Advance())
            {
                Club job_club= GameManager.Instance.GetMyClub(); //The user's current club.
                bool isPlayerClub = false;
                
                // Prefers the user's own club. Any other owner is looked up in
                // DataManager.Instance.Clubs, and in that case no mail or ticker message is
                // produced.
                if (job_club == null || activeJobs[i]._clubID != job_club.ClubID) //The current job is not this club, so find the right club
                { 
                    job_club = DataManager.Instance.Clubs.Find(c=>c.ClubID == activeJobs[i]._clubID);
                }
                else
                {
                    isPlayerClub = true;
                }
                
                // If no club matches the ID, the level is never applied, but the job is still
                // removed below.
                if (job_club != null) //Update the job's club accordingly.
                {
                    switch (activeJobs[i]._jobType)
                    {
                        case ConstructionType.stadium:
                            job_club.SetStadiumTier(activeJobs[i]._newLevel, 1);
                            
                            if (isPlayerClub)
                            {
                                MailManager.AddMail(Mail.MailType.UpgradeStadiumCompleted, ScriptLocalization.The_Board, 30, 0, -1, null, null, null, job_club.GetCapacity(false), null, 0, 0, 0, 0);
                            }
                            break;
                        case ConstructionType.seating:
                            job_club.SetSeatingTier(activeJobs[i]._newLevel);

                            if (isPlayerClub)
                            {
                                MailManager.AddMail(Mail.MailType.UpgradeSeatingCompleted, ScriptLocalization.The_Board, 30, 0, -1, null, null, null, job_club.GetCapacity(false), null, 0, 0, 0, 0);

                            }
                            break;
                        case ConstructionType.facilities:
                            job_club.FacilitiesLevel = activeJobs[i]._newLevel;

                            if (isPlayerClub)
                            {
                                MailManager.AddMail(Mail.MailType.UpgradeFacilitiesCompleted, ScriptLocalization.The_Board, 30, 0, -1, null, null, null, 0, null, 0, 0, 0, 0);

                            }
                            break;
                        case ConstructionType.trainingGround:
                            job_club.TrainingLevel = activeJobs[i]._newLevel;
                            
                            if (isPlayerClub)
                            {
                                MailManager.AddMail(Mail.MailType.UpgradeTrainingGCompleted, ScriptLocalization.The_Board, 30, 0, -1, null, null, null, 0, null, 0, 0, 0, 0);
                                
                                // Picks one first-string player at random for the ticker message.
                                // Range with int arguments excludes the maximum, so the index
                                // stays between 0 and Count - 1. An empty or null squad skips the
                                // message.
                                List<Player> playersInFirstSquad = job_club._squadController.GetFirstStringPlayers();
                                if (playersInFirstSquad != null && playersInFirstSquad.Count > 0)
                                {
                                    int playerIndex = UnityEngine.Random.Range(0, playersInFirstSquad.Count);
                                    PanelManager.Instance.ShowTickerTapeMessage(playersInFirstSquad[playerIndex], TickerTapeEntry.TickerTapePanelType.PlayerLikeTrainingGround, null, ScriptLocalization.ButtonOkay, 7, -1, -1, -1);
                                }
                            }
                            break;
                        case ConstructionType.academy:
                            job_club.YouthLevel = activeJobs[i]._newLevel;

                            if (isPlayerClub)
                            {
                                MailManager.AddMail(Mail.MailType.UpgradeAcademyCompleted, ScriptLocalization.The_Board, 30, 0, -1, null, null, null, 0, null, 0, 0, 0, 0);

                            }
                            break;
                    }
                }
                
                // Every finished job is dropped here, whether or not its club was found.
                activeJobs.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// The result is in days. Stadium example: newLevel 2 gives 259 + 140 = 399. Facilities,
    /// training ground and academy scale linearly at 63, 42 and 49 days per level. A type not
    /// listed here gives 0.
    /// </summary>
    public static int GetDefaultJobDuration(ConstructionType type, int newLevel, bool expedited = false, int stadiumLevel = 1, int increaseAmount = 1)
    {
        int duration = 0;

        switch (type)
        {
            case ConstructionType.stadium:
                duration = 259 + (newLevel * 70);
                break;
            case ConstructionType.seating:
                // The first seating increment takes 7 + 14 × stadiumLevel days, and each extra
                // increment takes 14 fewer. For example, stadiumLevel 2 with increaseAmount 3
                // gives 3 × 35 − 2 × 14 = 77.
                duration = (increaseAmount * (7 + (stadiumLevel * 14)) - ((increaseAmount - 1) * 14));
                break;
            case ConstructionType.facilities:
                duration = newLevel * 63;
                break;
            case ConstructionType.trainingGround:
                duration = newLevel * 42;
                break;
            case ConstructionType.academy:
                duration = newLevel * 49;
                break;
        }

        return duration;
    }

    public static List<ConstructionJob> GetActiveJobsForClub(int clubID)
    {
        activeJobs = DataManager.Instance.CurrentUser.GetConstructionJobs();

        // Returns a new list holding every job for the club, of any type.
        return activeJobs.FindAll(j => j._clubID == clubID);
    }

    public static bool JobExists(int clubID, ConstructionType type)
    {
        activeJobs = DataManager.Instance.CurrentUser.GetConstructionJobs();
        // True when the club already has a job of this type.
        ConstructionJob job = activeJobs.FirstOrDefault<ConstructionJob>((j) => j._clubID == clubID && j._jobType == type);

        return job != null;
    }

    public static bool AnyJobExists(int clubID)
    {
        activeJobs = DataManager.Instance.CurrentUser.GetConstructionJobs();

        // True when the club has a job of any type.
        return (activeJobs.FirstOrDefault<ConstructionJob>((j) => j._clubID == clubID) != null);
    }
}
