/*
 * Exposes a block of localization terms as static read-only string properties of the partial
 * ScriptLocalization class, so callers can write ScriptLocalization.Finances instead of passing a
 * raw key. Each getter hands a fixed string literal to ScriptLocalization.Get(string), declared
 * with the other half of the properties, which asks LocalizationManager.GetTermTranslation for the
 * translation under the current right-to-left setting. Nothing is stored here, so every read is a
 * fresh lookup and a language change shows up on the next access. The property name and its key
 * literal often differ, and only the literal decides which term is fetched.
 */
using UnityEngine;
using System.Collections.Generic;

namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// The key here contains the underscore itself, so name and key are identical. An
		/// underscore in a property name therefore does not always stand for a space in the key. To
		/// find a term in the localization data, search for the quoted literal rather than
		/// rebuilding it from the property name.
		/// </summary>
		public static string E_UpgradeFacilitiesCompleted { get{ return Get ("E_UpgradeFacilitiesCompleted"); } }
		public static string E_UpgradeFacilitiesConfirmed { get{ return Get ("E_UpgradeFacilitiesConfirmed"); } }
		public static string E_UpgradeSeatingCompleted { get{ return Get ("E_UpgradeSeatingCompleted"); } }
		public static string E_UpgradeSeatingConfirmed { get{ return Get ("E_UpgradeSeatingConfirmed"); } }
		public static string E_UpgradeStadiumCompleted { get{ return Get ("E_UpgradeStadiumCompleted"); } }
		public static string E_UpgradeStadiumConfirmed { get{ return Get ("E_UpgradeStadiumConfirmed"); } }
		public static string E_UpgradeTimescales { get{ return Get ("E_UpgradeTimescales"); } }
		public static string E_UpgradeTrainingGCompleted { get{ return Get ("E_UpgradeTrainingGCompleted"); } }
		public static string E_UpgradeTrainingGConfirmed { get{ return Get ("E_UpgradeTrainingGConfirmed"); } }
		/// <summary>
		/// These are properties, not constants, so none of them can appear where C# needs a
		/// compile-time constant, such as a switch case label or an attribute argument. The value
		/// exists only once LocalizationManager has answered at run time.
		/// </summary>
		public static string E_WageBudgetIncreaseRequest { get{ return Get ("E_WageBudgetIncreaseRequest"); } }
		public static string E_WeeklyFinance { get{ return Get ("E_WeeklyFinance"); } }
		/// <summary>
		/// These two neighbouring properties fetch two independent terms. Nothing here links them
		/// or chooses between them, so the calling code that decides which message applies must
		/// read the matching property itself.
		/// </summary>
		public static string E_YouSackManagerBoardHappy { get{ return Get ("E_YouSackManagerBoardHappy"); } }
		public static string E_YouSackManagerBoardNotHappy { get{ return Get ("E_YouSackManagerBoardNotHappy"); } }
		public static string E_YourTransferBlocked { get{ return Get ("E_YourTransferBlocked"); } }
		public static string E_YourTransferCompleted { get{ return Get ("E_YourTransferCompleted"); } }
		public static string E_YourTransferFailed { get{ return Get ("E_YourTransferFailed"); } }
		public static string E_YourTransferOfferAccepted { get{ return Get ("E_YourTransferOfferAccepted"); } }
		public static string E_YouthPlayerPromoted { get{ return Get ("E_YouthPlayerPromoted"); } }
		public static string E_YouthPlayerReleased { get{ return Get ("E_YouthPlayerReleased"); } }
		/// <summary>
		/// The spaces in the key "Earn 500 coins by watching a short advert" became underscores in
		/// the name. The digits stay as they are because they do not start the identifier. The
		/// number is only part of the key text: this getter neither computes nor inserts it.
		/// </summary>
		public static string Earn_500_coins_by_watching_a_short_advert { get{ return Get ("Earn 500 coins by watching a short advert"); } }
		public static string Earn_Coins { get{ return Get ("Earn Coins"); } }
		public static string East_Timorese { get{ return Get ("East Timorese"); } }
		public static string Easygoing { get{ return Get ("Easygoing"); } }
		public static string Ecuadorean { get{ return Get ("Ecuadorean"); } }
		public static string Egyptian { get{ return Get ("Egyptian"); } }
		public static string Emirian { get{ return Get ("Emirian"); } }
		/// <summary>
		/// The letter case of each key is kept in its name, so End_Of_Half and End_of_Season below
		/// differ in O versus o exactly as their keys do. Renaming a property never changes its
		/// key; only editing the literal changes what is looked up.
		/// </summary>
		public static string End_Call { get{ return Get ("End Call"); } }
		public static string End_Of_Half { get{ return Get ("End Of Half"); } }
		public static string End_of_Season { get{ return Get ("End of Season"); } }
		/// <summary>
		/// Keys written without spaces, such as "EndSeasonContractDismiss", are used verbatim as
		/// the property name, so for these entries name and key match character for character.
		/// </summary>
		public static string EndSeasonContractDismiss { get{ return Get ("EndSeasonContractDismiss"); } }
		public static string EndSeasonContractNewDeal { get{ return Get ("EndSeasonContractNewDeal"); } }
		public static string EndSeasonContractNoDeal { get{ return Get ("EndSeasonContractNoDeal"); } }
		public static string EndSeasonExpireDismiss { get{ return Get ("EndSeasonExpireDismiss"); } }
		public static string EndSeasonExpireNewDeal1Year { get{ return Get ("EndSeasonExpireNewDeal1Year"); } }
		public static string EndSeasonExpireNewDeal2Year { get{ return Get ("EndSeasonExpireNewDeal2Year"); } }
		/// <summary>
		/// EndSeasonReviewFinance1 to 4 are separate properties with no shared collection or
		/// indexer. Code that needs one by number must either pick the property explicitly or call
		/// the public Get with a built key. For example, "EndSeasonReviewFinance" + 3 gives
		/// "EndSeasonReviewFinance3", the same key the third property passes.
		/// </summary>
		public static string EndSeasonReviewFinance1 { get{ return Get ("EndSeasonReviewFinance1"); } }
		public static string EndSeasonReviewFinance2 { get{ return Get ("EndSeasonReviewFinance2"); } }
		public static string EndSeasonReviewFinance3 { get{ return Get ("EndSeasonReviewFinance3"); } }
		public static string EndSeasonReviewFinance4 { get{ return Get ("EndSeasonReviewFinance4"); } }
		public static string EndSeasonReviewIntro { get{ return Get ("EndSeasonReviewIntro"); } }
		public static string EndSeasonReviewTarget1 { get{ return Get ("EndSeasonReviewTarget1"); } }
		public static string EndSeasonReviewTarget2 { get{ return Get ("EndSeasonReviewTarget2"); } }
		public static string EndSeasonReviewTarget3 { get{ return Get ("EndSeasonReviewTarget3"); } }
		public static string England { get{ return Get ("England"); } }
		public static string English { get{ return Get ("English"); } }
		public static string EnrolCommercialManager { get{ return Get ("EnrolCommercialManager"); } }
		public static string EnrolPhysio { get{ return Get ("EnrolPhysio"); } }
		public static string EnrolStaff { get{ return Get ("EnrolStaff"); } }
		public static string Enter_Club_Name { get{ return Get ("Enter Club Name"); } }
		public static string Enter_Details { get{ return Get ("Enter Details"); } }
		public static string Enter_Ground_Name { get{ return Get ("Enter Ground Name"); } }
		public static string Enter_Nationality { get{ return Get ("Enter Nationality"); } }
		public static string Enter_Your_Name { get{ return Get ("Enter Your Name"); } }
		public static string Equatorial_Guinean { get{ return Get ("Equatorial Guinean"); } }
		public static string Eritrean { get{ return Get ("Eritrean"); } }
		public static string Erratic { get{ return Get ("Erratic"); } }
		/// <summary>
		/// This key has two spaces between "Est" and "Value", and each space became its own
		/// underscore, giving Est__Value. Est_Value two lines down carries the single-space key
		/// "Est Value". The two are distinct terms, so swapping one property for the other changes
		/// which translation is shown.
		/// </summary>
		public static string Est__Value { get{ return Get ("Est  Value"); } }
		public static string Est_Fan_Base { get{ return Get ("Est Fan Base"); } }
		public static string Est_Value { get{ return Get ("Est Value"); } }
		public static string EstablishedPlayers { get{ return Get ("EstablishedPlayers"); } }
		public static string Estimated_Annual_Commercial_Revenue { get{ return Get ("Estimated Annual Commercial Revenue"); } }
		public static string EstimatedNewRevPerHeadAmount { get{ return Get ("EstimatedNewRevPerHeadAmount"); } }
		public static string Estonian { get{ return Get ("Estonian"); } }
		public static string Ethiopian { get{ return Get ("Ethiopian"); } }
		public static string Excellent { get{ return Get ("Excellent"); } }
		public static string Exitwarning { get{ return Get ("Exitwarning"); } }
		public static string Exp { get{ return Get ("Exp"); } }
		public static string Expectant { get{ return Get ("Expectant"); } }
		public static string Expectations { get{ return Get ("Expectations"); } }
		public static string Expected_Return { get{ return Get ("Expected Return"); } }
		public static string Expedite { get{ return Get ("Expedite"); } }
		public static string ExpediteRequest { get{ return Get ("ExpediteRequest"); } }
		public static string ExpeditingDevelopmentSpeedUp { get{ return Get ("ExpeditingDevelopmentSpeedUp"); } }
		public static string Experience { get{ return Get ("Experience"); } }
		public static string Expired { get{ return Get ("Expired"); } }
		public static string Expires { get{ return Get ("Expires"); } }
		public static string ExpiryShort { get{ return Get ("ExpiryShort"); } }
		/// <summary>
		/// The one-letter key "F" is used unchanged as the property name and goes to Get like any
		/// other entry.
		/// </summary>
		public static string F { get{ return Get ("F"); } }
		public static string FBFullBacks { get{ return Get ("FBFullBacks"); } }
		/// <summary>
		/// C# identifiers are case-sensitive, so FOR here and For further down coexist as separate
		/// properties. They send the separate keys "FOR" and "For" to the lookup.
		/// </summary>
		public static string FOR { get{ return Get ("FOR"); } }
		/// <summary>
		/// FREE_COINS has the key "FREE COINS", so its underscore stands for a space. Compare
		/// INCREASE_COMMERCIAL_LEVEL later, whose key contains real underscores.
		/// </summary>
		public static string FREE_COINS { get{ return Get ("FREE COINS"); } }
		public static string FT { get{ return Get ("FT"); } }
		public static string Facilities { get{ return Get ("Facilities"); } }
		public static string FacilitiesAtStadiumRatedAs { get{ return Get ("FacilitiesAtStadiumRatedAs"); } }
		public static string Fan_Confidence { get{ return Get ("Fan Confidence"); } }
		public static string FanBoostRequest { get{ return Get ("FanBoostRequest"); } }
		public static string Fans_Confidence { get{ return Get ("Fans Confidence"); } }
		public static string FeeAgreed { get{ return Get ("FeeAgreed"); } }
		public static string Fijian { get{ return Get ("Fijian"); } }
		public static string Filipino { get{ return Get ("Filipino"); } }
		public static string Filter_List { get{ return Get ("Filter List"); } }
		public static string Final { get{ return Get ("Final"); } }
		public static string FinalOffer { get{ return Get ("FinalOffer"); } }
		public static string Finances { get{ return Get ("Finances"); } }
		public static string Financial_Budgets { get{ return Get ("Financial Budgets"); } }
		public static string Financial_Health { get{ return Get ("Financial Health"); } }
		public static string Financial_Snapshot { get{ return Get ("Financial Snapshot"); } }
		public static string FindOutMore { get{ return Get ("FindOutMore"); } }
		public static string Finish_Avatar { get{ return Get ("Finish Avatar"); } }
		/// <summary>
		/// This name carries every word of its key. For some longer keys below, the name stops
		/// partway through while the literal stays complete.
		/// </summary>
		public static string Finish_all_existing_scout_searches_by_next_day { get{ return Get ("Finish all existing scout searches by next day"); } }
		public static string Finishing { get{ return Get ("Finishing"); } }
		public static string Finnish { get{ return Get ("Finnish"); } }
		public static string FireBeforeHire { get{ return Get ("FireBeforeHire"); } }
		public static string First_Name { get{ return Get ("First Name"); } }
		public static string First_String { get{ return Get ("First String"); } }
		public static string Fixtures_And_Results { get{ return Get ("Fixtures And Results"); } }
		public static string Fixtures_Results { get{ return Get ("Fixtures Results"); } }
		public static string Flexible { get{ return Get ("Flexible"); } }
		public static string Football_Staff_Wages { get{ return Get ("Football Staff Wages"); } }
		public static string For { get{ return Get ("For"); } }
		public static string ForHeader { get{ return Get ("ForHeader"); } }
		public static string Formation { get{ return Get ("Formation"); } }
		public static string Fouls { get{ return Get ("Fouls"); } }
		public static string FracturedAnkle { get{ return Get ("FracturedAnkle"); } }
		public static string FracturedMetatarsal { get{ return Get ("FracturedMetatarsal"); } }
		public static string France { get{ return Get ("France"); } }
		public static string FreeAgent { get{ return Get ("FreeAgent"); } }
		public static string FreeAgents { get{ return Get ("FreeAgents"); } }
		public static string FreeKickShort { get{ return Get ("FreeKickShort"); } }
		public static string French { get{ return Get ("French"); } }
		public static string Friday { get{ return Get ("Friday"); } }
		public static string From { get{ return Get ("From"); } }
		public static string FullBackShort { get{ return Get ("FullBackShort"); } }
		public static string FullyUpgraded { get{ return Get ("FullyUpgraded"); } }
		/// <summary>
		/// Another double-space pair. "Funds Spent  transfers development" becomes
		/// Funds_Spent__transfers_development, and the next property holds the single-space
		/// variant. Each is bound to its own term.
		/// </summary>
		public static string Funds_Spent__transfers_development { get{ return Get ("Funds Spent  transfers development"); } }
		public static string Funds_Spent_transfers_development { get{ return Get ("Funds Spent transfers development"); } }
		public static string FundsAvailableAmount { get{ return Get ("FundsAvailableAmount"); } }
		public static string G_Sharp { get{ return Get ("G Sharp"); } }
		public static string GA { get{ return Get ("GA"); } }
		public static string GD { get{ return Get ("GD"); } }
		public static string GET_FREE_COINS_TAP_HERE { get{ return Get ("GET FREE COINS TAP HERE"); } }
		public static string GF { get{ return Get ("GF"); } }
		public static string GK { get{ return Get ("GK"); } }
		/// <summary>
		/// The three spaces in "GK   Goalkeepers" give three underscores. Together with
		/// GK_Goalkeepers and GKGoalkeepers, this makes three properties for three distinct keys
		/// that differ only in spacing.
		/// </summary>
		public static string GK___Goalkeepers { get{ return Get ("GK   Goalkeepers"); } }
		public static string GK_Goalkeepers { get{ return Get ("GK Goalkeepers"); } }
		public static string GKGoalkeepers { get{ return Get ("GKGoalkeepers"); } }
		public static string Gabonese { get{ return Get ("Gabonese"); } }
		public static string Gambian { get{ return Get ("Gambian"); } }
		public static string Game_Language { get{ return Get ("Game Language"); } }
		public static string Game_Overview { get{ return Get ("Game Overview"); } }
		/// <summary>
		/// The name stops at "next_" although the key goes on to "game". Counting gives 50
		/// characters for this name, and the trailing underscore stands for the space before the
		/// word that was cut. The literal still holds the whole sentence, and that is what gets
		/// looked up.
		/// </summary>
		public static string Game_preperation_and_team_shape_work_for_the_next_ { get{ return Get ("Game preperation and team shape work for the next game"); } }
		public static string GameSaved { get{ return Get ("GameSaved"); } }
		public static string GameSpeedFast { get{ return Get ("GameSpeedFast"); } }
		public static string GameSpeedNormal { get{ return Get ("GameSpeedNormal"); } }
		public static string GameSpeedSlow { get{ return Get ("GameSpeedSlow"); } }
		public static string GameSpeedUltra { get{ return Get ("GameSpeedUltra"); } }
		public static string GashedHead { get{ return Get ("GashedHead"); } }
		public static string GashedKnee { get{ return Get ("GashedKnee"); } }
		public static string Gate_Receipts { get{ return Get ("Gate Receipts"); } }
		public static string Georgian { get{ return Get ("Georgian"); } }
		public static string German { get{ return Get ("German"); } }
		public static string Germany { get{ return Get ("Germany"); } }
		public static string Get_Coins { get{ return Get ("Get Coins"); } }
		public static string Get_Investment { get{ return Get ("Get Investment"); } }
		public static string Get_Potential_Report { get{ return Get ("Get Potential Report"); } }
		/// <summary>
		/// This name is the first 50 characters of its key, so it ends mid-word while Get receives
		/// the full text ending in "players". Although the name begins with Get, it is a property,
		/// so a call such as ScriptLocalization.Get(term) still resolves to the method overloads.
		/// </summary>
		public static string Get_better_jobs_and_attract_better_staff_and_playe { get{ return Get ("Get better jobs and attract better staff and players"); } }
		public static string Ghanaian { get{ return Get ("Ghanaian"); } }
		public static string Global_Investment { get{ return Get ("Global Investment"); } }
		public static string GlobalLocalInvestment { get{ return Get ("GlobalLocalInvestment"); } }
		public static string Goal { get{ return Get ("Goal"); } }
		public static string GoalkeeperShort { get{ return Get ("GoalkeeperShort"); } }
		public static string Goalkeepers { get{ return Get ("Goalkeepers"); } }
		public static string Goals { get{ return Get ("Goals"); } }
		public static string Goalscorers { get{ return Get ("Goalscorers"); } }
		/// <summary>
		/// "Grade1Ankle Sprain" keeps a space in its key, while Grade2AnkleSprain below has none.
		/// Keys for these graded entries therefore cannot be built from a single pattern, and each
		/// property's literal is the only reliable form.
		/// </summary>
		public static string Grade1Ankle_Sprain { get{ return Get ("Grade1Ankle Sprain"); } }
		public static string Grade1Calf_Strain { get{ return Get ("Grade1Calf Strain"); } }
		public static string Grade1Hamstring_Strain { get{ return Get ("Grade1Hamstring Strain"); } }
		public static string Grade1Thigh_Strain { get{ return Get ("Grade1Thigh Strain"); } }
		public static string Grade2AnkleSprain { get{ return Get ("Grade2AnkleSprain"); } }
		public static string Grade2CalfStrain { get{ return Get ("Grade2CalfStrain"); } }
		public static string Grade2HamstringStrain { get{ return Get ("Grade2HamstringStrain"); } }
		public static string Grade2ThighStrain { get{ return Get ("Grade2ThighStrain"); } }
		public static string Grade3Ankle_Sprain { get{ return Get ("Grade3Ankle Sprain"); } }
		public static string Grade3CalfStrain { get{ return Get ("Grade3CalfStrain"); } }
		public static string Grade3Hamstring_Strain { get{ return Get ("Grade3Hamstring Strain"); } }
		public static string Grade3Thigh_Strain { get{ return Get ("Grade3Thigh Strain"); } }
		public static string GrantPermission { get{ return Get ("GrantPermission"); } }
		public static string GreatOfferAgreed { get{ return Get ("GreatOfferAgreed"); } }
		public static string Greek { get{ return Get ("Greek"); } }
		public static string Grenadian { get{ return Get ("Grenadian"); } }
		public static string GroinStrain { get{ return Get ("GroinStrain"); } }
		/// <summary>
		/// Group_A through Group_H are eight separate getters with no indexer. To pick a group by
		/// letter at run time, call Get("Group " + letter), which produces the same keys: for
		/// example, letter C gives "Group C".
		/// </summary>
		public static string Group_A { get{ return Get ("Group A"); } }
		public static string Group_B { get{ return Get ("Group B"); } }
		public static string Group_C { get{ return Get ("Group C"); } }
		public static string Group_D { get{ return Get ("Group D"); } }
		public static string Group_E { get{ return Get ("Group E"); } }
		public static string Group_F { get{ return Get ("Group F"); } }
		public static string Group_G { get{ return Get ("Group G"); } }
		public static string Group_H { get{ return Get ("Group H"); } }
		public static string GroupStageRoundNumber { get{ return Get ("GroupStageRoundNumber"); } }
		public static string Guaranteed_Annual_Revenues { get{ return Get ("Guaranteed Annual Revenues"); } }
		public static string Guatemalan { get{ return Get ("Guatemalan"); } }
		/// <summary>
		/// A hyphen cannot appear in a C# identifier, so the key "Guinea-Bissauan" is exposed as
		/// Guinea_Bissauan. I_Kiribati further down follows the same rule for "I-Kiribati".
		/// </summary>
		public static string Guinea_Bissauan { get{ return Get ("Guinea-Bissauan"); } }
		public static string Guinean { get{ return Get ("Guinean"); } }
		public static string Guyanese { get{ return Get ("Guyanese"); } }
		public static string HEAD_SCOUT_REPORT { get{ return Get ("HEAD SCOUT REPORT"); } }
		public static string HINTS_AND_TIPS { get{ return Get ("HINTS AND TIPS"); } }
		public static string Haitian { get{ return Get ("Haitian"); } }
		public static string Half_Time { get{ return Get ("Half Time"); } }
		public static string Handling { get{ return Get ("Handling"); } }
		public static string Happy { get{ return Get ("Happy"); } }
		public static string HasAdoptedStyleRequested { get{ return Get ("HasAdoptedStyleRequested"); } }
		public static string Head_Coach { get{ return Get ("Head Coach"); } }
		public static string Head_Scout { get{ return Get ("Head Scout"); } }
		public static string HealthGood { get{ return Get ("HealthGood"); } }
		public static string HealthOkay { get{ return Get ("HealthOkay"); } }
		public static string HealthVeryPoor { get{ return Get ("HealthVeryPoor"); } }
		public static string HealthVerygood { get{ return Get ("HealthVerygood"); } }
		public static string HealthWeak { get{ return Get ("HealthWeak"); } }
		/// <summary>
		/// "Help   Support", with three spaces, becomes Help___Support. Help_Support on the next
		/// line is a different key, and Hints___Tips and Hints_Tips below show the same split.
		/// </summary>
		public static string Help___Support { get{ return Get ("Help   Support"); } }
		public static string Help_Support { get{ return Get ("Help Support"); } }
		public static string Hernia { get{ return Get ("Hernia"); } }
		public static string Herzegovinian { get{ return Get ("Herzegovinian"); } }
		public static string High_Pressing { get{ return Get ("High Pressing"); } }
		public static string High_intensity_session_or_midweek_game { get{ return Get ("High intensity session or midweek game"); } }
		public static string HighToLow { get{ return Get ("HighToLow"); } }
		/// <summary>
		/// Both names here are 50-character prefixes of their keys, and they stay distinct only
		/// because the keys differ in spacing. The first key has two spaces after "Hint", so its
		/// cut lands on "the", while the second has one and its cut lands after "the_". Two keys
		/// that agreed in their first 50 characters would give identical names, which would not
		/// compile.
		/// </summary>
		public static string Hint__The_better_rated_your_commercial_manager_the { get{ return Get ("Hint  The better rated your commercial manager the greater commercial revenue you will generate"); } }
		public static string Hint_The_better_rated_your_commercial_manager_the_ { get{ return Get ("Hint The better rated your commercial manager the greater commercial revenue you will generate"); } }
		public static string Hints { get{ return Get ("Hints"); } }
		public static string Hints___Tips { get{ return Get ("Hints   Tips"); } }
		public static string Hints_Tips { get{ return Get ("Hints Tips"); } }
		/// <summary>
		/// Hints1 to Hints25 appear in text order (Hints1, Hints10 to Hints19, Hints2, Hints20 and
		/// so on), so their position carries no meaning. To choose a hint by number n, call
		/// Get("Hints" + n): for n = 7 that yields "Hints7", the key the Hints7 property sends.
		/// </summary>
		public static string Hints1 { get{ return Get ("Hints1"); } }
		public static string Hints10 { get{ return Get ("Hints10"); } }
		public static string Hints11 { get{ return Get ("Hints11"); } }
		public static string Hints12 { get{ return Get ("Hints12"); } }
		public static string Hints13 { get{ return Get ("Hints13"); } }
		public static string Hints14 { get{ return Get ("Hints14"); } }
		public static string Hints15 { get{ return Get ("Hints15"); } }
		public static string Hints16 { get{ return Get ("Hints16"); } }
		public static string Hints17 { get{ return Get ("Hints17"); } }
		public static string Hints18 { get{ return Get ("Hints18"); } }
		public static string Hints19 { get{ return Get ("Hints19"); } }
		public static string Hints2 { get{ return Get ("Hints2"); } }
		public static string Hints20 { get{ return Get ("Hints20"); } }
		public static string Hints21 { get{ return Get ("Hints21"); } }
		public static string Hints22 { get{ return Get ("Hints22"); } }
		public static string Hints23 { get{ return Get ("Hints23"); } }
		public static string Hints24 { get{ return Get ("Hints24"); } }
		public static string Hints25 { get{ return Get ("Hints25"); } }
		public static string Hints3 { get{ return Get ("Hints3"); } }
		public static string Hints4 { get{ return Get ("Hints4"); } }
		public static string Hints5 { get{ return Get ("Hints5"); } }
		public static string Hints6 { get{ return Get ("Hints6"); } }
		public static string Hints7 { get{ return Get ("Hints7"); } }
		public static string Hints8 { get{ return Get ("Hints8"); } }
		public static string Hints9 { get{ return Get ("Hints9"); } }
		public static string Hire_Staff { get{ return Get ("Hire Staff"); } }
		public static string Home { get{ return Get ("Home"); } }
		public static string Honduran { get{ return Get ("Honduran"); } }
		public static string Hungarian { get{ return Get ("Hungarian"); } }
		/// <summary>
		/// Two more 50-character prefixes, kept apart by the double space in the first key after
		/// "a". The full-sentence literals are what reach GetTermTranslation.
		/// </summary>
		public static string I_have_been_a__Director_of_Football_at_several_top { get{ return Get ("I have been a  Director of Football at several top clubs and let me tell you it can be a tough job  I will give you some advice to help you in your career"); } }
		public static string I_have_been_a_Director_of_Football_at_several_top_ { get{ return Get ("I have been a Director of Football at several top clubs and let me tell you it can be a tough job I will give you some advice to help you in your career"); } }
		/// <summary>
		/// The name is cut at 50 characters, after "bring"; the literal continues to "to the club".
		/// </summary>
		public static string I_have_identified_a_player_that_I_would_like_bring { get{ return Get ("I have identified a player that I would like bring to the club"); } }
		public static string I_Kiribati { get{ return Get ("I-Kiribati"); } }
		/// <summary>
		/// Each IAPCoinBtn entry is looked up on its own. A caller that builds these keys from a
		/// button number must produce exactly the literals used here, such as "IAPCoinBtn2Title".
		/// </summary>
		public static string IAPCoinBtn1Desc { get{ return Get ("IAPCoinBtn1Desc"); } }
		public static string IAPCoinBtn1Title { get{ return Get ("IAPCoinBtn1Title"); } }
		public static string IAPCoinBtn2Desc { get{ return Get ("IAPCoinBtn2Desc"); } }
		public static string IAPCoinBtn2Title { get{ return Get ("IAPCoinBtn2Title"); } }
		public static string IAPCoinBtn3Title { get{ return Get ("IAPCoinBtn3Title"); } }
		public static string IAPCoinBtn4Title { get{ return Get ("IAPCoinBtn4Title"); } }
		public static string IAPCoinBtn5Title { get{ return Get ("IAPCoinBtn5Title"); } }
		/// <summary>
		/// This name differs from Get_better_jobs_and_attract_better_staff_and_playe only by its
		/// leading I, matching its key. The extra letter shifts the 50-character cut, so the name
		/// ends in "play" instead of "playe".
		/// </summary>
		public static string IGet_better_jobs_and_attract_better_staff_and_play { get{ return Get ("IGet better jobs and attract better staff and players"); } }
		public static string IN { get{ return Get ("IN"); } }
		public static string INCREASE_COACHING_LEVEL { get{ return Get ("INCREASE COACHING LEVEL"); } }
		public static string INCREASE_WAGE_AND_AVAILABLE_FUNDS { get{ return Get ("INCREASE WAGE AND AVAILABLE FUNDS"); } }
		/// <summary>
		/// INCREASE_WAGE_BUDGET stands for the spaced key "INCREASE WAGE BUDGET", whereas the two
		/// properties after it use keys that contain underscores. Names of the same shape can
		/// therefore point at keys written in different styles.
		/// </summary>
		public static string INCREASE_WAGE_BUDGET { get{ return Get ("INCREASE WAGE BUDGET"); } }
		public static string INCREASE_COMMERCIAL_LEVEL { get{ return Get ("INCREASE_COMMERCIAL_LEVEL"); } }
		public static string INCREASE_PHYSIO_LEVEL { get{ return Get ("INCREASE_PHYSIO_LEVEL"); } }
		public static string INJURED_PLAYER_REPORT { get{ return Get ("INJURED PLAYER REPORT"); } }
		public static string INVITE_FRIENDS { get{ return Get ("INVITE FRIENDS"); } }
		public static string Icelander { get{ return Get ("Icelander"); } }
		public static string Impatient { get{ return Get ("Impatient"); } }
		public static string Important_Star_Player { get{ return Get ("Important Star Player"); } }
		public static string ImpressedWithManager { get{ return Get ("ImpressedWithManager"); } }
		public static string ImproveOffer { get{ return Get ("ImproveOffer"); } }
		public static string In_Pos_Mentality { get{ return Get ("In Pos Mentality"); } }
		public static string In_Possession { get{ return Get ("In Possession"); } }
		public static string Inadequate { get{ return Get ("Inadequate"); } }
		public static string Inbox { get{ return Get ("Inbox"); } }
		public static string Income { get{ return Get ("Income"); } }
		public static string Increase_Fanbase { get{ return Get ("Increase Fanbase"); } }
		public static string Increase_matchday_revenues_by_increasing_your_faci { get{ return Get ("Increase matchday revenues by increasing your facilities level"); } }
		/// <summary>
		/// The 5 is only part of the key text. The getter returns whatever GetTermTranslation gives
		/// for "Increases All Stats By 5" and applies no number itself.
		/// </summary>
		public static string Increases_All_Stats_By_5 { get{ return Get ("Increases All Stats By 5"); } }
		public static string Indian { get{ return Get ("Indian"); } }
		public static string Indonesian { get{ return Get ("Indonesian"); } }
		public static string Information { get{ return Get ("Information"); } }
		public static string Injured_Players { get{ return Get ("Injured Players"); } }
		public static string InjuredExpectedReturn { get{ return Get ("InjuredExpectedReturn"); } }
		public static string InjuredList { get{ return Get ("InjuredList"); } }
		public static string Interested_Only { get{ return Get ("Interested Only"); } }
		public static string Interview_for_Job { get{ return Get ("Interview for Job"); } }
		public static string InterviewCheckTier { get{ return Get ("InterviewCheckTier"); } }
		public static string InterviewClubInfoEarly { get{ return Get ("InterviewClubInfoEarly"); } }
		public static string InterviewClubInfoLate { get{ return Get ("InterviewClubInfoLate"); } }
		public static string InterviewCurrentManager { get{ return Get ("InterviewCurrentManager"); } }
		public static string InterviewCurrentManagerAverage { get{ return Get ("InterviewCurrentManagerAverage"); } }
		public static string InterviewCurrentManagerGood { get{ return Get ("InterviewCurrentManagerGood"); } }
		public static string InterviewCurrentManagerNone { get{ return Get ("InterviewCurrentManagerNone"); } }
		public static string InterviewCurrentManagerPoor { get{ return Get ("InterviewCurrentManagerPoor"); } }
		public static string InterviewFunds { get{ return Get ("InterviewFunds"); } }
		public static string InterviewIntoJob1 { get{ return Get ("InterviewIntoJob1"); } }
		public static string InterviewIntoJob4 { get{ return Get ("InterviewIntoJob4"); } }
		public static string InterviewIntoJob5 { get{ return Get ("InterviewIntoJob5"); } }
		public static string InterviewIntoJobBestInLeague { get{ return Get ("InterviewIntoJobBestInLeague"); } }
		public static string InterviewIntoJobPlusFive { get{ return Get ("InterviewIntoJobPlusFive"); } }
		public static string InterviewIntoStandard { get{ return Get ("InterviewIntoStandard"); } }
		public static string InterviewSquadGood { get{ return Get ("InterviewSquadGood"); } }
		public static string InterviewSquadNotStrong { get{ return Get ("InterviewSquadNotStrong"); } }
		public static string InterviewSquadStrong { get{ return Get ("InterviewSquadStrong"); } }
		public static string InterviewSummaryContract { get{ return Get ("InterviewSummaryContract"); } }
		public static string InterviewSummaryContractQualifications { get{ return Get ("InterviewSummaryContractQualifications"); } }
		public static string InterviewSummaryEndYearContract { get{ return Get ("InterviewSummaryEndYearContract"); } }
		public static string InterviewSummaryEndYearContractQualifications { get{ return Get ("InterviewSummaryEndYearContractQualifications"); } }
		public static string Iranian { get{ return Get ("Iranian"); } }
		public static string Iraqi { get{ return Get ("Iraqi"); } }
		public static string Irish { get{ return Get ("Irish"); } }
		public static string Israeli { get{ return Get ("Israeli"); } }
		public static string Italian { get{ return Get ("Italian"); } }
		public static string Italy { get{ return Get ("Italy"); } }
		public static string Ivorian { get{ return Get ("Ivorian"); } }
		public static string Jamaican { get{ return Get ("Jamaican"); } }
		public static string Japanese { get{ return Get ("Japanese"); } }
		public static string Jordanian { get{ return Get ("Jordanian"); } }
		public static string Kazakhstani { get{ return Get ("Kazakhstani"); } }
		public static string Keeping { get{ return Get ("Keeping"); } }
		public static string Kenyan { get{ return Get ("Kenyan"); } }
		/// <summary>
		/// The key "Key Employee s" ends in a lone "s" after a space, which becomes Key_Employee_s.
		/// </summary>
		public static string Key_Employee_s { get{ return Get ("Key Employee s"); } }
		public static string Kick_Off { get{ return Get ("Kick Off"); } }
		public static string KitSponsor { get{ return Get ("KitSponsor"); } }
		public static string Kittian_and_Nevisian { get{ return Get ("Kittian and Nevisian"); } }
		public static string Kuwaiti { get{ return Get ("Kuwaiti"); } }
		public static string Kyrgyz { get{ return Get ("Kyrgyz"); } }
		/// <summary>
		/// Like F above, L is a one-letter key passed to Get unchanged.
		/// </summary>
		public static string L { get{ return Get ("L"); } }
		public static string LATEST_SCORE { get{ return Get ("LATEST SCORE"); } }
		public static string LEAGUE_TABLE { get{ return Get ("LEAGUE TABLE"); } }
		public static string LIKE_PAGE { get{ return Get ("LIKE PAGE"); } }
		public static string LIST_PLAYER { get{ return Get ("LIST PLAYER"); } }
		/// <summary>
		/// Laotian is the last entry in this block. Both declarations of ScriptLocalization share
		/// one member space, so a new property added to either must not reuse a name from the
		/// other, or the class will not compile.
		/// </summary>
		public static string Laotian { get{ return Get ("Laotian"); } }
	}
}
