/*
 * Maps fixed localization term keys to read-only static properties, so callers write
 * ScriptLocalization.Dear instead of typing the key string by hand. Each getter is a single
 * expression that passes its literal key to Get and returns whatever Get returns. Nothing is
 * stored in a field, so every read is a fresh lookup and the order in which properties are read
 * does not matter. Besides plain labels, the keys form two prefixed families, EH_ and E_. No
 * property takes arguments, and placeholders such as {0} and {1} stay inside the key text.
 */
using I2.Loc;
using UnityEngine;
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// Here the key is already a valid identifier, so the property name and the key are
		/// identical. When a key holds spaces or punctuation, each such character becomes an
		/// underscore in the name while the key keeps the original text. For example, "Cup Wins" on
		/// the next line becomes Cup_Wins.
		/// </summary>
		public static string Cuban{ get{ return Get("Cuban"); }}
		public static string Cup_Wins{ get{ return Get("Cup Wins"); }}
		/// <summary>
		/// Like every getter here, this returns only the looked-up term text. Nothing in this class
		/// formats amounts or attaches the returned text to a number.
		/// </summary>
		public static string CurrencySymbol{ get{ return Get("CurrencySymbol"); }}
		/// <summary>
		/// "Current Club" maps to Current_Club by replacing its single space. Callers bind to the
		/// property name, so renaming the property is caught by the compiler at every call site. A
		/// wrong key string is not caught by the compiler and only shows up when the lookup runs.
		/// </summary>
		public static string Current_Club{ get{ return Get("Current Club"); }}
		public static string Current_Form{ get{ return Get("Current Form"); }}
		public static string Current_Jobs{ get{ return Get("Current Jobs"); }}
		public static string Current_Philosophy{ get{ return Get("Current Philosophy"); }}
		public static string Current_Wage_Bill{ get{ return Get("Current Wage Bill"); }}
		public static string Current_Wages{ get{ return Get("Current Wages"); }}
		/// <summary>
		/// A key with no spaces is passed exactly as the property name reads. Renaming only the
		/// property leaves the lookup unchanged. Editing only the string changes which term is
		/// fetched while the property name stays the same.
		/// </summary>
		public static string CurrentAverageRevPerHeadAmount{ get{ return Get("CurrentAverageRevPerHeadAmount"); }}
		public static string CurrentCapacityAmount{ get{ return Get("CurrentCapacityAmount"); }}
		public static string Currently{ get{ return Get("Currently"); }}
		/// <summary>
		/// The digits, spaces and capitals are all part of one fixed key. The getter does not build
		/// this text from a position value, so each read asks for exactly the same string.
		/// </summary>
		public static string Currently_15th_in_The_Championship{ get{ return Get("Currently 15th in The Championship"); }}
		public static string Currently_Weekly_Wage{ get{ return Get("Currently Weekly Wage"); }}
		public static string CurrentlyPosInLeague{ get{ return Get("CurrentlyPosInLeague"); }}
		public static string CustomClubIntro{ get{ return Get("CustomClubIntro"); }}
		public static string Cypriot{ get{ return Get("Cypriot"); }}
		public static string Czech{ get{ return Get("Czech"); }}
		public static string D{ get{ return Get("D"); }}
		/// <summary>
		/// "DECLINE" here and "Decline" a few lines below are two separate keys that differ only in
		/// letter case. C# identifiers are case-sensitive, so both properties compile side by side.
		/// Each one passes its own spelling to Get.
		/// </summary>
		public static string DECLINE{ get{ return Get("DECLINE"); }}
		public static string DEF{ get{ return Get("DEF"); }}
		public static string DailyBonus{ get{ return Get("DailyBonus"); }}
		public static string Danish{ get{ return Get("Danish"); }}
		/// <summary>
		/// Property names are cut to 50 characters while the key keeps its full text. Worked
		/// example: "Day off provided intensity levels were high on tuesday" has its spaces turned
		/// into underscores and is then cut after "tue", which is character 50. The full sentence
		/// is still what gets looked up.
		/// </summary>
		public static string Day_off_provided_intensity_levels_were_high_on_tue{ get{ return Get("Day off provided intensity levels were high on tuesday"); }}
		public static string DeadLeg{ get{ return Get("DeadLeg"); }}
		public static string Dear{ get{ return Get("Dear"); }}
		public static string Decline{ get{ return Get("Decline"); }}
		/// <summary>
		/// "Decline Job" and "Decline Offer" below each turn their one space into an underscore.
		/// They stay distinct from DeclineRole, whose key has no space at all.
		/// </summary>
		public static string Decline_Job{ get{ return Get("Decline Job"); }}
		public static string Decline_Offer{ get{ return Get("Decline Offer"); }}
		public static string DeclineRole{ get{ return Get("DeclineRole"); }}
		public static string Defence{ get{ return Get("Defence"); }}
		public static string Defend_Deep{ get{ return Get("Defend Deep"); }}
		public static string Defender{ get{ return Get("Defender"); }}
		public static string Defenders{ get{ return Get("Defenders"); }}
		public static string Defending{ get{ return Get("Defending"); }}
		public static string Defensive_Strategy{ get{ return Get("Defensive Strategy"); }}
		public static string Develop_New_Stadium{ get{ return Get("Develop New Stadium"); }}
		public static string DevelopNewLevelStadium{ get{ return Get("DevelopNewLevelStadium"); }}
		/// <summary>
		/// "Development Conformation" and "DevelopmentConfirmation" two lines down are different
		/// key strings, one spaced and one not. They are two independent lookups, and changing
		/// either literal to match the other would change what its callers receive.
		/// </summary>
		public static string Development_Conformation{ get{ return Get("Development Conformation"); }}
		public static string Development_Costs{ get{ return Get("Development Costs"); }}
		public static string DevelopmentConfirmation{ get{ return Get("DevelopmentConfirmation"); }}
		public static string DevelopmentWAvailableFunds{ get{ return Get("DevelopmentWAvailableFunds"); }}
		public static string Dif{ get{ return Get("Dif"); }}
		public static string Difficulty_Rating{ get{ return Get("Difficulty Rating"); }}
		public static string Direct{ get{ return Get("Direct"); }}
		/// <summary>
		/// "Director Of Football" and "Director of Football" differ only in the case of one letter.
		/// That case difference carries into the property names, which is what lets both exist in
		/// the same class.
		/// </summary>
		public static string Director_Of_Football{ get{ return Get("Director Of Football"); }}
		public static string Director_of_Football{ get{ return Get("Director of Football"); }}
		public static string DislocatedAnkle{ get{ return Get("DislocatedAnkle"); }}
		public static string DislocatedShoulder{ get{ return Get("DislocatedShoulder"); }}
		public static string Dismiss{ get{ return Get("Dismiss"); }}
		public static string Djibouti{ get{ return Get("Djibouti"); }}
		/// <summary>
		/// This name is also cut at 50 characters, ending in "on_t", and the full question text
		/// remains the key. A newly added long key whose first 50 converted characters match an
		/// existing name would produce a duplicate member and fail to compile. Such a name must be
		/// made unique by hand.
		/// </summary>
		public static string Do_you_want_to_get_a_detailed_external_report_on_t{ get{ return Get("Do you want to get a detailed external report on this player to predict his potential future rating"); }}
		/// <summary>
		/// The 50-character cut leaves this name ending in "bel", partway through a word. The two
		/// "Do you" names differ early enough that the cut keeps them apart.
		/// </summary>
		public static string Do_you_wish_to_enrol_this_person_on_the_course_bel{ get{ return Get("Do you wish to enrol this person on the course below to improve their overall rating"); }}
		public static string DoesntMatchManagersPreferredPlayingStyle{ get{ return Get("DoesntMatchManagersPreferredPlayingStyle"); }}
		public static string Dominican{ get{ return Get("Dominican"); }}
		public static string DrawnShort{ get{ return Get("DrawnShort"); }}
		public static string Duration{ get{ return Get("Duration"); }}
		public static string Dutch{ get{ return Get("Dutch"); }}
		/// <summary>
		/// An all-capitals key with one space becomes EARN_COINS. Letter case is kept exactly as
		/// written in both the name and the key.
		/// </summary>
		public static string EARN_COINS{ get{ return Get("EARN COINS"); }}
		/// <summary>
		/// The EH_ prefix is part of the key string itself and is not added by the getter. For that
		/// reason the prefix also appears unchanged at the start of the property name.
		/// </summary>
		public static string EH_AnnualTax{ get{ return Get("EH_AnnualTax"); }}
		/// <summary>
		/// The getter takes no argument, so nothing here fills the {0} in the key. Worked example
		/// of the name mapping: "{" and "}" each become an underscore, so "EH_Approachfor{0}"
		/// becomes EH_Approachfor_0_.
		/// </summary>
		public static string EH_Approachfor_0_{ get{ return Get("EH_Approachfor{0}"); }}
		public static string EH_BoardConfidencein_0_{ get{ return Get("EH_BoardConfidencein{0}"); }}
		public static string EH_ClubPhilosophy{ get{ return Get("EH_ClubPhilosophy"); }}
		public static string EH_ClubTakeover{ get{ return Get("EH_ClubTakeover"); }}
		public static string EH_ContractExpiring{ get{ return Get("EH_ContractExpiring"); }}
		/// <summary>
		/// Tracing "EH_ContractTermination-{0}" gives "-" to "_", "{" to "_", then "0", then "}" to
		/// "_". The result is EH_ContractTermination__0_, with the double underscore coming from
		/// the hyphen followed by the brace.
		/// </summary>
		public static string EH_ContractTermination__0_{ get{ return Get("EH_ContractTermination-{0}"); }}
		public static string EH_ContractUpdate{ get{ return Get("EH_ContractUpdate"); }}
		public static string EH_CurrentProgress{ get{ return Get("EH_CurrentProgress"); }}
		public static string EH_DevelopmentTimescles{ get{ return Get("EH_DevelopmentTimescles"); }}
		public static string EH_FansNotHappy{ get{ return Get("EH_FansNotHappy"); }}
		public static string EH_FeedbackRegarding_0_{ get{ return Get("EH_FeedbackRegarding{0}"); }}
		public static string EH_FinalOffer__0_{ get{ return Get("EH_FinalOffer-{0}"); }}
		public static string EH_Finances{ get{ return Get("EH_Finances"); }}
		public static string EH_FormalApproach{ get{ return Get("EH_FormalApproach"); }}
		public static string EH_ImprovedTransferOffer__0_{ get{ return Get("EH_ImprovedTransferOffer-{0}"); }}
		public static string EH_InvestigationIntoIllegalsTransferDealings{ get{ return Get("EH_InvestigationIntoIllegalsTransferDealings"); }}
		public static string EH_JobApplication{ get{ return Get("EH_JobApplication"); }}
		/// <summary>
		/// EH_JobOffer and EH_JobOffer__0_ on the next line are separate keys. Only the second
		/// carries the "-{0}" suffix in its key text, and neither getter chooses between them.
		/// </summary>
		public static string EH_JobOffer{ get{ return Get("EH_JobOffer"); }}
		public static string EH_JobOffer__0_{ get{ return Get("EH_JobOffer-{0}"); }}
		public static string EH_ManagerofthemonthAwards{ get{ return Get("EH_ManagerofthemonthAwards"); }}
		public static string EH_MediaCampaign{ get{ return Get("EH_MediaCampaign"); }}
		public static string EH_MediaReports{ get{ return Get("EH_MediaReports"); }}
		public static string EH_NewContractRequest__0_{ get{ return Get("EH_NewContractRequest-{0}"); }}
		/// <summary>
		/// The "!" in "EH_NotHappy!" becomes the trailing underscore of the name. The exclamation
		/// mark stays in the key that is passed to Get.
		/// </summary>
		public static string EH_NotHappy_{ get{ return Get("EH_NotHappy!"); }}
		public static string EH_PerformanceBonus{ get{ return Get("EH_PerformanceBonus"); }}
		public static string EH_PlayerFeedback{ get{ return Get("EH_PlayerFeedback"); }}
		public static string EH_PlayerSearch{ get{ return Get("EH_PlayerSearch"); }}
		public static string EH_PlayingSquad{ get{ return Get("EH_PlayingSquad"); }}
		public static string EH_PlayingStyle{ get{ return Get("EH_PlayingStyle"); }}
		public static string EH_PotentialReport__0_{ get{ return Get("EH_PotentialReport-{0}"); }}
		/// <summary>
		/// "EH_Re-{0}" maps to EH_Re__0_ through the same hyphen-then-brace pattern traced above.
		/// The short stem does not change the mapping.
		/// </summary>
		public static string EH_Re__0_{ get{ return Get("EH_Re-{0}"); }}
		public static string EH_Recommended_0_{ get{ return Get("EH_Recommended{0}"); }}
		public static string EH_Resignationof_0_{ get{ return Get("EH_Resignationof{0}"); }}
		public static string EH_ScoutReport__0_{ get{ return Get("EH_ScoutReport-{0}"); }}
		public static string EH_SpecialistRehab__0_{ get{ return Get("EH_SpecialistRehab-{0}"); }}
		/// <summary>
		/// The trailing "." in the key becomes the final underscore of the name. This keeps
		/// EH_SponsorshipDeals_ distinct from EH_Sponsorships two lines below, whose key has no
		/// full stop.
		/// </summary>
		public static string EH_SponsorshipDeals_{ get{ return Get("EH_SponsorshipDeals."); }}
		public static string EH_SponsorshipRenewal{ get{ return Get("EH_SponsorshipRenewal"); }}
		public static string EH_Sponsorships{ get{ return Get("EH_Sponsorships"); }}
		public static string EH_StadiumDevelopment{ get{ return Get("EH_StadiumDevelopment"); }}
		public static string EH_StaffSetUp{ get{ return Get("EH_StaffSetUp"); }}
		/// <summary>
		/// As with EH_NotHappy_, the "!" appears only in the key and is replaced by an underscore
		/// in the name.
		/// </summary>
		public static string EH_Thanks_{ get{ return Get("EH_Thanks!"); }}
		public static string EH_TicketPrices{ get{ return Get("EH_TicketPrices"); }}
		public static string EH_TopGoalscorers__0_{ get{ return Get("EH_TopGoalscorers-{0}"); }}
		public static string EH_TrainingGround{ get{ return Get("EH_TrainingGround"); }}
		public static string EH_TrainingGroundDevelopment{ get{ return Get("EH_TrainingGroundDevelopment"); }}
		public static string EH_TrainingRequest{ get{ return Get("EH_TrainingRequest"); }}
		public static string EH_TransferBlocked__0_{ get{ return Get("EH_TransferBlocked-{0}"); }}
		public static string EH_TransferCompleted__0_{ get{ return Get("EH_TransferCompleted-{0}"); }}
		public static string EH_TransferOff__0_{ get{ return Get("EH_TransferOff-{0}"); }}
		public static string EH_TransferOffer__0_{ get{ return Get("EH_TransferOffer-{0}"); }}
		public static string EH_TransferRequest__0_{ get{ return Get("EH_TransferRequest-{0}"); }}
		public static string EH_TransferStatus__0_{ get{ return Get("EH_TransferStatus-{0}"); }}
		public static string EH_TransferTarget{ get{ return Get("EH_TransferTarget"); }}
		public static string EH_TransferWindowClosed{ get{ return Get("EH_TransferWindowClosed"); }}
		public static string EH_TransferWindowClosing{ get{ return Get("EH_TransferWindowClosing"); }}
		public static string EH_TransferWindowOpen{ get{ return Get("EH_TransferWindowOpen"); }}
		public static string EH_UnacceptableBehaviour{ get{ return Get("EH_UnacceptableBehaviour"); }}
		public static string EH_UpdatedPhysioReport{ get{ return Get("EH_UpdatedPhysioReport"); }}
		public static string EH_WageandTransferBudgets{ get{ return Get("EH_WageandTransferBudgets"); }}
		public static string EH_Welcome_{ get{ return Get("EH_Welcome!"); }}
		public static string EH_YouthAcademy{ get{ return Get("EH_YouthAcademy"); }}
		public static string EH_YouthPlayer__0_{ get{ return Get("EH_YouthPlayer-{0}"); }}
		public static string EH_YouthPlayerRecommend__0_{ get{ return Get("EH_YouthPlayerRecommend-{0}"); }}
		/// <summary>
		/// When the placeholder follows the prefix directly, "EH_{0}-Availability" becomes
		/// EH__0__Availability. The steps are "EH_" kept, "{" to "_", "0", "}" to "_", and "-" to
		/// "_", which gives a double underscore on both sides of the 0.
		/// </summary>
		public static string EH__0__Availability{ get{ return Get("EH_{0}-Availability"); }}
		/// <summary>
		/// This key holds two placeholders, {0} and {1}, and both remain in the text passed to Get.
		/// The name shows each one as an underscore-wrapped digit.
		/// </summary>
		public static string EH__0_Blocks_1_LoanMove{ get{ return Get("EH_{0}Blocks{1}LoanMove"); }}
		public static string EH__0_ContractDealOff{ get{ return Get("EH_{0}ContractDealOff"); }}
		public static string EH__0_ContractExpiring{ get{ return Get("EH_{0}ContractExpiring"); }}
		public static string EH__0_ContractOffer{ get{ return Get("EH_{0}ContractOffer"); }}
		public static string EH__0_ContractProposalAccepted{ get{ return Get("EH_{0}ContractProposalAccepted"); }}
		public static string EH__0_ContractProposalRejected{ get{ return Get("EH_{0}ContractProposalRejected"); }}
		public static string EH__0_ContractRenewal{ get{ return Get("EH_{0}ContractRenewal"); }}
		public static string EH__0_ContractRequest{ get{ return Get("EH_{0}ContractRequest"); }}
		public static string EH__0_CupDraw{ get{ return Get("EH_{0}CupDraw"); }}
		/// <summary>
		/// Two placeholders inside one key, each mapped as _0_ and _1_. Since the getter takes no
		/// arguments, the positions of {0} and {1} live only in the key string.
		/// </summary>
		public static string EH__0_Hasjoined_1_{ get{ return Get("EH_{0}Hasjoined{1}"); }}
		public static string EH__0_Hired{ get{ return Get("EH_{0}Hired"); }}
		public static string EH__0_Joinsas_1_{ get{ return Get("EH_{0}Joinsas{1}"); }}
		public static string EH__0_LoanOffer{ get{ return Get("EH_{0}LoanOffer"); }}
		public static string EH__0_Loanto_1_finalised{ get{ return Get("EH_{0}Loanto{1}finalised"); }}
		public static string EH__0_NewContract{ get{ return Get("EH_{0}NewContract"); }}
		public static string EH__0_Notinterestedinjoining_1_{ get{ return Get("EH_{0}Notinterestedinjoining{1}"); }}
		public static string EH__0_Suspended{ get{ return Get("EH_{0}Suspended"); }}
		public static string EH__0_Vacancy{ get{ return Get("EH_{0}Vacancy"); }}
		/// <summary>
		/// The E_ family starts here. E_ and EH_ keys are different strings even when the rest
		/// matches. For example, E_TransferWindowClosed and EH_TransferWindowClosed look up two
		/// separate terms.
		/// </summary>
		public static string E_AgentOffersIllegalPlayer{ get{ return Get("E_AgentOffersIllegalPlayer"); }}
		public static string E_AgentPlayerBoardSuprised{ get{ return Get("E_AgentPlayerBoardSuprised"); }}
		public static string E_AgentPlayerOffer{ get{ return Get("E_AgentPlayerOffer"); }}
		public static string E_AgentPlayerOfferBung{ get{ return Get("E_AgentPlayerOfferBung"); }}
		public static string E_AllBudgetsIncreaseRequest{ get{ return Get("E_AllBudgetsIncreaseRequest"); }}
		public static string E_AnnualTaxPaid{ get{ return Get("E_AnnualTaxPaid"); }}
		public static string E_AnnualTaxRebate{ get{ return Get("E_AnnualTaxRebate"); }}
		public static string E_BoardAcceptsResignation{ get{ return Get("E_BoardAcceptsResignation"); }}
		public static string E_BoardBlocksContractBudget{ get{ return Get("E_BoardBlocksContractBudget"); }}
		public static string E_BoardBlocksContractSquadToBig{ get{ return Get("E_BoardBlocksContractSquadToBig"); }}
		/// <summary>
		/// The trailing 1 and the 2 on the next line are part of each key. Nothing in this class
		/// picks one of the numbered variants over the other.
		/// </summary>
		public static string E_BoardConfInManager1{ get{ return Get("E_BoardConfInManager1"); }}
		public static string E_BoardConfInManager2{ get{ return Get("E_BoardConfInManager2"); }}
		public static string E_BoardDemandsResignation{ get{ return Get("E_BoardDemandsResignation"); }}
		public static string E_BoardDismissesYou{ get{ return Get("E_BoardDismissesYou"); }}
		public static string E_BoardInternalInvestigation{ get{ return Get("E_BoardInternalInvestigation"); }}
		public static string E_BoardLikesSponsorDeal{ get{ return Get("E_BoardLikesSponsorDeal"); }}
		public static string E_BoardSacksManager{ get{ return Get("E_BoardSacksManager"); }}
		public static string E_BoardSacksYou{ get{ return Get("E_BoardSacksYou"); }}
		public static string E_BoardSponsorExpectations{ get{ return Get("E_BoardSponsorExpectations"); }}
		public static string E_BoardSupportsYou{ get{ return Get("E_BoardSupportsYou"); }}
		public static string E_BoardWantsToSackYou{ get{ return Get("E_BoardWantsToSackYou"); }}
		public static string E_BudgetIncreaseRequestRefused{ get{ return Get("E_BudgetIncreaseRequestRefused"); }}
		public static string E_ContractExpired{ get{ return Get("E_ContractExpired"); }}
		public static string E_ContractOfferAccepted{ get{ return Get("E_ContractOfferAccepted"); }}
		public static string E_ContractOfferConsider{ get{ return Get("E_ContractOfferConsider"); }}
		public static string E_ContractOfferConsiderButOtherBids{ get{ return Get("E_ContractOfferConsiderButOtherBids"); }}
		public static string E_ContractOfferInterested{ get{ return Get("E_ContractOfferInterested"); }}
		public static string E_ContractRejectedOutBid{ get{ return Get("E_ContractRejectedOutBid"); }}
		public static string E_ContractRenewalAccepted{ get{ return Get("E_ContractRenewalAccepted"); }}
		public static string E_ContractRenewalNotInterested{ get{ return Get("E_ContractRenewalNotInterested"); }}
		public static string E_ContractRenewalRejected{ get{ return Get("E_ContractRenewalRejected"); }}
		public static string E_CupDraw{ get{ return Get("E_CupDraw"); }}
		public static string E_CupDrawFinal{ get{ return Get("E_CupDrawFinal"); }}
		public static string E_ExBoardMemberAdvice{ get{ return Get("E_ExBoardMemberAdvice"); }}
		public static string E_FansNotHappyFacilities{ get{ return Get("E_FansNotHappyFacilities"); }}
		public static string E_FansNotHappyNoTickets{ get{ return Get("E_FansNotHappyNoTickets"); }}
		public static string E_FansNotHappyStadium{ get{ return Get("E_FansNotHappyStadium"); }}
		public static string E_FansNotHappyWithAmbition{ get{ return Get("E_FansNotHappyWithAmbition"); }}
		public static string E_InvestigationOutcomeGuilty{ get{ return Get("E_InvestigationOutcomeGuilty"); }}
		public static string E_InvestigationOutcomeNothing{ get{ return Get("E_InvestigationOutcomeNothing"); }}
		/// <summary>
		/// E_JobEmail1 through E_JobEmail5 are five independent keys with one property each. Adding
		/// a sixth means adding one more line in the same shape, because no getter builds the key
		/// from a number.
		/// </summary>
		public static string E_JobEmail1{ get{ return Get("E_JobEmail1"); }}
		public static string E_JobEmail2{ get{ return Get("E_JobEmail2"); }}
		public static string E_JobEmail3{ get{ return Get("E_JobEmail3"); }}
		public static string E_JobEmail4{ get{ return Get("E_JobEmail4"); }}
		public static string E_JobEmail5{ get{ return Get("E_JobEmail5"); }}
		public static string E_LoanAccepted{ get{ return Get("E_LoanAccepted"); }}
		public static string E_LoanAcceptedRepeat{ get{ return Get("E_LoanAcceptedRepeat"); }}
		public static string E_LoanEnquiryPlayer{ get{ return Get("E_LoanEnquiryPlayer"); }}
		public static string E_LoanEnquiryPlayerBlocked{ get{ return Get("E_LoanEnquiryPlayerBlocked"); }}
		public static string E_LoanEnquiryPlayerRefused{ get{ return Get("E_LoanEnquiryPlayerRefused"); }}
		public static string E_LoanExpired{ get{ return Get("E_LoanExpired"); }}
		public static string E_LoanOfferClub{ get{ return Get("E_LoanOfferClub"); }}
		public static string E_LoanOfferClubAccept{ get{ return Get("E_LoanOfferClubAccept"); }}
		public static string E_LoanOfferPlayerAccepted{ get{ return Get("E_LoanOfferPlayerAccepted"); }}
		public static string E_LoanOfferPlayerReject{ get{ return Get("E_LoanOfferPlayerReject"); }}
		public static string E_LoanPlayerAgreed{ get{ return Get("E_LoanPlayerAgreed"); }}
		public static string E_LoanPlayerClubRecall{ get{ return Get("E_LoanPlayerClubRecall"); }}
		public static string E_LoanPlayerUsRecall{ get{ return Get("E_LoanPlayerUsRecall"); }}
		public static string E_ManagerBudgetToLowToTarget{ get{ return Get("E_ManagerBudgetToLowToTarget"); }}
		public static string E_ManagerEnquiryPlayer{ get{ return Get("E_ManagerEnquiryPlayer"); }}
		public static string E_ManagerForceHire{ get{ return Get("E_ManagerForceHire"); }}
		public static string E_ManagerNewPlayerDealRequest{ get{ return Get("E_ManagerNewPlayerDealRequest"); }}
		public static string E_ManagerNewStaffDealRequest{ get{ return Get("E_ManagerNewStaffDealRequest"); }}
		public static string E_ManagerNoNewStaffDealRequest{ get{ return Get("E_ManagerNoNewStaffDealRequest"); }}
		/// <summary>
		/// An underscore already in the key, as in "_EmailB", needs no conversion, so the property
		/// name and key stay identical.
		/// </summary>
		public static string E_ManagerNoNewStaffDealRequest_EmailB{ get{ return Get("E_ManagerNoNewStaffDealRequest_EmailB"); }}
		public static string E_ManagerNoPlayerDealRequest_EmailB{ get{ return Get("E_ManagerNoPlayerDealRequest_EmailB"); }}
		/// <summary>
		/// A digit inside a key is kept in the name as written. "1st" is a legal part of an
		/// identifier because it does not stand at the start of the name.
		/// </summary>
		public static string E_ManagerSigningReq1stString{ get{ return Get("E_ManagerSigningReq1stString"); }}
		public static string E_ManagerSigningReq1stStringUpgrade{ get{ return Get("E_ManagerSigningReq1stStringUpgrade"); }}
		public static string E_ManagerSigningReqReserve{ get{ return Get("E_ManagerSigningReqReserve"); }}
		public static string E_ManagerSigningReqReserveUpgrade{ get{ return Get("E_ManagerSigningReqReserveUpgrade"); }}
		public static string E_ManagerStaffMemberNoGood{ get{ return Get("E_ManagerStaffMemberNoGood"); }}
		public static string E_ManagerStaffRecommend{ get{ return Get("E_ManagerStaffRecommend"); }}
		public static string E_ManagerThanksYouBudgetRequest{ get{ return Get("E_ManagerThanksYouBudgetRequest"); }}
		public static string E_ManagerTransferBudgetRequest{ get{ return Get("E_ManagerTransferBudgetRequest"); }}
		public static string E_ManagerUnhappyBudgetReqDenied{ get{ return Get("E_ManagerUnhappyBudgetReqDenied"); }}
		public static string E_ManagerWageBudgetRequest{ get{ return Get("E_ManagerWageBudgetRequest"); }}
		public static string E_MediaReportsManagerInDemand{ get{ return Get("E_MediaReportsManagerInDemand"); }}
		public static string E_NewBoardAtClub{ get{ return Get("E_NewBoardAtClub"); }}
		public static string E_NewBoardInstalledAtClub{ get{ return Get("E_NewBoardInstalledAtClub"); }}
		public static string E_NewContractOfferConfirmed{ get{ return Get("E_NewContractOfferConfirmed"); }}
		public static string E_NewContractOfferRejected{ get{ return Get("E_NewContractOfferRejected"); }}
		public static string E_PersonRetiring{ get{ return Get("E_PersonRetiring"); }}
		public static string E_PlayeDoesntWantDeal{ get{ return Get("E_PlayeDoesntWantDeal"); }}
		public static string E_PlayerInDemandWantsNewDeal{ get{ return Get("E_PlayerInDemandWantsNewDeal"); }}
		public static string E_PlayerNoNewDeal{ get{ return Get("E_PlayerNoNewDeal"); }}
		public static string E_PlayerReturnsTraining{ get{ return Get("E_PlayerReturnsTraining"); }}
		public static string E_PlayerSuspended{ get{ return Get("E_PlayerSuspended"); }}
		public static string E_PlayerSuspendedManyYellows{ get{ return Get("E_PlayerSuspendedManyYellows"); }}
		public static string E_PlayerTransferRequest{ get{ return Get("E_PlayerTransferRequest"); }}
		public static string E_PlayerUnhappyListed{ get{ return Get("E_PlayerUnhappyListed"); }}
		public static string E_PlayerUnhappyNoDeal{ get{ return Get("E_PlayerUnhappyNoDeal"); }}
		public static string E_PlayerWantsDeal{ get{ return Get("E_PlayerWantsDeal"); }}
		public static string E_PlayerWantsImprovedDeal{ get{ return Get("E_PlayerWantsImprovedDeal"); }}
		public static string E_PotentialReport{ get{ return Get("E_PotentialReport"); }}
		public static string E_ScoutPlayerRecommend{ get{ return Get("E_ScoutPlayerRecommend"); }}
		public static string E_ScoutYouthPlayerRecommend2{ get{ return Get("E_ScoutYouthPlayerRecommend2"); }}
		public static string E_SponsorNoRenewal{ get{ return Get("E_SponsorNoRenewal"); }}
		public static string E_SponsorOfferAgreed{ get{ return Get("E_SponsorOfferAgreed"); }}
		public static string E_SponsorOfferFinal{ get{ return Get("E_SponsorOfferFinal"); }}
		public static string E_SponsorOfferGood{ get{ return Get("E_SponsorOfferGood"); }}
		public static string E_SponsorOfferNotGood{ get{ return Get("E_SponsorOfferNotGood"); }}
		public static string E_SponsorOfferYesOrNo{ get{ return Get("E_SponsorOfferYesOrNo"); }}
		public static string E_SponsorRenewal{ get{ return Get("E_SponsorRenewal"); }}
		public static string E_SponsorshipDealAgreed{ get{ return Get("E_SponsorshipDealAgreed"); }}
		public static string E_SponsorshipExpired{ get{ return Get("E_SponsorshipExpired"); }}
		public static string E_SponsorshipRenewalAgreed{ get{ return Get("E_SponsorshipRenewalAgreed"); }}
		public static string E_StaffApproachFailed{ get{ return Get("E_StaffApproachFailed"); }}
		public static string E_StaffApproachRequest{ get{ return Get("E_StaffApproachRequest"); }}
		public static string E_StaffApproachStaffRequest{ get{ return Get("E_StaffApproachStaffRequest"); }}
		public static string E_StaffApproachStaffResigns{ get{ return Get("E_StaffApproachStaffResigns"); }}
		public static string E_StaffApproachStaffWillLeave{ get{ return Get("E_StaffApproachStaffWillLeave"); }}
		public static string E_StaffApproachSuccess{ get{ return Get("E_StaffApproachSuccess"); }}
		public static string E_StaffJobApply{ get{ return Get("E_StaffJobApply"); }}
		public static string E_StaffJobApply2{ get{ return Get("E_StaffJobApply2"); }}
		public static string E_StaffOfferAccepted{ get{ return Get("E_StaffOfferAccepted"); }}
		public static string E_StaffOfferNo{ get{ return Get("E_StaffOfferNo"); }}
		public static string E_StaffResignsJoinsClub{ get{ return Get("E_StaffResignsJoinsClub"); }}
		public static string E_StaffTransferBlocked{ get{ return Get("E_StaffTransferBlocked"); }}
		public static string E_StaffTransferComplete{ get{ return Get("E_StaffTransferComplete"); }}
		public static string E_StaffTransferFailed{ get{ return Get("E_StaffTransferFailed"); }}
		/// <summary>
		/// The 1 and 2 suffixed keys are separate lookups, in the same way as the numbered
		/// board-confidence keys above.
		/// </summary>
		public static string E_StaffVacancyNotFilled1{ get{ return Get("E_StaffVacancyNotFilled1"); }}
		public static string E_StaffVacancyNotFilled2{ get{ return Get("E_StaffVacancyNotFilled2"); }}
		public static string E_TerminateContractAgreed{ get{ return Get("E_TerminateContractAgreed"); }}
		/// <summary>
		/// Three numbered refusal keys follow, each with its own property. Any choice among them is
		/// made by code outside these getters.
		/// </summary>
		public static string E_TerminateContractBoardRefusal1{ get{ return Get("E_TerminateContractBoardRefusal1"); }}
		public static string E_TerminateContractBoardRefusal2{ get{ return Get("E_TerminateContractBoardRefusal2"); }}
		public static string E_TerminateContractBoardRefusal3{ get{ return Get("E_TerminateContractBoardRefusal3"); }}
		public static string E_Topscores{ get{ return Get("E_Topscores"); }}
		public static string E_TransferCancelled{ get{ return Get("E_TransferCancelled"); }}
		public static string E_TransferCompleted{ get{ return Get("E_TransferCompleted"); }}
		public static string E_TransferCompletedBoard{ get{ return Get("E_TransferCompletedBoard"); }}
		public static string E_TransferListAccepted{ get{ return Get("E_TransferListAccepted"); }}
		public static string E_TransferListBlocked{ get{ return Get("E_TransferListBlocked"); }}
		public static string E_TransferListRemoval{ get{ return Get("E_TransferListRemoval"); }}
		public static string E_TransferOfferAccepted{ get{ return Get("E_TransferOfferAccepted"); }}
		/// <summary>
		/// The numbered keys ending in 1, 2 and 3 are three distinct terms. Each property always
		/// requests its own fixed number.
		/// </summary>
		public static string E_TransferOfferReceived1{ get{ return Get("E_TransferOfferReceived1"); }}
		public static string E_TransferOfferReceived2{ get{ return Get("E_TransferOfferReceived2"); }}
		public static string E_TransferOfferReceived3{ get{ return Get("E_TransferOfferReceived3"); }}
		public static string E_TransferOfferWithdrawn{ get{ return Get("E_TransferOfferWithdrawn"); }}
		public static string E_TransferWindowClosed{ get{ return Get("E_TransferWindowClosed"); }}
		public static string E_TransferWindowClosing{ get{ return Get("E_TransferWindowClosing"); }}
		/// <summary>
		/// "Summer" and "Winter" here are separate keys rather than one key filled by a
		/// placeholder. For that reason each season needs its own property.
		/// </summary>
		public static string E_TransferWindowOpenSummer{ get{ return Get("E_TransferWindowOpenSummer"); }}
		public static string E_TransferWindowOpenWinter{ get{ return Get("E_TransferWindowOpenWinter"); }}
		public static string E_UpgradeAcademyCompleted{ get{ return Get("E_UpgradeAcademyCompleted"); }}
		/// <summary>
		/// A new term is added by one line in the same shape. The literal must be the key exactly
		/// as Get expects it, and the property name follows the mapping traced above: spaces and
		/// punctuation become underscores, and the name is cut at 50 characters.
		/// </summary>
		public static string E_UpgradeAcademyConfirmed{ get{ return Get("E_UpgradeAcademyConfirmed"); }}
	}
	
}
