/*
 * Keeps the morale of the user's club staff and players, and the fan and board confidence values
 * on DataManager.Instance.CurrentUser, up to date after game events: finished matches, a
 * fortnightly tick, transfers, hires, sackings, the season end and bought support actions. Most
 * entry points work out a raw change and hand it to UpdateStaffMorale, UpdatePlayersMorale or an
 * Update...Confidence helper. Each of these helpers passes the change through
 * GetAdjustedMoraleChange, which shrinks whatever part of it lands below 25 or above 75. Staff
 * other than the manager, and players, are capped at the manager's morale plus a margin, so entry
 * points update the manager first. UpdateBoardConfidenceInManager moves a warning counter that the
 * post-match code later reads before rolling for a board sacking, and most entry points finish
 * with PostMoraleUpdateChecks.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene singleton. Its public fields are tuning values that the static methods read through
/// Instance, and any static entry point that needs them creates the instance first if none is set.
/// </summary>
public class MoraleManager : MonoBehaviour {

    //Morale values
    public float inTeamMoraleChange = 3f;
    public float onBenchMoraleChange = -1f;
    public float notInSquadMoraleChange = -3f;
    public float winMoraleChange = 4f;
    public float loseMoraleChange = -4f;
    public float drawMoraleChange = 1f;
    /// <summary>
    /// Only players who started or sat on the bench get this bonus, and only when the opposing side
    /// scored zero.
    /// </summary>
    public float cleanSheetMoraleChange = 0.5f;
    /// <summary>
    /// Charged once per card from the player's last match stats, so two yellows give -1.
    /// </summary>
    public float yellowCardMoraleChange = -0.5f;
    /// <summary>
    /// Also charged per card, so one yellow and one red in the same match add up to -3.5.
    /// </summary>
    public float redCardMoraleChange = -3f;
    public int leagueDifferenceForExceptionalResult = 12;
    public int leagueDifferenceForPoorResult = 12;
    public float exceptionalResultMoraleChange = 3f;
    public float poorResultMoraleChange = -2f;
    /// <summary>
    /// Scales the bi-weekly skew term (-3 + managerMorale / 20). With 5, manager morale 80 gives
    /// +5, 60 gives 0 and 40 gives -5 for every other staff member and every player.
    /// </summary>
    public float managersMoraleEffectMultiplier = 5f;
    /// <summary>
    /// The bi-weekly tick multiplies this by the manager's rating minus the club rating, so a
    /// manager rated 4 above the club adds +2.
    /// </summary>
    public float managersRatingEffectPerPoint = 0.5f; 
    /// <summary>
    /// Same per-point rule as the manager's, but it only feeds the manager's own morale and the
    /// players' morale.
    /// </summary>
    public float assManagersRatingEffectPerPoint = 0.5f; 
    public float coachesRatingEffectPerPoint = 0.5f; 
    /// <summary>
    /// The bi-weekly tick chooses between each match and doesntMatch pair by comparing preferred
    /// playstyles. These two are used for the manager against the club style, and for each staff
    /// member or player against the manager.
    /// </summary>
    public float matchManagersPlayingStyle = 1f; 
    public float doesntMatchManagersPlayingStyle = -1f; 
    public float matchCoachesPlayingStyle = 0.5f; 
    public float doesntMatchCoachesPlayingStyle = -0.5f; 
    public float matchAssManagersPlayingStyle = 0.5f; 
    public float doesntMatchAssManagersPlayingStyle = -0.5f;
    /// <summary>
    /// Together with the stop field, this marks a day/month window for the bi-weekly tick. A zero
    /// day or month at either end makes every date pass IsDateValidForBiWeeklyChecks.
    /// </summary>
    public DayMonthType startAddingBiWeeklyMorale;
	public DayMonthType stopAddingBiWeeklyMorale;
    /// <summary>
    /// Separate window in which the bi-weekly tick adds the in-line or not-in-line expectation
    /// effect.
    /// </summary>
    public DayMonthType startAddingExpectationMorale;
    public DayMonthType stopAddingExpectationMorale;
    public float injuredMoraleChange = -2f; 
    public float trainingGroundFacilitiesAdequateChange = 1f;
    public float trainingGroundFacilitiesInSdequateChange = -1f;
    public float youthFacilitiesAdequateChange  = 1f;
    public float youthFacilitiesInAdequateChange  = -1f;
    public float commercialFacilitiesAdequateChange  = 1f;
    public float commercialFacilitiesInAdequateChange  = -1f;
	public float financialHealthAboveEffect = 1f;
	public float financialHealthBelowEffect = -1f;
	public float inLineWExpectationsEffect = 1f;
	public float notInLineWExpectationsEffect = -1f;
    /// <summary>
    /// Used twice after a match. It halves the not-in-squad penalty for prospects, and it halves
    /// the loss penalty for any player who was neither in the eleven nor on the bench.
    /// </summary>
    public float lossMultiplierWhenNotInSquad = 0.5f;
	/// <summary>
	/// Margin above the manager's current morale that a non-manager staff member or player cannot
	/// be pushed past by a positive change. With manager morale 50 the cap is 65.
	/// </summary>
	public float maxPlayerMoraleRelativeToManager = 15f;
	/// <summary>
	/// Multiplies the weighted staff rating minus club rating before it feeds board confidence in
	/// you. A gap of +10 gives +2.
	/// </summary>
	public float staffRatingMultiplier = 0.2f;
    public float underWageBudgetEffect = 1f;
    public float overWageBudgetEffect = -1f;
    public float higherThanSquadRatingExp = 0.25f;
    public float lowerThanSquadRatingExp = -0.25f;
    /// <summary>
    /// Private and not serialized, so the inspector cannot change it. At season end it is added to
    /// each fan and board confidence value before that value is capped.
    /// </summary>
    private float fansAndBoardMoraleBoostAfterSeasonFinish = 30f;

    /// <summary>
    /// Band edges for GetAdjustedMoraleChange. Any part of a change below 25 or above 75 is divided
    /// by scaleAppliedToLowHighMorale, so values move slowly at the extremes.
    /// </summary>
    private const float lowerBound = 25f;
	private const float upperBound = 75f;
	private const float scaleAppliedToLowHighMorale = 3.5f;
    /// <summary>
    /// One row per board style, indexed by BoardStyle - 1, so BoardStyle must lie in 1..5. Column 0
    /// is the board-confidence threshold for the first warning email and for the sacking roll;
    /// column 1 is the threshold for the second warning.
    /// </summary>
    private float[,] emailLevels = new float[,] { { 20f, 17f }, { 23f, 19f }, { 26f, 22f }, { 35f, 29f }, { 47f, 40f } };

    /// <summary>
    /// Set by Initialise. Static methods call Create when it is still null before they read tuning
    /// fields through it.
    /// </summary>
    public static MoraleManager Instance = null;

    /// <summary>
    /// Only the first component to wake while Instance is null registers and persists across scene
    /// loads. Later copies keep Instance unchanged here.
    /// </summary>
    public void Awake() {
        if (Instance == null) {
            Create();
            DontDestroyOnLoad(this.gameObject);
        }
    }

	/// <summary>
	/// Finds an active MoraleManager in the scene and initialises it. This lets static callers run
	/// before Awake has happened.
	/// </summary>
	public static void Create() {
		if (Instance == null) {
			MoraleManager mManager = FindObjectOfType<MoraleManager>();
			mManager.Initialise();
		}
	}

	/// <summary>
	/// A second component that reaches this while Instance is already set removes itself, so
	/// Instance keeps pointing at the first one.
	/// </summary>
	private void Initialise() {
		if (Instance != null) {
			Destroy (this);
			return;
		}
		
		Instance = this;
		DontDestroyOnLoad (this.gameObject);
    }

    /// <summary>
    /// Runs only when the user's club played the fixture. It builds a result term and a separate
    /// loss term, applies them to the manager and then to other staff, adds per-player card,
    /// selection and clean-sheet terms for players, updates fan and board confidence, and may roll
    /// for the board sacking the manager.
    /// </summary>
    public static void UpdateMoralePostMatch(Fixture _activeFixture) {
        if (Instance == null) {
            Create();
        }

        Club myClub = GameManager.Instance.GetMyClub();
        Staff manager = myClub.GetStaffMember(StaffType.Manager);
        if (_activeFixture._homeTeam == myClub || _activeFixture._awayTeam == myClub) {
            float myClubRating = myClub.GetClubRating();
            float moraleChangeResult = 0f;
            float moraleChangeLoss = 0f;
            float moraleChangeShutOut = 0f;
            // Positive when the opponent is rated higher. It is added to every result, so beating
            // a stronger side gains more and losing to one costs less.
            float moraleChangeVsExpected = 0f;

            // Work out diff in rating
            if (_activeFixture._homeTeam == myClub) {
                // Ratings are divided by 10. An opponent rated 80 against the user's 70 gives +1,
                // so a win totals 4 + 1 = 5 and a loss totals -4 + 1 = -3.
                moraleChangeVsExpected = ((_activeFixture._awayTeam.GetClubRating() / 10f) - (myClubRating / 10f));
            } else if (_activeFixture._awayTeam == myClub) {
                moraleChangeVsExpected = ((_activeFixture._homeTeam.GetClubRating() / 10f) - (myClubRating / 10f));
            }

            // A win or a draw goes into moraleChangeResult and a loss into moraleChangeLoss.
            // Keeping them apart lets the player loop scale only the loss for players who were
            // left out.
            if (_activeFixture.GetWinner() == myClub) {
                moraleChangeResult += Instance.winMoraleChange; 
                moraleChangeResult += moraleChangeVsExpected;
            } else if (_activeFixture.GetLoser() == myClub) {
                moraleChangeLoss += Instance.loseMoraleChange;
                moraleChangeLoss += moraleChangeVsExpected;
            } else {
                moraleChangeResult += Instance.drawMoraleChange;
                moraleChangeResult += moraleChangeVsExpected;
            } 

            // The clean sheet is checked from the user's side: the away score when the user's club
            // played at home, the home score when it played away.
            if (_activeFixture._homeTeam == myClub) {
                if (_activeFixture._awayScore == 0) {
                    moraleChangeShutOut += Instance.cleanSheetMoraleChange;
                }
            } else if (_activeFixture._awayTeam == myClub) {
                if (_activeFixture._homeScore == 0) {
                    moraleChangeShutOut += Instance.cleanSheetMoraleChange;
                }
            }

            // Manager morale 
            UpdateStaffMorale(manager, manager, moraleChangeResult + moraleChangeLoss);

            // The manager was updated just before this, so the ceiling applied to other staff uses
            // the manager's post-match morale.
            Staff[] staff = myClub._staffController.GetAllStaff();
            for (int i = 0; i < staff.Length; i++) {
                if (staff[i] != null && staff[i] != manager) {    //if manager == null engine will just not update any morale
                    UpdateStaffMorale(staff[i], manager, moraleChangeResult + moraleChangeLoss);
                }
            }

            List<Player> allPlayers = myClub._squadController.GetPlayers();
            for (int i = 0; i < allPlayers.Count; i++) {
                // Starting eleven takes precedence over the bench, and a player in neither is
                // treated as left out.
                bool playerWasInTeam = false;
                float moraleChange = 0f;

                // Yellow and red cards
                moraleChange += Instance.yellowCardMoraleChange * allPlayers[i]._lastMatchStats._yellowCards;
                moraleChange += Instance.redCardMoraleChange * allPlayers[i]._lastMatchStats._redCards;

                // Playing time morale checks
                if (myClub._squadController.WasPlayerInLastStartingEleven(allPlayers[i])) {
                    playerWasInTeam = true;
                    // In the starting eleven with a clean sheet, a player gets 3 + 0.5 = 3.5 here
                    // before the result is added.
                    moraleChange += Instance.inTeamMoraleChange + moraleChangeShutOut;
                } else if (myClub._squadController.WasPlayerOnLastSubsBench(allPlayers[i])) {
                    playerWasInTeam = true;
                    moraleChange += Instance.onBenchMoraleChange  + moraleChangeShutOut;
                } else {
                    playerWasInTeam = false;
                    // Prospects left out lose only -3 * 0.5 = -1.5. Other left-out players lose
                    // the full -3.
                    if (allPlayers[i]._squadStatus == SquadStatus.Prospects) {
                        moraleChange += (Instance.notInSquadMoraleChange * Instance.lossMultiplierWhenNotInSquad);
                    } else {
                        moraleChange += Instance.notInSquadMoraleChange;
                    }
                }

                if (playerWasInTeam) {
                    UpdatePlayersMorale(allPlayers[i], manager, moraleChangeResult + moraleChangeLoss + moraleChange);
                } else {
					// Operator precedence scales only the loss term. A non-prospect left out after
					// a -3 loss gets -1.5 + -3 = -4.5. After a win the result term is applied in
					// full.
					UpdatePlayersMorale(allPlayers[i], manager, moraleChangeResult + moraleChangeLoss * Instance.lossMultiplierWhenNotInSquad + moraleChange );
                }
            }

            // Fans and board react to the result-plus-loss total only. Clean sheets, cards and
            // selection do not reach them.
            UpdateFansConfidenceInYou(moraleChangeResult + moraleChangeLoss);
			UpdateFansConfidenceInManager(moraleChangeResult + moraleChangeLoss);
			// This call can send a board warning email and move ConfidenceInManagerQuestioned from
			// 1 to 2, which is the value the sacking check below looks for.
			UpdateBoardConfidenceInManager(moraleChangeResult + moraleChangeLoss);
            // Board confidence in the user moves by only 40% of the match swing. A -3 loss becomes
            // -1.2 before adjustment.
            UpdateBoardConfidenceInYou((moraleChangeResult + moraleChangeLoss) * 0.4f);

            // Requires the second warning stage. The week test stops the sacking roll from firing
            // in the same week the board sent that warning, including a warning sent earlier in
            // this same call.
            if (DataManager.Instance.CurrentUser.ConfidenceInManagerQuestioned == 2 && DataManager.Instance.CurrentUser.LastBoardActionOnManager != DateManager.GetWeek()) {
                // Column 0 of the board-style row is the same threshold that triggers the first
                // warning email.
                float confidenceLevelMail = Instance.emailLevels[myClub.BoardStyle - 1, 0];
                //confidence check for board actions
                if (DataManager.Instance.CurrentUser.BoardConfidenceInManager < confidenceLevelMail) {
                    // The chance of sacking is twice the board's confidence as a percentage.
                    // Confidence 15 gives a 30% chance.
                    float randomFiredCheck = UnityEngine.Random.Range(0f, 100f);
                    if ((randomFiredCheck < DataManager.Instance.CurrentUser.BoardConfidenceInManager * 2f) && manager != null) {
                        string boardName = I2.Loc.ScriptLocalization.The_Board;
                        MailManager.AddMail(Mail.MailType.BoardSacksManager, boardName, 30, 0, -2, null, manager);
                        myClub._staffController.Fire(manager, true, false, true);       // sack first manager staff member
                        StaffTransferMarket.SetUpStaffApplicants(StaffType.Manager);
                        // Raising the counter to 3 stops this branch and both warning branches
                        // from firing again until a new manager is hired or the season ends, since
                        // both reset the counter to 0.
                        DataManager.Instance.CurrentUser.ConfidenceInManagerQuestioned++;
                        DataManager.Instance.CurrentUser.LastBoardActionOnManager = DateManager.GetWeek();
                    }
                }
            }

            PostMoraleUpdateChecks();
        }

    }

    /// <summary>
    /// Does nothing when there is no manager, because the morale ceiling is taken from the manager.
    /// Positive changes that would pass the ceiling are cut to reach it exactly. Injured players
    /// are not pushed below 40 by a negative change.
    /// </summary>
    private static void UpdatePlayersMorale(Player player, Staff manager, float moraleChange) {
        if (player == null || manager == null) {
            return;
        }
        float moraleCeiling = manager.Morale + Instance.maxPlayerMoraleRelativeToManager;

        // Manager morale 50 gives a ceiling of 65. A player at 60 getting +10 is lifted only by 5,
        // after band adjustment, to 65. A player already above the ceiling gets nothing from a
        // positive change.
        if (moraleChange > 0f && player.Morale + moraleChange > moraleCeiling) {
                float moraleChangeToCeiling = moraleCeiling - player.Morale;
                if (moraleChangeToCeiling > 0f) {
                    moraleChangeToCeiling = MoraleManager.GetAdjustedMoraleChange(player.Morale,moraleChangeToCeiling);
                    player.AdjustMorale(moraleChangeToCeiling);
                }

        } else {
            // This branch handles every negative change and any positive change that stays under
            // the ceiling. The change is band-adjusted before the injury floor is checked.
            moraleChange = MoraleManager.GetAdjustedMoraleChange(player.Morale,moraleChange);
            if (moraleChange < 0 && player.IsInjured()) {
                // Injured at 45 with a -10 change, the player is set to 40. Injured at or below
                // 40, the player loses nothing.
                if (player.Morale + moraleChange < 40) {
                    if (player.Morale > 40) {
                        player.AdjustMorale(40 - player.Morale);
                    }
                }
                else {
                    player.AdjustMorale(moraleChange);
                }
            }
            else {
                player.AdjustMorale(moraleChange);
            }
        }
    }

    /// <summary>
    /// Returns the morale the staff member would have after a band-adjusted change, without
    /// applying it and without the manager ceiling. It returns 0 for a null staff member.
    /// </summary>
    private static float GetNewMoraleAfterMoraleChange(Staff staffMember, float moraleChange) {
        if (staffMember == null) {
            return 0f;
        }

        moraleChange = MoraleManager.GetAdjustedMoraleChange(staffMember.Morale, moraleChange);

        return staffMember.Morale + moraleChange;       

    }

    /// <summary>
    /// The manager has no ceiling, but dropping from 40 or above to below 40 queues a pre-match
    /// press conference question. Other staff follow the same ceiling rule as players, without the
    /// injury floor. Nothing happens when either argument is null.
    /// </summary>
    private static void UpdateStaffMorale(Staff staffMember, Staff manager, float moraleChange) {
        if (staffMember == null || manager == null) {
            return;
        }

        if (staffMember == manager) {
            float formerManagerMorale = staffMember.Morale;
            moraleChange = MoraleManager.GetAdjustedMoraleChange(staffMember.Morale, moraleChange);
            staffMember.AdjustMorale(moraleChange);
            if (formerManagerMorale >= 40f && staffMember.Morale < 40f) {
                MatchDayPrePressConference.SetPendingPreMatchQuestion(MatchDayPrePressConference.PreConferenceType.ManagerMorale);
            }
        } else {

            float moraleCeiling = manager.Morale + Instance.maxPlayerMoraleRelativeToManager;

            if (moraleChange > 0f && staffMember.Morale + moraleChange > moraleCeiling) {
                float moraleChangeToCeiling = moraleCeiling - staffMember.Morale;
                if (moraleChangeToCeiling > 0f) {
                    moraleChangeToCeiling = MoraleManager.GetAdjustedMoraleChange(staffMember.Morale, moraleChangeToCeiling);
                    staffMember.AdjustMorale(moraleChangeToCeiling);
                }

            } else {
                moraleChange = MoraleManager.GetAdjustedMoraleChange(staffMember.Morale,moraleChange);
                staffMember.AdjustMorale(moraleChange);
			}
        }
	}

	/// <summary>
	/// Compares month and day only, ignoring the year. Because the two tests are joined by OR, the
	/// window reads as wrapping past the year end: with start 1 Aug and stop 31 May, 15 Jul fails
	/// both tests while October and March pass.
	/// </summary>
	private static bool IsDateValidForBiWeeklyChecks (System.DateTime checkDate, DayMonthType start, DayMonthType stop) {
		
        // Any zero field means the window is unset, and the check passes for every date.
        if (start.day == 0 || start.month == 0 || stop.day == 0 || stop.month == 0) {
            return true;
        }

        // Date before stop date check
        if (checkDate.Month < stop.month || (checkDate.Month == stop.month && checkDate.Day <= stop.day)) {
			return true;
		}

		// Date after start date check
		if (checkDate.Month > start.month || (checkDate.Month == start.month && checkDate.Day >= start.day)) {
			return true;
		}

		return false;
	}    

	/// <summary>
	/// Shrinks board confidence in the manager, board confidence in the user and fan confidence in
	/// the manager, each by a share of its current value. The share depends on how far the club's
	/// current rank is below its expected rank; a higher rank number counts as worse.
	/// </summary>
	public static void UpdateMoraleBoardReview() {
		if (Instance == null) {
			Create();
		}
		Club myClub = GameManager.Instance.GetMyClub();
		if (myClub == null) {
			return;
		}

		float moraleUpdateFactor = 1f;
		// Rank 20 against an expected 5 is 15 places worse, so the factor is 0.75 and each value
		// loses 25%. Board confidence 60 drops by 15, with no band scaling because 45 stays inside
		// 25..75. At or above the expected rank the factor stays 1 and nothing changes.
		if (myClub.GetCurrentRank() > myClub.ExpectedRank + 12) {
			moraleUpdateFactor = 0.75f;
		} else if (myClub.GetCurrentRank () > myClub.ExpectedRank + 6) {
			moraleUpdateFactor = 0.85f;
		} else if (myClub.GetCurrentRank () > myClub.ExpectedRank) {
			moraleUpdateFactor = 0.9f;
		}

        float boardConfidenceInManagerUpdate = DataManager.Instance.CurrentUser.BoardConfidenceInManager * (1f - moraleUpdateFactor);
        UpdateBoardConfidenceInManager(-boardConfidenceInManagerUpdate);

        float confidenceInYouUpdate = DataManager.Instance.CurrentUser.BoardConfidenceInYou * (1f - moraleUpdateFactor);
        UpdateBoardConfidenceInYou(-confidenceInYouUpdate);

        float confidenceInManagerUpdate = DataManager.Instance.CurrentUser.FansConfidenceInManager * (1f - moraleUpdateFactor);
        UpdateFansConfidenceInManager(-confidenceInManagerUpdate);

    }

    /// <summary>
    /// Losing a staff member rated above the club rating lowers staff, player, fan and board
    /// morale, and losing a weaker one raises it. Fans' confidence in the manager is not touched.
    /// </summary>
    public static void UpdateMoraleAfterLosingStaff(Staff lostStaff, bool firedByBoard) {
		if (Instance == null) {
			Create();
		}
		Club myClub = GameManager.Instance.GetMyClub();
		Staff manager = myClub.GetStaffMember(StaffType.Manager);
        // The change is half the gap. Club 70 losing staff rated 80 gives (70 - 80) * 0.5 = -5 for
        // everyone.
        float moraleChange = myClub.GetClubRating() - lostStaff.Rating;
        moraleChange *= 0.5f;
        Staff[] staff = myClub._staffController.GetAllStaff();

        // The manager goes first so that the ceiling for other staff and players reflects the
        // manager's new morale.
        if (manager != null) {
            UpdateStaffMorale(manager, manager, moraleChange);
        }
        for (int i = 0; i < staff.Length; i++) {
            if (staff[i] != null && staff[i] != manager) {    //if manager == null engine will just not update any morale
                UpdateStaffMorale(staff[i], manager, moraleChange);
            }
        }

        List<Player> allPlayers = myClub._squadController.GetPlayers();
        for (int i = 0; i < allPlayers.Count; i++) {
            UpdatePlayersMorale(allPlayers[i], manager, moraleChange);
            
        }

        UpdateFansConfidenceInYou(moraleChange);
        UpdateBoardConfidenceInYou(moraleChange);
        UpdateBoardConfidenceInManager(moraleChange);
        PostMoraleUpdateChecks();
    }

    /// <summary>
    /// Mirror of the losing case: a hire rated above the club raises morale, a weaker hire lowers
    /// it.
    /// </summary>
    public static void UpdateMoraleAfterHiringStaff(Staff gainedStaff) {
        if (Instance == null) {
            Create();
        }
        Club myClub = GameManager.Instance.GetMyClub();
        Staff manager = myClub.GetStaffMember(StaffType.Manager);
        // Hired staff rated 76 at a club rated 70 gives +3.
        float moraleChange = gainedStaff.Rating - myClub.GetClubRating();
        moraleChange *= 0.5f;
        Staff[] staff = myClub._staffController.GetAllStaff();

        if (manager != null) {
            UpdateStaffMorale(manager, manager, moraleChange);
        }
        for (int i = 0; i < staff.Length; i++) {
            if (staff[i] != null && staff[i] != manager) {    //if manager == null engine will just not update any morale
                UpdateStaffMorale(staff[i], manager, moraleChange);
            }
        }

        List<Player> allPlayers = myClub._squadController.GetPlayers();
        for (int i = 0; i < allPlayers.Count; i++) {
            UpdatePlayersMorale(allPlayers[i], manager, moraleChange);

        }

        UpdateFansConfidenceInYou(moraleChange);
        UpdateBoardConfidenceInYou(moraleChange);
        UpdateBoardConfidenceInManager(moraleChange);
        PostMoraleUpdateChecks();
    }

    /// <summary>
    /// Same flow as losing staff, but it compares the player's Overall with the club rating.
    /// </summary>
    public static void UpdateMoraleAfterLosingPlayer(Player lostPlayer) {
        if (Instance == null) {
            Create();
        }
        Club myClub = GameManager.Instance.GetMyClub();
        Staff manager = myClub.GetStaffMember(StaffType.Manager);
        // Club 70 losing a player rated 80 gives -5. Losing a player rated 60 gives +5.
        float moraleChange = myClub.GetClubRating() - lostPlayer.Overall;
        moraleChange *= 0.5f;
        Staff[] staff = myClub._staffController.GetAllStaff();

        if (manager != null) {
            UpdateStaffMorale(manager, manager, moraleChange);
        }
        for (int i = 0; i < staff.Length; i++) {
            if (staff[i] != null && staff[i] != manager) {    //if manager == null engine will just not update any morale
                UpdateStaffMorale(staff[i], manager, moraleChange);
            }
        }

        List<Player> allPlayers = myClub._squadController.GetPlayers();
        for (int i = 0; i < allPlayers.Count; i++) {
            UpdatePlayersMorale(allPlayers[i], manager, moraleChange);

        }

        UpdateFansConfidenceInYou(moraleChange);
        UpdateBoardConfidenceInYou(moraleChange);
        UpdateBoardConfidenceInManager(moraleChange);
        PostMoraleUpdateChecks();
    }


    /// <summary>
    /// Same flow as hiring staff, using the player's Overall.
    /// </summary>
    public static void UpdateMoraleAfterHiringPlayer(Player hiredPlayer) {
        if (Instance == null) {
            Create();
        }

        Club myClub = GameManager.Instance.GetMyClub();
        Staff manager = myClub.GetStaffMember(StaffType.Manager);
        // A player rated 80 joining a club rated 70 gives +5 for all staff and players, subject to
        // the ceilings.
        float moraleChange = hiredPlayer.Overall - myClub.GetClubRating();
        moraleChange *= 0.5f;
        Staff[] staff = myClub._staffController.GetAllStaff();

        if (manager != null) {
            UpdateStaffMorale(manager, manager, moraleChange);
        }
        for (int i = 0; i < staff.Length; i++) {
            if (staff[i] != null && staff[i] != manager) {    //if manager == null engine will just not update any morale
                UpdateStaffMorale(staff[i], manager, moraleChange);
            }
        }

        List<Player> allPlayers = myClub._squadController.GetPlayers();
        for (int i = 0; i < allPlayers.Count; i++) {
            UpdatePlayersMorale(allPlayers[i], manager, moraleChange);

        }

        UpdateFansConfidenceInYou(moraleChange);
        UpdateBoardConfidenceInYou(moraleChange);
        UpdateBoardConfidenceInManager(moraleChange);
        PostMoraleUpdateChecks();
    }

    /// <summary>
    /// Resets staff and player morale to a random band, lifts fan and board confidence by a fixed
    /// boost with a cap, and clears the warning and message counters so the new season starts
    /// clean.
    /// </summary>
    public static void UpdateMoraleAfterSeasonFinish() {
        if (Instance == null) {
            Create();
        }

        Club myClub = GameManager.Instance.GetMyClub();

        if (myClub == null) {
            return;
        }

        // A lower rank number is better, so finishing on or above the expected position counts as
        // achieved.
        bool achievedExpectedRank = (myClub.GetCurrentRank() <= myClub.ExpectedRank);


        Staff[] staff = myClub._staffController.GetAllStaff();
        for (int i = 0; i < staff.Length; i++) {
            if (staff[i] != null) {
                if (achievedExpectedRank) {
                    // These assignments bypass the band adjustment and the manager ceiling. Each
                    // staff member and player lands between 68 and 72, or between 58 and 62 when
                    // the target was missed.
                    staff[i].Morale = UnityEngine.Random.Range(68f, 72f);
                } else {
                    staff[i].Morale = UnityEngine.Random.Range(58f, 62f);
                }               
            }
        }

        List<Player> allPlayers = myClub._squadController.GetPlayers();
        for (int i = 0; i < allPlayers.Count; i++) {
            if (achievedExpectedRank) {
                allPlayers[i].Morale = UnityEngine.Random.Range(68f, 72f);
            } else {
                allPlayers[i].Morale = UnityEngine.Random.Range(58f, 62f);
            }
        }

        // The boost is capped at 75, and a value already above 75 is pulled down to 75. Fans at 40
        // end at 70; fans at 50 end at 75.
        if ((DataManager.Instance.CurrentUser.FansConfidenceInYou > upperBound) || (DataManager.Instance.CurrentUser.FansConfidenceInYou + Instance.fansAndBoardMoraleBoostAfterSeasonFinish > upperBound)) {
            DataManager.Instance.CurrentUser.FansConfidenceInYou = upperBound;
        } else {
            DataManager.Instance.CurrentUser.FansConfidenceInYou += Instance.fansAndBoardMoraleBoostAfterSeasonFinish;
        }     
        if ((DataManager.Instance.CurrentUser.FansConfidenceInManager > upperBound) || (DataManager.Instance.CurrentUser.FansConfidenceInManager + Instance.fansAndBoardMoraleBoostAfterSeasonFinish > upperBound)) {
            DataManager.Instance.CurrentUser.FansConfidenceInManager = upperBound;
        } else {
            DataManager.Instance.CurrentUser.FansConfidenceInManager += Instance.fansAndBoardMoraleBoostAfterSeasonFinish;
        }
        float upperBandConfidence;
        if (achievedExpectedRank) {
            upperBandConfidence = upperBound;
        } else {
            // When the target was missed, board confidence is capped at 60 instead of 75. Board
            // confidence 50 then ends at 60, not 80.
            upperBandConfidence = 60f;
        }
        if ((DataManager.Instance.CurrentUser.BoardConfidenceInYou > upperBandConfidence) || (DataManager.Instance.CurrentUser.BoardConfidenceInYou + Instance.fansAndBoardMoraleBoostAfterSeasonFinish > upperBandConfidence)) {
            DataManager.Instance.CurrentUser.BoardConfidenceInYou = upperBandConfidence;
        } else {
            DataManager.Instance.CurrentUser.BoardConfidenceInYou += Instance.fansAndBoardMoraleBoostAfterSeasonFinish;
        }
        if ((DataManager.Instance.CurrentUser.BoardConfidenceInManager > upperBandConfidence) || (DataManager.Instance.CurrentUser.BoardConfidenceInManager + Instance.fansAndBoardMoraleBoostAfterSeasonFinish > upperBandConfidence)) {
            DataManager.Instance.CurrentUser.BoardConfidenceInManager = upperBandConfidence;
        } else {
            DataManager.Instance.CurrentUser.BoardConfidenceInManager += Instance.fansAndBoardMoraleBoostAfterSeasonFinish;
        }

        // Resetting these lets the board warning sequence, the squad morale message and the
        // manager morale message fire again from the start.
        DataManager.Instance.CurrentUser.ConfidenceInManagerQuestioned = 0;
        DataManager.Instance.CurrentUser.ManagerHiredMidSeason = false;
        DataManager.Instance.CurrentUser.LastSquadMoraleMessage = 0;
        DataManager.Instance.CurrentUser.LastManagerMoraleMessage = 0;

        PostMoraleUpdateChecks();

    }

	/// <summary>
	/// Moves fan and board confidence in the user according to how the sacking happened, resets
	/// confidence in the new manager to 70, and pulls staff and players halfway toward 70. Staff
	/// and players are left unchanged when the club currently has no manager, because the update
	/// helpers need one.
	/// </summary>
	public static void UpdateMoraleAfterSackingManager(bool firedByBoard, int oldManagerRating) {
        if (Instance == null) {
            Create();
        }

        Club myClub = GameManager.Instance.GetMyClub();
        Staff manager = myClub.GetStaffMember(StaffType.Manager);        

        // Not clamped. Fans' confidence in the old manager at 20 gives +25 to fans' confidence in
        // the user, and 60 gives -15.
        float moraleChangeFansInManager = 45 - DataManager.Instance.CurrentUser.FansConfidenceInManager;    

        // Clamped to -25..+25 using lowerBound as the upper limit. Board confidence 20 gives 30,
        // which is clamped to 25 and then zeroed if the board did the firing.
        float moraleChangeBoardInManager = 50 - DataManager.Instance.CurrentUser.BoardConfidenceInManager;
        if (moraleChangeBoardInManager < -25f) {
            moraleChangeBoardInManager = -25f;
        } else if (moraleChangeBoardInManager > lowerBound) {
            moraleChangeBoardInManager = lowerBound;
        }
        if (moraleChangeBoardInManager > 0f && firedByBoard) {
            moraleChangeBoardInManager = 0f;
        }

        //adjust fan and board morale based on if manager fired early in the season or after a fair point
        if (DateManager.GetDayIndex() <= 90) {
            // With a day index of 90 or less, only board confidence in the user moves, by the club
            // rating minus the old manager's rating. Club 70 and an old manager rated 75 gives -5.
            // Fans are left unchanged.
            UpdateBoardConfidenceInYou(myClub.GetClubRating() - oldManagerRating);
        } else {
            UpdateBoardConfidenceInYou(moraleChangeBoardInManager);
            UpdateFansConfidenceInYou(moraleChangeFansInManager);
        }

        // Set directly, so these skip the band adjustment and the warning email checks in
        // UpdateBoardConfidenceInManager.
        DataManager.Instance.CurrentUser.FansConfidenceInManager = upperBound - 5f;
        DataManager.Instance.CurrentUser.BoardConfidenceInManager = upperBound - 5f;

        // adjust various morale levels
        Staff[] staff = myClub._staffController.GetAllStaff();
        if (manager != null) {
            // Whoever now holds the manager post gets random morale between 70 and 80. This
            // happens before the loops, so their ceilings use the new value.
            manager.Morale = UnityEngine.Random.Range(upperBound - 5f, upperBound + 5f);
        }

        for (int i = 0; i < staff.Length; i++) {
            if (staff[i] != null && staff[i] != manager) {
                // Halves the distance to 70. Staff at 50 get +10, and staff at 80 get -5, before
                // band adjustment and the manager ceiling.
                float newManagerMorale = (upperBound - 5f) - staff[i].Morale;
                newManagerMorale = newManagerMorale / 2f;
                UpdateStaffMorale(staff[i], manager, newManagerMorale);
            }
        }

        List<Player> allPlayers = myClub._squadController.GetPlayers();
        for (int i = 0; i < allPlayers.Count; i++) {
            float newManagerMorale = (upperBound - 5f) - allPlayers[i].Morale;
            newManagerMorale = newManagerMorale / 2f;
            UpdatePlayersMorale(allPlayers[i], manager, newManagerMorale);

        }

        PostMoraleUpdateChecks();
    }

    /// <summary>
    /// Returns at once when no manager is in post. The rating gap between the new manager and the
    /// club is scaled heavily and applied to everyone. The warning counter is reset, and the
    /// mid-season flag is set from the current week.
    /// </summary>
    public static void UpdateMoraleAfterHiringManager() {
        if (Instance == null) {
            Create();
        }

        Club myClub = GameManager.Instance.GetMyClub();
        Staff manager = myClub.GetStaffMember(StaffType.Manager);
        if (manager == null) {
            return;
        }

        // The multiplier is 4. A manager rated 72 at a club rated 70 gives +8, and one rated 65
        // gives -20.
        float moraleChange = manager.Rating - myClub.GetClubRating();  
        moraleChange *= 4f;

        // adjust various morale levels
        Staff[] staff = myClub._staffController.GetAllStaff();
        if (manager != null) {
            UpdateStaffMorale(manager, manager, moraleChange);
        }

        for (int i = 0; i < staff.Length; i++) {
            if (staff[i] != null && staff[i] != manager) {
                UpdateStaffMorale(staff[i], manager, moraleChange);
            }
        }

        List<Player> allPlayers = myClub._squadController.GetPlayers();
        for (int i = 0; i < allPlayers.Count; i++) {
            UpdatePlayersMorale(allPlayers[i], manager, moraleChange);
        }

        // reset any conf in manager things
        DataManager.Instance.CurrentUser.ConfidenceInManagerQuestioned = 0;

        // Hires after week 4 set ManagerHiredMidSeason. While it is set,
        // UpdateBoardConfidenceInManager sends no warning emails, until the season-finish reset
        // clears it.
        if (DateManager.GetWeek() > 4) {
            DataManager.Instance.CurrentUser.ManagerHiredMidSeason = true;
        } else {
            DataManager.Instance.CurrentUser.ManagerHiredMidSeason = false;
        }

        // Board confidence in the user is not updated on a manager hire, only fan and board
        // confidence in the manager and fan confidence in the user.
        UpdateFansConfidenceInManager(moraleChange);
        UpdateBoardConfidenceInManager(moraleChange);
        UpdateFansConfidenceInYou(moraleChange);

        PostMoraleUpdateChecks();
    }


    #region Bi Weekly

    /// <summary>
    /// Fortnightly update, skipped outside the bi-weekly date window. It first computes shared
    /// terms: manager skew, rating gaps, facilities, finances, expectations, playing-style
    /// agreement, league squad-rating rank and wage rank. It then sums different subsets for the
    /// manager, other staff, players and each fan or board confidence value.
    /// </summary>
    public static void UpdateMoraleBiWeekly() {
        //check if date is right, if it isn't in check, exit

        if (Instance == null) {
            Create();
        }

        System.DateTime checkDate = DateManager.GetDate();

		// The date window is tested before the club lookup, so an out-of-window call touches
		// nothing.
		if (!IsDateValidForBiWeeklyChecks(checkDate, Instance.startAddingBiWeeklyMorale, Instance.stopAddingBiWeeklyMorale)) {
			return;
		}

        Club myClub = GameManager.Instance.GetMyClub();
        if (myClub == null) {
            return;
        }
		// Need to check all for squad morale
        Staff manager = myClub.GetStaffMember(StaffType.Manager);
		Staff coach = myClub.GetStaffMember(StaffType.Coach);
		Staff assManager = myClub.GetStaffMember(StaffType.AssistantManager);

        // Get Manager influence
        float managersMoraleSkewer = 0f;
        float managersRatingInfluencer = 0f;
        // Holds the club rating. Manager, coach and assistant ratings are all measured against it.
        float managerOverall = myClub.GetClubRating();
        if (manager != null) {
            // Manager morale 70 gives (-3 + 3.5) * 5 = +2.5, which is added to every non-manager
            // staff member and every player.
            managersMoraleSkewer = (-3f + (manager.Morale / 20f)) * Instance.managersMoraleEffectMultiplier;
            managersRatingInfluencer = (manager.Rating - managerOverall) * Instance.managersRatingEffectPerPoint;
        } else {
            managersMoraleSkewer = 0f;
            managersRatingInfluencer = 0f;
        }



        // Get Coach influence
        float coachsRatingInfluencer = 0f;
        if (coach != null ) {
            // A coach rated 74 at a club rated 70 gives (74 - 70) * 0.5 = +2, which goes to the
            // manager and to players.
            coachsRatingInfluencer = (coach.Rating - managerOverall) * Instance.coachesRatingEffectPerPoint;
        } else {
            coachsRatingInfluencer = 0f;
        }

        // Get Ass Manager influence
        float assRatingInfluencer = 0f;
        if (assManager != null) {
            assRatingInfluencer = (assManager.Rating - managerOverall) * Instance.assManagersRatingEffectPerPoint;
        } else {
            assRatingInfluencer = 0f;
        }

        //get players
        List<Player> squadMembers = myClub._squadController.GetPlayers();

        //get staff
        Staff[] staff = myClub._staffController.GetAllStaff();

		//facilities influences
        float trainingGroundsMoraleMod = 0f; 
        float youthFacilitiesMoraleMod = 0f;
        float commercialFacilitiesMoraleMod = 0f;
        float financialHealthMoraleMod = 0f;

		// Each facility level is compared with the stadium tier. A training level of 2 under tier
		// 3 gives -1, and a level equal to or above the tier gives +1.
		if (myClub.TrainingLevel < myClub.GetStadiumTier()) {
			trainingGroundsMoraleMod = Instance.trainingGroundFacilitiesInSdequateChange;
		} else {
			trainingGroundsMoraleMod = Instance.trainingGroundFacilitiesAdequateChange;
		}

		if (myClub.YouthLevel < myClub.GetStadiumTier()) {
			youthFacilitiesMoraleMod = youthFacilitiesMoraleMod + Instance.youthFacilitiesInAdequateChange;
		} else {
			youthFacilitiesMoraleMod = youthFacilitiesMoraleMod + Instance.youthFacilitiesAdequateChange;
		}

		if (myClub.FacilitiesLevel < myClub.GetStadiumTier()) {
			commercialFacilitiesMoraleMod = commercialFacilitiesMoraleMod + Instance.commercialFacilitiesInAdequateChange;
		} else {
			commercialFacilitiesMoraleMod = commercialFacilitiesMoraleMod + Instance.commercialFacilitiesAdequateChange;
		}

		// FinancialHealth of 3 or less takes the "Above" effect (+1 by default), and any higher
		// value takes the "Below" effect.
		if (myClub._financeController.FinancialHealth <= 3) {
			financialHealthMoraleMod = financialHealthMoraleMod + Instance.financialHealthAboveEffect;
		} else {
			financialHealthMoraleMod = financialHealthMoraleMod + Instance.financialHealthBelowEffect;
		}

		float expectationMoraleMod = 0f;
		// The expectation term stays 0 outside its own window. Inside it, a current rank at or
		// above the expected rank gives +1, otherwise -1.
		if (IsDateValidForBiWeeklyChecks(checkDate,Instance.startAddingExpectationMorale,Instance.stopAddingExpectationMorale)) {
			if (myClub.GetCurrentRank () <= myClub.ExpectedRank) {
				expectationMoraleMod = expectationMoraleMod + Instance.inLineWExpectationsEffect;
			} else {
				expectationMoraleMod = expectationMoraleMod + Instance.notInLineWExpectationsEffect;
        }
		}        

        //playing style match
        float coachPlayingStyleMatchMoraleMod = 0f;
        float assPlayingStyleMatchMoraleMod = 0f;
        float managerPlayingStyleMatchMoraleMod = 0f;
        float memberPlayingStyleMatchMoraleMod = 0f;

		// These manager-versus-coach and manager-versus-assistant values feed the manager's own
		// morale. The player loop overwrites them, so the manager must be updated before that
		// loop.
		if (coach != null && manager != null) {
			if (manager.PreferredPlaystyle.Equals(coach.PreferredPlaystyle)) {
				coachPlayingStyleMatchMoraleMod = Instance.matchCoachesPlayingStyle;
			} else {
				coachPlayingStyleMatchMoraleMod = Instance.doesntMatchCoachesPlayingStyle;
			}
		} else {
			coachPlayingStyleMatchMoraleMod = 0f;
		}

		if (assManager != null && manager != null) {
			if (manager.PreferredPlaystyle.Equals(assManager.PreferredPlaystyle)) {
				assPlayingStyleMatchMoraleMod = Instance.matchAssManagersPlayingStyle;
			} else {
				assPlayingStyleMatchMoraleMod = Instance.doesntMatchAssManagersPlayingStyle;
			}
		} else {
			assPlayingStyleMatchMoraleMod = 0f;
		}

		if (manager != null) {
			// The manager-versus-club style term is used only for fans' confidence in the manager.
			if (manager.PreferredPlaystyle.Equals(myClub.PlayingStyle)) {
				managerPlayingStyleMatchMoraleMod = Instance.matchManagersPlayingStyle;
			} else {
				managerPlayingStyleMatchMoraleMod = Instance.doesntMatchManagersPlayingStyle;
			}
		} else {
			managerPlayingStyleMatchMoraleMod = 0f;
		}

        // Work out if you are main your expectations
		List<Club> _leagueTable = new List<Club>(CompetitionManager.GetLeague(myClub.Country, myClub.Tier).GetLeagueTable(false));
		// Works on a new list, sorted by club rating from highest to lowest, so index 0 is the
		// strongest squad.
		_leagueTable.Sort((Club x, Club y) => y.GetClubRating().CompareTo(x.GetClubRating()));
        float squadRatingMoraleModifier = 0f;
        for (int i = 0; i < _leagueTable.Count; i++) {
            if (_leagueTable[i] ==  myClub) {
                // Compares the zero-based squad-rating position with the expected rank. With
                // expected rank 5, index 3 or 4 gives +0.25 and index 5 gives -0.25. The result
                // stays 0 if the club is not in the table.
                if (i < myClub.ExpectedRank) {
                    squadRatingMoraleModifier = Instance.higherThanSquadRatingExp;
                } else {
                    squadRatingMoraleModifier = Instance.lowerThanSquadRatingExp;
                }
                break;
            }
        }
        // Work out if you have the right top budget
        int wageRank = 0;
        // The same list is re-sorted by initial wage budget, from highest to lowest, and wageRank
        // is one-based. It stays 0 if the club is not found.
        _leagueTable.Sort((Club x, Club y) => y._financeController.GetInitialWageBudget().CompareTo(x._financeController.GetInitialWageBudget()));
        for (int i = 0; i < _leagueTable.Count; i++) {
            if (_leagueTable[i] == myClub) {
                wageRank = i + 1;
                break;
            }
        }
        // Wage rank 8 with expected rank 5 gives 0.8 - 0.5 = +0.3. Wage rank 2 gives -0.3.
        float wageRankMoraleMod = (wageRank / 10f) - (myClub.ExpectedRank / 10f);

        // staff morale
        UpdateStaffMorale(manager, manager, assRatingInfluencer + coachsRatingInfluencer + coachPlayingStyleMatchMoraleMod + assPlayingStyleMatchMoraleMod + trainingGroundsMoraleMod + (youthFacilitiesMoraleMod + commercialFacilitiesMoraleMod) + expectationMoraleMod + financialHealthMoraleMod + squadRatingMoraleModifier);
        // The manager was updated just above from coach and assistant ratings, style agreement
        // with them, facilities, expectations, finances and squad rating. Other staff instead get
        // the manager's skew and rating term, their own style match with the manager, facilities,
        // expectations and finances. Their ceiling uses the manager's updated morale.
        for (int i = 0; i < staff.Length; i++) {
            if (staff[i] != manager) {
                if (staff[i] != null) {
                    if (manager != null) {
                        if (staff[i].PreferredPlaystyle.Equals(manager.PreferredPlaystyle)) {
                            memberPlayingStyleMatchMoraleMod = Instance.matchManagersPlayingStyle;
                        } else {
                            memberPlayingStyleMatchMoraleMod = Instance.doesntMatchManagersPlayingStyle;
                        }
                    } else {
                        memberPlayingStyleMatchMoraleMod = 0f;
                    }
                    UpdateStaffMorale(staff[i], manager, managersMoraleSkewer + managersRatingInfluencer + memberPlayingStyleMatchMoraleMod + trainingGroundsMoraleMod + (youthFacilitiesMoraleMod + commercialFacilitiesMoraleMod) + expectationMoraleMod + financialHealthMoraleMod);
                }
            }
        }
        
        //player morale (no team facilities effects)
        float injuredMoraleMod = 0f;
        // Players get the manager skew, all three staff rating terms, style matches against the
        // manager, coach and assistant, an injury penalty and only the training-ground facility
        // term.
        for (int i = 0; i < squadMembers.Count; i++) {

           // base on manager playing style
            if (manager != null ) {
                // Every style term is reassigned on each pass, so no value carries over from the
                // previous player.
                if (squadMembers[i].PreferredPlaystyle == manager.PreferredPlaystyle) {
                    memberPlayingStyleMatchMoraleMod = Instance.matchManagersPlayingStyle;
                } else {
                    memberPlayingStyleMatchMoraleMod = Instance.doesntMatchManagersPlayingStyle;
                }
            } else {
                memberPlayingStyleMatchMoraleMod = 0f;
            }

            if (coach != null) {
                if (squadMembers[i].PreferredPlaystyle == coach.PreferredPlaystyle) {
                    coachPlayingStyleMatchMoraleMod = Instance.matchCoachesPlayingStyle;
                } else {
                    coachPlayingStyleMatchMoraleMod = Instance.doesntMatchCoachesPlayingStyle;
                }
            } else {
                coachPlayingStyleMatchMoraleMod = 0f;
            }

            if (assManager != null) {
                if (squadMembers[i].PreferredPlaystyle == assManager.PreferredPlaystyle) {
                    assPlayingStyleMatchMoraleMod = Instance.matchAssManagersPlayingStyle;
                } else {
                    assPlayingStyleMatchMoraleMod = Instance.doesntMatchAssManagersPlayingStyle;
                }
            } else {
                assPlayingStyleMatchMoraleMod = 0f;
            }

            // base on if they are injured
            if (squadMembers[i].IsInjured()) {
                injuredMoraleMod = Instance.injuredMoraleChange;
            } else {
                injuredMoraleMod = 0F;
            }

            UpdatePlayersMorale(squadMembers[i], manager, managersMoraleSkewer + managersRatingInfluencer + assRatingInfluencer + coachsRatingInfluencer + memberPlayingStyleMatchMoraleMod + coachPlayingStyleMatchMoraleMod + assPlayingStyleMatchMoraleMod + injuredMoraleMod + trainingGroundsMoraleMod);
        }

        // Weighted staff rating 75 at a club rated 70 gives (75 - 70) * 0.2 = +1 for board
        // confidence in the user.
        float staffRatingMoraleMod = myClub._staffController.GetWeightedStaffRating() - managerOverall;
        staffRatingMoraleMod *= Instance.staffRatingMultiplier;

        float underOverWageBudgetMoraleMod;
        // A remaining wage budget of zero or more counts as under budget.
        if (myClub._financeController.GetRemainingWageBudget(true) >= 0) {
            underOverWageBudgetMoraleMod = Instance.underWageBudgetEffect;
        } else {
            underOverWageBudgetMoraleMod = Instance.overWageBudgetEffect;
        }

        // FinancialHealth 3 gives (6 - 3) * 0.25 - 0.75 = 0. Health 1 gives +0.5 and health 6
        // gives -0.75.
        float bankBalanceMod = 6f - myClub._financeController.FinancialHealth;
        bankBalanceMod *= 0.25f;
        bankBalanceMod -= 0.75f;

        // Fans' confidence in the user uses all three facility terms, the squad-rating term and
        // the bank balance term.
        UpdateFansConfidenceInYou(trainingGroundsMoraleMod + (youthFacilitiesMoraleMod + commercialFacilitiesMoraleMod) + squadRatingMoraleModifier + bankBalanceMod);

        UpdateFansConfidenceInManager(managersRatingInfluencer + managerPlayingStyleMatchMoraleMod + expectationMoraleMod + squadRatingMoraleModifier);

        // This call can send board warning emails when the result falls below the thresholds for
        // the club's board style.
        UpdateBoardConfidenceInManager(managersRatingInfluencer + expectationMoraleMod + wageRankMoraleMod);

        // Updated before the modifier below is read, so that modifier already includes this tick's
        // finance change.
        UpdateBoardConfidenceInFinances(underOverWageBudgetMoraleMod + bankBalanceMod);

        // Measured from 75. Finance confidence 55 gives -0.2, and 95 gives +0.2.
        float boardFinanceConfModifier = DataManager.Instance.CurrentUser.BoardConfidenceInFinances - upperBound;
        boardFinanceConfModifier /= 100f;

        UpdateBoardConfidenceInYou(managersRatingInfluencer + trainingGroundsMoraleMod + (youthFacilitiesMoraleMod + commercialFacilitiesMoraleMod) + expectationMoraleMod + staffRatingMoraleMod + squadRatingMoraleModifier + wageRankMoraleMod + boardFinanceConfModifier);
        
        // PostMoraleUpdateChecks runs last, after all staff, player, fan and board values have
        // their new values.
        PostMoraleUpdateChecks();
    }

    /// <summary>
    /// Band-adjusts the change against the current value before applying it.
    /// </summary>
    private static void UpdateFansConfidenceInYou(float confidenceChange) {        
        confidenceChange = MoraleManager.GetAdjustedMoraleChange(DataManager.Instance.CurrentUser.FansConfidenceInYou, confidenceChange);
        DataManager.Instance.CurrentUser.AdjustFansConfidenceInYou(confidenceChange);
    }

    /// <summary>
    /// When a fall takes fans' confidence in the manager from 24 or above to below 24, this queues
    /// a fans-boo headline. It does so at most once within any run of weeks: a headline in week 10
    /// blocks another until week 15.
    /// </summary>
    public static void UpdateFansConfidenceInManager(float confidenceChange) {
        confidenceChange = MoraleManager.GetAdjustedMoraleChange(DataManager.Instance.CurrentUser.FansConfidenceInManager, confidenceChange);
        if (confidenceChange < 0f && DataManager.Instance.CurrentUser.FansConfidenceInManager >= 24f && 
            DataManager.Instance.CurrentUser.FansConfidenceInManager + confidenceChange < 24f) {
            if (DataManager.Instance.CurrentUser.FansBooManagerHeadline == 0 || DataManager.Instance.CurrentUser.FansBooManagerHeadline + 4 < DateManager.GetWeek()) {
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.FansBooManager, -1, null, 1);
                DataManager.Instance.CurrentUser.FansBooManagerHeadline = DateManager.GetWeek();
            }
        }
        DataManager.Instance.CurrentUser.AdjustFansConfidenceInManager(confidenceChange);
    }

    /// <summary>
    /// Band-adjusts the change against BoardMorale in the same way as the confidence helpers.
    /// </summary>
    private static void UpdateBoardMorale(float moraleChange) {
        moraleChange = MoraleManager.GetAdjustedMoraleChange(DataManager.Instance.CurrentUser.BoardMorale, moraleChange);
        DataManager.Instance.CurrentUser.AdjustBoardMorale(moraleChange);
    }   

    private static void UpdateBoardConfidenceInYou(float confidenceChange) {
        confidenceChange = MoraleManager.GetAdjustedMoraleChange(DataManager.Instance.CurrentUser.BoardConfidenceInYou, confidenceChange);
        DataManager.Instance.CurrentUser.AdjustBoardConfidenceInYou(confidenceChange);
    }

    private static void UpdateBoardConfidenceInFinances(float confidenceChange) {
        confidenceChange = MoraleManager.GetAdjustedMoraleChange(DataManager.Instance.CurrentUser.BoardConfidenceInFinances, confidenceChange);
        DataManager.Instance.CurrentUser.AdjustBoardConfidenceInFinances(confidenceChange);
    }

    /// <summary>
    /// Band-adjusts the change, then may send the first or second board warning email before
    /// applying the change. Warnings move ConfidenceInManagerQuestioned from 0 to 1 and from 1 to
    /// 2, and the post-match sacking roll reads that value.
    /// </summary>
    private static void UpdateBoardConfidenceInManager(float confidenceChange) {
        Club myClub = GameManager.Instance.GetMyClub();
        Staff manager = myClub.GetStaffMember(StaffType.Manager);
        confidenceChange = MoraleManager.GetAdjustedMoraleChange(DataManager.Instance.CurrentUser.BoardConfidenceInManager, confidenceChange);

        float confidenceLevelMail = Instance.emailLevels[myClub.BoardStyle - 1, 0];
        float confidenceLevelConf = Instance.emailLevels[myClub.BoardStyle - 1, 1];
        // No warnings go out without a manager, for a manager whose StaffID is -1, or when the
        // manager was hired after week 4 of the season.
        if (manager != null && manager.StaffID != -1 && !DataManager.Instance.CurrentUser.ManagerHiredMidSeason) {
            // Board question confidence email
            if (DataManager.Instance.CurrentUser.ConfidenceInManagerQuestioned == 0 && confidenceChange < 0f &&
                DataManager.Instance.CurrentUser.BoardConfidenceInManager + confidenceChange < confidenceLevelMail) {
                // First warning: the counter is 0, the change is a fall, and the new value ends
                // below the column 0 threshold. It also queues a press question and a
                // sacking-rumour headline.
                string boardName = I2.Loc.ScriptLocalization.The_Board;
                MailManager.AddMail(Mail.MailType.BoardConfInManager1, boardName, 30, 0, -2, null, manager);
                DataManager.Instance.CurrentUser.ConfidenceInManagerQuestioned++;
                DataManager.Instance.CurrentUser.LastBoardActionOnManager = DateManager.GetWeek();
                MatchDayPrePressConference.SetPendingPreMatchQuestion(MatchDayPrePressConference.PreConferenceType.ManagerNoConfidence1);
                Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.ManagerSackingRumour, -1, null, 1);
            } else if (DataManager.Instance.CurrentUser.ConfidenceInManagerQuestioned == 1 && confidenceChange < 0f &&
                DataManager.Instance.CurrentUser.BoardConfidenceInManager + confidenceChange < confidenceLevelConf &&
                DataManager.Instance.CurrentUser.LastBoardActionOnManager != DateManager.GetWeek()) {
                // Second warning: needs stage 1, a fall below the column 1 threshold, and a
                // different week from the first warning, so both cannot fire in one week.
                string boardName = I2.Loc.ScriptLocalization.The_Board;
                MailManager.AddMail(Mail.MailType.BoardConfInManager2, boardName, 30, 0, -2, null, manager);
                DataManager.Instance.CurrentUser.ConfidenceInManagerQuestioned++;
                DataManager.Instance.CurrentUser.LastBoardActionOnManager = DateManager.GetWeek();
                MatchDayPrePressConference.SetPendingPreMatchQuestion(MatchDayPrePressConference.PreConferenceType.ManagerNoConfidence2);
            }
        }
        
        // The change is applied whether or not a warning was sent.
        DataManager.Instance.CurrentUser.AdjustBoardConfidenceInManager(confidenceChange);
    }

    /// <summary>
    /// Splits a change at the 25 or 75 band edge and divides only the part beyond the edge by 3.5.
    /// Changes that stay inside 25..75, or that move back toward the band, pass through unchanged.
    /// </summary>
    private static float GetAdjustedMoraleChange(float currentMorale, float moraleChange) {
        // The 25f and 75f are the lower and upper morale lvls that the moraleChanges are adjusted for.

        float addPoint;
        float moraleChangeToAdjust;

        if (currentMorale < lowerBound && moraleChange < 0f) {
            addPoint = 0f;
            // Already below 25 and falling: the whole change is scaled. Current 20 with -7 gives
            // -2.
            moraleChangeToAdjust = moraleChange;
        } else if (currentMorale >= lowerBound && currentMorale + moraleChange < lowerBound) {
            // Crossing down through 25: current 30 with -10 gives -5 to reach 25, plus -5 / 3.5,
            // for about -6.43 in total.
            addPoint = lowerBound - currentMorale;
            moraleChangeToAdjust = currentMorale + moraleChange - lowerBound;
        } else if (currentMorale > upperBound && moraleChange > 0f) {
            // Already above 75 and rising: the whole change is scaled. Current 80 with +7 gives
            // +2.
            addPoint = 0f;
            moraleChangeToAdjust = moraleChange;
        } else if (currentMorale <= upperBound && currentMorale + moraleChange > upperBound) {
            // Crossing up through 75: current 70 with +10 gives +5 plus 5 / 3.5, for about +6.43
            // in total. This branch also catches a rise from below 25 that passes 75.
            addPoint = upperBound - currentMorale;
            moraleChangeToAdjust = currentMorale + moraleChange - upperBound;
        } else {
            // Current 20 with +10 lands in none of the branches above, so the full +10 is
            // returned.
            return moraleChange;
        }

        return addPoint + (moraleChangeToAdjust / scaleAppliedToLowHighMorale);
        
    }

	/// <summary>
	/// Shows at most one squad morale ticker message per 12 weeks, and only during an active part
	/// of the season. An average above 70 brings praise from the assistant manager, and an average
	/// below 60 brings a morale camp request from the manager with the store price.
	/// </summary>
	private static void CheckAverageSquadMorale(Club myClub) {
		if (myClub == null) {
			return;
		}

        System.DateTime checkTimeDate = DateManager.GetDate();

        // No message is shown in June or July.
        if (checkTimeDate.Month == 6 || checkTimeDate.Month == 7) {
            return;
        }

        // Also skipped once the club has no fixtures left and has not played within the last 7
        // days.
        if (!FixtureManager.AnyRemainingSeasonFixturesForClub(myClub.ClubID) && !FixtureManager.MatchPlayedInLastXDaysForClub(7, myClub.ClubID)) {
            return;
        }

		// LastSquadMoraleMessage is 0 before any message and after the season-end reset, so the
		// first check always passes this test.
		if (DataManager.Instance.CurrentUser.LastSquadMoraleMessage == 0 || DateManager.GetWeek () >= DataManager.Instance.CurrentUser.LastSquadMoraleMessage + 12) {
			List <Player> squadMembers = myClub._squadController.GetPlayers();
			float averageMoraleForSquad = 0f;
			for (int i = 0; i < squadMembers.Count; i++) {
				averageMoraleForSquad = averageMoraleForSquad + squadMembers[i].Morale;	
			}
			// Float division, so an empty squad gives NaN. Both comparisons below are then false
			// and no message is shown.
			averageMoraleForSquad = averageMoraleForSquad / squadMembers.Count;
			// An average between 60 and 70 shows nothing and leaves the week stamp unchanged, so
			// the check runs again on the next update.
			if (averageMoraleForSquad > 70f) {
                Staff assManager = myClub.GetStaffMember(StaffType.AssistantManager);
				PanelManager.Instance.ShowTickerTapeMessage(assManager, TickerTapeEntry.TickerTapePanelType.SquadMoraleHigh, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.View_Squad, 1, -1, -1, -1);
				DataManager.Instance.CurrentUser.LastSquadMoraleMessage = DateManager.GetWeek();
                return;
            }
            if (averageMoraleForSquad < 60f) {
                DataManager.Instance.CurrentUser.LastSquadMoraleMessage = DateManager.GetWeek();
                Staff manager = myClub.GetStaffMember(StaffType.Manager);
				PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerRequestMoraleCamp, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.BtnYes, 1, StoreManager.GetBasePrice(StoreManager.PurchaseID.MoraleCamp), -1,-1);
            }
		} 
	}

	private static void CheckManagerMorale(Club myClub) {
		// Repeats at most every 9 weeks. With LastManagerMoraleMessage at 0 it can first fire from
		// week 9.
		if (DateManager.GetWeek () >= DataManager.Instance.CurrentUser.LastManagerMoraleMessage + 9) {
			Staff manager = myClub.GetStaffMember (StaffType.Manager);
			// The warning about low manager morale comes from the assistant manager. The week
			// stamp moves only when a message is shown.
			if (manager != null && manager.Morale < 40) {
                Staff assManager = myClub.GetStaffMember(StaffType.AssistantManager);
				PanelManager.Instance.ShowTickerTapeMessage(assManager, TickerTapeEntry.TickerTapePanelType.ManagerMoraleLow, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.BtnYes, 1, 1000, -1, -1);
				DataManager.Instance.CurrentUser.LastManagerMoraleMessage = DateManager.GetWeek();
            }
		}
	}

	/// <summary>
	/// Shows an unhappy-player message for each non-prospect below 25 morale. It sets no week
	/// stamp, so each call shows them again.
	/// </summary>
	public static void SeasonPlayerMoraleChecks() {
		Club myClub = GameManager.Instance.GetMyClub();
		System.Collections.Generic.List<Player> squadMembers = myClub._squadController.GetPlayers();
		for (int i = 0; i < squadMembers.Count; i++) {
			if (squadMembers[i]._squadStatus != SquadStatus.Prospects && squadMembers[i].Morale < lowerBound) {
				PanelManager.Instance.ShowTickerTapeMessage(squadMembers[i], TickerTapeEntry.TickerTapePanelType.PlayerUnhappy, I2.Loc.ScriptLocalization.Refuse, I2.Loc.ScriptLocalization.AGREE, 0, -1, -1, -1);
			}
		}
	}

    /// <summary>
    /// The squad check runs before the manager check, so both messages can appear after one update.
    /// </summary>
    private static void PostMoraleUpdateChecks() {
        Club myClub = GameManager.Instance.GetMyClub();
        CheckAverageSquadMorale(myClub);
        CheckManagerMorale(myClub);
    }

    #endregion

    #region Support Tickets

    /// <summary>
    /// Manager morale 40 gives +10. Manager morale 70 gives +5 plus 12.5 / 3.5, about 8.57, ending
    /// near 78.6. There is no ceiling because the manager is passed as both arguments.
    /// </summary>
    public static void SendManagerAway() {
        Club myClub = GameManager.Instance.GetMyClub();
        Staff manager = myClub.GetStaffMember(StaffType.Manager);
        if (manager != null) {
            float loss = manager.Morale * 0.25f;
            UpdateStaffMorale(manager, manager, loss);
        }
    }

    /// <summary>
    /// Previews the same 25% change through GetNewMoraleAfterMoraleChange without applying it. The
    /// formula must stay in step with SendManagerAway, or the preview will differ from the real
    /// result. It returns null when there is no manager.
    /// </summary>
    public static string GetManagerMoraleStringAfterSendManagerAway() {
        Club myClub = GameManager.Instance.GetMyClub();
        Staff manager = myClub.GetStaffMember(StaffType.Manager);
        if (manager != null) {
            float loss = manager.Morale * 0.25f;
            return Utils.GetMoraleString(MoraleManager.GetNewMoraleAfterMoraleChange(manager, loss));
        }
        return null;
    }

    /// <summary>
    /// Staff gain half their own morale and players gain 10% of theirs. The manager goes first, so
    /// the raised manager morale sets the cap for everyone else.
    /// </summary>
    public static void SendStaffAndPlayersOnMoraleCamp() {
        float moraleChange;
        Club myClub = GameManager.Instance.GetMyClub();
        Staff manager = myClub.GetStaffMember(StaffType.Manager);
        Staff[] staff = myClub._staffController.GetAllStaff();
        if (manager != null) {
            moraleChange = manager.Morale * 0.5f;
            UpdateStaffMorale(manager, manager, moraleChange);
        }       
        for (int i = 0; i < staff.Length; i++) {
            if (staff[i] != null && staff[i] != manager) {  
                moraleChange = staff[i].Morale * 0.5f;
                UpdateStaffMorale(staff[i], manager, moraleChange);
            }
        }
        List<Player> players = myClub._squadController.GetPlayers();
        if (players != null) {
            for (int i = 0; i < players.Count; i++) {
                // A player at 50 with manager morale 60 gains +5. If the manager's morale were 30,
                // the cap of 45 would keep that player from gaining anything.
                moraleChange = players[i].Morale * 0.1f;
                UpdatePlayersMorale(players[i], manager, moraleChange);
            }
        }
    }

    /// <summary>
    /// moraleAdjustment is a fraction of each person's current morale. With 0.1, staff at 60 gain
    /// +6; a negative value lowers morale. Everyone goes through the usual band adjustment and
    /// ceilings.
    /// </summary>
    public static void UpdateMoraleAfterBonusRequest(float moraleAdjustment) {
        float moraleChange;
        Club myClub = GameManager.Instance.GetMyClub();
        Staff manager = myClub.GetStaffMember(StaffType.Manager);
        Staff[] staff = myClub._staffController.GetAllStaff();
        if (manager != null) {
            moraleChange = manager.Morale * moraleAdjustment;
            UpdateStaffMorale(manager, manager, moraleChange);
        }
        for (int i = 0; i < staff.Length; i++) {
            if (staff[i] != null && staff[i] != manager) {
                moraleChange = staff[i].Morale * moraleAdjustment;
                UpdateStaffMorale(staff[i], manager, moraleChange);
            }
        }
        List<Player> players = myClub._squadController.GetPlayers();
        if (players != null) {
            for (int i = 0; i < players.Count; i++) {
                moraleChange = players[i].Morale * moraleAdjustment;
                UpdatePlayersMorale(players[i], manager, moraleChange);
            }
        }
    }

    /// <summary>
    /// Costs 30% of current morale, so 60 drops by 18. Staff with no club have no manager, and
    /// UpdateStaffMorale then leaves them unchanged.
    /// </summary>
    public static void UpdateStaffMoraleAfterRefusedTransferOrContract(Staff staff) {
        Staff manager = null;
        Club myClub = staff.GetClub();
        if (myClub != null) {
            manager = myClub.GetStaffMember(StaffType.Manager);
        }
        float moraleChange = -(staff.Morale * 0.3f);
        UpdateStaffMorale(staff, manager, moraleChange);
    }

    /// <summary>
    /// Adds 30% of current morale. When the staff member is the manager, fan and board confidence
    /// in the manager also rise by 15 before band adjustment, and the board update may still send a
    /// warning only on a fall.
    /// </summary>
    public static void UpdateStaffMoraleAfterGettingNewContract(Staff staff) {
        Staff manager = null;
        Club myClub = staff.GetClub();
        if (myClub != null) {
            manager = myClub.GetStaffMember(StaffType.Manager);
        }
        float moraleChange = (staff.Morale * 0.3f);
        UpdateStaffMorale(staff, manager, moraleChange);
        if (staff.Position == StaffType.Manager) {
            UpdateFansConfidenceInManager(15f);
            UpdateBoardConfidenceInManager(15f);
        }
    }

    /// <summary>
    /// Costs 30% of the player's morale. A player whose club has no manager is left unchanged by
    /// UpdatePlayersMorale.
    /// </summary>
    public static void UpdatePlayerMoraleAfterRefusedTransferOrContract(Player player) {
        Staff manager = null;
        Club myClub = player.GetClub();
        if (myClub != null) {
            manager = myClub.GetStaffMember(StaffType.Manager);
        }
        float moraleChange = -(player.Morale * 0.3f);
        UpdatePlayersMorale(player, manager, moraleChange);
    }

    /// <summary>
    /// Adds 30% of morale, cut at the manager ceiling. A player at 60 with a manager at 50 reaches
    /// only 65.
    /// </summary>
    public static void UpdatePlayerMoraleAfterGettingNewContract(Player player) {
        Staff manager = null;
        Club myClub = player.GetClub();
        if (myClub != null) {
            manager = myClub.GetStaffMember(StaffType.Manager);
        }
        float moraleChange = (player.Morale * 0.3f);
        UpdatePlayersMorale(player, manager, moraleChange);
    }

    /// <summary>
    /// Costs 25% of current morale. A manager passed here has no ceiling and may trigger the
    /// below-40 press question.
    /// </summary>
    public static void AdjustMoraleAfterForcingPlayStyle(Staff staff) {
        Staff manager = null;
        Club myClub = staff.GetClub();
        if (myClub != null) {
            manager = myClub.GetStaffMember(StaffType.Manager);
        }
        float moraleChange = -(staff.Morale * 0.25f);
        UpdateStaffMorale(staff, manager, moraleChange);
    }

    /// <summary>
    /// A lighter version of the play-style penalty, costing 10% of current morale.
    /// </summary>
    public static void AdjustMoraleAfterForcingTactics(Staff staff) {
        Staff manager = null;

        Club myClub = staff.GetClub();
        if (myClub != null) {
            manager = myClub.GetStaffMember(StaffType.Manager);
        }
        float moraleChange = -(staff.Morale * 0.1f);
        UpdateStaffMorale(staff, manager, moraleChange);
    }

    /// <summary>
    /// percentage is on a 0..100 scale, so -20 on morale 50 gives -10.
    /// </summary>
    public static void AdjustStaffMoraleByPercentage(Club club, StaffType staffType, float percentage) {
        Staff staffMember = club.GetStaffMember(staffType);
        Staff manager = club.GetStaffMember(StaffType.Manager);
        float moraleChange = staffMember.Morale * (percentage / 100f);

        UpdateStaffMorale(staffMember, manager, moraleChange);
    }

    /// <summary>
    /// Each player's change is a share of that player's own morale. At +10%, a player at 40 gains 4
    /// and a player at 70 gains 7.
    /// </summary>
    public static void AdjustAllPlayersMoraleByPrecentage(Club club, float percentage) {
        List<Player> players = club._squadController.GetPlayers();
        Staff manager = club.GetStaffMember(StaffType.Manager);
        for (int i = 0; i < players.Count; i++) {
            float moraleChange = players[i].Morale * (percentage / 100f);
            UpdatePlayersMorale(players[i], manager, moraleChange);
        }
    }

    /// <summary>
    /// Applies a fixed amount, not a percentage. Players without a club are ignored.
    /// </summary>
    public static void AdjustPlayersMorale(Player player, float amount) {
        if (player.GetClub() == null) {
            return;
        }
        Staff manager = player.GetClub().GetStaffMember(StaffType.Manager);
        UpdatePlayersMorale(player, manager, amount);
    }

    /// <summary>
    /// The manager goes first, so the other staff's ceiling uses the manager's adjusted morale.
    /// </summary>
    public static void AdjustAllStaffMoraleByPercentage(Club club, float percentage) {
        // Manager
        AdjustStaffMoraleByPercentage(club, StaffType.Manager, percentage);

        Staff manager = club.GetStaffMember(StaffType.Manager);
        Staff[] staff = club._staffController.GetAllStaff();
        for (int i = 0; i < staff.Length; i++) {
            if (staff[i] != null && staff[i] != manager) {
                float moraleChange = staff[i].Morale * (percentage / 100f);
                UpdateStaffMorale(staff[i], manager, moraleChange);
            }
        }
    }

    /// <summary>
    /// percentage is on a 0..100 scale. At 30%, confidence 50 rises by 15 before band adjustment.
    /// </summary>
    public static void AdjustBoardConfidenceInYouByPercentage(float percentage) {
        float moraleChange = DataManager.Instance.CurrentUser.BoardConfidenceInYou * (percentage / 100f);
        UpdateBoardConfidenceInYou(moraleChange);
    }

    public static void AdjustFansConfidenceInYouByPercentage(float percentage) {        
        float moraleChange = DataManager.Instance.CurrentUser.FansConfidenceInYou * (percentage / 100f);
        UpdateFansConfidenceInYou(moraleChange);
    }

    /// <summary>
    /// Billionaire investment lifts board and fan confidence in the user by 30% of their current
    /// values, and the four listed types by 20%. Any other type changes nothing.
    /// </summary>
    public static void IncreaseMoraleAfterInvestment(FinanceController.InvestmentType type) {
        switch (type) {
            case(FinanceController.InvestmentType.Billionaire):
                AdjustBoardConfidenceInYouByPercentage(30f);
                AdjustFansConfidenceInYouByPercentage(30f);
                break;
            case(FinanceController.InvestmentType.Global):
            case(FinanceController.InvestmentType.Local):
            case(FinanceController.InvestmentType.Supporters):
            case(FinanceController.InvestmentType.Celebrity):
                AdjustBoardConfidenceInYouByPercentage(20f);
                AdjustFansConfidenceInYouByPercentage(20f);
                break;
        }
    }

    /// <summary>
    /// Only board confidence in the user rises, by 20% of its current value.
    /// </summary>
    public static void IncreaseMoraleAfterBadgeUpgrade() {       
        AdjustBoardConfidenceInYouByPercentage(20f);
    }

	#endregion

}
