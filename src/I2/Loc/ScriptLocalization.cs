/*
 * Completes ScriptLocalization with a further run of term properties and with the Get overloads
 * that every property, in both declarations of the class, depends on. Reading a property calls the
 * one-argument Get, which forwards the key to LocalizationManager.GetTermTranslation together with
 * LocalizationManager.IsRight2Left, a line length of 0 and ignoreNumbers set to false. The other
 * three overloads let a caller choose those settings, passing along only as many arguments as it
 * supplies. No result is cached, so each access reflects whatever language and text direction are
 * active at that moment.
 */
using UnityEngine;

namespace I2.Loc
{
	static public partial class ScriptLocalization
	{
		/// <summary>
		/// An identifier cannot start with a digit, so the key "1st Team Manager" is exposed with a
		/// leading underscore as _1st_Team_Manager. _1stteammanager and
		/// _8_PAGES_OF_THE_LATEST_FOOTBALL_NEWS below get their underscore for the same reason.
		/// </summary>
		static public string _1st_Team_Manager			{ get { return Get("1st Team Manager"); } }
		static public string _1st_Team_Squad			{ get { return Get("1st Team Squad"); } }
		/// <summary>
		/// This key, "1stteammanager", has no spaces and is all lower case. It is therefore a
		/// different term from the one _1st_Team_Manager fetches.
		/// </summary>
		static public string _1stteammanager			{ get { return Get("1stteammanager"); } }
		static public string _8_PAGES_OF_THE_LATEST_FOOTBALL_NEWS			{ get { return Get("8 PAGES OF THE LATEST FOOTBALL NEWS"); } }
		/// <summary>
		/// A is a one-letter key passed to Get unchanged, in the same way as every longer key.
		/// </summary>
		static public string A			{ get { return Get("A"); } }
		static public string ACADEMY_MANAGERS_REPORT			{ get { return Get("ACADEMY MANAGERS REPORT"); } }
		static public string ACCEPT_JOB			{ get { return Get("ACCEPT JOB"); } }
		static public string ACTION_AREAS			{ get { return Get("ACTION AREAS"); } }
		static public string AGREE			{ get { return Get("AGREE"); } }
		/// <summary>
		/// Nothing is cut from this name: it has exactly the 50 characters of its key, with spaces
		/// turned into underscores. Several longer keys further on appear shortened in their names.
		/// </summary>
		static public string Above_is_my_strongest_11_in_my_preferred_formation			{ get { return Get("Above is my strongest 11 in my preferred formation"); } }
		static public string Academy			{ get { return Get("Academy"); } }
		static public string Academy_Costs			{ get { return Get("Academy Costs"); } }
		/// <summary>
		/// Academy_Facilites and Academy_Facilities differ by a single letter and send two
		/// different keys. Which text a screen shows depends on which property it reads, so compare
		/// the literals before choosing one.
		/// </summary>
		static public string Academy_Facilites			{ get { return Get("Academy Facilites"); } }
		static public string Academy_Facilities			{ get { return Get("Academy Facilities"); } }
		static public string Academy_Manager			{ get { return Get("Academy Manager"); } }
		static public string AcademyFacilitiesPoor			{ get { return Get("AcademyFacilitiesPoor"); } }
		static public string AcademyLevel			{ get { return Get("AcademyLevel"); } }
		static public string AcademyManager			{ get { return Get("AcademyManager"); } }
		static public string AcademyManagerRecommend			{ get { return Get("AcademyManagerRecommend"); } }
		static public string AcademyManagerRemind			{ get { return Get("AcademyManagerRemind"); } }
		static public string Accept			{ get { return Get("Accept"); } }
		/// <summary>
		/// ACCEPT_JOB above and Accept_Job here differ only in case, which C# allows as separate
		/// identifiers. They send "ACCEPT JOB" and "Accept Job" respectively.
		/// </summary>
		static public string Accept_Job			{ get { return Get("Accept Job"); } }
		static public string Achievements			{ get { return Get("Achievements"); } }
		static public string AchillesTendonitis			{ get { return Get("AchillesTendonitis"); } }
		static public string Acquire_coins_to_spend_on_upgrades			{ get { return Get("Acquire coins to spend on upgrades"); } }
		static public string Active_Searches			{ get { return Get("Active Searches"); } }
		static public string Adequate			{ get { return Get("Adequate"); } }
		static public string Advance			{ get { return Get("Advance"); } }
		static public string Advancing			{ get { return Get("Advancing"); } }
		static public string Afghan			{ get { return Get("Afghan"); } }
		static public string Age			{ get { return Get("Age"); } }
		static public string Aged			{ get { return Get("Aged"); } }
		static public string Agent			{ get { return Get("Agent"); } }
		static public string AgentRejected			{ get { return Get("AgentRejected"); } }
		static public string AgentWageDemand			{ get { return Get("AgentWageDemand"); } }
		/// <summary>
		/// "Agents Fee s" turns into Agents_Fee_s, with the lone "s" keeping its own underscore.
		/// </summary>
		static public string Agents_Fee_s			{ get { return Get("Agents Fee s"); } }
		static public string AgreeToProceed			{ get { return Get("AgreeToProceed"); } }
		static public string Albanian			{ get { return Get("Albanian"); } }
		static public string Algerian			{ get { return Get("Algerian"); } }
		static public string All			{ get { return Get("All"); } }
		static public string Allcomps			{ get { return Get("Allcomps"); } }
		static public string AlreadySearchingForPlayersChangeCriteria			{ get { return Get("AlreadySearchingForPlayersChangeCriteria"); } }
		static public string American			{ get { return Get("American"); } }
		static public string Andorran			{ get { return Get("Andorran"); } }
		static public string Angolan			{ get { return Get("Angolan"); } }
		static public string Annual_Revenue			{ get { return Get("Annual Revenue"); } }
		static public string Annual_Sponsorship			{ get { return Get("Annual Sponsorship"); } }
		static public string Annual_Sponsorship_Revenue			{ get { return Get("Annual Sponsorship Revenue"); } }
		static public string Annual_TV_Money			{ get { return Get("Annual TV Money"); } }
		static public string AnteriorCruciateLigamentTear			{ get { return Get("AnteriorCruciateLigamentTear"); } }
		static public string Antiguans			{ get { return Get("Antiguans"); } }
		static public string Any			{ get { return Get("Any"); } }
		static public string Apply			{ get { return Get("Apply"); } }
		/// <summary>
		/// Braces are not allowed in identifiers, so every character of " {0} " except the digit
		/// became an underscore: "Approx {0} months" gives Approx__0__months. The property passes
		/// no value for {0}. It only looks the term up, and nothing in this class fills in the
		/// placeholder.
		/// </summary>
		static public string Approx__0__months			{ get { return Get("Approx {0} months"); } }
		static public string Approx__0__weeks			{ get { return Get("Approx {0} weeks"); } }
		static public string Argentinean			{ get { return Get("Argentinean"); } }
		static public string Armenian			{ get { return Get("Armenian"); } }
		/// <summary>
		/// Both keys share their first 50 characters, which would have produced two identical
		/// names. The suffixes _1 and _2 keep them apart, appended to the shared prefix ending in
		/// "imp". The keys themselves differ only by one extra space after "position".
		/// </summary>
		static public string Arrows_next_to_players_mean_you_should_look_to_imp_1			{ get { return Get("Arrows next to players mean you should look to improve this position  The redder the arrow the more this position needs improving"); } }
		static public string Arrows_next_to_players_mean_you_should_look_to_imp_2			{ get { return Get("Arrows next to players mean you should look to improve this position The redder the arrow the more this position needs improving"); } }
		static public string Asking_Price			{ get { return Get("Asking Price"); } }
		static public string Assertive			{ get { return Get("Assertive"); } }
		static public string Assistant_Manager			{ get { return Get("Assistant Manager"); } }
		static public string Assists			{ get { return Get("Assists"); } }
		static public string Asst			{ get { return Get("Asst"); } }
		static public string Attack			{ get { return Get("Attack"); } }
		static public string Attackers			{ get { return Get("Attackers"); } }
		static public string Attacking			{ get { return Get("Attacking"); } }
		static public string Australian			{ get { return Get("Australian"); } }
		static public string Austrian			{ get { return Get("Austrian"); } }
		/// <summary>
		/// Reading any of these properties inside a per-frame loop repeats the lookup on every
		/// read. Storing the returned string avoids the repeated lookup, but the stored copy will
		/// not follow a later language change.
		/// </summary>
		static public string Auto_Pick			{ get { return Get("Auto Pick"); } }
		static public string Available_Funds			{ get { return Get("Available Funds"); } }
		static public string Available_Jobs			{ get { return Get("Available Jobs"); } }
		static public string AvailableFundsAmount			{ get { return Get("AvailableFundsAmount"); } }
		static public string AvailableWages			{ get { return Get("AvailableWages"); } }
		static public string Average_Age			{ get { return Get("Average Age"); } }
		static public string Average_Gate_Receipts			{ get { return Get("Average Gate Receipts"); } }
		static public string Average_Gate_Receipts_Per_Game			{ get { return Get("Average Gate Receipts Per Game"); } }
		static public string Average_Matchday_Merchandise_Revenue			{ get { return Get("Average Matchday Merchandise Revenue"); } }
		static public string Average_Merchandise_Revenue_Per_Game			{ get { return Get("Average Merchandise Revenue Per Game"); } }
		static public string Average_Ticket_Price			{ get { return Get("Average Ticket Price"); } }
		static public string Average_Wage			{ get { return Get("Average Wage"); } }
		static public string Average_Weekly_Commercial_Revenue			{ get { return Get("Average Weekly Commercial Revenue"); } }
		static public string AveragePtsPerGame			{ get { return Get("AveragePtsPerGame"); } }
		static public string Avoidrelegation			{ get { return Get("Avoidrelegation"); } }
		static public string Azerbaijani			{ get { return Get("Azerbaijani"); } }
		/// <summary>
		/// BACK here and Back two lines down are separate properties with separate keys,
		/// distinguished only by case.
		/// </summary>
		static public string BACK			{ get { return Get("BACK"); } }
		static public string BUDGET_INCREASE_REQUEST			{ get { return Get("BUDGET INCREASE REQUEST"); } }
		static public string Back			{ get { return Get("Back"); } }
		static public string Back_To_List			{ get { return Get("Back To List"); } }
		static public string BackToInbox			{ get { return Get("BackToInbox"); } }
		static public string Bahamian			{ get { return Get("Bahamian"); } }
		static public string Bahraini			{ get { return Get("Bahraini"); } }
		static public string Balanced			{ get { return Get("Balanced"); } }
		static public string Bangladeshi			{ get { return Get("Bangladeshi"); } }
		static public string Bank_Balance			{ get { return Get("Bank Balance"); } }
		static public string Barbadian			{ get { return Get("Barbadian"); } }
		static public string Barbudans			{ get { return Get("Barbudans"); } }
		static public string Batswana			{ get { return Get("Batswana"); } }
		static public string BeginMatch			{ get { return Get("BeginMatch"); } }
		static public string Belarusian			{ get { return Get("Belarusian"); } }
		static public string Belgian			{ get { return Get("Belgian"); } }
		static public string Belizean			{ get { return Get("Belizean"); } }
		/// <summary>
		/// The name is cut at 50 characters, after "and"; the key continues to the end of the
		/// sentence, and the whole sentence is what is looked up.
		/// </summary>
		static public string Below_is_our_standard_weekly_training_schedule_and			{ get { return Get("Below is our standard weekly training schedule and our training focus for the current week"); } }
		static public string Beninese			{ get { return Get("Beninese"); } }
		static public string Best_Value			{ get { return Get("Best Value"); } }
		static public string Better_scout_rating_needed_for_this_search			{ get { return Get("Better scout rating needed for this search"); } }
		static public string Bhutanese			{ get { return Get("Bhutanese"); } }
		static public string Billionaire_Investment			{ get { return Get("Billionaire Investment"); } }
		static public string BillionaireInvestment			{ get { return Get("BillionaireInvestment"); } }
		static public string Board_Confidence			{ get { return Get("Board Confidence"); } }
		static public string Board_Confidences			{ get { return Get("Board Confidences"); } }
		static public string Board_Style			{ get { return Get("Board Style"); } }
		static public string Board_may_require_increased_targets			{ get { return Get("Board may require increased targets"); } }
		static public string Board_of_Directors			{ get { return Get("Board of Directors"); } }
		static public string BoardAllowPerOfTransferFee			{ get { return Get("BoardAllowPerOfTransferFee"); } }
		static public string BoardArea			{ get { return Get("BoardArea"); } }
		static public string BoardBudgetsSet			{ get { return Get("BoardBudgetsSet"); } }
		static public string BoardBuyCoins			{ get { return Get("BoardBuyCoins"); } }
		static public string BoardConcernedWithForm			{ get { return Get("BoardConcernedWithForm"); } }
		static public string BoardDelightedCupWin			{ get { return Get("BoardDelightedCupWin"); } }
		static public string BoardDisapointedCupExit			{ get { return Get("BoardDisapointedCupExit"); } }
		static public string BoardIntroductionadvice			{ get { return Get("BoardIntroductionadvice"); } }
		static public string BoardInvestmentReq			{ get { return Get("BoardInvestmentReq"); } }
		static public string BoardPhilosopyResponse1			{ get { return Get("BoardPhilosopyResponse1"); } }
		static public string BoardPhilosopyResponse2			{ get { return Get("BoardPhilosopyResponse2"); } }
		static public string BoardPleasedWithForm			{ get { return Get("BoardPleasedWithForm"); } }
		static public string BoardProgressConcernsDec			{ get { return Get("BoardProgressConcernsDec"); } }
		/// <summary>
		/// The six BoardProgress entries are independent terms. A caller choosing by two conditions
		/// must map them to these names itself, or build keys such as "BoardProgress" + "Pleased" +
		/// "Jan", which gives "BoardProgressPleasedJan".
		/// </summary>
		static public string BoardProgressConcernsJan			{ get { return Get("BoardProgressConcernsJan"); } }
		static public string BoardProgressPleasedDec			{ get { return Get("BoardProgressPleasedDec"); } }
		static public string BoardProgressPleasedJan			{ get { return Get("BoardProgressPleasedJan"); } }
		static public string BoardProgressSatisfiedDec			{ get { return Get("BoardProgressSatisfiedDec"); } }
		static public string BoardProgressSatisfiedJan			{ get { return Get("BoardProgressSatisfiedJan"); } }
		static public string BoardRecommendedOffer			{ get { return Get("BoardRecommendedOffer"); } }
		static public string BoardSetPhilosophy			{ get { return Get("BoardSetPhilosophy"); } }
		static public string BoardSetPhilosophyForCustom			{ get { return Get("BoardSetPhilosophyForCustom"); } }
		static public string BoardTargetSet			{ get { return Get("BoardTargetSet"); } }
		static public string BoardUpgradeAdvice			{ get { return Get("BoardUpgradeAdvice"); } }
		static public string BoardWageIncreaseOffer			{ get { return Get("BoardWageIncreaseOffer"); } }
		static public string BoardWelcome			{ get { return Get("BoardWelcome"); } }
		static public string BoardWelcome1			{ get { return Get("BoardWelcome1"); } }
		static public string Boardurgesimprovements			{ get { return Get("Boardurgesimprovements"); } }
		static public string Bolivian			{ get { return Get("Bolivian"); } }
		/// <summary>
		/// The numbers in Boost_Available_Funds_By_100 and Boost_Available_Funds_By_50 are part of
		/// the keys only. These getters return text and do nothing else.
		/// </summary>
		static public string Boost_Available_Funds_By_100			{ get { return Get("Boost Available Funds By 100"); } }
		static public string Boost_Available_Funds_By_50			{ get { return Get("Boost Available Funds By 50"); } }
		static public string Boost_Manager_Morale			{ get { return Get("Boost Manager Morale"); } }
		static public string Boost_Squad_Fitness			{ get { return Get("Boost Squad Fitness"); } }
		static public string Boost_Squad_Morale			{ get { return Get("Boost Squad Morale"); } }
		/// <summary>
		/// This key has two spaces after "to", which produces the double underscore; the next
		/// property holds the single-space form of the same words.
		/// </summary>
		static public string Boosts_Managers_Morale_to__Very_Happy			{ get { return Get("Boosts Managers Morale to  Very Happy"); } }
		static public string Boosts_Managers_Morale_to_Very_Happy			{ get { return Get("Boosts Managers Morale to Very Happy"); } }
		static public string Boosts_Wage_Budget_By_15			{ get { return Get("Boosts Wage Budget By 15"); } }
		static public string Boosts_Wage_Budget_By_25			{ get { return Get("Boosts Wage Budget By 25"); } }
		static public string Boosts_managers_morale			{ get { return Get("Boosts managers morale"); } }
		static public string Boosts_staff_and_squad_morale			{ get { return Get("Boosts staff and squad morale"); } }
		/// <summary>
		/// Three spaces in the key give the three underscores before Fitness, beside the
		/// single-space version on the next line.
		/// </summary>
		static public string Boosts_staff_and_squad_morale___Fitness			{ get { return Get("Boosts staff and squad morale   Fitness"); } }
		static public string Boosts_staff_and_squad_morale_Fitness			{ get { return Get("Boosts staff and squad morale Fitness"); } }
		static public string Bosnian			{ get { return Get("Bosnian"); } }
		static public string Brazilian			{ get { return Get("Brazilian"); } }
		static public string British			{ get { return Get("British"); } }
		static public string BrokenJaw			{ get { return Get("BrokenJaw"); } }
		static public string BrokenNose			{ get { return Get("BrokenNose"); } }
		static public string BrokenToe			{ get { return Get("BrokenToe"); } }
		static public string BruisedAnkle			{ get { return Get("BruisedAnkle"); } }
		static public string BruisedKnee			{ get { return Get("BruisedKnee"); } }
		static public string BruisedRib			{ get { return Get("BruisedRib"); } }
		static public string BruisedShin			{ get { return Get("BruisedShin"); } }
		static public string BruisedToe			{ get { return Get("BruisedToe"); } }
		static public string Bruneian			{ get { return Get("Bruneian"); } }
		/// <summary>
		/// BtnNo and BtnYes are plain keys without spaces, used verbatim as the names.
		/// </summary>
		static public string BtnNo			{ get { return Get("BtnNo"); } }
		static public string BtnYes			{ get { return Get("BtnYes"); } }
		static public string Budgets			{ get { return Get("Budgets"); } }
		/// <summary>
		/// The name is cut at 50 characters, after "way"; the literal runs on to "to the top
		/// leagues".
		/// </summary>
		static public string Build_your_own_club_from_scratch_and_work_your_way			{ get { return Get("Build your own club from scratch and work your way to the top leagues"); } }
		static public string Bulgarian			{ get { return Get("Bulgarian"); } }
		static public string Burkinabe			{ get { return Get("Burkinabe"); } }
		static public string Burmese			{ get { return Get("Burmese"); } }
		static public string Burundian			{ get { return Get("Burundian"); } }
		static public string ButtonOkay			{ get { return Get("ButtonOkay"); } }
		static public string CAMAttackingMids			{ get { return Get("CAMAttackingMids"); } }
		static public string CBCentreBacks			{ get { return Get("CBCentreBacks"); } }
		static public string CDMDefensiveMids			{ get { return Get("CDMDefensiveMids"); } }
		/// <summary>
		/// CF is a two-letter key passed through unchanged, like A above.
		/// </summary>
		static public string CF			{ get { return Get("CF"); } }
		static public string CFCentreForwards			{ get { return Get("CFCentreForwards"); } }
		static public string CLUB_INFORMATION			{ get { return Get("CLUB INFORMATION"); } }
		static public string CLUB_OVERVIEW			{ get { return Get("CLUB OVERVIEW"); } }
		static public string CLUB_SEEKS_EXPERIENCED_DIRECTOR_OF_FOOTBALL			{ get { return Get("CLUB SEEKS EXPERIENCED DIRECTOR OF FOOTBALL"); } }
		static public string CMCentreMids			{ get { return Get("CMCentreMids"); } }
		static public string CONFIRMED			{ get { return Get("CONFIRMED"); } }
		static public string CORNERS			{ get { return Get("CORNERS"); } }
		static public string CREATE_SCOUT_SEARCH			{ get { return Get("CREATE SCOUT SEARCH"); } }
		static public string CREATE_YOUR_AVATAR			{ get { return Get("CREATE YOUR AVATAR"); } }
		static public string CURRENT_PRICE			{ get { return Get("CURRENT PRICE"); } }
		static public string Cambodian			{ get { return Get("Cambodian"); } }
		static public string Cameroonian			{ get { return Get("Cameroonian"); } }
		static public string Canadian			{ get { return Get("Canadian"); } }
		static public string Cancel			{ get { return Get("Cancel"); } }
		static public string CancelSearch			{ get { return Get("CancelSearch"); } }
		static public string CandidatesRequiredMinRating			{ get { return Get("CandidatesRequiredMinRating"); } }
		static public string CannotProceedNotEnoughBudget			{ get { return Get("CannotProceedNotEnoughBudget"); } }
		static public string Capacity			{ get { return Get("Capacity"); } }
		/// <summary>
		/// "Capacity 30 400" keeps its digits in the key, and the name joins them with underscores.
		/// The getter returns the term's text and reads no capacity value.
		/// </summary>
		static public string Capacity_30_400			{ get { return Get("Capacity 30 400"); } }
		static public string CapacityAmount			{ get { return Get("CapacityAmount"); } }
		/// <summary>
		/// Properties whose names end in Amount, such as this one and CapacityAmount, still only
		/// fetch text. The shown code formats nothing into it, so any figure must be added by the
		/// caller after the lookup.
		/// </summary>
		static public string CapacityWithAmount			{ get { return Get("CapacityWithAmount"); } }
		static public string Capcity			{ get { return Get("Capcity"); } }
		static public string Cape_Verdean			{ get { return Get("Cape Verdean"); } }
		static public string Career			{ get { return Get("Career"); } }
		static public string Career_Mode			{ get { return Get("Career Mode"); } }
		static public string Career_Stats			{ get { return Get("Career Stats"); } }
		static public string Caretaker			{ get { return Get("Caretaker"); } }
		static public string Cautious			{ get { return Get("Cautious"); } }
		static public string Celebrity_Investment			{ get { return Get("Celebrity Investment"); } }
		static public string CenterAttackingMidfieldShort			{ get { return Get("CenterAttackingMidfieldShort"); } }
		static public string CenterBackShort			{ get { return Get("CenterBackShort"); } }
		static public string CenterDefensiveMidfieldShort			{ get { return Get("CenterDefensiveMidfieldShort"); } }
		static public string CenterForwardShort			{ get { return Get("CenterForwardShort"); } }
		static public string CenterMidfieldShort			{ get { return Get("CenterMidfieldShort"); } }
		static public string Central_African			{ get { return Get("Central African"); } }
		static public string Chadian			{ get { return Get("Chadian"); } }
		static public string Chairman			{ get { return Get("Chairman"); } }
		static public string ChampLeagueKnockOutQual			{ get { return Get("ChampLeagueKnockOutQual"); } }
		static public string ChampLeagueKnockoutFail			{ get { return Get("ChampLeagueKnockoutFail"); } }
		static public string ChampLeagueKnockoutFailUEFAQual			{ get { return Get("ChampLeagueKnockoutFailUEFAQual"); } }
		static public string ChampionsLeague			{ get { return Get("ChampionsLeague"); } }
		static public string Chance			{ get { return Get("Chance"); } }
		static public string Change_Philosophy			{ get { return Get("Change Philosophy"); } }
		static public string Change_Preferred_Country			{ get { return Get("Change Preferred Country"); } }
		static public string Change_Ticket_Prices			{ get { return Get("Change Ticket Prices"); } }
		static public string Chilean			{ get { return Get("Chilean"); } }
		static public string Chinese			{ get { return Get("Chinese"); } }
		static public string Choose_Your_Game_Mode			{ get { return Get("Choose Your Game Mode"); } }
		static public string Closing_Balance			{ get { return Get("Closing Balance"); } }
		static public string Club_Director			{ get { return Get("Club Director"); } }
		static public string Club_Fanbase			{ get { return Get("Club Fanbase"); } }
		static public string Club_Finances			{ get { return Get("Club Finances"); } }
		static public string Club_Overview			{ get { return Get("Club Overview"); } }
		static public string Club_Partners			{ get { return Get("Club Partners"); } }
		static public string Club_Records			{ get { return Get("Club Records"); } }
		static public string Club_Seeks_Experienced_Director			{ get { return Get("Club Seeks Experienced Director"); } }
		/// <summary>
		/// These two names share a 50-character prefix ending in "in_". The suffixes _1 and _2 are
		/// added after it, which is why a double underscore appears before the digit. Their keys
		/// are full paragraphs that differ only in how many spaces separate some words, so any edit
		/// to either literal changes the key sent to the lookup.
		/// </summary>
		static public string Club_Soccer_Director_allows_users_to_take_part_in__1			{ get { return Get("Club Soccer Director allows users to take part in real world football environment and recreate events in a real world football environment   Third party names are used only to describe actual involvement in such events and for no other reason  No third party  player  club  organisation or other  endorses or is associated with Club Soccer Director and RennoBex Ltd makes no representation of any kind   No proprietary image or likeness of any third party  player  club  organisation  stadium or other  is intentionally used in this software product and any similarity with any graphical element of this software product is co incidental and does not imply any endorsement or association with Club Soccer Director   All third party trademarks are the property of their respective owners and RennoBex Ltd makes no warranty or representations in respect of them"); } }
		static public string Club_Soccer_Director_allows_users_to_take_part_in__2			{ get { return Get("Club Soccer Director allows users to take part in real world football environment and recreate events in a real world football environment Third party names are used only to describe actual involvement in such events and for no other reason No third party player club organisation or other endorses or is associated with Club Soccer Director and RennoBex Ltd makes no representation of any kind No proprietary image or likeness of any third party player club organisation stadium or other is intentionally used in this software product and any similarity with any graphical element of this software product is co incidental and does not imply any endorsement or association with Club Soccer Director All third party trademarks are the property of their respective owners and RennoBex Ltd makes no warranty or representations in respect of them"); } }
		/// <summary>
		/// The key is an entire paragraph, and the name keeps only its first 50 characters, cut
		/// inside a word. GetTermTranslation receives the whole paragraph, so changing even one
		/// character of the literal sends a different key.
		/// </summary>
		static public string Club_Soccer_Director_is_a_complex_game_and_at_time			{ get { return Get("Club Soccer Director is a complex game and at times can be challenging  We hope you enjoy the game  but if you are finding it difficult and need some advice  then you can get it touch via our game forums https www clubsoccerdirector co uk forum club soccer community Facebook forum  https www facebook com clubsoccerdirector Twitter  https twitter com clubsoccergame If you have any issues or bugs to report or would like to suggest features to be added to the game then please contact us by email on info rennobex com Thank you for playing Club Soccer Director"); } }
		static public string ClubDoesNotHaveFunds			{ get { return Get("ClubDoesNotHaveFunds"); } }
		static public string ClubsAcademyFacilitiesRatedAs			{ get { return Get("ClubsAcademyFacilitiesRatedAs"); } }
		static public string ClubsStadiumRatedAs			{ get { return Get("ClubsStadiumRatedAs"); } }
		static public string ClubsTrainingGroundRatedAs			{ get { return Get("ClubsTrainingGroundRatedAs"); } }
		static public string CoachAdoptPlaystyle			{ get { return Get("CoachAdoptPlaystyle"); } }
		static public string CoachAdoptPlaystyleNo			{ get { return Get("CoachAdoptPlaystyleNo"); } }
		static public string CoachAdoptPlaystyleYes			{ get { return Get("CoachAdoptPlaystyleYes"); } }
		static public string CoachAgreesWithPlaystyle			{ get { return Get("CoachAgreesWithPlaystyle"); } }
		static public string CoachDoesntSuitManager			{ get { return Get("CoachDoesntSuitManager"); } }
		static public string CoachWontAdoptPlaystyle			{ get { return Get("CoachWontAdoptPlaystyle"); } }
		static public string CoachesProfile			{ get { return Get("CoachesProfile"); } }
		static public string Coaching_Badge			{ get { return Get("Coaching Badge"); } }
		static public string Coaching_Level			{ get { return Get("Coaching Level"); } }
		/// <summary>
		/// CoachingQualification1 to 6 follow one pattern, so Get("CoachingQualification" + level)
		/// reproduces their keys for levels 1 through 6.
		/// </summary>
		static public string CoachingQualification1			{ get { return Get("CoachingQualification1"); } }
		static public string CoachingQualification2			{ get { return Get("CoachingQualification2"); } }
		static public string CoachingQualification3			{ get { return Get("CoachingQualification3"); } }
		static public string CoachingQualification4			{ get { return Get("CoachingQualification4"); } }
		static public string CoachingQualification5			{ get { return Get("CoachingQualification5"); } }
		static public string CoachingQualification6			{ get { return Get("CoachingQualification6"); } }
		static public string CoachingStyleRequested			{ get { return Get("CoachingStyleRequested"); } }
		static public string Colombian			{ get { return Get("Colombian"); } }
		static public string ComManagerIntroduction			{ get { return Get("ComManagerIntroduction"); } }
		static public string Commercial_Costs			{ get { return Get("Commercial Costs"); } }
		static public string Commercial_Manager			{ get { return Get("Commercial Manager"); } }
		static public string Commercial_Revenues			{ get { return Get("Commercial Revenues"); } }
		static public string Commercial_Sales			{ get { return Get("Commercial Sales"); } }
		static public string CommercialMan			{ get { return Get("CommercialMan"); } }
		static public string CommercialProfile			{ get { return Get("CommercialProfile"); } }
		static public string Comoran			{ get { return Get("Comoran"); } }
		static public string Compare_to_Squad			{ get { return Get("Compare to Squad"); } }
		static public string Compensation_Offer			{ get { return Get("Compensation Offer"); } }
		static public string Competition_Income			{ get { return Get("Competition Income"); } }
		static public string Competitions			{ get { return Get("Competitions"); } }
		static public string Condition			{ get { return Get("Condition"); } }
		static public string ConfirmSquad			{ get { return Get("ConfirmSquad"); } }
		static public string Confirmed			{ get { return Get("Confirmed"); } }
		static public string Congolese			{ get { return Get("Congolese"); } }
		static public string Construction_Time			{ get { return Get("Construction Time"); } }
		static public string ConstructionDurationAmountWeeks			{ get { return Get("ConstructionDurationAmountWeeks"); } }
		static public string Continue			{ get { return Get("Continue"); } }
		static public string Contract_Exp			{ get { return Get("Contract Exp"); } }
		static public string Contract_Expiry			{ get { return Get("Contract Expiry"); } }
		static public string Contract_Offer			{ get { return Get("Contract Offer"); } }
		static public string Contract_Status			{ get { return Get("Contract Status"); } }
		static public string Contract_Term			{ get { return Get("Contract Term"); } }
		static public string Contract_Termination			{ get { return Get("Contract Termination"); } }
		static public string ContractExp			{ get { return Get("ContractExp"); } }
		static public string ContractExtensionOffer			{ get { return Get("ContractExtensionOffer"); } }
		static public string Controlling			{ get { return Get("Controlling"); } }
		/// <summary>
		/// These two names are 45 characters long, though their keys are longer, and they differ
		/// only where the first key has two spaces. As with the other long keys, the literal is
		/// passed whole.
		/// </summary>
		static public string Copyright_2017_RennoBex_Ltd__Club_Soccer_Dire			{ get { return Get("Copyright 2017 RennoBex Ltd  Club Soccer Director is a trade mark of RennoBex Ltd  All Rights Reserved"); } }
		static public string Copyright_2017_RennoBex_Ltd_Club_Soccer_Direc			{ get { return Get("Copyright 2017 RennoBex Ltd Club Soccer Director is a trade mark of RennoBex Ltd All Rights Reserved"); } }
		static public string Corner			{ get { return Get("Corner"); } }
		static public string CornerShort			{ get { return Get("CornerShort"); } }
		static public string Cost			{ get { return Get("Cost"); } }
		static public string CostUpgradeAcademy			{ get { return Get("CostUpgradeAcademy"); } }
		static public string CostUpgradeFacilities			{ get { return Get("CostUpgradeFacilities"); } }
		static public string CostUpgradeTrainingGround			{ get { return Get("CostUpgradeTrainingGround"); } }
		static public string Costa_Rican			{ get { return Get("Costa Rican"); } }
		static public string Counter_Attack			{ get { return Get("Counter Attack"); } }
		static public string Create_Player_Search			{ get { return Get("Create Player Search"); } }
		static public string Create_Player_Search__Via_Scout			{ get { return Get("Create Player Search  Via Scout"); } }
		static public string Create_Player_Search_Via_Scout			{ get { return Get("Create Player Search Via Scout"); } }
		static public string Create_Your_Avatar			{ get { return Get("Create Your Avatar"); } }
		static public string Create_Your_Club			{ get { return Get("Create Your Club"); } }
		static public string Create_a_Club			{ get { return Get("Create a Club"); } }
		static public string Croatian			{ get { return Get("Croatian"); } }
		/// <summary>
		/// CrossShort is the last property in this block. The Get overloads below serve it and
		/// every property in both declarations of the class.
		/// </summary>
		static public string CrossShort			{ get { return Get("CrossShort"); } }

		
		
		
		/// <summary>
		/// Every property calls this overload. It reads LocalizationManager.IsRight2Left at call
		/// time, so right-to-left handling follows the current language. The fixed 0 and false go
		/// on as the line-length and ignoreNumbers arguments, and what they mean is decided inside
		/// GetTermTranslation. Whatever GetTermTranslation returns for an unknown term is returned
		/// as is, since this method adds no fallback.
		/// </summary>
		static public string Get (string Term) { return LocalizationManager.GetTermTranslation (Term, LocalizationManager.IsRight2Left, 0, false); }
		/// <summary>
		/// Uses the caller's FixForRTL in place of IsRight2Left and passes only two arguments. The
		/// remaining settings are whatever GetTermTranslation uses for a two-argument call, not
		/// necessarily the 0 and false used above.
		/// </summary>
		static public string Get (string Term, bool FixForRTL) { return LocalizationManager.GetTermTranslation(Term, FixForRTL); }
		/// <summary>
		/// Adds a caller-chosen maxLineLengthForRTL but leaves ignoreNumbers unspecified, so its
		/// value comes from GetTermTranslation's own three-argument form.
		/// </summary>
		static public string Get (string Term, bool FixForRTL, int maxLineLengthForRTL) { return LocalizationManager.GetTermTranslation (Term, FixForRTL, maxLineLengthForRTL); }
		/// <summary>
		/// Forwards all four values unchanged. For example, Get(term,
		/// LocalizationManager.IsRight2Left, 0, false) sends exactly the arguments the one-argument
		/// overload sends.
		/// </summary>
		static public string Get (string Term, bool FixForRTL, int maxLineLengthForRTL, bool ignoreNumbers) { return LocalizationManager.GetTermTranslation (Term, FixForRTL, maxLineLengthForRTL, ignoreNumbers); }
	}
}
