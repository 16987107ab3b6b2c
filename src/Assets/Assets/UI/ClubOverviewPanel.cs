/*
 * Fills a club overview screen on a manager-driven BringIn, covering ground, facility tiers,
 * league, finances, manager, ratings, colours, reputation and expectations. The club shown is the
 * player's own unless ShowClubJobID has set another ID, which lets the same panel present a job
 * offer that ApplyPressed can then accept. Every UI reference is optional and is written only when
 * it is assigned, so one script serves several layouts.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using System;

public class ClubOverviewPanel : BasePanel
{
    public Text clubName;
    public Text stadium;
    public Text capacity;
    public Text stadiumLevel;
    public Text facilitiesLevel;
    public Text trainingGrndLevel;
    public Text youthLevel;
    public Text stadiumLevelString;
    public Text facilitiesLevelString;
    public Text trainingGrndLevelString;
    public Text youthLevelString;
    public Text country;
    public Text currentPosition;
    public Text playingStyle;
    public Text boardStyle;
    public Text financialHealth;
    public Text bankBalance;
    public Text profitLoss;
    public Text wageBudget;
    public Text wageBill;
    public Text availableFunds;
    public Text fanbase;
    public Avatar managerAvatar;
    public Text managerName;
    public Text staffRating;
    public Text squadRating;
    public Text jobTextTitle;
    public Text jobText;
    public Text Leaguename;
    public Image[] primaryColParts;
    public Image[] secondaryColParts;
    public Text reputation;
    public Text targetText;
    public GameObject hitExpectationsImg;
    public GameObject belowExpectationsImg;
    public GameObject leagueTableBtn;
    public CompetitionDisplay_Panel leagueTable;
    public InterviewPanel interviewPanel;

    private Club myClub;
    private StaffOverview[] staffOverview;

    /// <summary>
    /// -1 means the player's own club. Any other value persists for later bring-ins until
    /// ShowClubJobID is called again.
    /// </summary>
    private int showClubJobID = -1;
    
    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            // An instance with this exact GameObject name always shows the player's own club,
            // whatever ID has been set.
            if(showClubJobID == -1 || gameObject.name.Equals("Board - Club Overview"))
            {
                myClub = GameManager.Instance.GetMyClub();
                
            }
            else
            {
                myClub = DataManager.Instance.Clubs.Find(c => c.ClubID == showClubJobID);
            }

            // If no club is found the panel logs and returns, leaving every field as the previous
            // showing set it.
            if (myClub == null)
            {
                Debug.LogError("No valid club to display on overview panel");
                return;
            }

            if (clubName)
            {
                clubName.text = myClub.ClubName;
            }

            if (stadium)
            {
                stadium.text = myClub.Ground;
            }

            if (capacity)
            {
                // The "#,#" format groups thousands, e.g. 45000 becomes "45,000", and a capacity
                // of 0 gives an empty string.
                capacity.text = myClub.GetCapacity(true).ToString("#,#");
            }

            if (stadiumLevel != null)
            {
                stadiumLevel.text = myClub.GetStadiumTier().ToString();
            }

            if (facilitiesLevel)
            {
                facilitiesLevel.text = myClub.FacilitiesLevel.ToString();
            }

            if (trainingGrndLevel)
            {
                trainingGrndLevel.text = myClub.TrainingLevel.ToString();
            }

            if (youthLevel)
            {
                youthLevel.text = myClub.YouthLevel.ToString();
            }

            if (stadiumLevelString != null)
            {
                stadiumLevelString.text = myClub.GetStadiumRatingString(false);
            }

            if (facilitiesLevelString != null)
            {
                facilitiesLevelString.text = myClub.GetStadiumFacilitiesRatingString(false);
            }

            if (trainingGrndLevelString != null)
            {
                trainingGrndLevelString.text = myClub.GetTrainingGroundRatingString(false);
            }

            if (youthLevelString != null)
            {
                youthLevelString.text = myClub.GetAcademyRatingString(false);
            }

            if (country)
            {
                country.text = League.GetCountryName(myClub.Country);
            }

            if (currentPosition)
            {
                currentPosition.text = myClub.GetCurrentPositionString();
            }

            if(Leaguename)
            {
                Leaguename.text = League.GetLeagueName(myClub.Country,myClub.Tier);
            }


            if (playingStyle)
            {
                playingStyle.text = Utils.GetPlayingStyleString(myClub.PlayingStyle);
            }

            if (boardStyle)
            {
                boardStyle.text = myClub.GetBoardStyleString();
            }

            if (financialHealth)
            {
                financialHealth.text = myClub._financeController.GetFinancialHealthString();
            }

            if (bankBalance)
            {
                bankBalance.text = Utils.GetFormattedCurrency(myClub._financeController.Balance);
            }

            if (profitLoss)
            {
                profitLoss.text = Utils.GetFormattedCurrency(myClub._financeController.GetAnnualNet());
            }

            if (wageBudget)
            {
                wageBudget.text = Utils.GetFormattedCurrency(myClub._financeController.GetWeeklyWageBudget());
            }

            if (wageBill)
            {
                wageBill.text = Utils.GetFormattedCurrency(myClub._financeController.GetTotalWageBill(true));
            }

            if (availableFunds)
            {
                availableFunds.text = Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget(false));
            }

            if (fanbase)
            {
                fanbase.text = myClub.Fanbase.ToString();
            }
            
            if(managerAvatar && myClub._staffController.GetStaffMember(StaffType.Manager) != null)
            {
                managerAvatar.SetFromSeed(myClub._staffController.GetStaffMember(StaffType.Manager)._avatarID);
            }
            
            if(managerName && myClub._staffController.GetStaffMember(StaffType.Manager) != null)
            {
                managerName.text = myClub._staffController.GetStaffMember(StaffType.Manager).Name;
            }
            
            if(staffRating)
            {
                staffRating.text = myClub.GetStaffRating().ToString();
            }
            
            if(squadRating)
            {
                squadRating.text = myClub.GetClubRating().ToString();
            }

            if (primaryColParts != null)
            {
                for (int i = 0; i < primaryColParts.Length; i++)
                {
                    primaryColParts[i].color = Utils.HexToColor(myClub.Color1);
                }
            }

            if (secondaryColParts != null)
            {
                for (int i = 0; i < secondaryColParts.Length; i++)
                {
                    secondaryColParts[i].color = Utils.HexToColor(myClub.Color2);
                }
            }

            if(reputation != null)
            {
                // Reputation is the average of manager rating, staff rating and club rating plus
                // the facilities level, capped at 100 and truncated. For 60, 70 and 80 with
                // facilities 5 it gives 70 + 5 = 75. Without a manager the other two are still
                // divided by 3, so 70 and 80 give 50 + 5 = 55.
                Staff manager = myClub.GetStaffMember(StaffType.Manager);
                float repLevel = 0f;
                if(manager != null)
                {
                    repLevel = ((float)manager.Rating + myClub.GetStaffRating() + myClub.GetClubRating()) / 3f;
                }
                else
                {
                    repLevel = ((float)myClub.GetStaffRating() + myClub.GetClubRating()) / 3f;
                }
                repLevel += (float)myClub.FacilitiesLevel;
                repLevel = Mathf.Min(repLevel, 100f);

                reputation.text = ((int)repLevel).ToString();
            }

            if (jobText)
            {
                // The minimum candidate rating is the club rating minus 6, e.g. 75 gives 69.
                jobText.text = string.Format(ScriptLocalization.CandidatesRequiredMinRating, myClub.GetClubRating() - 6f);
            }

            if(targetText != null)
            {
                targetText.text = myClub.GetExpectedFinishAsString();
            }

            if (hitExpectationsImg != null && belowExpectationsImg != null)
            {
                // A lower rank number is a better position, so matching the expected rank exactly
                // counts as hitting expectations.
                if (myClub.GetCurrentRank() <= myClub.ExpectedRank)
                {
                    hitExpectationsImg.SetActive(true);
                    belowExpectationsImg.SetActive(false);
                }
                else
                {
                    hitExpectationsImg.SetActive(false);
                    belowExpectationsImg.SetActive(true);
                }
            }

            DateTime date = DateManager.GetDate();
            if(leagueTableBtn != null)
            {
                // The league table button shows from October through April and is hidden from May
                // to September.
                if (date.Month > 9 || date.Month < 5)
                {
                    leagueTableBtn.SetActive(true);
                }
                else
                {
                    leagueTableBtn.SetActive(false);
                }
            }

            UpdateStaff(myClub);
        }
    }

    /// <summary>
    /// Takes effect only on the next manager-driven BringIn.
    /// </summary>
    public void ShowClubJobID(int clubID)
    {
        showClubJobID = clubID;
    }

    public void UpdateStaff(Club club)
    {
        // The StaffOverview children are looked up once and the array is reused on later calls.
        if(staffOverview == null)
        {
            staffOverview = GetComponentsInChildren<StaffOverview>();
        }
        
        for (int i = 0; i < staffOverview.Length; i++)
        {
            staffOverview[i].UpdateDisplayData(club);
        }
    }

    /// <summary>
    /// Acts on the club chosen by the last BringIn. If the user can apply, that club is set through
    /// SetClub with false. Otherwise the badge warning is shown when an interview panel is
    /// assigned.
    /// </summary>
    public void ApplyPressed()
    {
        if (DataManager.Instance.CurrentUser.CanApplyForJob(myClub))
        {
            GameManager.Instance.SetClub(myClub, false);
        }
        else
        {
            if (interviewPanel != null)
            {
                interviewPanel.BringInBadgeWarning();
            }
        }
    }
    
    /// <summary>
    /// The starting league is set before the table is brought in, so the table opens on this club's
    /// league.
    /// </summary>
    public void OnViewLeagueTable()
    {
        if (leagueTable != null)
        {
            leagueTable.SetStartLeague(myClub);
            leagueTable.BringIn();
        }
    }
}
