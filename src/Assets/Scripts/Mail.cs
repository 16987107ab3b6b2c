/*
 * Represents one in-game inbox message and turns its stored type, IDs and values into display text
 * and a sender avatar. The constructor stamps a sequential ID, a send date and appear date shifted
 * by an optional delay, and the IDs of any attached player, staff member or club. Only members
 * marked for JSON are saved, so the object references are rebuilt on demand from those IDs through
 * DataManager. GetAvatar and GetHeader switch on the mail type to pick an avatar and a localized
 * subject, reading the attached entities each type expects, while the static GetBody fills a
 * localized body template with caller-supplied strings. OnDestroy can raise a follow-up ticker
 * message from the club manager for signing-request mails, and GetManagerAtClubAddressLine builds
 * a sender line for any club.
 */
using UnityEngine;
using System;
using System.Linq;
using I2.Loc;
using Newtonsoft.Json;
using Random = UnityEngine.Random;

/// <summary>
/// MemberSerialization.OptIn makes Newtonsoft read and write only members that carry JsonProperty.
/// The static counter and the three cached object references have no attribute, so a loaded mail
/// holds only the IDs and has to resolve the objects again through GetPlayer, GetStaff, GetClub or
/// the lookups at the top of GetHeader.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class Mail
{
  /// <summary>
  /// The type drives every switch below, and each of GetAvatar, GetHeader and GetBody handles its
  /// own subset: a type missing from a switch gets -1 or an empty string. Newtonsoft writes enums
  /// as their integer value unless a string converter is applied, and none is applied here, so
  /// saved mails store each value's position. Inserting or reordering entries ahead of existing
  /// ones changes which type an older save loads as.
  /// </summary>
  public enum MailType
  {
    /// <summary>
    /// The injury and recovery values down to PlayerReturnsTraining all take the physiotherapist's
    /// avatar in GetAvatar. Only PlayerReturnsTraining has a case in GetHeader and GetBody; the
    /// others get empty strings from both.
    /// </summary>
    PlayerInjured1,
    PlayerInjured2,
    PlayerUnwell,
    SpecialistRehab,
    PlayerRecoveryFast,
    PlayerRecoverySlow,
    PlayerReturnsTraining,
    /// <summary>
    /// Both suspension values take the board avatar and share one header key filled with the
    /// player's name, so these mails must carry a player.
    /// </summary>
    PlayerSuspended,
    PlayerSuspendedManyYellows,
    /// <summary>
    /// YouthPlayerDoingWell and AcademyFacilitiesPoor take the academy manager's avatar and have no
    /// header or body case. YouthPlayerPromoted, next, is grouped with the first-team manager's
    /// avatar instead.
    /// </summary>
    YouthPlayerDoingWell,
    AcademyFacilitiesPoor,
    YouthPlayerPromoted,
    /// <summary>
    /// From here to PlayerDoesntLikeTrainingGround, GetAvatar uses the assistant manager. The
    /// exceptions are PlayerLikesCoach and PlayerLikesManagerStyle, which use the attached player's
    /// own avatar, or the staff member's when there is no player.
    /// </summary>
    PlayersWantStyleChange,
    PlayersDontSuitStyle,
    ManagerMoraleLow,
    ManagerNotHappy,
    SquadMoraleLow,
    SquadMoraleHigh,
    CoachDoesntSuitManager,
    PlayerDislikesManager,
    PlayerLikesManager,
    PlayerDislikesCoach,
    PlayerLikesCoach,
    PlayerPrefersCoachStyle,
    PlayerDoesntLikeTrainingGround,
    PlayerLikesManagerStyle,
    /// <summary>
    /// The scout values all take the scout's avatar. Only ScoutYouthPlayerRecommend2 and
    /// ScoutPlayerRecommend have header and body cases, and both headers name the attached player.
    /// </summary>
    ScoutYouthPlayerRecommend,
    ScoutYouthPlayerRecommend2,
    ScoutPlayerRecommend,
    ScoutTeamReport,
    ScoutRequestInfo,
    /// <summary>
    /// Takes an agent avatar chosen from the preferred play style of the attached player, or of the
    /// staff member when there is no player, with the second argument false. AgentPlayerOfferBung
    /// and AgentOffersIllegalPlayer pass true instead.
    /// </summary>
    AgentPlayerOffer,
    StaffWantsTraining,
    /// <summary>
    /// Every value from ManagerRequestFitnessCamp through ForcePlayingStyleManager2 falls into the
    /// GetAvatar block that returns the club manager's avatar, or -1 when the club has no manager.
    /// </summary>
    ManagerRequestFitnessCamp,
    ManagerRequestMoraleCamp,
    ManagerRequestSpecialistTraining,
    ManagerRequestPlayerRehab,
    ManagerUnhappyRequestNo,
    ManagerHappyRequestYes,
    /// <summary>
    /// The four signing-request values share the TransferTarget header and pass extraText into
    /// their bodies. OnDestroy may follow them up with a ticker message from the manager:
    /// ManagerUnhappyNoSigning for first-team requests and ManagerDisapointedNoSigning for reserve
    /// requests.
    /// </summary>
    ManagerSigningReq1stString,
    ManagerSigningReqReserve,
    ManagerSigningReq1stStringUpgrade,
    ManagerSigningReqReserveUpgrade,
    ManagerRequestUnhappy1,
    ManagerRequestUnhappy2,
    ManagerDisapointedNoSigning,
    ManagerUnhappyNoSigning,
    ManagerHappyPlayerSigned,
    ManagerStaffRecommend,
    ManagersSquadReport,
    ManagerPlayerTerminateRequest,
    ManagerPlayerLoanRequest,
    ManagerNewPlayerDealRequest,
    ManagerNewStaffDealRequest,
    ManagerNoNewStaffDealRequest,
    ManagerSquadBelow,
    ManagerStaffMemberNoGood,
    ManagerTargetsToHard,
    ManagerBudgetToLowToTarget,
    ManagerTrainingGroundPoor,
    ManagerYouthFacToPoor,
    /// <summary>
    /// PlayerBehaviour1 to 7 share the UnacceptableBehaviour header and have no body case, so
    /// GetBody returns an empty string for them.
    /// </summary>
    PlayerBehaviour1,
    PlayerBehaviour2,
    PlayerBehaviour3,
    PlayerBehaviour4,
    PlayerBehaviour5,
    PlayerBehaviour6,
    PlayerBehaviour7,
    ManagerWageBudgetRequest,
    ManagerTransferBudgetRequest,
    ManagerThanksYouBudgetRequest,
    ManagerUnhappyBudgetReqDenied,
    ManagerRequestsBonus,
    ManagerThanksBonus,
    ManagerNotHappyNoBonus,
    ForcePlayingStyleManager1,
    ForcePlayingStyleManager2,
    ForcePlayingStyleStaff1,
    ForcePlayingStyleStaff2,
    /// <summary>
    /// Has a header and a body but no GetAvatar case, so its avatar is -1.
    /// </summary>
    MediaReportsManagerInDemand,
    /// <summary>
    /// The weekly finance and over-budget values take the finance seed for the player's club. Only
    /// WeeklyFinance has header and body cases.
    /// </summary>
    WeeklyFinance,
    OverBudget1,
    OverBudget2,
    OverBudget3,
    /// <summary>
    /// JobResponseSuccess, JobResponseFailure and YouJobOffer take the board seed of the player's
    /// own club. YouJobOfferGranted takes the board seed of the club attached to the mail.
    /// </summary>
    JobResponseSuccess,
    JobResponseFailure,
    YouJobOffer,
    YouJobOfferGranted,
    /// <summary>
    /// None of the values from BoardWelcome through SupportersNotHappyPhilosophy has a GetHeader or
    /// GetBody case. The board ones take the board seed, SponsorshipIntroduction takes the finance
    /// seed, and the three supporter values return -1.
    /// </summary>
    BoardWelcome,
    BoardSetPhilosophy,
    BoardPhilosopyResponse1,
    BoardPhilosopyResponse2,
    BoardFinanceWelcome,
    SponsorshipIntroduction,
    SupportersHappyPhilosophy,
    SupportersHappyPhilosophyDifferent,
    SupportersNotHappyPhilosophy,

    /// <summary>
    /// The introductions take the avatar of the named role at the player's club: manager, scout or
    /// commercial manager. None has a header or body case.
    /// </summary>
    ManagerIntroduction,
    ScoutIntroduction,
    ComManagerIntroduction,

    /// <summary>
    /// All six progress values take the board seed and have no header or body case.
    /// </summary>
    BoardProgressConcernsDec,
    BoardProgressConcernsJan,
    BoardProgressSatisfiedDec,
    BoardProgressSatisfiedJan,
    BoardProgressPleasedDec,
    BoardProgressPleasedJan,
    /// <summary>
    /// The confidence and sacking headers from BoardConfInManager1 to YouSackManagerBoardNotHappy
    /// fill in _staff.Name, so those mails must carry the staff member concerned. BoardSacksYou
    /// names the current user instead.
    /// </summary>
    BoardConfInManager1,
    BoardConfInManager2,
    BoardSacksManager,
    YouSackManagerBoardHappy,
    BoardWantsToSackYou,
    /// <summary>
    /// Has a MediaCampaign header and a body but no GetAvatar case, so its avatar is -1.
    /// </summary>
    ExBoardMemberAdvice,
    YouSackManagerBoardNotHappy,
    BoardSacksYou,
    BoardNoNewDealYou,
    BoardNewDealYou,
    NewBoardAtClub,
    NewBoardInstalledAtClub,
    /// <summary>
    /// Neither fan-pressure value appears in any of the three switches, so it gets avatar -1 and an
    /// empty header and body.
    /// </summary>
    FansWantManagerSacked,
    FansWantYouSack,
    /// <summary>
    /// All upgrade values take the board seed. UpgradeFacilitiesCompleted,
    /// UpgradeTrainingGCompleted and UpgradeAcademyCompleted format their bodies with no arguments;
    /// the other upgrade values, UpgradeTimescales included, pass extraText.
    /// </summary>
    UpgradeSeatingConfirmed,
    UpgradeSeatingCompleted,
    UpgradeStadiumConfirmed,
    UpgradeStadiumCompleted,
    UpgradeFacilitiesConfirmed,
    UpgradeFacilitiesCompleted,
    UpgradeTrainingGConfirmed,
    UpgradeTrainingGCompleted,
    UpgradeAcademyConfirmed,
    UpgradeAcademyCompleted,
    UpgradeTimescales,
    /// <summary>
    /// The fan values all return avatar -1. The four FansNotHappy values share one header, and the
    /// five ticket-price values have no header or body case.
    /// </summary>
    FansNotHappyNoTickets,
    FansNotHappyWithAmbition,
    FansNotHappyStadium,
    FansNotHappyFacilities,
    FansDelightedTicketPrices,
    FansHappyTicketPrices,
    FansSatisfiedTicketPrices,
    FansNotHappyTicketPrices,
    FansDisgustedTicketPrices,
    /// <summary>
    /// AgentPlayerOfferBung and AgentOffersIllegalPlayer take an agent avatar with the second
    /// argument true, and only from a player; with no player they fall through to -1.
    /// AgentPlayerBoardSuprised takes the board seed. All three headers read the player's name.
    /// </summary>
    AgentPlayerOfferBung,
    AgentPlayerBoardSuprised,
    AgentOffersIllegalPlayer,
    /// <summary>
    /// The investigation values take the board seed. Their header is the investigation subject,
    /// except for BoardDismissesYou and BoardAcceptsResignation, which use the contract-termination
    /// subject with the current user's name.
    /// </summary>
    BoardInternalInvestigation,
    BoardDemandsResignation,
    BoardDismissesYou,
    BoardAcceptsResignation,
    BoardSupportsYou,
    InvestigationOutcomeNothing,
    InvestigationOutcomeGuilty,
    /// <summary>
    /// The three termination refusals and TerminateContractAgreed build their header from the
    /// player's name when there is a player, else from the staff member's, else return an empty
    /// string. Only the first refusal passes extraText into its body.
    /// </summary>
    TerminateContractBoardRefusal1,
    TerminateContractBoardRefusal2,
    TerminateContractAgreed,

    /// <summary>
    /// Transfer-list values, TransferOfferAccepted, TransferCompleted and TransferCancelled take
    /// the board seed. TransferOfferReceived1 to 3 and TransferOfferWithdrawn take the manager of
    /// the club attached to the mail. Every header here reads the player's name.
    /// </summary>
    TransferListRemoval,
    TransferListAccepted,
    TransferListBlocked,
    /// <summary>
    /// The three received-offer values pick progressively different header keys (TransferOffer,
    /// ImprovedTransferOffer, FinalOffer), all about the same player.
    /// </summary>
    TransferOfferReceived1,
    TransferOfferReceived2,
    TransferOfferReceived3,
    TransferOfferWithdrawn,
    TransferOfferAccepted,
    TransferCompleted,
    TransferCancelled,

    PlayerInDemandWantsNewDeal,

    /// <summary>
    /// PlayerTransferRequest takes the player's own avatar. ManagerEnquiryPlayer, LoanEnquiryPlayer
    /// and LoanEnquiryPlayerRefused take the enquiring club's manager, LoanPlayerAgreed takes the
    /// board seed, and LoanEnquiryPlayerBlocked takes our own manager.
    /// </summary>
    PlayerTransferRequest,
    ManagerEnquiryPlayer,
    LoanEnquiryPlayer,
    LoanPlayerAgreed,
    LoanEnquiryPlayerRefused,
    LoanEnquiryPlayerBlocked,
    PlayerNoNewDeal,
    PersonRetiring,

    /// <summary>
    /// LoanOfferPlayerReject, LoanOfferPlayerAccepted and LoanOfferClub take the manager of the
    /// player's current club. The two recalls and LoanOfferClubAccept take the board seed, and
    /// PlayerUnhappyListed takes the player's own avatar.
    /// </summary>
    LoanOfferPlayerReject,
    LoanOfferPlayerAccepted,
    LoanPlayerClubRecall,
    LoanPlayerUsRecall,
    PlayerUnhappyListed,
    LoanOfferClub,
    LoanOfferClubAccept,
   
    /// <summary>
    /// The application values take the applicant's own avatar, and the vacancy values take the
    /// board seed. All four headers read _staff.Position, so even a vacancy-not-filled mail needs a
    /// staff member attached.
    /// </summary>
    StaffJobApply,
    StaffJobApply2,
    StaffVacancyNotFilled1,
    StaffVacancyNotFilled2,

    /// <summary>
    /// YourTransferOfferRejected1 to 3 have an avatar case but no header or body case, so both
    /// strings are empty. YourTransferOfferAccepted uses the selling club's manager; the failed,
    /// completed and blocked values use the board seed.
    /// </summary>
    YourTransferOfferRejected1,
    YourTransferOfferRejected2,
    YourTransferOfferRejected3,
    YourTransferOfferAccepted,
    YourTransferFailed,
    YourTransferCompleted,
    YourTransferBlocked,

    /// <summary>
    /// StaffOfferNo has no GetAvatar case and returns -1. StaffOfferAccepted uses the commercial
    /// manager of the staff member's club, and the three transfer outcomes use the board seed.
    /// </summary>
    StaffOfferNo,
    StaffOfferAccepted,
    StaffTransferComplete,
    StaffTransferBlocked,
    StaffTransferFailed,

    /// <summary>
    /// Most contract values take an agent avatar. ContractRenewalAccepted and
    /// NewContractOfferConfirmed take the board seed, while ContractExpired and
    /// ContractRejectedOutBid take the person's own avatar. ContractRenewalNo,
    /// ContractRenewalTooLow and ContractRenewalProposeOffer have neither a header nor a body case.
    /// </summary>
    PlayerWantsDeal,
    PlayeDoesntWantDeal,
    PlayerUnhappyNoDeal,
    PlayerWantsImprovedDeal,
    ContractRenewalNo,
    ContractRenewalAccepted,
    ContractRenewalRejected,
    ContractRenewalTooLow,
    ContractRenewalNotInterested,
    ContractRenewalProposeOffer,
    NewContractOfferRejected,
    NewContractOfferConfirmed,
    ContractOfferInterested,
    ContractOfferConsider,
    ContractOfferInviteBetterOffer,
    ContractOfferAccepted,
    ContractExpired,
    ContractRejectedOutBid,
    ContractOfferConsiderButOtherBids,

    /// <summary>
    /// StaffApproachRequest uses the commercial manager of the mail's club. The staff-side request,
    /// failure and StaffApproachStaffWillLeave use the staff member's own avatar, and the rest use
    /// the board seed. The Failed, Success and ResignsJoinsClub headers also need the attached
    /// club's name.
    /// </summary>
    StaffApproachRequest,
    StaffApproachStaffRequest,
    StaffApproachFailed,
    StaffApproachSuccess,
    StaffApproachStaffResigns,
    StaffResignsJoinsClub,
    /// <summary>
    /// BoardBlocksContractBudget names the player, else the staff member.
    /// BoardBlocksContractSquadToBig reads the player's name without that fallback.
    /// </summary>
    BoardBlocksContractBudget,
    BoardBlocksContractSquadToBig,
    AnnualTaxPaid,
    AnnualTaxRebate,
    TerminateContractBoardRefusal3,
    /// <summary>
    /// Both opening values share one header. Their bodies compute the window's closing date from
    /// the current game year instead of taking extraText.
    /// </summary>
    TransferWindowOpenSummer,
    TransferWindowOpenWinter,
    ManagerNoPlayerDealRequest_EmailB,
    ManagerNoNewStaffDealRequest_EmailB,
    StaffApproachStaffWillLeave,
    TransferCompletedBoard,

    ManagerDontSellPlayer,
    ManagerDontSellPlayerRes,
    ManagerUnhappyWithSale,
    ManagerUnhappyWithSaleRes,

    /// <summary>
    /// Both take the board seed and format their header and body keys with no arguments.
    /// </summary>
    TransferWindowClosing,
    TransferWindowClosed,

    /// <summary>
    /// The sponsor offer and sponsorship values up to SponsorshipExpired take the commercial
    /// manager's avatar. BoardSponsorExpectations, BoardLikesSponsorDeal, the budget requests,
    /// ManagerForceHire and LoanExpired take the board seed.
    /// </summary>
    SponsorRenewal,
    SponsorNoRenewal,
    SponsorOfferGood,
    SponsorOfferNotGood,
    SponsorOfferYesOrNo,
    SponsorOfferAgreed,
    SponsorOfferFinal,
    SponsorshipDealAgreed,
    SponsorshipRenewalAgreed,
    SponsorshipExpired,
    BoardSponsorExpectations,
    BoardLikesSponsorDeal,
    WageBudgetIncreaseRequest,
    BudgetIncreaseRequestRefused,
    AllBudgetsIncreaseRequest,
    ManagerForceHire,
    LoanExpired,

    /// <summary>
    /// Takes the scout's avatar, and its header reads the attached player's name.
    /// </summary>
    PotentialReport,

    /// <summary>
    /// ManagerOfTheMonth takes the board seed and TopScorers the assistant manager. GetBody returns
    /// the first caller string for both, and the TopScorers header reads the attached club's
    /// country together with _value1.
    /// </summary>
    ManagerOfTheMonth,
    TopScorers,
    /// <summary>
    /// Both draws take the board seed. The header passes _fixedString1 to
    /// CompetitionManager.GetCompetitionName, and each draw has its own body key.
    /// </summary>
    CupDraw,
    CupDrawFinal,
    /// <summary>
    /// The five job emails take the board seed of the club attached to the mail, and their shared
    /// header reads that club's name.
    /// </summary>
    JobEmail1,
    JobEmail2,
    JobEmail3,
    JobEmail4,
    JobEmail5,
    /// <summary>
    /// Takes the academy manager's avatar and shares the YouthPlayer header with
    /// YouthPlayerPromoted, so the mail must carry the player.
    /// </summary>
    YouthPlayerReleased,
  }

  /// <summary>
  /// The constructor's requiresAction parameter defaults to -2, so a mail needs no action unless
  /// the caller passes a group number. Nothing in this class changes the value later, although the
  /// field is public.
  /// </summary>
  [JsonProperty]
  public int _requiresAction;//-2: NoActionRequired, -1: UserHasResponded, >= 0 : ExclusionGroupRequiringAction
  /// <summary>
  /// Copied from the constructor's required mailExpiry argument, so the 0 initializer is
  /// overwritten for every mail built through that constructor.
  /// </summary>
  [JsonProperty]
  public int _mailExpiry = 0;//number of days until mail expires
  /// <summary>
  /// -1 means nothing of that kind is attached. The constructor sets each ID only for a non-null
  /// argument, and every lookup skips negative IDs, so a mail without a player never searches the
  /// player list.
  /// </summary>
  [JsonProperty]
  public int _playerID = -1;
  [JsonProperty]
  public int _staffID = -1;
  [JsonProperty]
  public int _clubID = -1;
  /// <summary>
  /// Private but marked JsonProperty, so the read state survives a save and load. It starts false,
  /// and only SetRead sets it.
  /// </summary>
  [JsonProperty]
  bool _read;
  [JsonProperty]
  public DateTime _appearDate;
  /// <summary>
  /// Shared by all mails and not serialized. Each constructor call takes the current value and then
  /// increments it, so the first mail built in a run gets ID 0, the next 1, and so on.
  /// </summary>
  static uint s_mailCount = 0;
  
  /// <summary>
  /// The setter is private and only the constructor writes it. The JsonProperty attribute lets
  /// Newtonsoft restore it on load despite the private setter.
  /// </summary>
  [JsonProperty]
  public uint _mailID { get; private set; }
  /// <summary>
  /// Stored exactly as passed. GetAvatar never reads it and picks the avatar from the mail type
  /// instead.
  /// </summary>
  [JsonProperty]
  public string _sender { get; private set; }
  /// <summary>
  /// Formatted once with DateTime.ToLongDateString, which follows the current culture's long date
  /// pattern, so the text keeps the culture and date in effect when the mail was created.
  /// </summary>
  [JsonProperty]
  public string _sendDate { get; private set; }

  /// <summary>
  /// Cached references, not serialized. The constructor fills them when objects are passed in, and
  /// the getters or GetHeader refill them from the IDs after a load.
  /// </summary>
  private Player _player = null;
  private Staff _staff = null;
  private Club _club = null;

  /// <summary>
  /// Holds the constructor's data argument. GetHeader passes it to
  /// CompetitionManager.GetCompetitionName for the cup draw mails.
  /// </summary>
  [JsonProperty]
  public string _fixedString1;
  /// <summary>
  /// Five general-purpose integers copied from the constructor. Within this class only _value1 is
  /// read, as the second argument to League.GetLeagueName in the TopScorers header.
  /// </summary>
  [JsonProperty]
  public int _value1;
  [JsonProperty]
  public int _value2;
  [JsonProperty]
  public int _value3;
  [JsonProperty]
  public int _value4;
  [JsonProperty]
  public int _value5;
  
  [JsonProperty]
  public MailType _mailType;

    /// <summary>
    /// Only the type, sender and expiry are required. Every other argument has a default, so
    /// callers attach only the player, staff, club, numbers or string that the chosen type's header
    /// and body will read.
    /// </summary>
    public Mail(MailType emailType, string sender, int mailExpiry, int requiresAction = -2, int mailDelay = 0, Player player = null, Staff staff = null, Club club = null, 
    int value1 = 0, string data = null, int value2 = 0, int value3 = 0, int value4 = 0, int value5 = 0)
  {
    // The post-increment hands out the counter's current value before advancing it, so two mails
    // built in the same run never get the same ID from this line.
    _mailID = s_mailCount++;
    _mailType = emailType;
    _sender = sender;
    // The delay shifts the send date and the appear date by the same amount. If the game date is
    // day D and mailDelay is 3, both read D plus 3; with the default 0 both equal the current game
    // date.
    _sendDate = DateManager.GetDate().AddDays(mailDelay).ToLongDateString();
    _requiresAction = requiresAction;
    _mailExpiry = mailExpiry;

    // Storing both the reference and its ID lets the mail use the object at once and still find it
    // again after a reload, when only the ID is restored.
    if (player != null)
    {
      _player = player;
      _playerID = _player.PlayerID;
    }

    if (staff != null)
    {
      _staff = staff;
      _staffID = _staff.StaffID;
    }

    if (club != null)
    {
      _club = club;
      _clubID = _club.ClubID;
    }

    _value1 = value1;
    _value2 = value2;
    _value3 = value3;
    _value4 = value4;
    _value5 = value5;

    // Stored as given, including null when the caller passes nothing.
    _fixedString1 = data;

    // Kept as a DateTime alongside the formatted send date, so code can compare the appear date
    // without parsing text.
    _appearDate = DateManager.GetDate().AddDays(mailDelay);
  }

  /// <summary>
  /// Returns the cached player, or looks it up by _playerID on first use after a load. A negative
  /// ID, or an ID no longer in DataManager's list, gives null.
  /// </summary>
  public Player GetPlayer()
  {
    if (_player == null)
    {
      // A failed lookup leaves _player null, so the search runs again on every later call until it
      // succeeds.
      if (_playerID >= 0)
      {
        // FirstOrDefault scans the list in order and returns the first player with a matching ID,
        // or null when none matches.
        _player = DataManager.Instance.Players.FirstOrDefault(p => p.PlayerID == _playerID);
      }
    }
    return _player;
  }

  /// <summary>
  /// Same lazy pattern as GetPlayer, keyed on _staffID and DataManager's staff list.
  /// </summary>
  public Staff GetStaff()
  {
    if (_staff == null)
    {
      if (_staffID >= 0)
      {
        _staff = DataManager.Instance.Staff.FirstOrDefault(s => s.StaffID == _staffID);
      }
    }
    return _staff;
  }

  /// <summary>
  /// Same lazy pattern as GetPlayer, keyed on _clubID and DataManager's club list.
  /// </summary>
  public Club GetClub()
  {
    if (_club == null)
    {
      if (_clubID >= 0)
      {
        _club = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == _clubID);
      }
    }
    return _club;
  }

  /// <summary>
  /// Notifies MailManager before setting the flag. It does so on every call, whether or not the
  /// mail was already read.
  /// </summary>
  public void SetRead()
  {
    MailManager.ReadMail();
    _read = true;
  }

  /// <summary>
  /// True until SetRead is called; the flag is saved, so a loaded mail keeps its state.
  /// </summary>
  public bool IsUnread()
  {
    return !_read;
  }

  /// <summary>
  /// Returns an integer used as the sender's avatar. It is either a staff member's or player's
  /// _avatarID, or a seed from Avatar for the finance or board sender, or -1 when the type has no
  /// sender or the needed person is missing. The choice rests only on _mailType and the attached or
  /// club objects, never on _sender.
  /// </summary>
  public int GetAvatar()
  {
    // Case labels stacked one above another, even across blank lines, share the block that follows
    // them, so each group below covers every label above its braces.
    switch (_mailType)
    {
      case MailType.PlayerInjured1:
      case MailType.PlayerInjured2:
      case MailType.PlayerUnwell:
      case MailType.SpecialistRehab:
      case MailType.PlayerRecoveryFast:
      case MailType.PlayerRecoverySlow:
      case MailType.PlayerReturnsTraining:
        {
          // GetMyClub's result is used without a null check here and in the other role-based
          // blocks, so these types expect the player's club to exist. Only the board block further
          // down checks it.
          Staff physio = GameManager.Instance.GetMyClub().GetStaffMember(StaffType.Physiotherapist);
          return physio != null ? physio._avatarID : -1;
        }
      case MailType.YouthPlayerDoingWell:
      case MailType.AcademyFacilitiesPoor:
      case MailType.YouthPlayerReleased:
        {
          Staff academy = GameManager.Instance.GetMyClub().GetStaffMember(StaffType.AcademyManager);
          return academy != null ? academy._avatarID : -1;
        }

      // This label stacks with the manager requests that follow, so a promoted youth player's mail
      // shows the first-team manager rather than the academy manager.
      case MailType.YouthPlayerPromoted:

      case MailType.ManagerRequestFitnessCamp:
      case MailType.ManagerRequestMoraleCamp:
      case MailType.ManagerRequestSpecialistTraining:
      case MailType.ManagerRequestPlayerRehab:
      case MailType.ManagerUnhappyRequestNo:
      case MailType.ManagerHappyRequestYes:

      case MailType.ManagerSigningReq1stString:
      case MailType.ManagerSigningReqReserve:
      case MailType.ManagerSigningReq1stStringUpgrade:
      case MailType.ManagerSigningReqReserveUpgrade:

      case MailType.ManagerRequestUnhappy1:
      case MailType.ManagerRequestUnhappy2:

      case MailType.ManagerDisapointedNoSigning:
      case MailType.ManagerUnhappyNoSigning:
      case MailType.ManagerHappyPlayerSigned:

      case MailType.ManagerStaffRecommend:
      case MailType.ManagersSquadReport:
      case MailType.ManagerPlayerTerminateRequest:
      case MailType.ManagerPlayerLoanRequest:
      case MailType.ManagerNewPlayerDealRequest:
      case MailType.ManagerNewStaffDealRequest:
      case MailType.ManagerNoNewStaffDealRequest:
      case MailType.ManagerSquadBelow:
      case MailType.ManagerStaffMemberNoGood:
      case MailType.ManagerTargetsToHard:
      case MailType.ManagerBudgetToLowToTarget:
      case MailType.ManagerTrainingGroundPoor:
      case MailType.ManagerYouthFacToPoor:

      case MailType.PlayerBehaviour1:
      case MailType.PlayerBehaviour2:
      case MailType.PlayerBehaviour3:
      case MailType.PlayerBehaviour4:
      case MailType.PlayerBehaviour5:
      case MailType.PlayerBehaviour6:
      case MailType.PlayerBehaviour7:

      case MailType.ManagerWageBudgetRequest:
      case MailType.ManagerTransferBudgetRequest:
      case MailType.ManagerThanksYouBudgetRequest:
      case MailType.ManagerUnhappyBudgetReqDenied:

      case MailType.ManagerRequestsBonus:
      case MailType.ManagerThanksBonus:
      case MailType.ManagerNotHappyNoBonus:

      case MailType.ForcePlayingStyleManager1:
      case MailType.ForcePlayingStyleManager2:

      case MailType.ManagerIntroduction:

      case MailType.LoanEnquiryPlayerBlocked:

      case MailType.ManagerNoPlayerDealRequest_EmailB:
      case MailType.ManagerNoNewStaffDealRequest_EmailB:

      case MailType.ManagerDontSellPlayer:
      case MailType.ManagerDontSellPlayerRes:
      case MailType.ManagerUnhappyWithSale:
      case MailType.ManagerUnhappyWithSaleRes:
        {
          Staff manager = GameManager.Instance.GetMyClub().GetStaffMember(StaffType.Manager);
          return manager != null ? manager._avatarID : -1;
        }

      case MailType.PlayersWantStyleChange:
      case MailType.PlayersDontSuitStyle:
      case MailType.ManagerMoraleLow:
      case MailType.ManagerNotHappy:
      case MailType.SquadMoraleLow:
      case MailType.SquadMoraleHigh:
      case MailType.CoachDoesntSuitManager:
      case MailType.PlayerDislikesManager:
      case MailType.PlayerLikesManager:
      case MailType.PlayerDislikesCoach:
      case MailType.PlayerPrefersCoachStyle:
      case MailType.PlayerDoesntLikeTrainingGround:

      case MailType.TopScorers:
        {
          Staff assManager = GameManager.Instance.GetMyClub().GetStaffMember(StaffType.AssistantManager);
          return assManager != null ? assManager._avatarID : -1;
        }

      case MailType.ScoutYouthPlayerRecommend:
      case MailType.ScoutYouthPlayerRecommend2:
      case MailType.ScoutPlayerRecommend:
      case MailType.ScoutTeamReport:
      case MailType.ScoutRequestInfo:

      case MailType.ScoutIntroduction:

      case MailType.PotentialReport:
        {
          Staff scout = GameManager.Instance.GetMyClub().GetStaffMember(StaffType.Scout);
          return scout != null ? scout._avatarID : -1;
        }

      case MailType.ComManagerIntroduction:
      case MailType.SponsorRenewal:
      case MailType.SponsorNoRenewal:
      case MailType.SponsorOfferGood:
      case MailType.SponsorOfferNotGood:
      case MailType.SponsorOfferYesOrNo:
      case MailType.SponsorOfferAgreed:
      case MailType.SponsorOfferFinal:
      case MailType.SponsorshipDealAgreed:
      case MailType.SponsorshipRenewalAgreed:
      case MailType.SponsorshipExpired:
        {
          Staff commercial = GameManager.Instance.GetMyClub().GetStaffMember(StaffType.CommercialManager);
          return commercial != null ? commercial._avatarID : -1;
        }

      case MailType.WeeklyFinance:
      case MailType.OverBudget1:
      case MailType.OverBudget2:
      case MailType.OverBudget3:
      case MailType.SponsorshipIntroduction:
      case MailType.AnnualTaxPaid:
      case MailType.AnnualTaxRebate:
        {
          // Finance mails take an avatar seeded from the player's club through
          // Avatar.GetSeedForFinance, not from any staff member.
          return Avatar.GetSeedForFinance(GameManager.Instance.GetMyClub());
        }
      case MailType.PlayerLikesCoach:
      case MailType.PlayerLikesManagerStyle:
      case MailType.StaffWantsTraining:
      case MailType.ForcePlayingStyleStaff1:
      case MailType.ForcePlayingStyleStaff2:
      case MailType.PlayerTransferRequest:
      case MailType.PlayerUnhappyListed:
      case MailType.StaffJobApply:
      case MailType.StaffJobApply2:
      case MailType.ContractExpired:
      case MailType.ContractRejectedOutBid:
      case MailType.StaffApproachStaffRequest:
      case MailType.StaffApproachFailed:
      case MailType.StaffApproachStaffWillLeave:
        {
          // A player takes precedence over a staff member. Each GetPlayer or GetStaff call reuses
          // the cached object, so calling it twice does not repeat the list search.
          if (GetPlayer() != null)
          {
            return GetPlayer()._avatarID;
          }
          else if (GetStaff() != null)
          {
            return GetStaff()._avatarID;
          }
          // Leaving the switch with neither a player nor a staff member returns the -1 at the end.
          break;
        }
      case MailType.AgentPlayerOffer:
      case MailType.PlayerInDemandWantsNewDeal:
      case MailType.PlayerNoNewDeal:
      case MailType.PersonRetiring:
      case MailType.PlayerWantsDeal:
      case MailType.PlayeDoesntWantDeal:
      case MailType.PlayerUnhappyNoDeal:
      case MailType.PlayerWantsImprovedDeal:
      case MailType.ContractRenewalNo:
      case MailType.ContractRenewalRejected:
      case MailType.ContractRenewalTooLow:
      case MailType.ContractRenewalNotInterested:
      case MailType.ContractRenewalProposeOffer:
      case MailType.NewContractOfferRejected:
      case MailType.ContractOfferInterested:
      case MailType.ContractOfferConsider:
      case MailType.ContractOfferInviteBetterOffer:
      case MailType.ContractOfferAccepted:
      case MailType.ContractOfferConsiderButOtherBids:
        {
          if (GetPlayer() != null)
          {
            // The agent avatar is chosen from the person's PreferredPlaystyle, cast to PlayStyle.
            // A player with the same style always maps to the same call.
            return Utils.GetAgentAvatar((PlayStyle)GetPlayer().PreferredPlaystyle, false);
          }
          else if (GetStaff() != null)
          {
            return Utils.GetAgentAvatar((PlayStyle)GetStaff().PreferredPlaystyle, false);
          }
        }
        // Reached only when neither a player nor a staff member resolves, giving -1.
        break;
      case MailType.AgentPlayerOfferBung:
      case MailType.AgentOffersIllegalPlayer:
        {
          if (GetPlayer() != null)
          {
            // These two types look only at a player. A mail carrying just a staff member gets -1.
            return Utils.GetAgentAvatar((PlayStyle)GetPlayer().PreferredPlaystyle, true);
          }
        }
        break;
      case MailType.PlayerSuspended:
      case MailType.PlayerSuspendedManyYellows:
      case MailType.JobResponseSuccess:
      case MailType.JobResponseFailure:
      case MailType.YouJobOffer:
      case MailType.BoardWelcome:
      case MailType.BoardSetPhilosophy:
      case MailType.BoardPhilosopyResponse1:
      case MailType.BoardPhilosopyResponse2:
      case MailType.BoardFinanceWelcome:
      case MailType.BoardProgressConcernsDec:
      case MailType.BoardProgressConcernsJan:
      case MailType.BoardProgressSatisfiedDec:
      case MailType.BoardProgressSatisfiedJan:
      case MailType.BoardProgressPleasedDec:
      case MailType.BoardProgressPleasedJan:
      case MailType.BoardConfInManager1:
      case MailType.BoardConfInManager2:
      case MailType.BoardSacksManager:
      case MailType.YouSackManagerBoardHappy:
      case MailType.BoardWantsToSackYou:
      case MailType.YouSackManagerBoardNotHappy:
      case MailType.BoardSacksYou:
      case MailType.BoardNoNewDealYou:
      case MailType.BoardNewDealYou:
      case MailType.NewBoardAtClub:
      case MailType.NewBoardInstalledAtClub:
      case MailType.UpgradeSeatingConfirmed:
      case MailType.UpgradeSeatingCompleted:
      case MailType.UpgradeStadiumConfirmed:
      case MailType.UpgradeStadiumCompleted:
      case MailType.UpgradeFacilitiesConfirmed:
      case MailType.UpgradeFacilitiesCompleted:
      case MailType.UpgradeTrainingGConfirmed:
      case MailType.UpgradeTrainingGCompleted:
      case MailType.UpgradeAcademyConfirmed:
      case MailType.UpgradeAcademyCompleted:
      case MailType.UpgradeTimescales:
      case MailType.AgentPlayerBoardSuprised:
      case MailType.BoardInternalInvestigation:
      case MailType.BoardDemandsResignation:
      case MailType.BoardDismissesYou:
      case MailType.BoardAcceptsResignation:
      case MailType.BoardSupportsYou:
      case MailType.InvestigationOutcomeNothing:
      case MailType.InvestigationOutcomeGuilty:
      case MailType.TerminateContractBoardRefusal1:
      case MailType.TerminateContractBoardRefusal2:
      case MailType.TerminateContractAgreed:
      case MailType.TransferListRemoval:
      case MailType.TransferListAccepted:
      case MailType.TransferListBlocked:
      case MailType.TransferOfferAccepted:
      case MailType.TransferCompleted:
      case MailType.TransferCancelled:
      case MailType.LoanPlayerAgreed:
      case MailType.LoanPlayerClubRecall:
      case MailType.LoanPlayerUsRecall:
      case MailType.LoanOfferClubAccept:
      case MailType.StaffVacancyNotFilled1:
      case MailType.StaffVacancyNotFilled2:
      case MailType.YourTransferFailed:
      case MailType.YourTransferCompleted:
      case MailType.YourTransferBlocked:
      case MailType.StaffTransferComplete:
      case MailType.StaffTransferBlocked:
      case MailType.StaffTransferFailed:
      case MailType.ContractRenewalAccepted:
      case MailType.NewContractOfferConfirmed:
      case MailType.StaffApproachSuccess:
      case MailType.StaffApproachStaffResigns:
      case MailType.StaffResignsJoinsClub:
      case MailType.BoardBlocksContractBudget:
      case MailType.BoardBlocksContractSquadToBig:
      case MailType.TerminateContractBoardRefusal3:
      case MailType.TransferWindowOpenSummer:
      case MailType.TransferWindowOpenWinter:
      case MailType.TransferCompletedBoard:
      case MailType.TransferWindowClosing:
      case MailType.TransferWindowClosed:
      case MailType.BoardSponsorExpectations:
      case MailType.BoardLikesSponsorDeal:
      case MailType.WageBudgetIncreaseRequest:
      case MailType.BudgetIncreaseRequestRefused:
      case MailType.AllBudgetsIncreaseRequest:
      case MailType.ManagerForceHire:
      case MailType.LoanExpired:
      case MailType.ManagerOfTheMonth:

      case MailType.CupDraw:
      case MailType.CupDrawFinal:
        {
          // This is the only block that checks whether the player has a club, so board-sent mails
          // can still produce an avatar while the player has none.
          if (GameManager.Instance.GetMyClub() != null)
          {
            return Avatar.GetSeedForBoard(GameManager.Instance.GetMyClub());
          }
          else
          {
            // With no club to seed from, the seed comes from Avatar.GetRandomSeed with fixed
            // arguments instead.
            return Avatar.GetRandomSeed(3, 3);
          }

        }

      case MailType.YouJobOfferGranted:
      case MailType.JobEmail1:
      case MailType.JobEmail2:
      case MailType.JobEmail3:
      case MailType.JobEmail4:
      case MailType.JobEmail5:
        {
          // These use the club attached to the mail, not the player's own club, because the sender
          // is that other club's board.
          return Avatar.GetSeedForBoard(GetClub());
        }

      case MailType.StaffApproachRequest:
        {
          // GetClub is used without a null check, so this type expects a club on the mail. The
          // approaching club's commercial manager is shown, or its board seed when it has none.
          Staff commercial = GetClub().GetStaffMember(StaffType.CommercialManager);
          if (commercial != null)
          {
            return commercial._avatarID;
          }
          else
          {
            return Avatar.GetSeedForBoard(GetClub());
          }
        }

      case MailType.StaffOfferAccepted:
        {
          // The staff member's current club supplies the sender: its commercial manager if it has
          // one, else its board seed. Without a staff member the break leads to -1.
          if (GetStaff() != null)
          {
            Staff commercial = GetStaff().GetClub().GetStaffMember(StaffType.CommercialManager);
            if (commercial != null)
            {
              return commercial._avatarID;
            }
            else
            {
              return Avatar.GetSeedForBoard(GetStaff().GetClub());
            }
          }
          break;
        }

      case MailType.LoanOfferPlayerReject:
      case MailType.LoanOfferPlayerAccepted:
      case MailType.LoanOfferClub:
      case MailType.YourTransferOfferRejected1:
      case MailType.YourTransferOfferRejected2:
      case MailType.YourTransferOfferRejected3:
      case MailType.YourTransferOfferAccepted:
        {
          // The manager of the player's current club is the sender. The player's GetClub result is
          // used without a check, and with no player the break leads to -1.
          if (GetPlayer() != null)
          {
            Staff manager = GetPlayer().GetClub().GetStaffMember(StaffType.Manager);
            return manager != null ? manager._avatarID : -1;
          }
          break;
        }

      case MailType.SupportersHappyPhilosophy:
      case MailType.SupportersHappyPhilosophyDifferent:
      case MailType.SupportersNotHappyPhilosophy:
      case MailType.FansNotHappyNoTickets:
      case MailType.FansNotHappyWithAmbition:
      case MailType.FansNotHappyStadium:
      case MailType.FansNotHappyFacilities:
      case MailType.FansDelightedTicketPrices:
      case MailType.FansHappyTicketPrices:
      case MailType.FansSatisfiedTicketPrices:
      case MailType.FansNotHappyTicketPrices:
      case MailType.FansDisgustedTicketPrices:
        {
          //it's fans so don't use a sender
          return -1;
        }
      case MailType.TransferOfferReceived1:
      case MailType.TransferOfferReceived2:
      case MailType.TransferOfferReceived3:
      case MailType.TransferOfferWithdrawn:
      case MailType.ManagerEnquiryPlayer:
      case MailType.LoanEnquiryPlayer:
      case MailType.LoanEnquiryPlayerRefused:
        {
          // The club attached to the mail is the bidding side, so its manager is shown. With no
          // club the break leads to -1.
          if (GetClub() != null)
          {
            Staff manager = GetClub().GetStaffMember(StaffType.Manager);
            return manager != null ? manager._avatarID : -1;
          }
          break;
        }
    }

    // Reached by every break above and by any type with no case, such as ExBoardMemberAdvice or
    // StaffOfferNo.
    return -1;
  }

  /// <summary>
  /// Returns the localized subject line for the mail's type. A case that needs a name reads it from
  /// the player, staff member, club or current user, and types with no case, or whose fallbacks
  /// find nothing, get an empty string.
  /// </summary>
  public string GetHeader()
  {
    // The same three lookups as GetPlayer, GetStaff and GetClub run up front, so every case below
    // can read the cached fields directly. A reference that fails to resolve stays null, and any
    // case that dereferences it will throw.
    if (_player == null)
    {
      if (_playerID >= 0)
      {
        _player = DataManager.Instance.Players.FirstOrDefault(p => p.PlayerID == _playerID);
      }
    }

    if (_staff == null)
    {
      if (_staffID >= 0)
      {
        _staff = DataManager.Instance.Staff.FirstOrDefault(s => s.StaffID == _staffID);
      }
    }

    if (_club == null)
    {
      if (_clubID >= 0)
      {
        _club = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == _clubID);
      }
    }

    switch (_mailType)
    {
      case MailType.PlayerReturnsTraining:

        // A key formatted with no arguments is returned with only its escaped braces collapsed, so
        // a key used this way must contain no placeholders.
        return string.Format(ScriptLocalization.EH_UpdatedPhysioReport);

      case MailType.PlayerSuspended:

        // The player's name fills the key's first placeholder, and _player is read without a
        // check, so the mail must have been created with a player whose ID still resolves. The
        // same holds for every case below that reads _player, _staff or _club directly.
        return string.Format(ScriptLocalization.EH__0_Suspended, _player.PlayerName);

      case MailType.PlayerSuspendedManyYellows:

        return string.Format(ScriptLocalization.EH__0_Suspended, _player.PlayerName);

      case MailType.YouthPlayerPromoted:

        return string.Format(ScriptLocalization.EH_YouthPlayer__0_, _player.PlayerName);

      case MailType.ScoutYouthPlayerRecommend2:

        return string.Format(ScriptLocalization.EH_YouthPlayerRecommend__0_, _player.PlayerName);

      case MailType.ScoutPlayerRecommend:

        return string.Format(ScriptLocalization.EH_ScoutReport__0_, _player.PlayerName);

      case MailType.AgentPlayerOffer:

        return string.Format(ScriptLocalization.EH_Re__0_, _player.PlayerName);

      case MailType.ManagerSigningReq1stString:

        return string.Format(ScriptLocalization.EH_TransferTarget);

      case MailType.ManagerSigningReqReserve:

        return string.Format(ScriptLocalization.EH_TransferTarget);

      case MailType.ManagerSigningReq1stStringUpgrade:

        return string.Format(ScriptLocalization.EH_TransferTarget);

      case MailType.ManagerSigningReqReserveUpgrade:

        return string.Format(ScriptLocalization.EH_TransferTarget);

      case MailType.ManagerStaffRecommend:

        // Position.ToString() writes the raw text form of the position value, while
        // ManagerForceHire further down formats the position through Utils.GetRoleString.
        return string.Format(ScriptLocalization.EH_Recommended_0_, _staff.Position.ToString());

      case MailType.ManagerNoNewStaffDealRequest:

        return string.Format(ScriptLocalization.EH_Re__0_, _staff.Name);

      case MailType.ManagerStaffMemberNoGood:

        return string.Format(ScriptLocalization.EH_Re__0_, _staff.Name);

      case MailType.ManagerBudgetToLowToTarget:

        return string.Format(ScriptLocalization.EH_CurrentProgress);

      case MailType.PlayerBehaviour1:

        return string.Format(ScriptLocalization.EH_UnacceptableBehaviour);

      case MailType.PlayerBehaviour2:

        return string.Format(ScriptLocalization.EH_UnacceptableBehaviour);

      case MailType.PlayerBehaviour3:

        return string.Format(ScriptLocalization.EH_UnacceptableBehaviour);

      case MailType.PlayerBehaviour4:

        return string.Format(ScriptLocalization.EH_UnacceptableBehaviour);

      case MailType.PlayerBehaviour5:

        return string.Format(ScriptLocalization.EH_UnacceptableBehaviour);

      case MailType.PlayerBehaviour6:

        return string.Format(ScriptLocalization.EH_UnacceptableBehaviour);

      case MailType.PlayerBehaviour7:

        return string.Format(ScriptLocalization.EH_UnacceptableBehaviour);

      case MailType.ManagerWageBudgetRequest:

        return string.Format(ScriptLocalization.EH_WageandTransferBudgets);

      case MailType.ManagerTransferBudgetRequest:

        return string.Format(ScriptLocalization.EH_WageandTransferBudgets);

      case MailType.ManagerUnhappyBudgetReqDenied:

        return string.Format(ScriptLocalization.EH_WageandTransferBudgets);

      case MailType.MediaReportsManagerInDemand:

        return string.Format(ScriptLocalization.EH_MediaReports);

      case MailType.WeeklyFinance:

        return string.Format(ScriptLocalization.EH_Finances);

      case MailType.JobResponseSuccess:

        return string.Format(ScriptLocalization.EH_JobApplication);

      case MailType.JobResponseFailure:

        return string.Format(ScriptLocalization.EH_JobApplication);

      case MailType.BoardConfInManager1:

        return string.Format(ScriptLocalization.EH_BoardConfidencein_0_, _staff.Name);

      case MailType.BoardConfInManager2:

        return string.Format(ScriptLocalization.EH_BoardConfidencein_0_, _staff.Name);

      case MailType.BoardSacksManager:

        return string.Format(ScriptLocalization.EH_ContractTermination__0_, _staff.Name);

      case MailType.YouSackManagerBoardHappy:

        return string.Format(ScriptLocalization.EH_ContractTermination__0_, _staff.Name);

      case MailType.BoardWantsToSackYou:

        return string.Format(ScriptLocalization.EH_CurrentProgress);

      case MailType.ExBoardMemberAdvice:

        return string.Format(ScriptLocalization.EH_MediaCampaign);

      case MailType.YouSackManagerBoardNotHappy:

        return string.Format(ScriptLocalization.EH_ContractTermination__0_, _staff.Name);

      case MailType.BoardSacksYou:

        // The user's full name is built as first name, one space, last name from DataManager's
        // current user, not from any attached entity.
        return string.Format(ScriptLocalization.EH_ContractTermination__0_, DataManager.Instance.CurrentUser.firstName + " " + DataManager.Instance.CurrentUser.lastName);

      case MailType.NewBoardAtClub:

        return string.Format(ScriptLocalization.EH_ClubTakeover);

      case MailType.NewBoardInstalledAtClub:

        return string.Format(ScriptLocalization.EH_ClubTakeover);

      case MailType.UpgradeSeatingConfirmed:

        return string.Format(ScriptLocalization.EH_StadiumDevelopment);

      case MailType.UpgradeSeatingCompleted:

        return string.Format(ScriptLocalization.EH_StadiumDevelopment);

      case MailType.UpgradeStadiumConfirmed:

        return string.Format(ScriptLocalization.EH_StadiumDevelopment);

      case MailType.UpgradeStadiumCompleted:

        return string.Format(ScriptLocalization.EH_StadiumDevelopment);

      case MailType.UpgradeFacilitiesConfirmed:

        return string.Format(ScriptLocalization.EH_StadiumDevelopment);

      case MailType.UpgradeFacilitiesCompleted:

        return string.Format(ScriptLocalization.EH_StadiumDevelopment);

      case MailType.UpgradeTrainingGConfirmed:

        return string.Format(ScriptLocalization.EH_TrainingGroundDevelopment);

      case MailType.UpgradeTrainingGCompleted:

        return string.Format(ScriptLocalization.EH_TrainingGroundDevelopment);

      case MailType.UpgradeAcademyConfirmed:

        return string.Format(ScriptLocalization.EH_YouthAcademy);

      case MailType.UpgradeAcademyCompleted:

        return string.Format(ScriptLocalization.EH_YouthAcademy);

      case MailType.UpgradeTimescales:

        return string.Format(ScriptLocalization.EH_DevelopmentTimescles);

      case MailType.FansNotHappyNoTickets:

        return string.Format(ScriptLocalization.EH_FansNotHappy);

      case MailType.FansNotHappyWithAmbition:

        return string.Format(ScriptLocalization.EH_FansNotHappy);

      case MailType.FansNotHappyStadium:

        return string.Format(ScriptLocalization.EH_FansNotHappy);

      case MailType.FansNotHappyFacilities:

        return string.Format(ScriptLocalization.EH_FansNotHappy);

      case MailType.AgentPlayerOfferBung:

        return string.Format(ScriptLocalization.EH_Re__0_, _player.PlayerName);

      case MailType.AgentPlayerBoardSuprised:

        return string.Format(ScriptLocalization.EH_Re__0_, _player.PlayerName);

      case MailType.AgentOffersIllegalPlayer:

        return string.Format(ScriptLocalization.EH_Re__0_, _player.PlayerName);

      case MailType.BoardInternalInvestigation:

        return string.Format(ScriptLocalization.EH_InvestigationIntoIllegalsTransferDealings);

      case MailType.BoardDemandsResignation:

        return string.Format(ScriptLocalization.EH_InvestigationIntoIllegalsTransferDealings);

      case MailType.BoardDismissesYou:

        return string.Format(ScriptLocalization.EH_ContractTermination__0_, DataManager.Instance.CurrentUser.firstName + " " + DataManager.Instance.CurrentUser.lastName);

      case MailType.BoardAcceptsResignation:

        return string.Format(ScriptLocalization.EH_ContractTermination__0_, DataManager.Instance.CurrentUser.firstName + " " + DataManager.Instance.CurrentUser.lastName);

      case MailType.BoardSupportsYou:

        return string.Format(ScriptLocalization.EH_InvestigationIntoIllegalsTransferDealings);

      case MailType.InvestigationOutcomeNothing:

        return string.Format(ScriptLocalization.EH_InvestigationIntoIllegalsTransferDealings);

      case MailType.InvestigationOutcomeGuilty:

        return string.Format(ScriptLocalization.EH_InvestigationIntoIllegalsTransferDealings);

      case MailType.TerminateContractBoardRefusal1:
        // This pattern, repeated for several types below, names the player when one is attached
        // and the staff member otherwise, so the same type serves both kinds of contract.
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH_ContractTermination__0_, _player.PlayerName);

        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH_ContractTermination__0_, _staff.Name);
        }
        // With neither attached, the break leaves the switch and the method returns the empty
        // string at the end.
        break;

      case MailType.TerminateContractBoardRefusal2:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH_ContractTermination__0_, _player.PlayerName);

        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH_ContractTermination__0_, _staff.Name);
        }
        break;

      case MailType.TerminateContractAgreed:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH_ContractTermination__0_, _player.PlayerName);

        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH_ContractTermination__0_, _staff.Name);
        }

        break;

      case MailType.TransferListRemoval:

        return string.Format(ScriptLocalization.EH_TransferStatus__0_, _player.PlayerName);

      case MailType.TransferListAccepted:

        return string.Format(ScriptLocalization.EH_TransferStatus__0_, _player.PlayerName);

      case MailType.TransferListBlocked:

        return string.Format(ScriptLocalization.EH_TransferStatus__0_, _player.PlayerName);

      case MailType.TransferOfferReceived1:

        return string.Format(ScriptLocalization.EH_TransferOffer__0_, _player.PlayerName);

      case MailType.TransferOfferReceived2:

        return string.Format(ScriptLocalization.EH_ImprovedTransferOffer__0_, _player.PlayerName);

      case MailType.TransferOfferReceived3:

        return string.Format(ScriptLocalization.EH_FinalOffer__0_, _player.PlayerName);

      case MailType.TransferOfferWithdrawn:

        return string.Format(ScriptLocalization.EH_TransferOffer__0_, _player.PlayerName);

      case MailType.TransferOfferAccepted:

        return string.Format(ScriptLocalization.EH_TransferOffer__0_, _player.PlayerName);

      case MailType.TransferCompleted:

        return string.Format(ScriptLocalization.EH_TransferCompleted__0_, _player.PlayerName);

      case MailType.TransferCompletedBoard:

        return string.Format(ScriptLocalization.EH_TransferCompleted__0_, _player.PlayerName);

      case MailType.TransferCancelled:

        return string.Format(ScriptLocalization.EH_TransferOffer__0_, _player.PlayerName);

      case MailType.PlayerInDemandWantsNewDeal:

        return string.Format(ScriptLocalization.EH_NewContractRequest__0_, _player.PlayerName);

      case MailType.PlayerTransferRequest:

        return string.Format(ScriptLocalization.EH_TransferRequest__0_, _player.PlayerName);

      case MailType.ManagerEnquiryPlayer:

        return string.Format(ScriptLocalization.EH__0__Availability, _player.PlayerName);

      case MailType.LoanEnquiryPlayer:

        return string.Format(ScriptLocalization.EH__0__Availability, _player.PlayerName);

      case MailType.LoanPlayerAgreed:

        // The key takes two values: the player's name first, then the name of the club attached to
        // the mail, so both must be present.
        return string.Format(ScriptLocalization.EH__0_Loanto_1_finalised, _player.PlayerName, _club.ClubName);

      case MailType.LoanEnquiryPlayerRefused:

        return string.Format(ScriptLocalization.EH__0__Availability, _player.PlayerName);

      case MailType.LoanEnquiryPlayerBlocked:

        // The staff member's name comes first and the player's second, matching the key's
        // placeholders 0 and 1.
        return string.Format(ScriptLocalization.EH__0_Blocks_1_LoanMove, _staff.Name, _player.PlayerName);

      case MailType.PlayerNoNewDeal:

        return string.Format(ScriptLocalization.EH_Re__0_, _player.PlayerName);

      case MailType.PersonRetiring:

        return string.Format(ScriptLocalization.EH_Re__0_, _player.PlayerName);

      case MailType.LoanOfferPlayerReject:

        return string.Format(ScriptLocalization.EH__0__Availability, _player.PlayerName);

      case MailType.LoanOfferPlayerAccepted:

        return string.Format(ScriptLocalization.EH__0_Loanto_1_finalised, _player.PlayerName, _club.ClubName);

      case MailType.LoanPlayerClubRecall:

        return string.Format(ScriptLocalization.EH_Re__0_, _player.PlayerName);

      case MailType.LoanPlayerUsRecall:

        return string.Format(ScriptLocalization.EH_Re__0_, _player.PlayerName);

      case MailType.PlayerUnhappyListed:

        // This header names no one, so a listed player's complaint needs no attached entity for
        // its subject.
        return string.Format(ScriptLocalization.EH_NotHappy_);

      case MailType.LoanOfferClub:

        return string.Format(ScriptLocalization.EH__0_LoanOffer, _player.PlayerName);

      case MailType.LoanOfferClubAccept:

        return string.Format(ScriptLocalization.EH__0_LoanOffer, _player.PlayerName);

      case MailType.StaffJobApply:

        return string.Format(ScriptLocalization.EH__0_Vacancy, _staff.Position.ToString());

      case MailType.StaffJobApply2:

        return string.Format(ScriptLocalization.EH__0_Vacancy, _staff.Position.ToString());

      case MailType.StaffVacancyNotFilled1:

        return string.Format(ScriptLocalization.EH__0_Vacancy, _staff.Position.ToString());

      case MailType.StaffVacancyNotFilled2:

        return string.Format(ScriptLocalization.EH__0_Vacancy, _staff.Position.ToString());

      case MailType.YourTransferOfferAccepted:

        return string.Format(ScriptLocalization.EH_TransferOffer__0_, _player.PlayerName);

      case MailType.YourTransferFailed:

        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH_TransferOff__0_, _player.PlayerName);

        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH_TransferOff__0_, _staff.Name);
        }

        break;

      case MailType.YourTransferCompleted:

        return string.Format(ScriptLocalization.EH_TransferCompleted__0_, _player.PlayerName);

      case MailType.YourTransferBlocked:

        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH_TransferBlocked__0_, _player.PlayerName);

        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH_TransferBlocked__0_, _staff.Name);
        }

        break;

      case MailType.StaffOfferNo:

        return string.Format(ScriptLocalization.EH_Approachfor_0_, _staff.Name);

      case MailType.StaffOfferAccepted:

        return string.Format(ScriptLocalization.EH_Approachfor_0_, _staff.Name);

      case MailType.StaffTransferComplete:

        return string.Format(ScriptLocalization.EH__0_Joinsas_1_, _staff.Name, _staff.Position.ToString());

      case MailType.StaffTransferBlocked:

        return string.Format(ScriptLocalization.EH__0_ContractDealOff, _staff.Name);

      case MailType.StaffTransferFailed:

        return string.Format(ScriptLocalization.EH__0_ContractDealOff, _staff.Name);

      case MailType.PlayerWantsDeal:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractRequest, _player.PlayerName);

        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractRequest, _staff.Name);
        }
        break;

      case MailType.PlayeDoesntWantDeal:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractExpiring, _player.PlayerName);

        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractExpiring, _staff.Name);
        }

        break;

      case MailType.PlayerUnhappyNoDeal:

        return string.Format(ScriptLocalization.EH_ContractUpdate);

      case MailType.PlayerWantsImprovedDeal:

        return string.Format(ScriptLocalization.EH__0_ContractRequest, _player.PlayerName);

      case MailType.ContractRenewalAccepted:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractProposalAccepted, _player.PlayerName);

        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractProposalAccepted, _staff.Name);
        }
        break;

      case MailType.ContractRenewalRejected:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractProposalRejected, _player.PlayerName);

        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractProposalRejected, _staff.Name);
        }
        break;

      case MailType.ContractRenewalNotInterested:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractOffer, _player.PlayerName);

        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractOffer, _staff.Name);
        }

        break;

      case MailType.NewContractOfferRejected:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractProposalRejected, _player.PlayerName);

        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractProposalRejected, _staff.Name);
        }

        break;

      case MailType.NewContractOfferConfirmed:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractProposalAccepted, _player.PlayerName);
        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractProposalAccepted, _staff.Name);
        }

        break;

      case MailType.ContractOfferInterested:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractOffer, _player.PlayerName);

        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractOffer, _staff.Name);
        }

        break;

      case MailType.ContractOfferConsider:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractOffer, _player.PlayerName);

        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractOffer, _staff.Name);
        }

        break;

      case MailType.ContractOfferInviteBetterOffer:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractProposalRejected, _player.PlayerName);

        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractProposalRejected, _staff.Name);
        }

        break;

      case MailType.ContractOfferAccepted:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractProposalAccepted, _player.PlayerName);

        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractProposalAccepted, _staff.Name);
        }
        break;

      case MailType.ContractExpired:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH_Re__0_, _player.PlayerName);
        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH_Re__0_, _staff.Name);
        }
        break;

      case MailType.ContractRejectedOutBid:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractProposalRejected, _player.PlayerName);
        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractProposalRejected, _staff.Name);
        }
        break;

      case MailType.ContractOfferConsiderButOtherBids:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractOffer, _player.PlayerName);
        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH__0_ContractOffer, _staff.Name);
        }
        break;

      case MailType.StaffApproachRequest:

        return string.Format(ScriptLocalization.EH_Approachfor_0_, _staff.Name);

      case MailType.StaffApproachStaffRequest:

        return string.Format(ScriptLocalization.EH_Approachfor_0_, _staff.Name);

      case MailType.StaffApproachFailed:

        // Staff name first, then the attached club's name, so failed approaches need both a staff
        // member and a club.
        return string.Format(ScriptLocalization.EH__0_Notinterestedinjoining_1_, _staff.Name, _club.ClubName);

      case MailType.StaffApproachSuccess:

        return string.Format(ScriptLocalization.EH__0_Hasjoined_1_, _staff.Name, _club.ClubName);

      case MailType.StaffApproachStaffResigns:

        return string.Format(ScriptLocalization.EH_Resignationof_0_, _staff.Name);

      case MailType.StaffResignsJoinsClub:

        return string.Format(ScriptLocalization.EH__0_Hasjoined_1_, _staff.Name, _club.ClubName);

      case MailType.BoardBlocksContractBudget:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH_Re__0_, _player.PlayerName);
        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH_Re__0_, _staff.Name); ;
        }
        break;

      case MailType.BoardBlocksContractSquadToBig:

        return string.Format(ScriptLocalization.EH_Re__0_, _player.PlayerName);

      case MailType.AnnualTaxPaid:

        return string.Format(ScriptLocalization.EH_AnnualTax);

      case MailType.AnnualTaxRebate:

        return string.Format(ScriptLocalization.EH_AnnualTax);

      case MailType.TerminateContractBoardRefusal3:
        if (_player != null)
        {
          return string.Format(ScriptLocalization.EH_ContractTermination__0_, _player.PlayerName);
        }
        else if (_staff != null)
        {
          return string.Format(ScriptLocalization.EH_ContractTermination__0_, _staff.Name);
        }
        break;

      // Both windows share one header key; only their bodies differ.
      case MailType.TransferWindowOpenSummer:
      case MailType.TransferWindowOpenWinter:

        return string.Format(ScriptLocalization.EH_TransferWindowOpen);

      case MailType.ManagerNewPlayerDealRequest:

        return string.Format(ScriptLocalization.EH__0_NewContract, _player.PlayerName);

      case MailType.ManagerNewStaffDealRequest:

        return string.Format(ScriptLocalization.EH__0_NewContract, _staff.Name);

      case MailType.ManagerNoPlayerDealRequest_EmailB:

        return string.Format(ScriptLocalization.EH__0_ContractRenewal, _player.PlayerName);

      case MailType.ManagerNoNewStaffDealRequest_EmailB:

        return string.Format(ScriptLocalization.EH__0_ContractRenewal, _staff.Name);

      case MailType.StaffApproachStaffWillLeave:

        return string.Format(ScriptLocalization.EH_Approachfor_0_, _staff.Name);

      case MailType.TransferWindowClosing:
        return string.Format(ScriptLocalization.EH_TransferWindowClosing);

      case MailType.TransferWindowClosed:
        return string.Format(ScriptLocalization.EH_TransferWindowClosed);

      case MailType.SponsorRenewal:

        return string.Format(ScriptLocalization.EH_SponsorshipRenewal);

      case MailType.SponsorNoRenewal:

        return string.Format(ScriptLocalization.EH_SponsorshipRenewal);

      case MailType.SponsorOfferGood:

        return string.Format(ScriptLocalization.EH_Sponsorships);

      case MailType.SponsorOfferNotGood:

        return string.Format(ScriptLocalization.EH_Sponsorships);

      case MailType.SponsorOfferYesOrNo:

        return string.Format(ScriptLocalization.EH_Sponsorships);

      case MailType.SponsorOfferAgreed:

        return string.Format(ScriptLocalization.EH_Sponsorships);

      case MailType.SponsorOfferFinal:

        return string.Format(ScriptLocalization.EH_Sponsorships);

      case MailType.SponsorshipDealAgreed:

        return string.Format(ScriptLocalization.EH_Sponsorships);

      case MailType.SponsorshipRenewalAgreed:

        return string.Format(ScriptLocalization.EH_Sponsorships);

      case MailType.SponsorshipExpired:

        return string.Format(ScriptLocalization.EH_Sponsorships);

      case MailType.BoardSponsorExpectations:

        return string.Format(ScriptLocalization.EH_Sponsorships);

      case MailType.BoardLikesSponsorDeal:

        return string.Format(ScriptLocalization.EH_Sponsorships);

      case MailType.WageBudgetIncreaseRequest:

        return string.Format(ScriptLocalization.EH_WageandTransferBudgets);

      case MailType.BudgetIncreaseRequestRefused:

        return string.Format(ScriptLocalization.EH_WageandTransferBudgets);

      case MailType.AllBudgetsIncreaseRequest:

        return string.Format(ScriptLocalization.EH_WageandTransferBudgets);

      case MailType.ManagerForceHire:

        // The position goes through Utils.GetRoleString before filling the key, unlike the other
        // position-based headers here.
        return string.Format(ScriptLocalization.EH__0_Hired, Utils.GetRoleString(_staff.Position));

      case MailType.LoanExpired:

        return string.Format(ScriptLocalization.EH_Re__0_, _player.PlayerName);

      case MailType.PotentialReport:

        return string.Format(ScriptLocalization.EH_PotentialReport__0_, _player.PlayerName);

      case MailType.ManagerOfTheMonth:
        return string.Format(ScriptLocalization.EH_ManagerofthemonthAwards);

      case MailType.TopScorers:
        // The league name comes from the attached club's Country and _value1, so a TopScorers mail
        // needs a club and a meaningful first value.
        return string.Format(ScriptLocalization.EH_TopGoalscorers__0_, League.GetLeagueName(_club.Country, _value1));

      case MailType.CupDraw:
      case MailType.CupDrawFinal:
        // _fixedString1 is resolved to a display name by CompetitionManager before formatting, for
        // both the normal and the final draw.
        return string.Format(ScriptLocalization.EH__0_CupDraw, CompetitionManager.GetCompetitionName(_fixedString1));

      case MailType.JobEmail1:
      case MailType.JobEmail2:
      case MailType.JobEmail3:
      case MailType.JobEmail4:
      case MailType.JobEmail5:
        // The offering club is the one attached to the mail, so these types need a club.
        return string.Format(ScriptLocalization.EH_JobOffer__0_, _club.ClubName);

      case MailType.YouthPlayerReleased:

        return string.Format(ScriptLocalization.EH_YouthPlayer__0_, _player.PlayerName);
    }

    // Types with no case, and fallback cases that found neither a player nor staff, end here.
    return string.Empty;
  }



  /// <summary>
  /// Static, so it reads no mail fields. The caller passes the type and the strings the template
  /// needs, and gets the localized body text, or an empty string for types with no case.
  /// </summary>
  public static string GetBody(MailType type, string[] extraText = null)
  {
    if (extraText == null)
    {
      // A null array is replaced by three placeholder strings, so templates with up to three
      // placeholders still format and show those words instead of throwing.
      extraText = new string[]{"Variable1", "Variable2", "Variable3"};
    }
    switch (type)
    {
      case MailType.PlayerReturnsTraining:

        // A string array is passed as string.Format's argument array, so element 0 fills {0},
        // element 1 fills {1}, and so on. For example, with two elements a template using {0} and
        // {1} formats, but a {2} would throw FormatException.
        return string.Format(ScriptLocalization.E_PlayerReturnsTraining, extraText);

      case MailType.PlayerSuspended:

        return string.Format(ScriptLocalization.E_PlayerSuspended, extraText);

      case MailType.PlayerSuspendedManyYellows:

        return string.Format(ScriptLocalization.E_PlayerSuspendedManyYellows, extraText);

      case MailType.YouthPlayerPromoted:

        return string.Format(ScriptLocalization.E_YouthPlayerPromoted, extraText);

      case MailType.ScoutYouthPlayerRecommend2:

        // Templates formatted without extraText must have no placeholders; any strings the caller
        // passes are ignored for these types.
        return string.Format(ScriptLocalization.E_ScoutYouthPlayerRecommend2);

      case MailType.ScoutPlayerRecommend:

        return string.Format(ScriptLocalization.E_ScoutPlayerRecommend);

      case MailType.AgentPlayerOffer:

        return string.Format(ScriptLocalization.E_AgentPlayerOffer);

      case MailType.ManagerSigningReq1stString:

        return string.Format(ScriptLocalization.E_ManagerSigningReq1stString, extraText);

      case MailType.ManagerSigningReqReserve:

        return string.Format(ScriptLocalization.E_ManagerSigningReqReserve, extraText);

      case MailType.ManagerSigningReq1stStringUpgrade:

        return string.Format(ScriptLocalization.E_ManagerSigningReq1stStringUpgrade, extraText);

      case MailType.ManagerSigningReqReserveUpgrade:

        return string.Format(ScriptLocalization.E_ManagerSigningReqReserveUpgrade, extraText);

      case MailType.ManagerStaffRecommend:

        return string.Format(ScriptLocalization.E_ManagerStaffRecommend, extraText);

      case MailType.ManagerNewPlayerDealRequest:

        return string.Format(ScriptLocalization.E_ManagerNewPlayerDealRequest, extraText);

      case MailType.ManagerNewStaffDealRequest:

        return string.Format(ScriptLocalization.E_ManagerNewStaffDealRequest, extraText);

      case MailType.ManagerNoNewStaffDealRequest:

        return string.Format(ScriptLocalization.E_ManagerNoNewStaffDealRequest, extraText);

      case MailType.ManagerStaffMemberNoGood:

        return string.Format(ScriptLocalization.E_ManagerStaffMemberNoGood, extraText);

      case MailType.ManagerBudgetToLowToTarget:

        return string.Format(ScriptLocalization.E_ManagerBudgetToLowToTarget);

      case MailType.ManagerWageBudgetRequest:

        return string.Format(ScriptLocalization.E_ManagerWageBudgetRequest);

      case MailType.ManagerTransferBudgetRequest:

        return string.Format(ScriptLocalization.E_ManagerTransferBudgetRequest);

      case MailType.MediaReportsManagerInDemand:

        return string.Format(ScriptLocalization.E_MediaReportsManagerInDemand, extraText);

      case MailType.WeeklyFinance:
        return string.Format(ScriptLocalization.E_WeeklyFinance);

      case MailType.BoardConfInManager1:

        return string.Format(ScriptLocalization.E_BoardConfInManager1);

      case MailType.BoardConfInManager2:

        return string.Format(ScriptLocalization.E_BoardConfInManager2);

      case MailType.BoardSacksManager:

        return string.Format(ScriptLocalization.E_BoardSacksManager);

      case MailType.YouSackManagerBoardHappy:

        return string.Format(ScriptLocalization.E_YouSackManagerBoardHappy, extraText);

      case MailType.BoardWantsToSackYou:

        return string.Format(ScriptLocalization.E_BoardWantsToSackYou);

      case MailType.ExBoardMemberAdvice:

        return string.Format(ScriptLocalization.E_ExBoardMemberAdvice);

      case MailType.YouSackManagerBoardNotHappy:

        return string.Format(ScriptLocalization.E_YouSackManagerBoardNotHappy, extraText);

      case MailType.BoardSacksYou:

        return string.Format(ScriptLocalization.E_BoardSacksYou);

      case MailType.NewBoardAtClub:

        return string.Format(ScriptLocalization.E_NewBoardAtClub);

      case MailType.NewBoardInstalledAtClub:

        return string.Format(ScriptLocalization.E_NewBoardInstalledAtClub, extraText);

      case MailType.UpgradeSeatingConfirmed:

        return string.Format(ScriptLocalization.E_UpgradeSeatingConfirmed, extraText); ;

      case MailType.UpgradeSeatingCompleted:

        return string.Format(ScriptLocalization.E_UpgradeSeatingCompleted, extraText);

      case MailType.UpgradeStadiumConfirmed:

        return string.Format(ScriptLocalization.E_UpgradeStadiumConfirmed, extraText);

      case MailType.UpgradeStadiumCompleted:

        return string.Format(ScriptLocalization.E_UpgradeStadiumCompleted, extraText);

      case MailType.UpgradeFacilitiesConfirmed:

        return string.Format(ScriptLocalization.E_UpgradeFacilitiesConfirmed, extraText);

      case MailType.UpgradeFacilitiesCompleted:

        return string.Format(ScriptLocalization.E_UpgradeFacilitiesCompleted);

      case MailType.UpgradeTrainingGConfirmed:

        return string.Format(ScriptLocalization.E_UpgradeTrainingGConfirmed, extraText);

      case MailType.UpgradeTrainingGCompleted:

        return string.Format(ScriptLocalization.E_UpgradeTrainingGCompleted);

      case MailType.UpgradeAcademyConfirmed:

        return string.Format(ScriptLocalization.E_UpgradeAcademyConfirmed, extraText);

      case MailType.UpgradeAcademyCompleted:

        return string.Format(ScriptLocalization.E_UpgradeAcademyCompleted);

      case MailType.UpgradeTimescales:

        return string.Format(ScriptLocalization.E_UpgradeTimescales, extraText);

      case MailType.FansNotHappyNoTickets:

        return string.Format(ScriptLocalization.E_FansNotHappyNoTickets, extraText);

      case MailType.FansNotHappyWithAmbition:

        return string.Format(ScriptLocalization.E_FansNotHappyWithAmbition);

      case MailType.FansNotHappyStadium:

        return string.Format(ScriptLocalization.E_FansNotHappyStadium, extraText);

      case MailType.FansNotHappyFacilities:

        return string.Format(ScriptLocalization.E_FansNotHappyFacilities);

      case MailType.AgentPlayerOfferBung:

        return string.Format(ScriptLocalization.E_AgentPlayerOfferBung, extraText);

      case MailType.AgentPlayerBoardSuprised:

        return string.Format(ScriptLocalization.E_AgentPlayerBoardSuprised, extraText);

      case MailType.AgentOffersIllegalPlayer:

        return string.Format(ScriptLocalization.E_AgentOffersIllegalPlayer, extraText);

      case MailType.BoardInternalInvestigation:

        return string.Format(ScriptLocalization.E_BoardInternalInvestigation);

      case MailType.BoardDemandsResignation:

        return string.Format(ScriptLocalization.E_BoardDemandsResignation);

      case MailType.BoardDismissesYou:

        return string.Format(ScriptLocalization.E_BoardDismissesYou);

      case MailType.BoardAcceptsResignation:

        return string.Format(ScriptLocalization.E_BoardAcceptsResignation);

      case MailType.BoardSupportsYou:

        return string.Format(ScriptLocalization.E_BoardSupportsYou);

      case MailType.InvestigationOutcomeNothing:

        return string.Format(ScriptLocalization.E_InvestigationOutcomeNothing);

      case MailType.InvestigationOutcomeGuilty:

        return string.Format(ScriptLocalization.E_InvestigationOutcomeGuilty);

      case MailType.TerminateContractBoardRefusal1:

        return string.Format(ScriptLocalization.E_TerminateContractBoardRefusal1, extraText);

      case MailType.TerminateContractBoardRefusal2:

        return string.Format(ScriptLocalization.E_TerminateContractBoardRefusal2);

      case MailType.TerminateContractAgreed:

        return string.Format(ScriptLocalization.E_TerminateContractAgreed);

      case MailType.TransferListRemoval:

        return string.Format(ScriptLocalization.E_TransferListRemoval, extraText);

      case MailType.TransferListAccepted:

        return string.Format(ScriptLocalization.E_TransferListAccepted, extraText);

      case MailType.TransferListBlocked:

        return string.Format(ScriptLocalization.E_TransferListBlocked);

      case MailType.TransferOfferReceived1:

        return string.Format(ScriptLocalization.E_TransferOfferReceived1, extraText);

      case MailType.TransferOfferReceived2:

        return string.Format(ScriptLocalization.E_TransferOfferReceived2, extraText);

      case MailType.TransferOfferReceived3:

        return string.Format(ScriptLocalization.E_TransferOfferReceived3, extraText);

      case MailType.TransferOfferWithdrawn:

        return string.Format(ScriptLocalization.E_TransferOfferWithdrawn);

      case MailType.TransferOfferAccepted:

        return string.Format(ScriptLocalization.E_TransferOfferAccepted, extraText);

      case MailType.TransferCompleted:

        return string.Format(ScriptLocalization.E_TransferCompleted, extraText);

      case MailType.TransferCompletedBoard:

        return string.Format(ScriptLocalization.E_TransferCompletedBoard, extraText);

      case MailType.TransferCancelled:

        return string.Format(ScriptLocalization.E_TransferCancelled);

      case MailType.PlayerInDemandWantsNewDeal:

        return string.Format(ScriptLocalization.E_PlayerInDemandWantsNewDeal, extraText);

      case MailType.PlayerTransferRequest:

        return string.Format(ScriptLocalization.E_PlayerTransferRequest);

      case MailType.ManagerEnquiryPlayer:

        return string.Format(ScriptLocalization.E_ManagerEnquiryPlayer, extraText);

      case MailType.LoanEnquiryPlayer:

        return string.Format(ScriptLocalization.E_LoanEnquiryPlayer, extraText);

      case MailType.LoanPlayerAgreed:

        return string.Format(ScriptLocalization.E_LoanPlayerAgreed, extraText);

      case MailType.LoanEnquiryPlayerRefused:

        return string.Format(ScriptLocalization.E_LoanEnquiryPlayerRefused);

      case MailType.LoanEnquiryPlayerBlocked:

        return string.Format(ScriptLocalization.E_LoanEnquiryPlayerBlocked, extraText);

      case MailType.PlayerNoNewDeal:

        return string.Format(ScriptLocalization.E_PlayerNoNewDeal);

      case MailType.PersonRetiring:

        return string.Format(ScriptLocalization.E_PersonRetiring);

      case MailType.LoanOfferPlayerReject:

        return string.Format(ScriptLocalization.E_LoanOfferPlayerReject);

      case MailType.LoanOfferPlayerAccepted:

        return string.Format(ScriptLocalization.E_LoanOfferPlayerAccepted);

      case MailType.LoanPlayerClubRecall:

        return string.Format(ScriptLocalization.E_LoanPlayerClubRecall, extraText);

      case MailType.LoanPlayerUsRecall:

        return string.Format(ScriptLocalization.E_LoanPlayerUsRecall, extraText);

      case MailType.PlayerUnhappyListed:

        return string.Format(ScriptLocalization.E_PlayerUnhappyListed);

      case MailType.LoanOfferClub:

        return string.Format(ScriptLocalization.E_LoanOfferClub, extraText);

      case MailType.LoanOfferClubAccept:

        return string.Format(ScriptLocalization.E_LoanOfferClubAccept, extraText);

      case MailType.StaffJobApply:

        return string.Format(ScriptLocalization.E_StaffJobApply, extraText);

      case MailType.StaffJobApply2:

        return string.Format(ScriptLocalization.E_StaffJobApply2);

      case MailType.StaffVacancyNotFilled1:

        return string.Format(ScriptLocalization.E_StaffVacancyNotFilled1);

      case MailType.StaffVacancyNotFilled2:

        return string.Format(ScriptLocalization.E_StaffVacancyNotFilled2);

      case MailType.YourTransferOfferAccepted:

        return string.Format(ScriptLocalization.E_YourTransferOfferAccepted, extraText);

      case MailType.YourTransferFailed:

        return string.Format(ScriptLocalization.E_YourTransferFailed, extraText);

      case MailType.YourTransferCompleted:

        return string.Format(ScriptLocalization.E_YourTransferCompleted, extraText);

      case MailType.YourTransferBlocked:

        return string.Format(ScriptLocalization.E_YourTransferBlocked);

      case MailType.StaffOfferNo:

        return string.Format(ScriptLocalization.E_StaffOfferNo, extraText);

      case MailType.StaffOfferAccepted:

        return string.Format(ScriptLocalization.E_StaffOfferAccepted, extraText);

      case MailType.StaffTransferComplete:

        return string.Format(ScriptLocalization.E_StaffTransferComplete, extraText);

      case MailType.StaffTransferBlocked:

        return string.Format(ScriptLocalization.E_StaffTransferBlocked, extraText);

      case MailType.StaffTransferFailed:

        return string.Format(ScriptLocalization.E_StaffTransferFailed, extraText);

      case MailType.PlayerWantsDeal:

        return string.Format(ScriptLocalization.E_PlayerWantsDeal);

      case MailType.PlayeDoesntWantDeal:

        return string.Format(ScriptLocalization.E_PlayeDoesntWantDeal);

      case MailType.PlayerUnhappyNoDeal:

        return string.Format(ScriptLocalization.E_PlayerUnhappyNoDeal);

      case MailType.PlayerWantsImprovedDeal:

        return string.Format(ScriptLocalization.E_PlayerWantsImprovedDeal);

      case MailType.ContractRenewalAccepted:

        return string.Format(ScriptLocalization.E_ContractRenewalAccepted, extraText);

      case MailType.ContractRenewalRejected:

        return string.Format(ScriptLocalization.E_ContractRenewalRejected);

      case MailType.ContractRenewalNotInterested:

        return string.Format(ScriptLocalization.E_ContractRenewalNotInterested);

      case MailType.NewContractOfferRejected:

        return string.Format(ScriptLocalization.E_NewContractOfferRejected);

      case MailType.NewContractOfferConfirmed:

        return string.Format(ScriptLocalization.E_NewContractOfferConfirmed, extraText);

      case MailType.ContractOfferInterested:

        return string.Format(ScriptLocalization.E_ContractOfferInterested);

      case MailType.ContractOfferConsider:

        return string.Format(ScriptLocalization.E_ContractOfferConsider);

      case MailType.ContractOfferAccepted:

        return string.Format(ScriptLocalization.E_ContractOfferAccepted);

      case MailType.ContractExpired:

        return string.Format(ScriptLocalization.E_ContractExpired, extraText);

      case MailType.ContractRejectedOutBid:

        return string.Format(ScriptLocalization.E_ContractRejectedOutBid);

      case MailType.ContractOfferConsiderButOtherBids:

        return string.Format(ScriptLocalization.E_ContractOfferConsiderButOtherBids);

      case MailType.StaffApproachRequest:

        return string.Format(ScriptLocalization.E_StaffApproachRequest, extraText);

      case MailType.StaffApproachStaffRequest:

        return string.Format(ScriptLocalization.E_StaffApproachStaffRequest, extraText);

      case MailType.StaffApproachFailed:

        return string.Format(ScriptLocalization.E_StaffApproachFailed, extraText);

      case MailType.StaffApproachSuccess:

        return string.Format(ScriptLocalization.E_StaffApproachSuccess, extraText);

      case MailType.StaffApproachStaffResigns:

        return string.Format(ScriptLocalization.E_StaffApproachStaffResigns, extraText);

      case MailType.StaffResignsJoinsClub:

        return string.Format(ScriptLocalization.E_StaffResignsJoinsClub, extraText);

      case MailType.BoardBlocksContractBudget:

        return string.Format(ScriptLocalization.E_BoardBlocksContractBudget);

      case MailType.BoardBlocksContractSquadToBig:

        return string.Format(ScriptLocalization.E_BoardBlocksContractSquadToBig);

      case MailType.AnnualTaxPaid:

        return string.Format(ScriptLocalization.E_AnnualTaxPaid, extraText);

      case MailType.AnnualTaxRebate:

        return string.Format(ScriptLocalization.E_AnnualTaxRebate, extraText);

      case MailType.TerminateContractBoardRefusal3:

        return string.Format(ScriptLocalization.E_TerminateContractBoardRefusal3);

      case MailType.TransferWindowOpenSummer:

        // The summer window's closing date is fixed at 31 August of the current game year. A game
        // date in year Y yields 31 August of Y, written with the current culture's long date
        // pattern.
        DateTime transferWindowEnd = new DateTime(DateManager.GetDate().Year, 8, 31);
        return string.Format(ScriptLocalization.E_TransferWindowOpenSummer, transferWindowEnd.ToLongDateString());

      case MailType.TransferWindowOpenWinter:

        // The winter window's closing date is 31 January of the current game year, so a mail sent
        // in January of year Y shows 31 January of Y.
        DateTime winterTransferWindowEnd = new DateTime(DateManager.GetDate().Year, 1, 31);
        return string.Format(ScriptLocalization.E_TransferWindowOpenWinter, winterTransferWindowEnd.ToLongDateString());

      case MailType.ManagerNoPlayerDealRequest_EmailB:

        return string.Format(ScriptLocalization.E_ManagerNoPlayerDealRequest_EmailB, extraText);

      case MailType.ManagerNoNewStaffDealRequest_EmailB:

        return string.Format(ScriptLocalization.E_ManagerNoNewStaffDealRequest_EmailB, extraText);

      case MailType.StaffApproachStaffWillLeave:

        return string.Format(ScriptLocalization.E_StaffApproachStaffWillLeave);

      case MailType.TransferWindowClosing:
        return string.Format(ScriptLocalization.E_TransferWindowClosing);

      case MailType.TransferWindowClosed:
        return string.Format(ScriptLocalization.E_TransferWindowClosed);

      case MailType.SponsorRenewal:

        return string.Format(ScriptLocalization.E_SponsorRenewal, extraText);

      case MailType.SponsorNoRenewal:

        return string.Format(ScriptLocalization.E_SponsorNoRenewal, extraText);

      case MailType.SponsorOfferGood:

        return string.Format(ScriptLocalization.E_SponsorOfferGood, extraText);

      case MailType.SponsorOfferNotGood:

        return string.Format(ScriptLocalization.E_SponsorOfferNotGood, extraText);

      case MailType.SponsorOfferYesOrNo:

        return string.Format(ScriptLocalization.E_SponsorOfferYesOrNo, extraText);

      case MailType.SponsorOfferAgreed:

        return string.Format(ScriptLocalization.E_SponsorOfferAgreed, extraText);

      case MailType.SponsorOfferFinal:

        return string.Format(ScriptLocalization.E_SponsorOfferFinal, extraText);

      case MailType.SponsorshipDealAgreed:

        return string.Format(ScriptLocalization.E_SponsorshipDealAgreed, extraText);

      case MailType.SponsorshipRenewalAgreed:

        return string.Format(ScriptLocalization.E_SponsorshipRenewalAgreed, extraText);

      case MailType.SponsorshipExpired:

        return string.Format(ScriptLocalization.E_SponsorshipExpired, extraText);

      case MailType.BoardSponsorExpectations:

        return string.Format(ScriptLocalization.E_BoardSponsorExpectations, extraText);

      case MailType.BoardLikesSponsorDeal:

        return string.Format(ScriptLocalization.E_BoardLikesSponsorDeal, extraText);

      case MailType.WageBudgetIncreaseRequest:

        return string.Format(ScriptLocalization.E_WageBudgetIncreaseRequest, extraText);

      case MailType.BudgetIncreaseRequestRefused:

        return string.Format(ScriptLocalization.E_BudgetIncreaseRequestRefused);

      case MailType.AllBudgetsIncreaseRequest:

        return string.Format(ScriptLocalization.E_AllBudgetsIncreaseRequest, extraText);

      case MailType.ManagerForceHire:
        {
          return string.Format(ScriptLocalization.E_ManagerForceHire, extraText);
        }

      case MailType.LoanExpired:

        return string.Format(ScriptLocalization.E_LoanExpired);

      case MailType.PotentialReport:

        return string.Format(ScriptLocalization.E_PotentialReport, extraText);

      case MailType.ManagerOfTheMonth:
        // Because a string array binds as the argument array, {0} takes only its first element;
        // any further elements are dropped.
        return string.Format("{0}", extraText);//this is a special email that has its body pre translated so we can embed other things in

      case MailType.TopScorers:
        return string.Format("{0}", extraText);//this is a special email that has its body pre translated so we can embed other things in

      case MailType.CupDraw:
        return string.Format(ScriptLocalization.E_CupDraw, extraText);

      case MailType.CupDrawFinal:
        return string.Format(ScriptLocalization.E_CupDrawFinal, extraText);

      case MailType.JobEmail1:
        return string.Format(ScriptLocalization.E_JobEmail1, extraText);

      case MailType.JobEmail2:
        return string.Format(ScriptLocalization.E_JobEmail2, extraText);

      case MailType.JobEmail3:
        return string.Format(ScriptLocalization.E_JobEmail3, extraText);

      case MailType.JobEmail4:
        return string.Format(ScriptLocalization.E_JobEmail4, extraText);

      case MailType.JobEmail5:
        return string.Format(ScriptLocalization.E_JobEmail5, extraText);

      case MailType.YouthPlayerReleased:
        return string.Format(ScriptLocalization.E_YouthPlayerReleased, extraText);
    }

    // Types with no body case, such as the PlayerBehaviour values, get an empty string.
    return string.Empty;
  }

  /// <summary>
  /// Builds a one-line sender label, "manager name - club name", for any club, not only the
  /// player's.
  /// </summary>
  public static string GetManagerAtClubAddressLine(Club managersClub)
  {
    // A null club gives an empty string instead of a label.
    if (managersClub == null)
    {
      return "";
    }
    // The localized caretaker word is the default, used whenever the club has no manager.
    string caretakerText = ScriptLocalization.Caretaker;
    Staff manager = managersClub.GetStaffMember(StaffType.Manager);
    if (manager != null)
    {
      caretakerText = manager.Name;
    }
    // A club with a manager gives its name, a dash and the club name; a club without one gives the
    // caretaker word, a dash and the club name.
    return string.Format("{0} - {1}", caretakerText, managersClub.ClubName);
  }

  /// <summary>
  /// When called on a signing-request mail, may show a ticker message from the player's club
  /// manager about the unanswered request. Other types do nothing.
  /// </summary>
  public void OnDestroy()
  {
    switch (_mailType)
    {
      case MailType.ManagerSigningReq1stString:
      case MailType.ManagerSigningReq1stStringUpgrade:
        {
          // Random.Range with integer bounds returns 0 to 99, and only 41 to 99 pass, so the
          // follow-up appears on about 59 calls in 100.
          if (UnityEngine.Random.Range(0, 100) > 40)
          {
            Staff manager = GameManager.Instance.GetMyClub().GetStaffMember(StaffType.Manager);
            if (manager != null)
            {
              // GetPlayer() is dereferenced for the ID passed to the ticker, so the mail must
              // still resolve its player when this runs.
              PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerUnhappyNoSigning, null, ScriptLocalization.ButtonOkay, 0, GetPlayer().PlayerID);
            }
          }
          break;
        }

      case MailType.ManagerSigningReqReserve:
      case MailType.ManagerSigningReqReserveUpgrade:
        {
          if (UnityEngine.Random.Range(0, 100) > 40)
          {
            Staff manager = GameManager.Instance.GetMyClub().GetStaffMember(StaffType.Manager);
            if (manager != null)
            {
              // Same 59-in-100 check as above; reserve requests use the
              // ManagerDisapointedNoSigning panel type instead of ManagerUnhappyNoSigning.
              PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerDisapointedNoSigning, null, ScriptLocalization.ButtonOkay, 0, GetPlayer().PlayerID);
            }
          }
          break;
        }
    }
  }
}
