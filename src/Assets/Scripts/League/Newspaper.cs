/*
 * Shows one pending newspaper story about the user's club. The story is stored on the current user
 * as a single slot: a headline number, one int parameter, one string parameter and a day delay.
 * SetPendingNewspaper fills the slot, AdvanceDay counts the delay down, and
 * IsPendingNewsPaperHeadline reports when it reaches zero. BringIn then copies the headline,
 * builds headline, subheading and quote from localized templates, picks an avatar and zeroes the
 * stored headline. Depending on the headline, the int parameter is read as a player, staff or club
 * ID. Closing a story may queue a follow-up, and a completed dismiss passes control to the ticker
 * tape.
 */
using UnityEngine;
using UnityEngine.UI;

public class Newspaper : BasePanel
{
	/// <summary>
	/// Static so other code can see that a newspaper is on screen without a panel reference. It is
	/// set in BringIn and cleared when the dismiss completes or the panel is disabled.
	/// </summary>
	public static bool showingHeadline = false;
	/// <summary>
	/// Values are stored on the current user as ints, so None must stay 0: the pending check and
	/// AdvanceDay treat 0 as no headline, and BringIn writes 0 to clear the slot. Reordering or
	/// inserting members changes what stored numbers mean.
	/// </summary>
	public enum NewsPaperHeadline
	{
		None =0,
		YouAppointed,
		NewSigningFans1,
	    NewSigningFans3,
	    TicketPricesChange,
	    Managersacked1,
	    Managersacked3,
	    ExceptionalResult,
	    ManagerSackingRumour,
	    FansUnrest,
	    ManagerAdmitsWeInDogFight,
	    ManagerAdmitsRelegationFears,
		PoorResult1,
	    FansBooManager,
	    NewManagerAppointment1,
	    NewManagerAppointment3,
		TeamWinsCups,
	    TeamLosesInSemiFinalOfAnyCup,
	    TeamwinsLeague,
	    TeamPromoted,
	    TeamLosesCupGameToLowRankedTeam,
		PlayerSold,
	    Managerleaves,
	    ManagerBemonasInjuries,
	    Squadnotgoodenough,
	    ManagerofMonth,
	    YouthPlayerPromoted

	}

	public Avatar avatar;
	public Text headline;
	public Text date;
	public Text subText1;
	public Text subText2;
    public Text coinText;
    public LeagueSnapshotPanel leagePanel;

	/// <summary>
	/// Copied from the user's slot in BringIn, so the text builders and OnDismissHeadline still
	/// know the story after the slot is cleared.
	/// </summary>
	NewsPaperHeadline currentHeadline;
	/// <summary>
	/// The three fields below cache lookups driven by the pending parameters for one showing.
	/// BringIn resets them so an entity from an earlier headline is never reused. A failed lookup
	/// stays null and is searched again on the next call.
	/// </summary>
	Player playerFromParam;
	Staff staffFromParam;
	string competitionFromParam;

	/// <summary>
	/// Reads the int parameter as a PlayerID, so whoever queues a player headline must pass a
	/// player ID.
	/// </summary>
	Player GetPlayerFromIntParam()
	{
		if (playerFromParam == null)
		{
            playerFromParam = DataManager.Instance.Players.Find(p => p.PlayerID == DataManager.Instance.CurrentUser.PendingNewsIntPaperParam1);
		}
		return playerFromParam;
	}

	/// <summary>
	/// Reads the same int parameter as a StaffID. This lets the sacked and leaves headlines name a
	/// manager other than the club's current one.
	/// </summary>
	Staff GetStaffFromIntParam()
	{
		if (staffFromParam == null)
		{
            staffFromParam = DataManager.Instance.Staff.Find(s => s.StaffID == DataManager.Instance.CurrentUser.PendingNewsIntPaperParam1);
		}
		return staffFromParam;

	}

	/// <summary>
	/// Turns the stored competition key into its display name through CompetitionManager, at most
	/// once per successful lookup.
	/// </summary>
	string GetCompetitionFromStringParam()
	{
		if (competitionFromParam == null)
		{
            competitionFromParam = CompetitionManager.GetCompetitionName(DataManager.Instance.CurrentUser.PendingNewsStringPaperParam1);
		}
		return competitionFromParam;

	}
	// if call on next day advance then the decay days will go down by 1.. if the decay days is zero or less then it will show on the next bring in
    public static void AdvanceDay()
	{
        // The delay stops at zero and never goes negative, and nothing happens when no headline is
        // waiting. Example: a delay of 2 becomes 1 after the first day and 0 after the second, and
        // only then does IsPendingNewsPaperHeadline return true.
        if ((DataManager.Instance.CurrentUser.PendingNewsPaperHeadline != 0) && (DataManager.Instance.CurrentUser.PendingNewsDayIdx > 0))
		{
            DataManager.Instance.CurrentUser.PendingNewsDayIdx--;
		}
	}

    /// <summary>
    /// Overwrites whatever was waiting, because there is only one slot; a headline not yet shown is
    /// replaced. With the default delay of 1, one AdvanceDay call is needed before the story counts
    /// as pending. A delay of 0 or less makes it pending at once.
    /// </summary>
    static public void SetPendingNewspaper(NewsPaperHeadline pendingHeadline, int intparam1 = -1,string stringParam = null, int delay = 1 )
	{
		// this way we always get an update to the pending data
		// it is only set to a valid int if we are displaying a headline
        DataManager.Instance.CurrentUser.PendingNewsPaperHeadline = (int)pendingHeadline;
        DataManager.Instance.CurrentUser.PendingNewsIntPaperParam1 = intparam1;
        DataManager.Instance.CurrentUser.PendingNewsStringPaperParam1 = stringParam;
        DataManager.Instance.CurrentUser.PendingNewsDayIdx = delay;
	}

	/// <summary>
	/// True only when a headline is stored and its delay has reached zero or below.
	/// </summary>
	static public bool IsPendingNewsPaperHeadline()
	{
        if ((DataManager.Instance.CurrentUser.PendingNewsPaperHeadline != 0) && (DataManager.Instance.CurrentUser.PendingNewsDayIdx <= 0))
		{
			return true;
		}
		return false;
	}

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		// Only manager-driven calls set up the paper. Navigation stays disabled until
		// DismissCompleteEvent turns it back on.
		if (calledByManager)
		{
			PanelManager.Instance.EnableNavButtons(false);
			showingHeadline = true;
            
			// Cleared before any text is built, so every lookup below uses this showing's
			// parameters.
			playerFromParam = null;
			staffFromParam = null;
			competitionFromParam = null;

            // Must be read before the headline is zeroed at the end of this block. The int and
            // string parameters stay in the slot and are read later by the lookup helpers.
            currentHeadline = (NewsPaperHeadline)DataManager.Instance.CurrentUser.PendingNewsPaperHeadline;
            // The M/d/yyyy format puts the month first and leaves month and day unpadded.
            date.text = string.Format(I2.Loc.ScriptLocalization.NewspaperTitlePageAndDate, DateManager.GetDate().ToString("M/d/yyyy"));
			headline.text = GetHeadlineText();
			subText1.text = GetSubHeadingText();
			subText2.text = GetQuoteText();

			SetAvatar();
		   
            ShowMiniLeague();
			 
            // Zeroing the headline makes IsPendingNewsPaperHeadline false, so the same story is
            // not shown twice. The delay and both parameters are left as they were.
            DataManager.Instance.CurrentUser.PendingNewsPaperHeadline = 0;
		}

	}

    void ShowMiniLeague()
    {

        leagePanel.RefreshPanel(Country.Ukraine, 0);
     
    }

	/// <summary>
	/// Returns the headline for currentHeadline. It returns null when there is no club, when a
	/// manager-naming case finds no manager, and for None. Club, manager and competition names are
	/// upper-cased here, while the subheading and quote insert them as stored.
	/// </summary>
	string GetHeadlineText()
	{

		Club myClub = GameManager.Instance.GetMyClub();
		if (myClub == null)
			return null;
		
		switch (currentHeadline)
		{

			case NewsPaperHeadline.YouAppointed:
			    return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineYouAppointed);

			case NewsPaperHeadline.NewSigningFans1:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineNewSigningFans1);

			case NewsPaperHeadline.NewSigningFans3:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineNewSigningFans3);

			case NewsPaperHeadline.TicketPricesChange:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineTicketPricesChange);

			case NewsPaperHeadline.Managersacked1:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineManagersacked1);

			case NewsPaperHeadline.Managersacked3:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineManagersacked3, myClub.ClubName.ToUpper());

			case NewsPaperHeadline.ExceptionalResult:
				return  string.Format(I2.Loc.ScriptLocalization.NewsHeadlineExceptionalResult, myClub.ClubName.ToUpper());

			// If the club has no manager, this case breaks out to the final null return.
			case NewsPaperHeadline.ManagerSackingRumour:
				{
				    Staff manager = myClub.GetStaffMember(StaffType.Manager);
                    if(manager != null)
                        return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineManagerSackingRumour, manager.Name.ToUpper());
				}
				break;

			case NewsPaperHeadline.FansUnrest:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineFansUnrest);

			case NewsPaperHeadline.ManagerAdmitsWeInDogFight:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineManagerAdmitsWeInDogFight);

			case NewsPaperHeadline.ManagerAdmitsRelegationFears:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
                    if (manager != null)
                        return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineManagerAdmitsRelegationFears, manager.Name.ToUpper());
				}
				break;

			case NewsPaperHeadline.PoorResult1:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlinePoorResult1);

			case NewsPaperHeadline.FansBooManager:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineFansBooManager);

			case NewsPaperHeadline.NewManagerAppointment1:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineNewManagerAppointment1);

			case NewsPaperHeadline.NewManagerAppointment3:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineNewManagerAppointment3);

			case NewsPaperHeadline.TeamWinsCups:
				// The competition name comes from the string parameter, so this story must be
				// queued with a competition key.
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineTeamWinsCups, myClub.ClubName.ToUpper(), GetCompetitionFromStringParam().ToUpper());

			case NewsPaperHeadline.TeamLosesInSemiFinalOfAnyCup:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineTeamLosesInSemiFinalOfAnyCup, myClub.ClubName.ToUpper());

			case NewsPaperHeadline.TeamwinsLeague:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineTeamwinsLeague, myClub.ClubName.ToUpper());

			case NewsPaperHeadline.TeamPromoted:
                return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineTeamPromoted, myClub.ClubName.ToUpper());

			case NewsPaperHeadline.TeamLosesCupGameToLowRankedTeam:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineTeamLosesCupGameToLowRankedTeam, myClub.ClubName.ToUpper(), GetCompetitionFromStringParam().ToUpper());

			case NewsPaperHeadline.PlayerSold:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlinePlayerSold);

			case NewsPaperHeadline.Managerleaves:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineManagerleaves);

			case NewsPaperHeadline.ManagerBemonasInjuries:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineManagerBemonasInjuries);

			case NewsPaperHeadline.Squadnotgoodenough:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineSquadnotgoodenough);

			case NewsPaperHeadline.ManagerofMonth:
				{
					Staff manger = myClub.GetStaffMember(StaffType.Manager);
					if (manger != null)
						return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineManagerofMonth, manger.Name.ToUpper());
				}
				break;

			case NewsPaperHeadline.YouthPlayerPromoted:
				return string.Format(I2.Loc.ScriptLocalization.NewsHeadlineYouthPlayerPromoted);

		}

		return null;
	}

	/// <summary>
	/// Builds the subheading under the same null rules as the headline. Names come from one of
	/// three places: the current manager, the cached player or staff lookups, or, for
	/// ExceptionalResult and PoorResult1, a club found by the int parameter.
	/// </summary>
	string GetSubHeadingText()
	{

		Club myClub = GameManager.Instance.GetMyClub();
		if (myClub == null)
			return null;
	
		switch (currentHeadline)
		{

			case NewsPaperHeadline.YouAppointed:
                // The user's formal name and the club name fill the template; the appointment
                // quote uses the same pair.
                return string.Format(I2.Loc.ScriptLocalization.NewsSubTextYouAppointed, DataManager.Instance.CurrentUser.GetFormalName(), myClub.ClubName);

			case NewsPaperHeadline.NewSigningFans1:
				{
					Player player = GetPlayerFromIntParam();
					if (player != null)
					{
						return string.Format(I2.Loc.ScriptLocalization.NewsSubTextNewSigningFans1, myClub.ClubName, player.PlayerName);
					}

				}
				break;

			case NewsPaperHeadline.NewSigningFans3:
				{
					Player player = GetPlayerFromIntParam();
					if (player != null)
					{
						return string.Format(I2.Loc.ScriptLocalization.NewsSubTextNewSigningFans3, myClub.ClubName, player.PlayerName);
					}

				}
				break;

			case NewsPaperHeadline.TicketPricesChange:
				return string.Format(I2.Loc.ScriptLocalization.NewsSubTextTicketPricesChange);

			case NewsPaperHeadline.Managersacked1:
				{
					Staff manager = GetStaffFromIntParam();
					if (manager != null)
					{
						return string.Format(I2.Loc.ScriptLocalization.NewsSubTextManagersacked1, manager.Name);
					}
				}
				break;

			case NewsPaperHeadline.Managersacked3:
				{
					Staff manager = GetStaffFromIntParam();
					if (manager != null)
					{
						return  string.Format(I2.Loc.ScriptLocalization.NewsSubTextManagersacked3, manager.Name);
					}
				}
				break;

			case NewsPaperHeadline.ExceptionalResult:
				{
				    // In this case the int parameter is read as a ClubID, and that club's name is
				    // the second value after the user's club.
				    Club club = DataManager.Instance.Clubs.Find(c => c.ClubID == DataManager.Instance.CurrentUser.PendingNewsIntPaperParam1);
                    if (club != null)
                        return string.Format(I2.Loc.ScriptLocalization.NewsSubTextExceptionalResult, myClub.ClubName, club.ClubName);
				}
				break;

			case NewsPaperHeadline.ManagerSackingRumour:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
 					if (manager != null)
						return string.Format(I2.Loc.ScriptLocalization.NewsSubTextManagerSackingRumour, manager.Name, myClub.ClubName);
				}
				break;

			case NewsPaperHeadline.FansUnrest:
				return string.Format(I2.Loc.ScriptLocalization.NewsSubTextFansUnrest, myClub.ClubName);

			case NewsPaperHeadline.ManagerAdmitsWeInDogFight:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
						return string.Format(I2.Loc.ScriptLocalization.NewsSubTextManagerAdmitsWeInDogFight, manager.Name);
				}
				break;

			case NewsPaperHeadline.ManagerAdmitsRelegationFears:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
						return string.Format(I2.Loc.ScriptLocalization.NewsSubTextManagerAdmitsRelegationFears, myClub.ClubName, manager.Name);

				}
				break;

			case NewsPaperHeadline.PoorResult1:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
					{
					    // The subheading needs both the current manager and the club found by the
					    // int parameter; if either is missing, the result is null.
					    Club club = DataManager.Instance.Clubs.Find(c => c.ClubID == DataManager.Instance.CurrentUser.PendingNewsIntPaperParam1);

                        if (club != null)
                            return string.Format(I2.Loc.ScriptLocalization.NewsSubTextPoorResult1, manager.Name, club.ClubName);
					}
				}
				break;

			case NewsPaperHeadline.FansBooManager:
                return string.Format(I2.Loc.ScriptLocalization.NewsSubTextFansBooManager);

			case NewsPaperHeadline.NewManagerAppointment1:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
					{
						return string.Format(I2.Loc.ScriptLocalization.NewsSubTextNewManagerAppointment1, manager.Name, myClub.ClubName);
					}
				}
				break;

			case NewsPaperHeadline.NewManagerAppointment3:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
					{
						return string.Format(I2.Loc.ScriptLocalization.NewsSubTextNewManagerAppointment3, myClub.ClubName, manager.Name);
					}
				}
				break;

			case NewsPaperHeadline.TeamWinsCups:
				return string.Format(I2.Loc.ScriptLocalization.NewsSubTextTeamWinsCups, myClub.ClubName, GetCompetitionFromStringParam());

			case NewsPaperHeadline.TeamLosesInSemiFinalOfAnyCup:
	            return string.Format(I2.Loc.ScriptLocalization.NewsSubTextTeamLosesInSemiFinalOfAnyCup, myClub.ClubName, GetCompetitionFromStringParam());

			case NewsPaperHeadline.TeamwinsLeague:
				return string.Format(I2.Loc.ScriptLocalization.NewsSubTextTeamwinsLeague, myClub.ClubName, GetCompetitionFromStringParam());

			case NewsPaperHeadline.TeamPromoted:
				// The league name comes from the club's country and its tier minus one. For
				// example, a club with Tier 2 gives index 1.
				return string.Format(I2.Loc.ScriptLocalization.NewsSubTextTeamPromoted, myClub.ClubName, League.GetLeagueName(myClub.GetCountry(),myClub.Tier -1));

			case NewsPaperHeadline.TeamLosesCupGameToLowRankedTeam:
				return string.Format(I2.Loc.ScriptLocalization.NewsSubTextTeamLosesCupGameToLowRankedTeam, myClub.ClubName, GetCompetitionFromStringParam());

			case NewsPaperHeadline.PlayerSold:
				{
					Player player = GetPlayerFromIntParam();
					// The sold player must also have a club, because that club's name is the third
					// value.
					if (player != null && player.GetClub() != null)
					{
                        return string.Format(I2.Loc.ScriptLocalization.NewsSubTextPlayerSold, myClub.ClubName, player.PlayerName, player.GetClub().ClubName);
					}
				}
				break;

			case NewsPaperHeadline.Managerleaves:
				{
					Staff manager = GetStaffFromIntParam();
					if (manager != null)
					{
						return string.Format(I2.Loc.ScriptLocalization.NewsSubTextManagerleaves, myClub.ClubName, manager.Name);
					}
				}
				break;

			case NewsPaperHeadline.ManagerBemonasInjuries:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
					{
						return string.Format(I2.Loc.ScriptLocalization.NewsSubTextManagerBemonasInjuries, manager.Name, myClub.ClubName);
					}
				}
				break;

			case NewsPaperHeadline.Squadnotgoodenough:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
					{
						return string.Format(I2.Loc.ScriptLocalization.NewsSubTextSquadnotgoodenough, manager.Name, myClub.ClubName);
					}
				}
				break;

			case NewsPaperHeadline.ManagerofMonth:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
					{
						return string.Format(I2.Loc.ScriptLocalization.NewsSubTextManagerofMonth, myClub.ClubName, manager.Name);

					}
				}
				break;

			case NewsPaperHeadline.YouthPlayerPromoted:
				{
					Player player = GetPlayerFromIntParam();
					// The player's club must exist, even though only the player's name is
					// inserted.
					if (player != null && player.GetClub() != null)
					{
						return string.Format(I2.Loc.ScriptLocalization.NewsSubTextYouthPlayerPromoted, player.PlayerName);
					}
				}
				break;

		}
		return null;
	}
	
	/// <summary>
	/// Builds the quote line. Most cases quote the current manager by name. The others use the club
	/// name or the cached player, and a missing manager or player again gives null.
	/// </summary>
	string GetQuoteText()
	{
		
		Club myClub = GameManager.Instance.GetMyClub();
		if (myClub == null)
			return null;
		
		switch (currentHeadline)
		{

			case NewsPaperHeadline.YouAppointed:
				return string.Format(I2.Loc.ScriptLocalization.NewsQuoteYouAppointed, DataManager.Instance.CurrentUser.GetFormalName(), myClub.ClubName);

			case NewsPaperHeadline.NewSigningFans1:
				{
					Player player = GetPlayerFromIntParam();
					if (player != null)
					{
						return string.Format(I2.Loc.ScriptLocalization.NewsQuoteNewSigningFans1, myClub.ClubName, player.PlayerName);
					}
				}
				break;
					
			case NewsPaperHeadline.NewSigningFans3:
				{
					Player player = GetPlayerFromIntParam();
					if (player != null)
					{
						return string.Format(I2.Loc.ScriptLocalization.NewsQuoteNewSigningFans3, myClub.ClubName, player.PlayerName);
					}
				}
				break;
					
			case NewsPaperHeadline.TicketPricesChange:
				return string.Format(I2.Loc.ScriptLocalization.NewsQuoteTicketPricesChange, myClub.ClubName);

			case NewsPaperHeadline.Managersacked1:
				// Both sacked headlines quote only the club name, so they need no staff lookup
				// here.
				return string.Format(I2.Loc.ScriptLocalization.NewsQuoteManagersacked1, myClub.ClubName);
					
			case NewsPaperHeadline.Managersacked3:
				return string.Format(I2.Loc.ScriptLocalization.NewsQuoteManagersacked3, myClub.ClubName);

		    case NewsPaperHeadline.ExceptionalResult:
		        {
			        Staff manager = myClub.GetStaffMember(StaffType.Manager);
			        if (manager != null)
			            return string.Format(I2.Loc.ScriptLocalization.NewsQuoteExceptionalResult, manager.Name);
			    }
		        break;

			case NewsPaperHeadline.ManagerSackingRumour:
				return string.Format(I2.Loc.ScriptLocalization.NewsQuoteManagerSackingRumour, myClub.ClubName);
                   
			case NewsPaperHeadline.FansUnrest:
				{
	                Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
						return string.Format(I2.Loc.ScriptLocalization.NewsQuoteFansUnrest, manager.Name);
				}
				break;
                    
			case NewsPaperHeadline.ManagerAdmitsWeInDogFight:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
						return string.Format(I2.Loc.ScriptLocalization.NewsQuoteManagerAdmitsWeInDogFight, manager.Name);
				}
				break;

			case NewsPaperHeadline.ManagerAdmitsRelegationFears:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
						return string.Format(I2.Loc.ScriptLocalization.NewsQuoteManagerAdmitsRelegationFears, manager.Name);
				}
				break;

			case NewsPaperHeadline.PoorResult1:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
						return string.Format(I2.Loc.ScriptLocalization.NewsQuotePoorResult1, manager.Name);
				}
				break;
					
			case NewsPaperHeadline.FansBooManager:
				return string.Format(I2.Loc.ScriptLocalization.NewsQuoteFansBooManager, myClub.ClubName);

			case NewsPaperHeadline.NewManagerAppointment1:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
					{
						return string.Format(I2.Loc.ScriptLocalization.NewsQuoteNewManagerAppointment1, myClub.ClubName, manager.Name);
					}
				}
				break;
					
			case NewsPaperHeadline.NewManagerAppointment3:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
					{
						return string.Format(I2.Loc.ScriptLocalization.NewsQuoteNewManagerAppointment3, myClub.ClubName, manager.Name);
					}
					
				}
				break;

			case NewsPaperHeadline.TeamWinsCups:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
						return  string.Format(I2.Loc.ScriptLocalization.NewsQuoteTeamWinsCups, manager.Name);
				}
				break;
                    
			case NewsPaperHeadline.TeamLosesInSemiFinalOfAnyCup:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
						return string.Format(I2.Loc.ScriptLocalization.NewsQuoteTeamLosesInSemiFinalOfAnyCup, manager.Name);
				}
				break;

			case NewsPaperHeadline.TeamwinsLeague:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
						return string.Format(I2.Loc.ScriptLocalization.NewsQuoteTeamwinsLeague, manager.Name);
				}
				break;

			case NewsPaperHeadline.TeamPromoted:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
						return string.Format(I2.Loc.ScriptLocalization.NewsQuoteTeamPromoted, manager.Name);
				}
				break;

			case NewsPaperHeadline.TeamLosesCupGameToLowRankedTeam:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
						return string.Format(I2.Loc.ScriptLocalization.NewsQuoteTeamLosesCupGameToLowRankedTeam, manager.Name);

				}
				break;
					
			case NewsPaperHeadline.PlayerSold:
				{
					Player player = GetPlayerFromIntParam();
					if (player != null)
					{
						return string.Format(I2.Loc.ScriptLocalization.NewsQuotePlayerSold, player.PlayerName);
					}
				}
				break;
					
			case NewsPaperHeadline.Managerleaves:
				return string.Format(I2.Loc.ScriptLocalization.NewsQuoteManagerleaves, myClub.ClubName);

			case NewsPaperHeadline.ManagerBemonasInjuries:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
						return string.Format(I2.Loc.ScriptLocalization.NewsQuoteManagerBemonasInjuries, manager.Name);
				}
				break;
                    
			case NewsPaperHeadline.Squadnotgoodenough:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
						return string.Format(I2.Loc.ScriptLocalization.NewsQuoteSquadnotgoodenough, manager.Name);
				}
				break;

			case NewsPaperHeadline.ManagerofMonth:
				{
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (manager != null)
						return string.Format(I2.Loc.ScriptLocalization.NewsQuoteManagerofMonth, manager.Name);

				}
				break;

			// The quote needs both the promoted player and the current manager; if either is
			// missing, it is null.
			case NewsPaperHeadline.YouthPlayerPromoted:
				{
					Player player = GetPlayerFromIntParam();
					Staff manager = myClub.GetStaffMember(StaffType.Manager);
					if (player != null && manager != null)
					{
						return string.Format(I2.Loc.ScriptLocalization.NewsQuoteYouthPlayerPromoted, player.PlayerName, manager.Name);
					}
				}
				break;

		}

		return null;
	}

	/// <summary>
	/// Chooses whose face the avatar shows: the user for YouAppointed, a board seed for
	/// TicketPricesChange, the staff member from the parameter for departures, the player for
	/// player stories, and the current manager for the rest. If no case matches or a lookup fails,
	/// the avatar keeps whatever it showed before.
	/// </summary>
	void SetAvatar()
	{
	    Club myClub = GameManager.Instance.GetMyClub();
		if (myClub == null)
			return;

		switch (currentHeadline)
		{
			case NewsPaperHeadline.YouAppointed:
                avatar.SetFromSeed(DataManager.Instance.CurrentUser.avatar);
				break;
				
			case NewsPaperHeadline.TicketPricesChange:
				avatar.SetFromSeed(Avatar.GetSeedForBoard(myClub));
				break;
				
			// Departure stories use the staff ID from the parameter rather than the club's current
			// manager.
			case NewsPaperHeadline.Managersacked1:
			case NewsPaperHeadline.Managersacked3:
			case NewsPaperHeadline.Managerleaves:
				{
					Staff manager = GetStaffFromIntParam();
					if (manager != null)
					{
						avatar.SetFromSeed(manager._avatarID);
					}
				}
				break;
				
			case NewsPaperHeadline.NewSigningFans1:
			case NewsPaperHeadline.NewSigningFans3:
			case NewsPaperHeadline.PlayerSold:
			case NewsPaperHeadline.YouthPlayerPromoted:
				{
					Player player = GetPlayerFromIntParam();
					if (player != null)
					{
						avatar.SetFromSeed(player._avatarID);
						// Kit colors 1 and 2 come from the player, so the figure wears that
						// player's colors.
						avatar.SetPlayerClothes(1, player.GetKitColor(1), player.GetKitColor(2));
					}
				}
				break;
				
		
			case NewsPaperHeadline.ExceptionalResult:
			case NewsPaperHeadline.ManagerSackingRumour:
			case NewsPaperHeadline.FansUnrest:
			case NewsPaperHeadline.ManagerAdmitsWeInDogFight:
			case NewsPaperHeadline.ManagerAdmitsRelegationFears:
			case NewsPaperHeadline.PoorResult1:
			case NewsPaperHeadline.FansBooManager:
			case NewsPaperHeadline.NewManagerAppointment1:
			case NewsPaperHeadline.NewManagerAppointment3:
			case NewsPaperHeadline.TeamWinsCups:
			case NewsPaperHeadline.TeamLosesInSemiFinalOfAnyCup:
			case NewsPaperHeadline.TeamwinsLeague:
			case NewsPaperHeadline.TeamPromoted:
			case NewsPaperHeadline.TeamLosesCupGameToLowRankedTeam:
			case NewsPaperHeadline.ManagerBemonasInjuries:
			case NewsPaperHeadline.Squadnotgoodenough:
			case NewsPaperHeadline.ManagerofMonth:
                {
                    Staff manager = myClub.GetStaffMember(StaffType.Manager);
                    if (manager != null)
                    {
                        avatar.SetFromSeed(manager._avatarID);
                    }
                }
                break;
		}
	}

	#region button events
	
	public void OnTweet()
	{
	
	}
	
	public void OnPostToFB()
	{
	
	}
	
	/// <summary>
	/// The follow-up check runs before Dismiss, while currentHeadline still holds the story being
	/// closed.
	/// </summary>
	public void OnDismiss()
	{
		OnDismissHeadline();
		Dismiss();
	}

	/// <summary>
	/// Runs when the dismissal finishes. Navigation comes back and the static flag is cleared
	/// before the next ticker message is requested.
	/// </summary>
	public override void DismissCompleteEvent()
	{
		PanelManager.Instance.EnableNavButtons (true);
		base.DismissCompleteEvent();
		showingHeadline = false;
		TickerTapeList.ShowNextMessage();
	}

	/// <summary>
	/// Also clears the flag when the panel is disabled without a completed dismiss.
	/// </summary>
	void  OnDisable()
	{
		showingHeadline = false;
	}

    /// <summary>
    /// Queues follow-up news based on the story just closed. Only NewManagerAppointment1 has a
    /// follow-up: if the current manager's rating is more than 3 above the club rating,
    /// Squadnotgoodenough is queued. Example: with a club rating of 70, a manager rated 74 queues
    /// it, but one rated 73 does not.
    /// </summary>
    public void OnDismissHeadline()
	{
        Club myClub = GameManager.Instance.GetMyClub();
        if (myClub == null)
            return; 

        NewsPaperHeadline endingHeadline = currentHeadline;

		switch (endingHeadline)
		{
		    case NewsPaperHeadline.NewManagerAppointment1: 
		        {
		            Staff manager = myClub.GetStaffMember(StaffType.Manager);
		            if (manager != null && manager.Rating > myClub.GetClubRating() + 3)
		            {
		                // Uses a delay of 2 and no parameters. This replaces the slot, so the int
		                // and string values that BringIn left behind become -1 and null.
		                SetPendingNewspaper(NewsPaperHeadline.Squadnotgoodenough, -1, null, 2);
		            }
		        }
		        break;
		}
	}
	#endregion

}
