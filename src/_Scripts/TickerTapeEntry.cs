/*
 * Turns stored ticker-tape entries into localized message text. Each entry carries a panel type,
 * optional staff, player and club references, button text, a delay and three integer parameters,
 * and all of these are marked for Json.NET serialization. GetMessage switches on the panel type to
 * pick a template from I2.Loc.ScriptLocalization. It fills the placeholders either straight from
 * the integer parameters or from objects that GetPlayer, GetStaff and GetClub find by ID in the
 * DataManager.Instance collections. Many cases also read live state through GameManager.Instance,
 * DataManager.Instance.CurrentUser, FixtureManager or the club's finance controller. When a lookup
 * or condition fails, or the panel type has no case, the result is null, so callers must treat
 * null as "nothing to show".
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

/// <summary>
/// Beyond the empty constructor, every member here is static and takes an ID or an entry
/// explicitly. An instance is plain data, and the only state shared between calls is in the
/// DataManager and GameManager singletons.
/// </summary>
public class TickerTapeEntry
{
    /// <summary>
    /// Staff member attached to the entry itself. The introduction, bonus, contract-up, playstyle
    /// and staff-training cases read this field, while other staff-based cases resolve a staff ID
    /// from param1 or param2 through GetStaff instead.
    /// </summary>
    [JsonProperty]
    public Staff staff;
    /// <summary>
    /// Player attached to the entry. GetMessage finds players from param1 through GetPlayer and
    /// does not read this field.
    /// </summary>
    [JsonProperty]
    public Player player;
    /// <summary>
    /// Club attached to the entry. Inside GetMessage only the NoManagerIntroduction case reads it;
    /// other club text comes from GetMyClub() or from GetClub on a parameter.
    /// </summary>
    [JsonProperty]
    public Club club;

    /// <summary>
    /// Chooses the switch case in GetMessage, which sets both the localized template and what
    /// param1 to param3 mean. An entry whose value has no case yields null.
    /// </summary>
    [JsonProperty]
    public TickerTapePanelType panelType;

    /// <summary>
    /// Text for the entry's back button, serialized with the entry. GetMessage does not use it.
    /// </summary>
    [JsonProperty]
    public string backBtnText;

    /// <summary>
    /// Text for the entry's advance button, serialized next to backBtnText. Like backBtnText,
    /// GetMessage does not use it.
    /// </summary>
    [JsonProperty]
    public string advanceBtnText;

    /// <summary>
    /// Integer delay serialized with the entry. This class sets no unit or range for it.
    /// </summary>
    [JsonProperty]
    public int delay;
    /// <summary>
    /// First untyped integer argument, read according to panelType. It can be a player, staff or
    /// club ID resolved by the Get helpers, or a playing-style index passed to
    /// Utils.GetPlayingStyleString. It can also be an int cast to ExpectedFinish, PlayingPosition
    /// or User.GatePriceEnum, an amount passed to Utils.GetFormattedCurrency, or a raw number
    /// placed straight into the template. A wrong kind of value for the panel type is not detected
    /// here.
    /// </summary>
    [JsonProperty]
    public int param1;
    /// <summary>
    /// Second integer argument. PlayerDislikesCoach treats it as a staff ID and the two sale cases
    /// as a club ID. The terminate request and the investment cases format it as currency, and the
    /// rehab, specialist-training and scout-search cases insert it as a plain number.
    /// </summary>
    [JsonProperty]
    public int param2;
    /// <summary>
    /// Third integer argument. Among the GetMessage cases only BillionaireInvestment reads it, as
    /// the third currency amount.
    /// </summary>
    [JsonProperty]
    public int param3;

    /// <summary>
    /// Leaves every field at its default: null references, empty-less null strings, zeros for the
    /// integers, and panelType at AcademyFacilitiesPoor, the enum's 0 value. Json.NET can use it to
    /// build an entry before filling the [JsonProperty] fields.
    /// </summary>
    public TickerTapeEntry()
    {

    }

    /// <summary>
    /// Resolves a player ID to a Player for GetMessage. Example: GetPlayer(-1) returns null at
    /// once, while GetPlayer(0) scans the collection because 0 passes the non-negative check.
    /// </summary>
    public static Player GetPlayer(int playerID)
    {
        // A negative ID returns null without touching DataManager, so -1 in a parameter works as
        // "no player" and makes the calling case fall through to null.
        if (playerID >= 0)
        {
            // FirstOrDefault is a linear scan over DataManager.Instance.Players. If IDs repeat,
            // the first match wins; an unknown ID gives null.
            Player player = DataManager.Instance.Players.FirstOrDefault(p => p.PlayerID == playerID);
            return player;
        }

        return null;
    }

    /// <summary>
    /// Same pattern as GetPlayer, over DataManager.Instance.Staff matched on StaffID. A negative ID
    /// or no match returns null, and with duplicate IDs the first match wins.
    /// </summary>
    public static Staff GetStaff(int staffID)
    {
        if (staffID >= 0)
        {
            Staff staff = DataManager.Instance.Staff.FirstOrDefault(s => s.StaffID == staffID);
            return staff;
        }

        return null;
    }

    /// <summary>
    /// Same pattern as GetPlayer, over DataManager.Instance.Clubs matched on ClubID. A negative ID
    /// or no match returns null, and with duplicate IDs the first match wins.
    /// </summary>
    public static Club GetClub(int clubID)
    {
        if (clubID >= 0)
        {
            Club club = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == clubID);
            return club;
        }

        return null;
    }

    /// <summary>
    /// Builds an entry's display text. The switch on panelType picks a template, and each case
    /// decides what fills the placeholders. A case either returns unconditionally, or resolves
    /// objects and checks state first and breaks to the final return null when something is
    /// missing. The text depends on live state such as DataManager collections, the user's club,
    /// recent fixtures and finances. Calling it again later for the same entry can therefore give
    /// different text, or null once a referenced player, staff member or club is gone.
    /// </summary>
    public static string GetMessage(TickerTapeEntry entry)
    {
        // The entry is dereferenced here before any case runs, so a null entry throws
        // NullReferenceException rather than returning null.
        switch(entry.panelType)
        {
            // Cases like this pass a template to string.Format with no arguments. Format still
            // parses the template, so literal braces in a translation must be doubled, and a {0}
            // placeholder in one of these templates would throw FormatException.
            case TickerTapePanelType.AcademyFacilitiesPoor:
                {
                    return string.Format(I2.Loc.ScriptLocalization.AcademyFacilitiesPoor);
                }
            case TickerTapePanelType.CoachDoesntSuitManager:
                {
                    return string.Format(I2.Loc.ScriptLocalization.CoachDoesntSuitManager);
                }
            case TickerTapePanelType.PlayerINeedToPlayMore:
                {
                    return string.Format(I2.Loc.ScriptLocalization.PlayerINeedToPlayMore);
                }
            // param1 is a staff ID here. Example: with param1 = 12, GetStaff(12) must find a staff
            // member whose club is the user's current club. The returned template gets no
            // arguments, so the staff name is not inserted. With param1 = -1, or a staff member at
            // another club, the case breaks and the method returns null.
            case TickerTapePanelType.ImpressedWithManager:
                {
                    Staff staff = TickerTapeEntry.GetStaff(entry.param1);
                    // The staff member's club must equal GetMyClub() by ==, and the last test
                    // rejects the case where both are null. GetClub() is called twice, once for
                    // the comparison and once for the null test.
                    if(staff != null && staff.GetClub() == GameManager.Instance.GetMyClub() && staff.GetClub() != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ImpressedWithManager);
                    }

                    break;
                }
            case TickerTapePanelType.ManagementChangesNeeded:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagementChangesNeeded);
                }
            case TickerTapePanelType.ManagerTrainingGroundPoor:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerTrainingGroundPoor);
                }
            case TickerTapePanelType.ManagerYouthFacToPoor:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerYouthFacToPoor);
                }
            case TickerTapePanelType.ManagerSquadBelow:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerSquadBelow);
                }
            case TickerTapePanelType.ManagersMoodNotHelping:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagersMoodNotHelping);
                }
            // The player is read from param1 and their PlayerName fills {0}. Example: param1 = 305
            // finds player 305 and inserts their name, while an unknown or negative ID gives null.
            case TickerTapePanelType.PlayerBehaviour7:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if (player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.PlayerBehaviour7, player.PlayerName);
                    }

                    break;
                }
            // Two lookups: param1 is the player and param2 is the staff member. Both must resolve,
            // because the template takes the player's name as {0} and the staff name as {1}.
            case TickerTapePanelType.PlayerDislikesCoach:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    Staff staff = TickerTapeEntry.GetStaff(entry.param2);
                    if (player != null && staff != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.PlayerDislikesCoach, player.PlayerName, staff.Name);
                    }

                    break;
                }
            case TickerTapePanelType.PlayerDislikesManager:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if (player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.PlayerDislikesManager, player.PlayerName);
                    }

                    break;
                }
            // Here param1 is a staff ID, not a player ID. The staff Name fills {0}, and there is
            // no club check, unlike ImpressedWithManager.
            case TickerTapePanelType.PlayerLikesManagerStyle:
                {
                    Staff staff = TickerTapeEntry.GetStaff(entry.param1);
                    if(staff != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.PlayerLikesManagerStyle, staff.Name);
                    }

                    break;
                }
            case TickerTapePanelType.PlayerLikesCoach:
                {
                    return string.Format(I2.Loc.ScriptLocalization.PlayerLikesCoach);
                }
            case TickerTapePanelType.PlayerDoesntLikeTrainingGround:
                {
                    return string.Format(I2.Loc.ScriptLocalization.PlayerDoesntLikeTrainingGround);
                }
            case TickerTapePanelType.PlayerLikesManager:
                {
                    return string.Format(I2.Loc.ScriptLocalization.PlayerLikesManager);
                }
            // param1 is used as a playing-style index with no lookup or range check. This case
            // always returns text, with Utils.GetPlayingStyleString(param1) in {0}.
            case TickerTapePanelType.PlayersWantStyleChange:
                {
                    return string.Format(I2.Loc.ScriptLocalization.PlayersWantStyleChange,
                        Utils.GetPlayingStyleString((int)entry.param1));
                }
            case TickerTapePanelType.ManagersSquadReport:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagersSquadReport);
                }
            case TickerTapePanelType.SquadMoraleHigh:
                {
                    return string.Format(I2.Loc.ScriptLocalization.SquadMoraleHigh);
                }
            case TickerTapePanelType.SquadMoraleLow:
                {
                    return string.Format(I2.Loc.ScriptLocalization.SquadMoraleLow);
                }
            case TickerTapePanelType.PlayerSquadNotStrongEnough:
                {
                    return string.Format(I2.Loc.ScriptLocalization.PlayerSquadNotStrongEnough);
                }
            case TickerTapePanelType.BoardIntroductionadvice:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardIntroductionadvice);
                }
            // Reads entry.staff rather than a parameter ID. Text appears only while that staff
            // member's club equals the user's club and the user has a club, so an introduction
            // whose staff member has since left yields null.
            case TickerTapePanelType.ComManagerIntroduction:
                {
                    if(entry.staff != null && entry.staff.GetClub() == GameManager.Instance.GetMyClub() && GameManager.Instance.GetMyClub() != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ComManagerIntroduction);
                    }

                    break;
                }
            // Same guard as ComManagerIntroduction: entry.staff must be set and belong to the
            // user's current, non-null club.
            case TickerTapePanelType.ManagerIntroduction:
                {
                    if (entry.staff != null && entry.staff.GetClub() == GameManager.Instance.GetMyClub() && GameManager.Instance.GetMyClub() != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerIntroduction);
                    }

                    break;
                }
            // Shows text only when the attached club has no manager. A missing club gives null.
            case TickerTapePanelType.NoManagerIntroduction:
                {
                    if(entry.club != null)
                    {
                        // A manager counts as absent when GetStaffMember returns null or returns a
                        // staff member with StaffID -1. Example: a manager with StaffID 7 makes
                        // the case break to null. GetStaffMember is called a second time only when
                        // the first call returned something.
                        if(entry.club.GetStaffMember(StaffType.Manager) == null || entry.club.GetStaffMember(StaffType.Manager).StaffID == -1)
                        {
                            return string.Format(I2.Loc.ScriptLocalization.NoManagerIntroduction);
                        }
                    }

                    break;
                }
            // Uses the same entry.staff guard as the manager introductions: the staff member must
            // be attached and belong to the user's non-null club.
            case TickerTapePanelType.ScoutIntroduction:
                {
                    if (entry.staff != null && entry.staff.GetClub() == GameManager.Instance.GetMyClub() && GameManager.Instance.GetMyClub() != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ScoutIntroduction);
                    }

                    break;
                }
            case TickerTapePanelType.BoardWelcome:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardWelcome);
                }
            case TickerTapePanelType.BoardWelcome1:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardWelcome1);
                }
            case TickerTapePanelType.CustomClubIntro:
                {
                    return string.Format(I2.Loc.ScriptLocalization.CustomClubIntro);
                }
            case TickerTapePanelType.ScoutRequestInfo:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ScoutRequestInfo);
                }
            // param1 goes into {0} as a raw number with default formatting. No lookup happens, so
            // the case always returns text.
            case TickerTapePanelType.ManagerMoraleLow:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerMoraleLow, entry.param1);
                }
            // param1 is a player ID, and the name fills {0}. The Res variant below uses the same
            // lookup with its own template.
            case TickerTapePanelType.ManagerDontSellPlayer:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if (player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerDontSellPlayer, player.PlayerName);
                    }

                    break;
                }
            case TickerTapePanelType.ManagerDontSellPlayerRes:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if (player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerDontSellPlayerRes, player.PlayerName);
                    }

                    break;
                }
            // param1 is a player ID and param2 a club ID. Both must resolve, since the template
            // takes the player name as {0} and the ClubName as {1}. A negative or unknown club ID
            // gives null even when the player exists.
            case TickerTapePanelType.ManagerUnhappyWithSale:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    Club club = TickerTapeEntry.GetClub(entry.param2);

                    if (player != null && club != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerUnhappyWithSale, player.PlayerName, club.ClubName);
                    }

                    break;
                }
            // Same two lookups as ManagerUnhappyWithSale, into the ManagerUnhappyWithSaleRes
            // template.
            case TickerTapePanelType.ManagerUnhappyWithSaleRes:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    Club club = TickerTapeEntry.GetClub(entry.param2);

                    if (player != null && club != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerUnhappyWithSaleRes, player.PlayerName, club.ClubName);
                    }

                    break;
                }
            
            // This and the next two cases each need the player from param1 and insert only
            // PlayerName.
            case TickerTapePanelType.ManagerDisapointedNoSigning:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if (player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerDisapointedNoSigning, player.PlayerName);
                    }

                    break;
                }
            case TickerTapePanelType.ManagerUnhappyNoSigning:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if(player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerUnhappyNoSigning, player.PlayerName);
                    }

                    break;
                }
            case TickerTapePanelType.ManagerHappyPlayerSigned:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);

                    if (player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerHappyPlayerSigned, player.PlayerName);
                    }

                    break;
                }
            case TickerTapePanelType.ManagerThanks:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerThanks);
                }
            // param1 is a staff ID, and the staff member must be at the user's non-null club. The
            // template receives three values in order: the role string for staff.Position, the
            // staff Name, and the default severance formatted as currency.
            case TickerTapePanelType.ManagerStaffNotWanted:
                {
                    Staff staff = TickerTapeEntry.GetStaff(entry.param1);
                    
                    if(staff != null && staff.GetClub() == GameManager.Instance.GetMyClub() && GameManager.Instance.GetMyClub() != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerStaffNotWanted, Utils.GetRoleString(staff.Position), staff.Name, Utils.GetFormattedCurrency(staff.GetDefaultSeverence()));
                    }

                    break;
                }
            // Same lookup, guard and three arguments as ManagerStaffNotWanted, using the second
            // template.
            case TickerTapePanelType.ManagerStaffNotWanted2:
                {
                    Staff staff = TickerTapeEntry.GetStaff(entry.param1);

                    if (staff != null && staff.GetClub() == GameManager.Instance.GetMyClub() && GameManager.Instance.GetMyClub() != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerStaffNotWanted2, Utils.GetRoleString(staff.Position), staff.Name, Utils.GetFormattedCurrency(staff.GetDefaultSeverence()));
                    }

                    break;
                }
            case TickerTapePanelType.PlayerLikeTrainingGround:
                {
                    return string.Format(I2.Loc.ScriptLocalization.PlayerLikeTrainingGround);
                }
            case TickerTapePanelType.ManagerLadsPerformedWell:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerLadsPerformedWell);
                }
            case TickerTapePanelType.ManagerNotHappyWithPerformance:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerNotHappyWithPerformance);
                }
            case TickerTapePanelType.ManagerNotHappyWithAttitude:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerNotHappyWithAttitude);
                }
            case TickerTapePanelType.ManagerMoanInjuries:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerMoanInjuries);
                }
            // The user's own club's PlayingStyle is read here rather than a parameter. GetMyClub()
            // must return a club for this case, because its result is dereferenced without a null
            // check.
            case TickerTapePanelType.BoardSetPhilosophy:
                {
                    int playingStyle = GameManager.Instance.GetMyClub().PlayingStyle ;
                    
                    return string.Format(I2.Loc.ScriptLocalization.BoardSetPhilosophy, Utils.GetPlayingStyleString(playingStyle));
                }
            case TickerTapePanelType.BoardSetPhilosophyForCustom:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardSetPhilosophyForCustom);
                }
            case TickerTapePanelType.ManagerTargetsToHard:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerTargetsToHard);
                }
            // param1 goes into {0} as a raw number. No lookup happens, so text is always produced.
            case TickerTapePanelType.ManagerRequestFitnessCamp:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerRequestFitnessCamp, entry.param1);
                }
            // param1 is the player ID and param2 a raw number placed in {1} after the player name
            // in {0}. Only the player lookup can make this case return null.
            case TickerTapePanelType.ManagerRequestPlayerRehab:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if(player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerRequestPlayerRehab, player.PlayerName, entry.param2);
                    }

                    break;
                }
            // Same layout as ManagerRequestPlayerRehab: the player name from param1 goes in {0}
            // and param2 as a raw number in {1}.
            case TickerTapePanelType.ManagerRequestSpecialistTraining:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if (player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerRequestSpecialistTraining, player.PlayerName, entry.param2);
                    }

                    break;
                }
            // Unlike the two previous cases, param2 here is passed through
            // Utils.GetFormattedCurrency before it fills {1}.
            case TickerTapePanelType.ManagerPlayerTerminateRequest:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if (player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerPlayerTerminateRequest, player.PlayerName, Utils.GetFormattedCurrency(entry.param2));
                    }

                    break;
                }
            case TickerTapePanelType.ManagerPlayerNotInPlans:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if (player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerPlayerNotInPlans, player.PlayerName);
                    }

                    break;
                }
            // param1 goes into {0} unformatted, and the case always returns text.
            case TickerTapePanelType.ManagerRequestMoraleCamp:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerRequestMoraleCamp, entry.param1);
                }
            // The entry.staff guard is the same as for the introductions. param1 is cast to
            // ExpectedFinish with no range check and turned into text by
            // Utils.GetExpectedFinishAsString.
            case TickerTapePanelType.ManagerRequestsBonus:
                {
                    if(entry.staff != null && entry.staff.GetClub() == GameManager.Instance.GetMyClub() && GameManager.Instance.GetMyClub() != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerRequestsBonus, Utils.GetExpectedFinishAsString((ExpectedFinish)entry.param1));
                    }

                    break;
                }
            // Each PlayerBehaviour case, including PlayerBehaviour7 above, needs the player from
            // param1 and inserts only the name. They differ only in their template.
            case TickerTapePanelType.PlayerBehaviour2:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if (player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.PlayerBehaviour2, player.PlayerName);
                    }

                    break;
                }
            case TickerTapePanelType.PlayerBehaviour3:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if (player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.PlayerBehaviour3, player.PlayerName);
                    }

                    break;
                }
            case TickerTapePanelType.PlayerBehaviour6:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if(player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.PlayerBehaviour6, player.PlayerName);
                    }

                    break;
                }
            case TickerTapePanelType.PlayerBehaviour1:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if (player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.PlayerBehaviour1, player.PlayerName);
                    }

                    break;
                }
            case TickerTapePanelType.PlayerBehaviour4:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if (player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.PlayerBehaviour4, player.PlayerName);
                    }

                    break;
                }
            case TickerTapePanelType.PlayerBehaviour5:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if (player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.PlayerBehaviour5, player.PlayerName);
                    }

                    break;
                }
            case TickerTapePanelType.BoardWageIncreaseOffer:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardWageIncreaseOffer);
                }
            case TickerTapePanelType.ManagerNotHappyNoBonus:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerNotHappyNoBonus);
                }
            case TickerTapePanelType.PlayerTransferRequest:
                {
                    return string.Format(I2.Loc.ScriptLocalization.PlayerTransferRequest);
                }
            // Depends on the user's club, and returns null when there is none. The template gets
            // two values: the finance controller's financial health string in {0} and the club's
            // expected finish string in {1}.
            case TickerTapePanelType.BoardTargetSet:
                {
                    Club club = GameManager.Instance.GetMyClub();
                    if(club != null)
                    {
                        int wageBudget = club._financeController.GetTotalWageBudget();
                        int transferBudget = club._financeController.GetRemainingTransferBudget(true);
                        return string.Format(I2.Loc.ScriptLocalization.BoardTargetSet, club._financeController.GetFinancialHealthString(), club.GetExpectedFinishAsString());
                    }

                    break;
                }
            // The wage and transfer figures come from the user's club's finance controller at call
            // time, not from the entry's parameters.
            case TickerTapePanelType.BoardBudgetsSet:
                {
                    Club club = GameManager.Instance.GetMyClub();
                    if(club != null)
                    {
                        int wageBudget = club._financeController.GetTotalWageBudget();
                        int transferBudget = club._financeController.GetRemainingTransferBudget(true);
                        // The total wage budget is divided by 52 with integer division, so any
                        // remainder is dropped. Example: 1,000,000 gives 19,230, which is then
                        // currency-formatted into {0}. The remaining transfer budget fills {1}.
                        return string.Format(I2.Loc.ScriptLocalization.BoardBudgetsSet, Utils.GetFormattedCurrency(wageBudget / 52), Utils.GetFormattedCurrency(transferBudget));
                    }

                    break;
                }
            // The attached staff member's next qualification fills {0} and param1 fills {1} as a
            // raw number. A missing entry.staff gives null.
            case TickerTapePanelType.StaffWantsTraining:
                {
                    if(entry.staff != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.StaffWantsTraining, Staff.GetNextQualification(entry.staff), entry.param1);
                    }

                    break;
                }
            case TickerTapePanelType.BoardPhilosopyResponse1:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardPhilosopyResponse1);
                }
            case TickerTapePanelType.BoardPhilosopyResponse2:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardPhilosopyResponse2);
                }
            case TickerTapePanelType.ChampLeagueKnockOutQual:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ChampLeagueKnockOutQual);
                }
            case TickerTapePanelType.ChampLeagueKnockoutFail:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ChampLeagueKnockoutFail);
                }
            case TickerTapePanelType.ChampLeagueKnockoutFailUEFAQual:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ChampLeagueKnockoutFailUEFAQual);
                }
            // Asks FixtureManager for one fixture of the user's club and names the competition of
            // the first item returned. GetMyClub() must not be null here because its ClubID is
            // read directly. A null or empty fixture list gives null.
            case TickerTapePanelType.BoardDisapointedCupExit:
                {
                    List<Fixture> fixtures = FixtureManager.GetLastXFixturesForClub(GameManager.Instance.GetMyClub().ClubID, 1);
                    if(fixtures != null && fixtures.Count > 0)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.BoardDisapointedCupExit, CompetitionManager.GetCompetitionName(fixtures[0].CompetitionID));
                    }

                    break;
                }
            // Same fixture lookup and preconditions as BoardDisapointedCupExit, with the cup-win
            // template.
            case TickerTapePanelType.BoardDelightedCupWin:
                {
                    List<Fixture> fixtures = FixtureManager.GetLastXFixturesForClub(GameManager.Instance.GetMyClub().ClubID, 1);
                    if (fixtures != null && fixtures.Count > 0)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.BoardDelightedCupWin, CompetitionManager.GetCompetitionName(fixtures[0].CompetitionID));
                    }

                    break;
                }
            case TickerTapePanelType.BoardConcernedWithForm:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardConcernedWithForm);
                }
            case TickerTapePanelType.BoardPleasedWithForm:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardPleasedWithForm);
                }
            case TickerTapePanelType.BoardProgressConcernsDec:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardProgressConcernsDec);
                }
            case TickerTapePanelType.BoardProgressConcernsJan:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardProgressConcernsJan);
                }
            case TickerTapePanelType.BoardProgressSatisfiedDec:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardProgressSatisfiedDec);
                }
            case TickerTapePanelType.BoardProgressSatisfiedJan:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardProgressSatisfiedJan);
                }
            case TickerTapePanelType.BoardProgressPleasedDec:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardProgressPleasedDec);
                }
            case TickerTapePanelType.BoardProgressPleasedJan:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardProgressPleasedJan);
                }
            case TickerTapePanelType.OverBudget1:
                {
                    return string.Format(I2.Loc.ScriptLocalization.OverBudget1);
                }
            case TickerTapePanelType.OverBudget2:
                {
                    return string.Format(I2.Loc.ScriptLocalization.OverBudget2);
                }
            case TickerTapePanelType.ManagerStaffTerminationRejected:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerStaffTerminationRejected);
                }
            // The player must exist and have a non-null _injury. The template takes the name, the
            // injury's _name and the recovery-estimate string, in that order. A player who has
            // already recovered gives null.
            case TickerTapePanelType.PlayerInjured1:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if (player != null && player._injury != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.PlayerInjured1, player.PlayerName, player._injury._name, player.GetEstimatedDaysLeftUntilRecoveryString());
                    }

                    break;
                }
            case TickerTapePanelType.Setticketpriceing:
                {
                    return string.Format(I2.Loc.ScriptLocalization.Setticketpriceing);
                }
            case TickerTapePanelType.BoardUpgradeAdvice:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardUpgradeAdvice);
                }
            case TickerTapePanelType.ManagerUpgradeRequest:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerUpgradeRequest);
                }
            case TickerTapePanelType.ScoutPotentialReport:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ScoutPotentialReport);
                }
            // param1 is a club ID here, and only the ClubName is inserted.
            case TickerTapePanelType.PlayerWantsToJoinClub:
                {
                    Club club = TickerTapeEntry.GetClub(entry.param1);
                    if(club != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.PlayerWantsToJoinClub, club.ClubName);
                    }

                    break;
                }
            // param1 names the player, whose name fills {0}.
            case TickerTapePanelType.PlayerMoansAboutPlayer:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if(player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.PlayerMoansAboutPlayer, player.PlayerName);
                    }

                    break;
                }
            // param1 is an amount, formatted as currency into {0}. This case always returns text.
            case TickerTapePanelType.Boardurgesimprovements:
                {
                    return string.Format(I2.Loc.ScriptLocalization.Boardurgesimprovements, Utils.GetFormattedCurrency(entry.param1));
                }
            case TickerTapePanelType.ManagerLikesNewSigning:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if(player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerLikesNewSigning, player.PlayerName);
                    }

                    break;
                }
            // Same entry.staff guard as the introductions: attached staff, at the user's non-null
            // club.
            case TickerTapePanelType.ManagerContractUp:
                {
                    if (entry.staff != null && entry.staff.GetClub() == GameManager.Instance.GetMyClub() && GameManager.Instance.GetMyClub() != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerContractUp);
                    }

                    break;
                }
            // Both scout-search messages read param2 as a raw number and ignore param1. A caller
            // building these entries must put the value in param2.
            case TickerTapePanelType.ScoutSearchStart:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ScoutSearchStart, entry.param2);
                }
            case TickerTapePanelType.ScoutSearchTooBusy:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ScoutSearchTooBusy, entry.param2);
                }
            // param1 is cast to PlayingPosition, and Player.GetExactRoleString supplies {0}. The
            // no-results case below reads it the same way.
            case TickerTapePanelType.ScoutSearchResults:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ScoutSearchResults, Player.GetExactRoleString((PlayingPosition)entry.param1));
                }
            case TickerTapePanelType.ScoutSearchNoResults:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ScoutSearchNoResults, Player.GetExactRoleString((PlayingPosition)entry.param1));
                }
            // This guard differs from the introductions. It rejects a staff member whose StaffID
            // is -1 and compares clubs by ==, but does not separately require GetMyClub() to be
            // non-null. The template takes three values: the current user's preferred style in
            // {0}, the staff member's preferred style in {1}, and the user's style again in {2}.
            case TickerTapePanelType.ManagerAdoptPlaystyle:
                {
                    if(entry.staff != null && entry.staff.StaffID != -1 && entry.staff.GetClub() == GameManager.Instance.GetMyClub())
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerAdoptPlaystyle, Utils.GetPlayingStyleString(DataManager.Instance.CurrentUser.PreferredPlaystyle), Utils.GetPlayingStyleString(entry.staff.PreferredPlaystyle), Utils.GetPlayingStyleString(DataManager.Instance.CurrentUser.PreferredPlaystyle));
                    }

                    break;
                }
            // The No and Yes responses use the same guard as ManagerAdoptPlaystyle but insert no
            // values.
            case TickerTapePanelType.ManagerAdoptPlaystyleNo:
                {
                    if (entry.staff != null && entry.staff.StaffID != -1 && entry.staff.GetClub() == GameManager.Instance.GetMyClub())
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerAdoptPlaystyleNo);
                    }

                    break;
                }
            case TickerTapePanelType.ManagerAdoptPlaystyleYes:
                {
                    if (entry.staff != null && entry.staff.StaffID != -1 && entry.staff.GetClub() == GameManager.Instance.GetMyClub())
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerAdoptPlaystyleYes);
                    }

                    break;
                }
            // Same guard as ManagerAdoptPlaystyle. The user's preferred style fills {0} and the
            // staff member's preferred style fills {1}.
            case TickerTapePanelType.ManagerWontAdoptPlaystyle:
                {
                    if (entry.staff != null && entry.staff.StaffID != -1 && entry.staff.GetClub() == GameManager.Instance.GetMyClub())
                    {
                        return string.Format(I2.Loc.ScriptLocalization.ManagerWontAdoptPlaystyle, Utils.GetPlayingStyleString(DataManager.Instance.CurrentUser.PreferredPlaystyle), Utils.GetPlayingStyleString(entry.staff.PreferredPlaystyle));
                    }

                    break;
                }
            // The coach variants only require entry.staff to be set. There is no StaffID or club
            // check, unlike the manager playstyle cases.
            case TickerTapePanelType.CoachAdoptPlaystyle:
                {
                    if (entry.staff != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.CoachAdoptPlaystyle, Utils.GetPlayingStyleString(DataManager.Instance.CurrentUser.PreferredPlaystyle), Utils.GetPlayingStyleString(entry.staff.PreferredPlaystyle));
                    }

                    break;
                }
            // The coach Yes and No responses return text with no checks, even when no staff is
            // attached.
            case TickerTapePanelType.CoachAdoptPlaystyleYes:
                {
                    return string.Format(I2.Loc.ScriptLocalization.CoachAdoptPlaystyleYes);
                }
            case TickerTapePanelType.CoachAdoptPlaystyleNo:
                {
                    return string.Format(I2.Loc.ScriptLocalization.CoachAdoptPlaystyleNo);
                }
            case TickerTapePanelType.CoachWontAdoptPlaystyle:
                {
                    if (entry.staff != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.CoachWontAdoptPlaystyle, Utils.GetPlayingStyleString(DataManager.Instance.CurrentUser.PreferredPlaystyle), Utils.GetPlayingStyleString(entry.staff.PreferredPlaystyle));
                    }

                    break;
                }
            // Inserts only the coach's own preferred style, so the user's style plays no part in
            // this message.
            case TickerTapePanelType.CoachAgreesWithPlaystyle:
                {
                    if (entry.staff != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.CoachAgreesWithPlaystyle, Utils.GetPlayingStyleString(entry.staff.PreferredPlaystyle));
                    }

                    break;
                }
            case TickerTapePanelType.ManagerForceTacticsAgree:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerForceTacticsAgree);
                }
            case TickerTapePanelType.ManagerForceTacticsDisagree:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerForceTacticsDisagree);
                }
            case TickerTapePanelType.EndSeasonReviewIntro:
                {
                    return string.Format(I2.Loc.ScriptLocalization.EndSeasonReviewIntro);
                }
            case TickerTapePanelType.EndSeasonReviewFinance1:
                {
                    return string.Format(I2.Loc.ScriptLocalization.EndSeasonReviewFinance1);
                }
            case TickerTapePanelType.EndSeasonReviewFinance2:
                {
                    return string.Format(I2.Loc.ScriptLocalization.EndSeasonReviewFinance2);
                }
            case TickerTapePanelType.EndSeasonReviewFinance3:
                {
                    return string.Format(I2.Loc.ScriptLocalization.EndSeasonReviewFinance3);
                }
            case TickerTapePanelType.EndSeasonReviewFinance4:
                {
                    return string.Format(I2.Loc.ScriptLocalization.EndSeasonReviewFinance4);
                }
            case TickerTapePanelType.EndSeasonReviewTarget1:
                {
                    return string.Format(I2.Loc.ScriptLocalization.EndSeasonReviewTarget1);
                }
            case TickerTapePanelType.EndSeasonReviewTarget2:
                {
                    return string.Format(I2.Loc.ScriptLocalization.EndSeasonReviewTarget2);
                }
            case TickerTapePanelType.EndSeasonReviewTarget3:
                {
                    return string.Format(I2.Loc.ScriptLocalization.EndSeasonReviewTarget3);
                }
            case TickerTapePanelType.EndSeasonContractNewDeal:
                {
                    return string.Format(I2.Loc.ScriptLocalization.EndSeasonContractNewDeal);
                }
            case TickerTapePanelType.EndSeasonContractNoDeal:
                {
                    return string.Format(I2.Loc.ScriptLocalization.EndSeasonContractNoDeal);
                }
            case TickerTapePanelType.EndSeasonContractDismiss:
                {
                    return string.Format(I2.Loc.ScriptLocalization.EndSeasonContractDismiss);
                }
            case TickerTapePanelType.EndSeasonExpireNewDeal2Year:
                {
                    return string.Format(I2.Loc.ScriptLocalization.EndSeasonExpireNewDeal2Year);
                }
            case TickerTapePanelType.EndSeasonExpireNewDeal1Year:
                {
                    return string.Format(I2.Loc.ScriptLocalization.EndSeasonExpireNewDeal1Year);
                }
            case TickerTapePanelType.EndSeasonExpireDismiss:
                {
                    return string.Format(I2.Loc.ScriptLocalization.EndSeasonExpireDismiss);
                }
            case TickerTapePanelType.UpgradeCoachingBadge:
                {
                    return string.Format(I2.Loc.ScriptLocalization.UpgradeCoachingBadge);
                }
            // All three parameters are amounts, each currency-formatted into {0}, {1} and {2}.
            // This is the only case that reads param3.
            case TickerTapePanelType.BillionaireInvestment:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BillionaireInvestment, Utils.GetFormattedCurrency((int)entry.param1), Utils.GetFormattedCurrency((int)entry.param2), Utils.GetFormattedCurrency((int)entry.param3));
                }
            // param1 alone is formatted as currency.
            case TickerTapePanelType.GlobalLocalInvestment:
                {
                    return string.Format(I2.Loc.ScriptLocalization.GlobalLocalInvestment, Utils.GetFormattedCurrency((int)entry.param1));
                }
            // param1 and param2 are formatted as currency, in that order.
            case TickerTapePanelType.SupportersCelebInvestment:
                {
                    return string.Format(I2.Loc.ScriptLocalization.SupportersCelebInvestment, Utils.GetFormattedCurrency((int)entry.param1), Utils.GetFormattedCurrency((int)entry.param2));
                }
            case TickerTapePanelType.SquadRecovery:
                {
                    return string.Format(I2.Loc.ScriptLocalization.SquadRecovery);
                }
            case TickerTapePanelType.ManagerAwayTrip:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerAwayTrip);
                }
            // The player must exist and IsInjured() must be true at call time. Once the player has
            // recovered, this entry yields null instead of a stale recovery estimate.
            case TickerTapePanelType.PlayerReturnsRehab:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);

                    if (player != null && player.IsInjured())
                    {
                        return string.Format(I2.Loc.ScriptLocalization.PlayerReturnsRehab, player.PlayerName, player.GetEstimatedDaysLeftUntilRecoveryString());
                    }

                    break;
                }
            case TickerTapePanelType.SquadRehab:
                {
                    return string.Format(I2.Loc.ScriptLocalization.SquadRehab);
                }
            case TickerTapePanelType.StaffSquadLuxuryBreak:
                {
                    return string.Format(I2.Loc.ScriptLocalization.StaffSquadLuxuryBreak);
                }
            case TickerTapePanelType.SquadMoraleCamp:
                {
                    return string.Format(I2.Loc.ScriptLocalization.SquadMoraleCamp);
                }
            // The current user's coaching-level string is read live, so the text follows the
            // user's level at display time rather than when the entry was created.
            case TickerTapePanelType.UpgradeCoachingBadge1:
                {
                    return string.Format(I2.Loc.ScriptLocalization.UpgradeCoachingBadge1, DataManager.Instance.CurrentUser.GetCoachingLevelString());
                }
            // Inserts Staff.GetNextQualification for the attached staff member. A missing
            // entry.staff gives null.
            case TickerTapePanelType.StaffTrainingConfirm:
                {
                    if (entry.staff != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.StaffTrainingConfirm, Staff.GetNextQualification(entry.staff));
                    }

                    break;
                }
            // Uses the same GetNextQualification call as StaffTrainingConfirm. Both messages
            // therefore name whatever qualification that method returns at display time.
            case TickerTapePanelType.StaffTrainingComplete:
                {
                    if(entry.staff != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.StaffTrainingComplete, Staff.GetNextQualification(entry.staff));
                    }

                    break;
                }
            case TickerTapePanelType.ManagerThanksSupport:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ManagerThanksSupport);
                }
            case TickerTapePanelType.ScoutSearchExternal:
                {
                    return string.Format(I2.Loc.ScriptLocalization.ScoutSearchExternal);
                }
            // param1 names the recommended player. An unknown or negative ID gives null.
            case TickerTapePanelType.AcademyManagerRecommend:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);

                    if(player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.AcademyManagerRecommend, player.PlayerName);
                    }

                    break;
                }
            case TickerTapePanelType.AcademyManagerRemind:
                {
                    return string.Format(I2.Loc.ScriptLocalization.AcademyManagerRemind);
                }
            case TickerTapePanelType.BoardBuyCoins:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardBuyCoins);
                }
            case TickerTapePanelType.Hints:
                {
                    return string.Format(I2.Loc.ScriptLocalization.Hints);
                }
            case TickerTapePanelType.BoardInvestmentReq:
                {
                    return string.Format(I2.Loc.ScriptLocalization.BoardInvestmentReq);
                }
            // param1 goes into {0} as a raw number.
            case TickerTapePanelType.FanBoostRequest:
                {
                    return string.Format(I2.Loc.ScriptLocalization.FanBoostRequest, entry.param1);
                }
            // The current user's GatePrice and param1 are both cast to User.GatePriceEnum. Each
            // goes through FinanceController.GetActualTicketPrice, is cast to int and is
            // currency-formatted. {0} shows the price for the current setting and {1} the price
            // for the setting stored in param1, so param1 must hold a GatePriceEnum value as an
            // int.
            case TickerTapePanelType.LowerPricesRequest:
                {
                    return string.Format(I2.Loc.ScriptLocalization.LowerPricesRequest,
                        Utils.GetFormattedCurrency((int)FinanceController.GetActualTicketPrice((User.GatePriceEnum)DataManager.Instance.CurrentUser.GatePrice)),
                        Utils.GetFormattedCurrency((int)FinanceController.GetActualTicketPrice((User.GatePriceEnum)entry.param1)));
                }
            case TickerTapePanelType.UpgradeFacReq:
                {
                    return string.Format(I2.Loc.ScriptLocalization.UpgradeFacReq);
                }
            // param1 names the returning player, whose name fills {0}.
            case TickerTapePanelType.PhysioPlayerReturn:
                {
                    Player player = TickerTapeEntry.GetPlayer(entry.param1);
                    if (player != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.PhysioPlayerReturn, player.PlayerName);
                    }

                    break;
                }
            case TickerTapePanelType.PlayerUnhappy:
                {
                    return string.Format(I2.Loc.ScriptLocalization.PlayerUnhappy);
                }
            case TickerTapePanelType.PlayerVeryUnhappy:
                {
                    return string.Format(I2.Loc.ScriptLocalization.PlayerVeryUnhappy);
                }
            // param1 is a club ID, and its ClubName fills {0}.
            case TickerTapePanelType.PlayerUrgesClubToAcceptOffer:
                {
                    Club club = TickerTapeEntry.GetClub(entry.param1);
                    if(club != null)
                    {
                        return string.Format(I2.Loc.ScriptLocalization.PlayerUrgesClubToAcceptOffer, club.ClubName);
                    }

                    break;
                }
            // param1 goes into {0} as a raw number, not as currency.
            case TickerTapePanelType.DailyBonus:
                {
                    return string.Format(I2.Loc.ScriptLocalization.DailyBonus, entry.param1);
                }
        }

        // Reached when a guarded case breaks, or when panelType matches no case. That includes any
        // int cast to the enum outside the declared members.
        return null;
    }

    /// <summary>
    /// Panel kinds that GetMessage switches on. Members have no explicit values except the first,
    /// so each one's number is its position in this list. The switch's case order does not need to
    /// follow the enum's order.
    /// </summary>
    public enum TickerTapePanelType
    {
        /// <summary>
        /// The explicit 0 anchors the numbering, and each later member is one greater. Example:
        /// CoachDoesntSuitManager is 1 and PlayerBehaviour7 is 9. Inserting or removing a member
        /// before the end shifts every later value, which matters anywhere these values are stored
        /// as numbers.
        /// </summary>
        AcademyFacilitiesPoor = 0,
        CoachDoesntSuitManager,
        PlayerINeedToPlayMore,
        ImpressedWithManager,
        ManagementChangesNeeded,
        ManagerTrainingGroundPoor,
        ManagerYouthFacToPoor,
        ManagerSquadBelow,
        ManagersMoodNotHelping,
        PlayerBehaviour7,
        PlayerDislikesCoach,
        PlayerDislikesManager,
        PlayerLikesManagerStyle,
        PlayerLikesCoach,
        PlayerDoesntLikeTrainingGround,
        PlayerLikesManager,
        PlayersWantStyleChange,
        ManagersSquadReport,
        SquadMoraleHigh,
        SquadMoraleLow,
        PlayerSquadNotStrongEnough,
        BoardIntroductionadvice,
        ComManagerIntroduction,
        ManagerIntroduction,
        NoManagerIntroduction,
        ScoutIntroduction,
        BoardWelcome,
        BoardWelcome1,
        CustomClubIntro,
        ScoutRequestInfo,
        ManagerMoraleLow,
        ManagerDontSellPlayer,
        ManagerDontSellPlayerRes,
        ManagerUnhappyWithSale,
        ManagerUnhappyWithSaleRes,
        ManagerHappyRequestYes_PopUpB,
        ManagerDisapointedNoSigning,
        ManagerUnhappyNoSigning,
        ManagerHappyPlayerSigned,
        ManagerThanks,
        ManagerStaffNotWanted,
        ManagerStaffNotWanted2,
        PlayerLikeTrainingGround,
        ManagerLadsPerformedWell,
        ManagerNotHappyWithPerformance,
        ManagerNotHappyWithAttitude,
        ManagerMoanInjuries,
        BoardSetPhilosophy,
        BoardSetPhilosophyForCustom,
        ManagerTargetsToHard,
        ManagerRequestFitnessCamp,
        ManagerRequestPlayerRehab,
        ManagerRequestSpecialistTraining,
        ManagerPlayerTerminateRequest,
        ManagerPlayerNotInPlans,
        ManagerRequestMoraleCamp,
        ManagerRequestsBonus,
        /// <summary>
        /// The numbered PlayerBehaviour members are not in numeric order here, and their values
        /// follow declaration order. PlayerBehaviour2 is 57, PlayerBehaviour3 is 58,
        /// PlayerBehaviour6 is 59, PlayerBehaviour1 is 60, PlayerBehaviour4 is 61 and
        /// PlayerBehaviour5 is 62.
        /// </summary>
        PlayerBehaviour2,
        PlayerBehaviour3,
        PlayerBehaviour6,
        PlayerBehaviour1,
        PlayerBehaviour4,
        PlayerBehaviour5,
        BoardWageIncreaseOffer,
        ManagerNotHappyNoBonus,
        PlayerTransferRequest,
        BoardTargetSet,
        BoardBudgetsSet,
        StaffWantsTraining,
        BoardPhilosopyResponse1,
        BoardPhilosopyResponse2,
        ChampLeagueKnockOutQual,
        ChampLeagueKnockoutFail,
        ChampLeagueKnockoutFailUEFAQual,
        BoardDisapointedCupExit,
        BoardDelightedCupWin,
        BoardConcernedWithForm,
        BoardPleasedWithForm,
        BoardProgressConcernsDec,
        BoardProgressConcernsJan,
        BoardProgressSatisfiedDec,
        BoardProgressSatisfiedJan,
        BoardProgressPleasedDec,
        BoardProgressPleasedJan,
        OverBudget1,
        OverBudget2,
        ManagerStaffTerminationRejected,
        PlayerInjured1,
        Setticketpriceing,
        BoardUpgradeAdvice,
        ManagerUpgradeRequest,
        ScoutPotentialReport,
        PlayerWantsToJoinClub,
        PlayerMoansAboutPlayer,
        Boardurgesimprovements,
        ManagerLikesNewSigning,
        ManagerContractUp,
        ScoutSearchStart,
        ScoutSearchTooBusy,
        ScoutSearchResults,
        ScoutSearchNoResults,
        ManagerAdoptPlaystyle,
        ManagerAdoptPlaystyleYes,
        ManagerAdoptPlaystyleNo,
        ManagerWontAdoptPlaystyle,
        CoachAdoptPlaystyle,
        CoachAdoptPlaystyleYes,
        CoachAdoptPlaystyleNo,
        CoachWontAdoptPlaystyle,
        CoachAgreesWithPlaystyle,
        ManagerForceTacticsAgree,
        ManagerForceTacticsDisagree,
        EndSeasonReviewIntro,
        EndSeasonReviewFinance1,
        EndSeasonReviewFinance2,
        EndSeasonReviewFinance3,
        EndSeasonReviewFinance4,
        EndSeasonReviewTarget1,
        EndSeasonReviewTarget2,
        EndSeasonReviewTarget3,
        EndSeasonContractNewDeal,
        EndSeasonContractNoDeal,
        EndSeasonContractDismiss,
        EndSeasonExpireNewDeal2Year,
        EndSeasonExpireNewDeal1Year,
        EndSeasonExpireDismiss,
        UpgradeCoachingBadge,
        BillionaireInvestment,
        GlobalLocalInvestment,
        SupportersCelebInvestment,
        SquadRecovery,
        ManagerAwayTrip,
        PlayerReturnsRehab,
        SquadRehab,
        StaffSquadLuxuryBreak,
        SquadMoraleCamp,
        UpgradeCoachingBadge1,
        StaffTrainingConfirm,
        StaffTrainingComplete,
        ManagerThanksSupport,
        ScoutSearchExternal,
        AcademyManagerRecommend,
        AcademyManagerRemind,
        BoardBuyCoins,
        Hints,
        BoardInvestmentReq,
        FanBoostRequest,
        LowerPricesRequest,
        UpgradeFacReq,
        PhysioPlayerReturn,
        PlayerUnhappy,
        PlayerVeryUnhappy,
        PlayerUrgesClubToAcceptOffer,
        /// <summary>
        /// DailyBonus is the last member, with value 153, so the enum has 154 members. New members
        /// added after it leave every existing value unchanged.
        /// </summary>
        DailyBonus
    }
}
