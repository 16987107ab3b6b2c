/*
 * Exposes localized text as read-only static string properties on the partial ScriptLocalization
 * class, one property per key, covering keys from the NewsQuote series through PostMatchWinText32.
 * Each getter passes a fixed key literal to Get and returns Get's result unchanged. There is no
 * field and no caching, so every read repeats the lookup. Callers name a property instead of
 * typing a raw key, so the compiler rejects a misspelled member name, though it cannot check the
 * literal inside a getter. Entries are ordered by ordinal comparison of their keys, which puts
 * capitals before lower case and "10" before "2".
 */
namespace I2.Loc
{
	/// <summary>
	/// Localization terms
	/// </summary>
	public static partial class ScriptLocalization
	{
        /// <summary>
        /// The property name matches its key letter for letter. That holds for each key here
        /// without spaces or hyphens and no longer than 50 characters, so for such keys the name
        /// alone tells you which key is read.
        /// </summary>
        public static string NewsQuoteNewManagerAppointment1
        {
            // The getter has no setter and no backing field, so each read calls Get with the
            // literal again. A caller that stores the returned string keeps that value even if Get
            // later returns something else for the same key.
            get { return Get("NewsQuoteNewManagerAppointment1"); }
        }
        /// <summary>
        /// The trailing digit is part of the key string, not an index.
        /// "NewsQuoteNewManagerAppointment3" is a key in its own right, looked up separately from
        /// suffix 1, and nothing here maps a number to a key.
        /// </summary>
        public static string NewsQuoteNewManagerAppointment3
        {
            get { return Get("NewsQuoteNewManagerAppointment3"); }
        }
        /// <summary>
        /// As with the appointment pair above, the fans quote comes as suffixes 1 and 3. The
        /// getters take no argument, so choosing between the two is left entirely to the caller.
        /// </summary>
        public static string NewsQuoteNewSigningFans1
        {
            get { return Get("NewsQuoteNewSigningFans1"); }
        }
        public static string NewsQuoteNewSigningFans3
        {
            get { return Get("NewsQuoteNewSigningFans3"); }
        }
        /// <summary>
        /// Renaming this property would not change the key it reads, because Get receives only the
        /// literal in the getter. A rename must be followed in every caller. Editing the literal
        /// instead changes which entry is fetched while every caller compiles unchanged.
        /// </summary>
        public static string NewsQuotePlayerSold
        {
            get { return Get("NewsQuotePlayerSold"); }
        }
        public static string NewsQuotePoorResult1
        {
            get { return Get("NewsQuotePoorResult1"); }
        }
        public static string NewsQuoteSquadnotgoodenough
        {
            get { return Get("NewsQuoteSquadnotgoodenough"); }
        }
        /// <summary>
        /// At 40 characters this name is below the 50-character cut seen in the long "Please" keys
        /// further down, so it is kept whole and still equals its key.
        /// </summary>
        public static string NewsQuoteTeamLosesCupGameToLowRankedTeam
        {
            get { return Get("NewsQuoteTeamLosesCupGameToLowRankedTeam"); }
        }
        public static string NewsQuoteTeamLosesInSemiFinalOfAnyCup
        {
            get { return Get("NewsQuoteTeamLosesInSemiFinalOfAnyCup"); }
        }
        public static string NewsQuoteTeamPromoted
        {
            get { return Get("NewsQuoteTeamPromoted"); }
        }
        public static string NewsQuoteTeamWinsCups
        {
            get { return Get("NewsQuoteTeamWinsCups"); }
        }
        /// <summary>
        /// NewsQuoteTeamwinsLeague sorts after NewsQuoteTeamWinsCups. In ordinal order the capital
        /// 'W' (0x57) comes before the lowercase 'w' (0x77), so case decides the position before
        /// the words "Cups" and "League" are ever compared.
        /// </summary>
        public static string NewsQuoteTeamwinsLeague
        {
            get { return Get("NewsQuoteTeamwinsLeague"); }
        }
        /// <summary>
        /// The getter body is the same in each property. Only the key literal differs, so a new key
        /// needs a new property with its own literal, and copying an existing property without
        /// editing the literal silently returns the old text.
        /// </summary>
        public static string NewsQuoteTicketPricesChange
        {
            get { return Get("NewsQuoteTicketPricesChange"); }
        }
        public static string NewsQuoteYouAppointed
        {
            get { return Get("NewsQuoteYouAppointed"); }
        }
        public static string NewsQuoteYouthPlayerPromoted
        {
            get { return Get("NewsQuoteYouthPlayerPromoted"); }
        }
        /// <summary>
        /// Every NewsQuote key above has a NewsSubText key with the same suffix below. The sub-text
        /// series also holds keys such as ExceptionalResult, FansBooManager and FansUnrest that
        /// have no NewsQuote partner.
        /// </summary>
        public static string NewsSubTextExceptionalResult
        {
            get { return Get("NewsSubTextExceptionalResult"); }
        }
        public static string NewsSubTextFansBooManager
        {
            get { return Get("NewsSubTextFansBooManager"); }
        }
        public static string NewsSubTextFansUnrest
        {
            get { return Get("NewsSubTextFansUnrest"); }
        }
        public static string NewsSubTextManagerAdmitsRelegationFears
        {
            get { return Get("NewsSubTextManagerAdmitsRelegationFears"); }
        }
        public static string NewsSubTextManagerAdmitsWeInDogFight
        {
            get { return Get("NewsSubTextManagerAdmitsWeInDogFight"); }
        }
        /// <summary>
        /// The key literal is copied exactly as it appears in the name. Any change to its spelling
        /// must be made in the literal, since that string alone decides what Get looks up.
        /// </summary>
        public static string NewsSubTextManagerBemonasInjuries
        {
            get { return Get("NewsSubTextManagerBemonasInjuries"); }
        }
        public static string NewsSubTextManagerSackingRumour
        {
            get { return Get("NewsSubTextManagerSackingRumour"); }
        }
        /// <summary>
        /// NewsSubTextManagerleaves and NewsSubTextManagerofMonth come after
        /// NewsSubTextManagerSackingRumour. The letter following "Manager" is lowercase in the
        /// first two and uppercase 'S' in the last, and ordinal order puts 'S' (0x53) before 'l'
        /// (0x6C) and 'o' (0x6F).
        /// </summary>
        public static string NewsSubTextManagerleaves
        {
            get { return Get("NewsSubTextManagerleaves"); }
        }
        public static string NewsSubTextManagerofMonth
        {
            get { return Get("NewsSubTextManagerofMonth"); }
        }
        /// <summary>
        /// Managersacked1 and Managersacked3 follow ManagerofMonth because 's' comes after 'o'. As
        /// in the NewsQuote series, only suffixes 1 and 3 have properties.
        /// </summary>
        public static string NewsSubTextManagersacked1
        {
            get { return Get("NewsSubTextManagersacked1"); }
        }
        public static string NewsSubTextManagersacked3
        {
            get { return Get("NewsSubTextManagersacked3"); }
        }
        public static string NewsSubTextNewManagerAppointment1
        {
            get { return Get("NewsSubTextNewManagerAppointment1"); }
        }
        public static string NewsSubTextNewManagerAppointment3
        {
            get { return Get("NewsSubTextNewManagerAppointment3"); }
        }
        public static string NewsSubTextNewSigningFans1
        {
            get { return Get("NewsSubTextNewSigningFans1"); }
        }
        public static string NewsSubTextNewSigningFans3
        {
            get { return Get("NewsSubTextNewSigningFans3"); }
        }
        public static string NewsSubTextPlayerSold
        {
            get { return Get("NewsSubTextPlayerSold"); }
        }
        public static string NewsSubTextPoorResult1
        {
            get { return Get("NewsSubTextPoorResult1"); }
        }
        public static string NewsSubTextSquadnotgoodenough
        {
            get { return Get("NewsSubTextSquadnotgoodenough"); }
        }
        public static string NewsSubTextTeamLosesCupGameToLowRankedTeam
        {
            get { return Get("NewsSubTextTeamLosesCupGameToLowRankedTeam"); }
        }
        public static string NewsSubTextTeamLosesInSemiFinalOfAnyCup
        {
            get { return Get("NewsSubTextTeamLosesInSemiFinalOfAnyCup"); }
        }
        public static string NewsSubTextTeamPromoted
        {
            get { return Get("NewsSubTextTeamPromoted"); }
        }
        public static string NewsSubTextTeamWinsCups
        {
            get { return Get("NewsSubTextTeamWinsCups"); }
        }
        /// <summary>
        /// Like its NewsQuote partner, NewsSubTextTeamwinsLeague sits after the TeamWinsCups entry
        /// because of the lowercase 'w'. The two series therefore keep the same relative order for
        /// paired keys.
        /// </summary>
        public static string NewsSubTextTeamwinsLeague
        {
            get { return Get("NewsSubTextTeamwinsLeague"); }
        }
        public static string NewsSubTextTicketPricesChange
        {
            get { return Get("NewsSubTextTicketPricesChange"); }
        }
        public static string NewsSubTextYouAppointed
        {
            get { return Get("NewsSubTextYouAppointed"); }
        }
        public static string NewsSubTextYouthPlayerPromoted
        {
            get { return Get("NewsSubTextYouthPlayerPromoted"); }
        }
        /// <summary>
        /// NewspaperTitlePageAndDate sorts after every NewsQuote and NewsSubText key. After the
        /// shared "News", its fifth character 'p' (0x70) is compared with 'Q' (0x51) and 'S' (0x53)
        /// and comes later.
        /// </summary>
        public static string NewspaperTitlePageAndDate
        {
            get { return Get("NewspaperTitlePageAndDate"); }
        }
        /// <summary>
        /// "Next" precedes "Next Match" because in ordinal order a string comes before any longer
        /// string that starts with it.
        /// </summary>
        public static string Next
        {
            get { return Get("Next"); }
        }
        /// <summary>
        /// C# identifiers cannot contain spaces, so the space in the key "Next Match" appears as an
        /// underscore in the name. Passing "Next_Match" to Get would be a different key from the
        /// one read here.
        /// </summary>
        public static string Next_Match
        {
            get { return Get("Next Match"); }
        }
        /// <summary>
        /// The hyphen in "Ni-Vanuatu" also becomes an underscore. Turning a name back into its key
        /// is therefore not a simple swap of underscores for spaces: "Ni_Vanuatu" treated that way
        /// gives "Ni Vanuatu", which is not this key.
        /// </summary>
        public static string Ni_Vanuatu
        {
            get { return Get("Ni-Vanuatu"); }
        }
        public static string Nicaraguan
        {
            get { return Get("Nicaraguan"); }
        }
        public static string Nigerian
        {
            get { return Get("Nigerian"); }
        }
        /// <summary>
        /// Nigerian and Nigerien are separate keys that differ in one letter, each read through its
        /// own property. The compiler accepts either at any call site, so picking the wrong one is
        /// not caught at build time.
        /// </summary>
        public static string Nigerien
        {
            get { return Get("Nigerien"); }
        }
        public static string No_Thanks
        {
            get { return Get("No Thanks"); }
        }
        public static string NoInterestInJoiningClubOfYourSize
        {
            get { return Get("NoInterestInJoiningClubOfYourSize"); }
        }
        public static string NoManagerIntroduction
        {
            get { return Get("NoManagerIntroduction"); }
        }
        /// <summary>
        /// NoMoreOffersCanBeMadeToday and NoMoreOffersToday are distinct keys with distinct
        /// properties. Reading one never falls back to the other, so each is fetched on its own.
        /// </summary>
        public static string NoMoreOffersCanBeMadeToday
        {
            get { return Get("NoMoreOffersCanBeMadeToday"); }
        }
        public static string NoMoreOffersToday
        {
            get { return Get("NoMoreOffersToday"); }
        }
        /// <summary>
        /// Despite its name, None is a looked-up string like every other property here, not a
        /// sentinel or an empty value. "None" is simply the key passed to Get.
        /// </summary>
        public static string None
        {
            get { return Get("None"); }
        }
        public static string NormalSearch
        {
            get { return Get("NormalSearch"); }
        }
        /// <summary>
        /// Both spaces in "North Korean" and "Northern Irish" become single underscores, and the
        /// capitals are kept. The name therefore shows the key's word breaks one for one.
        /// </summary>
        public static string North_Korean
        {
            get { return Get("North Korean"); }
        }
        public static string Northern_Irish
        {
            get { return Get("Northern Irish"); }
        }
        public static string Norwegian
        {
            get { return Get("Norwegian"); }
        }
        /// <summary>
        /// The name has three underscores because the key has three spaces between "Plans" and
        /// "Consider". It sorts before the single-space variant below because, at the first
        /// difference, a space (0x20) is compared with 'C' (0x43).
        /// </summary>
        public static string Not_In_Managers_Plans___Consider_Selling
        {
            get { return Get("Not In Managers Plans   Consider Selling"); }
        }
        /// <summary>
        /// This single-space key is a separate string from the three-space key above. Each property
        /// keeps its own literal, and merging them would change what one group of callers receives.
        /// </summary>
        public static string Not_In_Managers_Plans_Consider_Selling
        {
            get { return Get("Not In Managers Plans Consider Selling"); }
        }
        public static string Not_Sure
        {
            get { return Get("Not Sure"); }
        }
        public static string NotAcceptingOffersForPlayerNow
        {
            get { return Get("NotAcceptingOffersForPlayerNow"); }
        }
        public static string NotAcceptingOffersFromYouAtThisTime
        {
            get { return Get("NotAcceptingOffersFromYouAtThisTime"); }
        }
        public static string NotApplicable
        {
            get { return Get("NotApplicable"); }
        }
        public static string NotNow
        {
            get { return Get("NotNow"); }
        }
        public static string Nothing
        {
            get { return Get("Nothing"); }
        }
        /// <summary>
        /// NumDays and NumYears return Get's result as it is. The getters accept no argument, so
        /// any number that belongs in the text has to be combined with it by the caller.
        /// </summary>
        public static string NumDays
        {
            get { return Get("NumDays"); }
        }
        public static string NumYears
        {
            get { return Get("NumYears"); }
        }
        /// <summary>
        /// OFF, ON, OTHER AREAS and OUT all precede "Off Target". At the second character the
        /// capitals 'F', 'N', 'T' and 'U' are all below the lowercase 'f', so every all-capital "O"
        /// key sorts ahead of the mixed-case ones.
        /// </summary>
        public static string OFF
        {
            get { return Get("OFF"); }
        }
        public static string ON
        {
            get { return Get("ON"); }
        }
        /// <summary>
        /// The space in the all-capital key "OTHER AREAS" becomes an underscore, as in the
        /// mixed-case keys. The literal stays in capitals and is a different string from the key
        /// "Other" further down.
        /// </summary>
        public static string OTHER_AREAS
        {
            get { return Get("OTHER AREAS"); }
        }
        public static string OUT
        {
            get { return Get("OUT"); }
        }
        public static string Off_Target
        {
            get { return Get("Off Target"); }
        }
        public static string Offer_Contract
        {
            get { return Get("Offer Contract"); }
        }
        public static string Offer_Pro_Contract
        {
            get { return Get("Offer Pro Contract"); }
        }
        public static string OfferForPlayerPending
        {
            get { return Get("OfferForPlayerPending"); }
        }
        public static string OfferForStaffMemberPending
        {
            get { return Get("OfferForStaffMemberPending"); }
        }
        public static string Offerreceived
        {
            get { return Get("Offerreceived"); }
        }
        public static string Okay
        {
            get { return Get("Okay"); }
        }
        public static string OldAge
        {
            get { return Get("OldAge"); }
        }
        public static string Omani
        {
            get { return Get("Omani"); }
        }
        public static string OnLoan
        {
            get { return Get("OnLoan"); }
        }
        public static string OnLoanTo
        {
            get { return Get("OnLoanTo"); }
        }
        public static string Opening_Balance
        {
            get { return Get("Opening Balance"); }
        }
        public static string Option_A
        {
            get { return Get("Option A"); }
        }
        public static string Options
        {
            get { return Get("Options"); }
        }
        /// <summary>
        /// The four OridnalIndicator keys differ only in their two-letter suffix. Ordinal sort
        /// lists them as Nd, Rd, St, Th, which is not the order in which the suffixes would be used
        /// after 1, 2, 3 and 4. The stem is part of each key and is kept exactly as spelled.
        /// </summary>
        public static string OridnalIndicatorNd
        {
            get { return Get("OridnalIndicatorNd"); }
        }
        public static string OridnalIndicatorRd
        {
            get { return Get("OridnalIndicatorRd"); }
        }
        public static string OridnalIndicatorSt
        {
            get { return Get("OridnalIndicatorSt"); }
        }
        public static string OridnalIndicatorTh
        {
            get { return Get("OridnalIndicatorTh"); }
        }
        /// <summary>
        /// "Other", "Other Income", "Other Operating Costs" and "Other Wages" form a prefix group.
        /// The bare "Other" comes first, and the others follow in the order of the letter after the
        /// space: 'I', 'O', 'W'.
        /// </summary>
        public static string Other
        {
            get { return Get("Other"); }
        }
        public static string Other_Income
        {
            get { return Get("Other Income"); }
        }
        public static string Other_Operating_Costs
        {
            get { return Get("Other Operating Costs"); }
        }
        public static string Other_Wages
        {
            get { return Get("Other Wages"); }
        }
        public static string OurRecommendenationAmount
        {
            get { return Get("OurRecommendenationAmount"); }
        }
        /// <summary>
        /// "Out Pos Mentality" precedes "Out of Possession" because, after "Out ", the capital 'P'
        /// (0x50) sorts before the lowercase 'o' (0x6F).
        /// </summary>
        public static string Out_Pos_Mentality
        {
            get { return Get("Out Pos Mentality"); }
        }
        public static string Out_of_Possession
        {
            get { return Get("Out of Possession"); }
        }
        public static string OverBudget1
        {
            get { return Get("OverBudget1"); }
        }
        public static string OverBudget2
        {
            get { return Get("OverBudget2"); }
        }
        /// <summary>
        /// OverTwenty falls between OverBudget2 and Overall_Rating. After "Over", 'B' and 'T' are
        /// capitals and sort before the lowercase 'a' and 'h' that follow in "Overall" and
        /// "Overheads".
        /// </summary>
        public static string OverTwenty
        {
            get { return Get("OverTwenty"); }
        }
        public static string Overall_Rating
        {
            get { return Get("Overall Rating"); }
        }
        public static string Overall_Staff_Rating
        {
            get { return Get("Overall Staff Rating"); }
        }
        public static string Overheads
        {
            get { return Get("Overheads"); }
        }
        /// <summary>
        /// The one-letter key "P" comes before "PASSES" because a prefix sorts ahead of longer
        /// strings that begin with it. Its literal must stay exactly one character, since "Pl" and
        /// "Pld" below are different keys.
        /// </summary>
        public static string P
        {
            get { return Get("P"); }
        }
        public static string PASSES
        {
            get { return Get("PASSES"); }
        }
        public static string PHYSIO_REPORT
        {
            get { return Get("PHYSIO REPORT"); }
        }
        public static string PLAYER_POTENTIAL_REPORT
        {
            get { return Get("PLAYER POTENTIAL REPORT"); }
        }
        /// <summary>
        /// "POS" is a prefix of POSDEF, POSFOR, POSGK, POSMID and POSS, each a separate key. "POSS"
        /// comes after "POSMID" because 'S' follows 'M', although it is only one letter longer than
        /// "POS".
        /// </summary>
        public static string POS
        {
            get { return Get("POS"); }
        }
        public static string POSDEF
        {
            get { return Get("POSDEF"); }
        }
        public static string POSFOR
        {
            get { return Get("POSFOR"); }
        }
        public static string POSGK
        {
            get { return Get("POSGK"); }
        }
        public static string POSMID
        {
            get { return Get("POSMID"); }
        }
        public static string POSS
        {
            get { return Get("POSS"); }
        }
        /// <summary>
        /// "PR Campaign" sorts before "PRE MATCH PRESS CONFERENCE" because the space after "PR"
        /// (0x20) is below 'E' (0x45).
        /// </summary>
        public static string PR_Campaign
        {
            get { return Get("PR Campaign"); }
        }
        public static string PRE_MATCH_PRESS_CONFERENCE
        {
            get { return Get("PRE MATCH PRESS CONFERENCE"); }
        }
        public static string PROCEED
        {
            get { return Get("PROCEED"); }
        }
        public static string PROPOSE_FEE
        {
            get { return Get("PROPOSE FEE"); }
        }
        /// <summary>
        /// PURCHASECOINS is written without a space in its key, so the name needs no underscore and
        /// matches the key exactly.
        /// </summary>
        public static string PURCHASECOINS
        {
            get { return Get("PURCHASECOINS"); }
        }
        public static string Pakistani
        {
            get { return Get("Pakistani"); }
        }
        public static string Palauan
        {
            get { return Get("Palauan"); }
        }
        public static string Panamanian
        {
            get { return Get("Panamanian"); }
        }
        /// <summary>
        /// Each of the two spaces in "Papua New Guinean" becomes its own underscore, so the name
        /// carries two underscores.
        /// </summary>
        public static string Papua_New_Guinean
        {
            get { return Get("Papua New Guinean"); }
        }
        public static string Paraguayan
        {
            get { return Get("Paraguayan"); }
        }
        public static string Pass
        {
            get { return Get("Pass"); }
        }
        public static string Passes_Comp
        {
            get { return Get("Passes Comp"); }
        }
        public static string Passes_Made
        {
            get { return Get("Passes Made"); }
        }
        public static string Passing
        {
            get { return Get("Passing"); }
        }
        public static string PastClubs
        {
            get { return Get("PastClubs"); }
        }
        public static string Penalty
        {
            get { return Get("Penalty"); }
        }
        public static string PenaltyShort
        {
            get { return Get("PenaltyShort"); }
        }
        public static string Peruvian
        {
            get { return Get("Peruvian"); }
        }
        public static string Physio
        {
            get { return Get("Physio"); }
        }
        public static string Physio_Level
        {
            get { return Get("Physio Level"); }
        }
        public static string PhysioPlayerReturn
        {
            get { return Get("PhysioPlayerReturn"); }
        }
        /// <summary>
        /// The PhysioQualifications keys run from 1 to 6. With single digits only, ordinal order
        /// matches numeric order here, unlike the PostMatch series where two-digit suffixes appear.
        /// </summary>
        public static string PhysioQualifications1
        {
            get { return Get("PhysioQualifications1"); }
        }
        public static string PhysioQualifications2
        {
            get { return Get("PhysioQualifications2"); }
        }
        public static string PhysioQualifications3
        {
            get { return Get("PhysioQualifications3"); }
        }
        public static string PhysioQualifications4
        {
            get { return Get("PhysioQualifications4"); }
        }
        public static string PhysioQualifications5
        {
            get { return Get("PhysioQualifications5"); }
        }
        public static string PhysioQualifications6
        {
            get { return Get("PhysioQualifications6"); }
        }
        /// <summary>
        /// Physiotherapist comes after the PhysioQualifications keys and after "Physio Level". The
        /// sixth character is compared: space (0x20), then 'P', then 'Q', then the lowercase 't'.
        /// </summary>
        public static string Physiotherapist
        {
            get { return Get("Physiotherapist"); }
        }
        /// <summary>
        /// "Pl" is a separate key from "P" above and from "Pld" below. Each property returns only
        /// the text stored under its own literal.
        /// </summary>
        public static string Pl
        {
            get { return Get("Pl"); }
        }
        public static string Played
        {
            get { return Get("Played"); }
        }
        /// <summary>
        /// The keys that begin "Player " with a space sort before PlayerBehaviour1, because the
        /// space is lower than 'B'. Within that group, "Player Potential" follows "Player Positon"
        /// because 't' follows 's'.
        /// </summary>
        public static string Player_Age
        {
            get { return Get("Player Age"); }
        }
        public static string Player_Overview
        {
            get { return Get("Player Overview"); }
        }
        public static string Player_Positon
        {
            get { return Get("Player Positon"); }
        }
        public static string Player_Potential_Report_Cost
        {
            get { return Get("Player Potential Report Cost"); }
        }
        /// <summary>
        /// Three underscores mirror the three spaces before "Sell" in the key. The single-space key
        /// in the next property is separate, so the two properties can return different text.
        /// </summary>
        public static string Player_not_Wanted___Sell_or_Release
        {
            get { return Get("Player not Wanted   Sell or Release"); }
        }
        public static string Player_not_Wanted_Sell_or_Release
        {
            get { return Get("Player not Wanted Sell or Release"); }
        }
        /// <summary>
        /// The PlayerBehaviour keys run from 1 to 7 with single digits, so their listed order is
        /// also their numeric order.
        /// </summary>
        public static string PlayerBehaviour1
        {
            get { return Get("PlayerBehaviour1"); }
        }
        public static string PlayerBehaviour2
        {
            get { return Get("PlayerBehaviour2"); }
        }
        public static string PlayerBehaviour3
        {
            get { return Get("PlayerBehaviour3"); }
        }
        public static string PlayerBehaviour4
        {
            get { return Get("PlayerBehaviour4"); }
        }
        public static string PlayerBehaviour5
        {
            get { return Get("PlayerBehaviour5"); }
        }
        public static string PlayerBehaviour6
        {
            get { return Get("PlayerBehaviour6"); }
        }
        public static string PlayerBehaviour7
        {
            get { return Get("PlayerBehaviour7"); }
        }
        public static string PlayerDislikesCoach
        {
            get { return Get("PlayerDislikesCoach"); }
        }
        public static string PlayerDislikesManager
        {
            get { return Get("PlayerDislikesManager"); }
        }
        public static string PlayerDoesntLikeTrainingGround
        {
            get { return Get("PlayerDoesntLikeTrainingGround"); }
        }
        public static string PlayerINeedToPlayMore
        {
            get { return Get("PlayerINeedToPlayMore"); }
        }
        public static string PlayerInjured1
        {
            get { return Get("PlayerInjured1"); }
        }
        public static string PlayerLikeTrainingGround
        {
            get { return Get("PlayerLikeTrainingGround"); }
        }
        public static string PlayerLikesCoach
        {
            get { return Get("PlayerLikesCoach"); }
        }
        public static string PlayerLikesManager
        {
            get { return Get("PlayerLikesManager"); }
        }
        public static string PlayerLikesManagerStyle
        {
            get { return Get("PlayerLikesManagerStyle"); }
        }
        public static string PlayerMoansAboutPlayer
        {
            get { return Get("PlayerMoansAboutPlayer"); }
        }
        public static string PlayerNameTransferListed
        {
            get { return Get("PlayerNameTransferListed"); }
        }
        public static string PlayerProfile
        {
            get { return Get("PlayerProfile"); }
        }
        public static string PlayerReturnsRehab
        {
            get { return Get("PlayerReturnsRehab"); }
        }
        public static string PlayerSearch
        {
            get { return Get("PlayerSearch"); }
        }
        public static string PlayerShortlists
        {
            get { return Get("PlayerShortlists"); }
        }
        public static string PlayerSquadNotStrongEnough
        {
            get { return Get("PlayerSquadNotStrongEnough"); }
        }
        public static string PlayerTransferRequest
        {
            get { return Get("PlayerTransferRequest"); }
        }
        public static string PlayerUnhappy
        {
            get { return Get("PlayerUnhappy"); }
        }
        public static string PlayerUrgesClubToAcceptOffer
        {
            get { return Get("PlayerUrgesClubToAcceptOffer"); }
        }
        public static string PlayerValuation
        {
            get { return Get("PlayerValuation"); }
        }
        public static string PlayerVeryUnhappy
        {
            get { return Get("PlayerVeryUnhappy"); }
        }
        public static string PlayerWantsToJoinClub
        {
            get { return Get("PlayerWantsToJoinClub"); }
        }
        /// <summary>
        /// The PlayerWillDevelopInto keys are ordered by the text after the shared stem: 'C' for
        /// the two FourthTier keys, then 'G', then 'P'. That is alphabetical order, not any ranking
        /// of the levels the names describe.
        /// </summary>
        public static string PlayerWillDevelopIntoCertainlyFourthTier
        {
            get { return Get("PlayerWillDevelopIntoCertainlyFourthTier"); }
        }
        public static string PlayerWillDevelopIntoCouldFourthTier
        {
            get { return Get("PlayerWillDevelopIntoCouldFourthTier"); }
        }
        public static string PlayerWillDevelopIntoGoodPlayer
        {
            get { return Get("PlayerWillDevelopIntoGoodPlayer"); }
        }
        /// <summary>
        /// At 46 characters this name stays under the 50-character cut, so it equals its key
        /// exactly.
        /// </summary>
        public static string PlayerWillDevelopIntoPlayerCapableHighestLevel
        {
            get { return Get("PlayerWillDevelopIntoPlayerCapableHighestLevel"); }
        }
        public static string PlayerWillDevelopIntoPlayerSecondTier
        {
            get { return Get("PlayerWillDevelopIntoPlayerSecondTier"); }
        }
        public static string PlayerWillStruggle
        {
            get { return Get("PlayerWillStruggle"); }
        }
        /// <summary>
        /// PlayersWantStyleChange comes after PlayerWillStruggle. After "Player", the capital 'W'
        /// (0x57) sorts before the lowercase 's' (0x73).
        /// </summary>
        public static string PlayersWantStyleChange
        {
            get { return Get("PlayersWantStyleChange"); }
        }
        public static string Playing_Style
        {
            get { return Get("Playing Style"); }
        }
        public static string Playoffs
        {
            get { return Get("Playoffs"); }
        }
        /// <summary>
        /// "Pld" is a three-letter key distinct from "Pl". Only the literal ties this property to
        /// its text.
        /// </summary>
        public static string Pld
        {
            get { return Get("Pld"); }
        }
        public static string Please_Wait_Processing
        {
            get { return Get("Please Wait Processing"); }
        }
        /// <summary>
        /// The key is a full sentence, but the name stops at exactly 50 characters, ending in "_t".
        /// The name is only an identifier: the literal is what Get receives, so shortening or
        /// rewording the name leaves the lookup unchanged.
        /// </summary>
        public static string Please_advise_what_transfer_offer_you_would_like_t
        {
            get { return Get("Please advise what transfer offer you would like to make and we will send it to them immediately"); }
        }
        /// <summary>
        /// This key has two spaces after "note", shown as two underscores. The extra underscore
        /// uses one of the 50 characters, so the name ends in "olde". The single-space variant
        /// below reaches "older" within the same 50 characters.
        /// </summary>
        public static string Please_note__Loading_times_can_take_longer_on_olde
        {
            get { return Get("Please note  Loading times can take longer on older devices"); }
        }
        /// <summary>
        /// This is the single-space key, distinct from the two-space key above. Its name is also 50
        /// characters long and happens to end on a complete word.
        /// </summary>
        public static string Please_note_Loading_times_can_take_longer_on_older
        {
            get { return Get("Please note Loading times can take longer on older devices"); }
        }
        /// <summary>
        /// The name ends at "belie" at the same 50-character length, while the literal holds the
        /// whole sentence.
        /// </summary>
        public static string Please_select_what_formation_and_tactics_you_belie
        {
            get { return Get("Please select what formation and tactics you believe the manager should use"); }
        }
        /// <summary>
        /// At 35 characters this name is whole, and its underscores stand exactly for the key's
        /// spaces.
        /// </summary>
        public static string Please_set_the_ticket_pricing_below
        {
            get { return Get("Please set the ticket pricing below"); }
        }
        public static string PointsPerGameShort
        {
            get { return Get("PointsPerGameShort"); }
        }
        public static string Polish
        {
            get { return Get("Polish"); }
        }
        public static string Portuguese
        {
            get { return Get("Portuguese"); }
        }
        public static string Position
        {
            get { return Get("Position"); }
        }
        public static string Position_Needs_Filling
        {
            get { return Get("Position Needs Filling"); }
        }
        public static string Position_Needs_Upgrading
        {
            get { return Get("Position Needs Upgrading"); }
        }
        public static string Possession
        {
            get { return Get("Possession"); }
        }
        /// <summary>
        /// At 46 characters this name is not cut. Its lowercase words are copied from the key as
        /// they stand.
        /// </summary>
        public static string Post_about_the_game_on_facebook_and_earn_coins
        {
            get { return Get("Post about the game on facebook and earn coins"); }
        }
        /// <summary>
        /// The PostMatchDrawText keys run from 1 to 36. They sort as strings, so the order goes 1,
        /// 10 to 19, 2, 20 to 29, 3, 30 to 36, then 4 to 9. For example, "PostMatchDrawText10"
        /// comes before "PostMatchDrawText2" because '1' (0x31) is below '2' (0x32).
        /// </summary>
        public static string PostMatchDrawText1
        {
            get { return Get("PostMatchDrawText1"); }
        }
        public static string PostMatchDrawText10
        {
            get { return Get("PostMatchDrawText10"); }
        }
        public static string PostMatchDrawText11
        {
            get { return Get("PostMatchDrawText11"); }
        }
        public static string PostMatchDrawText12
        {
            get { return Get("PostMatchDrawText12"); }
        }
        public static string PostMatchDrawText13
        {
            get { return Get("PostMatchDrawText13"); }
        }
        public static string PostMatchDrawText14
        {
            get { return Get("PostMatchDrawText14"); }
        }
        public static string PostMatchDrawText15
        {
            get { return Get("PostMatchDrawText15"); }
        }
        public static string PostMatchDrawText16
        {
            get { return Get("PostMatchDrawText16"); }
        }
        public static string PostMatchDrawText17
        {
            get { return Get("PostMatchDrawText17"); }
        }
        public static string PostMatchDrawText18
        {
            get { return Get("PostMatchDrawText18"); }
        }
        public static string PostMatchDrawText19
        {
            get { return Get("PostMatchDrawText19"); }
        }
        /// <summary>
        /// Suffix 2 sits between 19 and 20. In ordinal order "2" compares as a shorter string than
        /// "20", and each of the suffixes 10 to 19 begins with the smaller digit '1'.
        /// </summary>
        public static string PostMatchDrawText2
        {
            get { return Get("PostMatchDrawText2"); }
        }
        public static string PostMatchDrawText20
        {
            get { return Get("PostMatchDrawText20"); }
        }
        public static string PostMatchDrawText21
        {
            get { return Get("PostMatchDrawText21"); }
        }
        public static string PostMatchDrawText22
        {
            get { return Get("PostMatchDrawText22"); }
        }
        public static string PostMatchDrawText23
        {
            get { return Get("PostMatchDrawText23"); }
        }
        public static string PostMatchDrawText24
        {
            get { return Get("PostMatchDrawText24"); }
        }
        public static string PostMatchDrawText25
        {
            get { return Get("PostMatchDrawText25"); }
        }
        public static string PostMatchDrawText26
        {
            get { return Get("PostMatchDrawText26"); }
        }
        public static string PostMatchDrawText27
        {
            get { return Get("PostMatchDrawText27"); }
        }
        public static string PostMatchDrawText28
        {
            get { return Get("PostMatchDrawText28"); }
        }
        public static string PostMatchDrawText29
        {
            get { return Get("PostMatchDrawText29"); }
        }
        public static string PostMatchDrawText3
        {
            get { return Get("PostMatchDrawText3"); }
        }
        /// <summary>
        /// Suffixes 30 to 36 follow 3. Then 4 to 9 come last, since each begins with a digit
        /// greater than '3'.
        /// </summary>
        public static string PostMatchDrawText30
        {
            get { return Get("PostMatchDrawText30"); }
        }
        public static string PostMatchDrawText31
        {
            get { return Get("PostMatchDrawText31"); }
        }
        public static string PostMatchDrawText32
        {
            get { return Get("PostMatchDrawText32"); }
        }
        public static string PostMatchDrawText33
        {
            get { return Get("PostMatchDrawText33"); }
        }
        public static string PostMatchDrawText34
        {
            get { return Get("PostMatchDrawText34"); }
        }
        public static string PostMatchDrawText35
        {
            get { return Get("PostMatchDrawText35"); }
        }
        public static string PostMatchDrawText36
        {
            get { return Get("PostMatchDrawText36"); }
        }
        public static string PostMatchDrawText4
        {
            get { return Get("PostMatchDrawText4"); }
        }
        public static string PostMatchDrawText5
        {
            get { return Get("PostMatchDrawText5"); }
        }
        public static string PostMatchDrawText6
        {
            get { return Get("PostMatchDrawText6"); }
        }
        public static string PostMatchDrawText7
        {
            get { return Get("PostMatchDrawText7"); }
        }
        public static string PostMatchDrawText8
        {
            get { return Get("PostMatchDrawText8"); }
        }
        public static string PostMatchDrawText9
        {
            get { return Get("PostMatchDrawText9"); }
        }
        /// <summary>
        /// The PostMatchLoseText keys run from 1 to 40, more than the draw series. Suffix 40 is
        /// placed right after 4, because "4" is a prefix of "40" and both sort below "5".
        /// </summary>
        public static string PostMatchLoseText1
        {
            get { return Get("PostMatchLoseText1"); }
        }
        public static string PostMatchLoseText10
        {
            get { return Get("PostMatchLoseText10"); }
        }
        public static string PostMatchLoseText11
        {
            get { return Get("PostMatchLoseText11"); }
        }
        public static string PostMatchLoseText12
        {
            get { return Get("PostMatchLoseText12"); }
        }
        public static string PostMatchLoseText13
        {
            get { return Get("PostMatchLoseText13"); }
        }
        public static string PostMatchLoseText14
        {
            get { return Get("PostMatchLoseText14"); }
        }
        public static string PostMatchLoseText15
        {
            get { return Get("PostMatchLoseText15"); }
        }
        public static string PostMatchLoseText16
        {
            get { return Get("PostMatchLoseText16"); }
        }
        public static string PostMatchLoseText17
        {
            get { return Get("PostMatchLoseText17"); }
        }
        public static string PostMatchLoseText18
        {
            get { return Get("PostMatchLoseText18"); }
        }
        public static string PostMatchLoseText19
        {
            get { return Get("PostMatchLoseText19"); }
        }
        public static string PostMatchLoseText2
        {
            get { return Get("PostMatchLoseText2"); }
        }
        public static string PostMatchLoseText20
        {
            get { return Get("PostMatchLoseText20"); }
        }
        public static string PostMatchLoseText21
        {
            get { return Get("PostMatchLoseText21"); }
        }
        public static string PostMatchLoseText22
        {
            get { return Get("PostMatchLoseText22"); }
        }
        public static string PostMatchLoseText23
        {
            get { return Get("PostMatchLoseText23"); }
        }
        public static string PostMatchLoseText24
        {
            get { return Get("PostMatchLoseText24"); }
        }
        public static string PostMatchLoseText25
        {
            get { return Get("PostMatchLoseText25"); }
        }
        public static string PostMatchLoseText26
        {
            get { return Get("PostMatchLoseText26"); }
        }
        public static string PostMatchLoseText27
        {
            get { return Get("PostMatchLoseText27"); }
        }
        public static string PostMatchLoseText28
        {
            get { return Get("PostMatchLoseText28"); }
        }
        public static string PostMatchLoseText29
        {
            get { return Get("PostMatchLoseText29"); }
        }
        public static string PostMatchLoseText3
        {
            get { return Get("PostMatchLoseText3"); }
        }
        public static string PostMatchLoseText30
        {
            get { return Get("PostMatchLoseText30"); }
        }
        public static string PostMatchLoseText31
        {
            get { return Get("PostMatchLoseText31"); }
        }
        public static string PostMatchLoseText32
        {
            get { return Get("PostMatchLoseText32"); }
        }
        public static string PostMatchLoseText33
        {
            get { return Get("PostMatchLoseText33"); }
        }
        public static string PostMatchLoseText34
        {
            get { return Get("PostMatchLoseText34"); }
        }
        public static string PostMatchLoseText35
        {
            get { return Get("PostMatchLoseText35"); }
        }
        public static string PostMatchLoseText36
        {
            get { return Get("PostMatchLoseText36"); }
        }
        public static string PostMatchLoseText37
        {
            get { return Get("PostMatchLoseText37"); }
        }
        public static string PostMatchLoseText38
        {
            get { return Get("PostMatchLoseText38"); }
        }
        public static string PostMatchLoseText39
        {
            get { return Get("PostMatchLoseText39"); }
        }
        public static string PostMatchLoseText4
        {
            get { return Get("PostMatchLoseText4"); }
        }
        /// <summary>
        /// "PostMatchLoseText40" is the only lose key whose suffix starts with '4' and has two
        /// digits. It therefore sits between 4 and 5 rather than after 39.
        /// </summary>
        public static string PostMatchLoseText40
        {
            get { return Get("PostMatchLoseText40"); }
        }
        public static string PostMatchLoseText5
        {
            get { return Get("PostMatchLoseText5"); }
        }
        public static string PostMatchLoseText6
        {
            get { return Get("PostMatchLoseText6"); }
        }
        public static string PostMatchLoseText7
        {
            get { return Get("PostMatchLoseText7"); }
        }
        public static string PostMatchLoseText8
        {
            get { return Get("PostMatchLoseText8"); }
        }
        public static string PostMatchLoseText9
        {
            get { return Get("PostMatchLoseText9"); }
        }
        /// <summary>
        /// The PostMatchWinText keys listed here run from 1 to 32 in the same string order. The
        /// three post-match series have 36, 40 and 32 keys, so a suffix that exists in one series
        /// need not exist in another.
        /// </summary>
        public static string PostMatchWinText1
        {
            get { return Get("PostMatchWinText1"); }
        }
        public static string PostMatchWinText10
        {
            get { return Get("PostMatchWinText10"); }
        }
        public static string PostMatchWinText11
        {
            get { return Get("PostMatchWinText11"); }
        }
        public static string PostMatchWinText12
        {
            get { return Get("PostMatchWinText12"); }
        }
        public static string PostMatchWinText13
        {
            get { return Get("PostMatchWinText13"); }
        }
        public static string PostMatchWinText14
        {
            get { return Get("PostMatchWinText14"); }
        }
        public static string PostMatchWinText15
        {
            get { return Get("PostMatchWinText15"); }
        }
        public static string PostMatchWinText16
        {
            get { return Get("PostMatchWinText16"); }
        }
        public static string PostMatchWinText17
        {
            get { return Get("PostMatchWinText17"); }
        }
        public static string PostMatchWinText18
        {
            get { return Get("PostMatchWinText18"); }
        }
        public static string PostMatchWinText19
        {
            get { return Get("PostMatchWinText19"); }
        }
        public static string PostMatchWinText2
        {
            get { return Get("PostMatchWinText2"); }
        }
        public static string PostMatchWinText20
        {
            get { return Get("PostMatchWinText20"); }
        }
        public static string PostMatchWinText21
        {
            get { return Get("PostMatchWinText21"); }
        }
        public static string PostMatchWinText22
        {
            get { return Get("PostMatchWinText22"); }
        }
        public static string PostMatchWinText23
        {
            get { return Get("PostMatchWinText23"); }
        }
        public static string PostMatchWinText24
        {
            get { return Get("PostMatchWinText24"); }
        }
        public static string PostMatchWinText25
        {
            get { return Get("PostMatchWinText25"); }
        }
        public static string PostMatchWinText26
        {
            get { return Get("PostMatchWinText26"); }
        }
        public static string PostMatchWinText27
        {
            get { return Get("PostMatchWinText27"); }
        }
        public static string PostMatchWinText28
        {
            get { return Get("PostMatchWinText28"); }
        }
        public static string PostMatchWinText29
        {
            get { return Get("PostMatchWinText29"); }
        }
        /// <summary>
        /// Suffix 3 follows 29 and precedes 30, the same placement seen in the draw and lose
        /// series.
        /// </summary>
        public static string PostMatchWinText3
        {
            get { return Get("PostMatchWinText3"); }
        }
        public static string PostMatchWinText30
        {
            get { return Get("PostMatchWinText30"); }
        }
        public static string PostMatchWinText31
        {
            get { return Get("PostMatchWinText31"); }
        }
        /// <summary>
        /// PostMatchWinText32 ends the list. Like every property above, it adds nothing to Get's
        /// result and only fixes which key is read.
        /// </summary>
        public static string PostMatchWinText32
        {
            get { return Get("PostMatchWinText32"); }
        }
    }
}
