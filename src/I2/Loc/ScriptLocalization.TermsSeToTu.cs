/*
 * Exposes localized text as static get-only string properties; each getter passes one fixed key
 * string to Get and returns Get's result unchanged. No property has a backing field, so every read
 * calls Get again and the class keeps no state of its own between reads. A property name is its
 * key with each space turned into an underscore, cut to 50 characters. Where two cut names would
 * be equal, a numeric suffix is added. Keys that differ only in spacing, letter case or joined
 * versus spaced words are distinct strings, so each gets its own property and its own lookup.
 */
namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        /// <summary>
        /// The key has no spaces, so the name and the key are the same text; the lookup string is
        /// still a literal, so renaming the property alone leaves the requested key as it was.
        /// </summary>
        public static string SearchType
        {
            get
            {
                return Get("SearchType");
            }
        }


        /// <summary>
        /// With no field behind it, each read of this getter calls Get afresh; storing the result
        /// in a caller's variable freezes it at that moment.
        /// </summary>
        public static string Seating
        {
            get
            {
                return Get("Seating");
            }
        }


        /// <summary>
        /// The name holds only the first 50 characters of the key: "Seating and Facilities upgrades
        /// are unavailable du" becomes this identifier. Search for the full quoted sentence, not
        /// the name, when tracing where this term is defined.
        /// </summary>
        public static string Seating_and_Facilities_upgrades_are_unavailable_du
        {
            get
            {
                return Get("Seating and Facilities upgrades are unavailable during stadium construction");
            }
        }


        /// <summary>
        /// Get receives exactly this string, so changing even one letter of the key requests a
        /// different term, while the property name can be renamed freely.
        /// </summary>
        public static string Secondary_Colour
        {
            get
            {
                return Get("Secondary Colour");
            }
        }


        /// <summary>
        /// The keys of this property and SecondaryPartner below differ in words and spacing, so
        /// each property requests its own term. Editing the text behind one leaves the other
        /// untouched.
        /// </summary>
        public static string Secondary_Sponsorship_Partner
        {
            get
            {
                return Get("Secondary Sponsorship Partner");
            }
        }


        public static string SecondaryPartner
        {
            get
            {
                return Get("SecondaryPartner");
            }
        }


        /// <summary>
        /// A short spaced key; it fits well under 50 characters, so the whole key appears in the
        /// name with no cut.
        /// </summary>
        public static string See_More
        {
            get
            {
                return Get("See More");
            }
        }


        /// <summary>
        /// A joined-word key, taken as is; no underscore conversion was needed for the name.
        /// </summary>
        public static string SeeFacilities
        {
            get
            {
                return Get("SeeFacilities");
            }
        }


        public static string Select_Filters
        {
            get
            {
                return Get("Select Filters");
            }
        }


        public static string Select_Hair_Colour
        {
            get
            {
                return Get("Select Hair Colour");
            }
        }


        /// <summary>
        /// The three underscores mirror the three spaces in this key, "Select Head   Skin Colour".
        /// The single-spaced key on the next property is a different string, so the two are looked
        /// up separately.
        /// </summary>
        public static string Select_Head___Skin_Colour
        {
            get
            {
                return Get("Select Head   Skin Colour");
            }
        }


        /// <summary>
        /// This is the single-spaced counterpart of the previous key. Renaming or retexting either
        /// term does not affect the other, since their key strings differ.
        /// </summary>
        public static string Select_Head_Skin_Colour
        {
            get
            {
                return Get("Select Head Skin Colour");
            }
        }


        /// <summary>
        /// Reading this property only fetches text; nothing here changes which language is active,
        /// so the returned string depends entirely on what Get yields at the time of the read.
        /// </summary>
        public static string Select_Language
        {
            get
            {
                return Get("Select Language");
            }
        }


        public static string Select_Preferred_Country
        {
            get
            {
                return Get("Select Preferred Country");
            }
        }


        public static string Select_Skin_Colour
        {
            get
            {
                return Get("Select Skin Colour");
            }
        }


        public static string Select_Staff_Search_Criteria
        {
            get
            {
                return Get("Select Staff Search Criteria");
            }
        }


        /// <summary>
        /// Like every member here, this is a get-only static property, so code that assigns to it
        /// will not compile; the text can only be changed behind the key.
        /// </summary>
        public static string Sell_Player
        {
            get
            {
                return Get("Sell Player");
            }
        }


        public static string Semifinals
        {
            get
            {
                return Get("Semifinals");
            }
        }


        /// <summary>
        /// The 50-character cut falls right after "expenses" and its following space, so the name
        /// ends in a trailing underscore. The full key runs on to "boost their morale".
        /// </summary>
        public static string Send_the_manager_away_for_a_few_days_all_expenses_
        {
            get
            {
                return Get("Send the manager away for a few days all expenses paid by the club to boost their morale");
            }
        }


        /// <summary>
        /// The key is longer than 50 characters, but no other key shares its first 50, so the cut
        /// name needed no number suffix.
        /// </summary>
        public static string Send_this_player_away_for_specialist_treatment_and
        {
            get
            {
                return Get("Send this player away for specialist treatment and rehabilitation which will speed up his recovery by 50");
            }
        }


        /// <summary>
        /// This begins a run of nationality words scattered through the class. Each one is a single
        /// literal key passed straight to Get, with no shared lookup or list behind them here.
        /// </summary>
        public static string Senegalese
        {
            get
            {
                return Get("Senegalese");
            }
        }


        public static string Serbian
        {
            get
            {
                return Get("Serbian");
            }
        }


        /// <summary>
        /// The property only returns a label; it sets nothing, despite the imperative wording of
        /// its key.
        /// </summary>
        public static string Set_Playing_Style
        {
            get
            {
                return Get("Set Playing Style");
            }
        }


        public static string Setticketpriceing
        {
            get
            {
                return Get("Setticketpriceing");
            }
        }


        /// <summary>
        /// A single-word key; access it as ScriptLocalization.Settings, since the class is static
        /// and cannot be instantiated.
        /// </summary>
        public static string Settings
        {
            get
            {
                return Get("Settings");
            }
        }


        public static string Seychellois
        {
            get
            {
                return Get("Seychellois");
            }
        }


        public static string Share
        {
            get
            {
                return Get("Share");
            }
        }


        /// <summary>
        /// The spaced key "Shirt Sponsor" and the joined key on the next property are different
        /// strings, so they request different terms.
        /// </summary>
        public static string Shirt_Sponsor
        {
            get
            {
                return Get("Shirt Sponsor");
            }
        }


        /// <summary>
        /// The joined counterpart of Shirt_Sponsor. Both compile as separate members because the
        /// underscore makes the identifiers differ.
        /// </summary>
        public static string ShirtSponsor
        {
            get
            {
                return Get("ShirtSponsor");
            }
        }


        public static string ShortShotShort
        {
            get
            {
                return Get("ShortShotShort");
            }
        }


        /// <summary>
        /// This starts a group of shortlist keys. Each is fetched independently, and none of them
        /// reads or changes any shortlist state.
        /// </summary>
        public static string Shortlist_Player
        {
            get
            {
                return Get("Shortlist Player");
            }
        }


        public static string Shortlisted_By
        {
            get
            {
                return Get("Shortlisted By");
            }
        }


        public static string Shortlisted_Players
        {
            get
            {
                return Get("Shortlisted Players");
            }
        }


        public static string Shot
        {
            get
            {
                return Get("Shot");
            }
        }


        /// <summary>
        /// A joined-word key identical to the name; the getter holds no flag, whatever the name
        /// suggests, and only returns text.
        /// </summary>
        public static string ShowBadges
        {
            get
            {
                return Get("ShowBadges");
            }
        }


        public static string Sierra_Leonean
        {
            get
            {
                return Get("Sierra Leonean");
            }
        }


        /// <summary>
        /// This name differs from the next one only in the letter case of its words. C# identifiers
        /// are case-sensitive, so both exist side by side, and Get is handed two different keys.
        /// </summary>
        public static string Significantly_Boosts_Available_Funds_and_Weekly_Wa
        {
            get
            {
                return Get("Significantly Boosts Available Funds and Weekly Wage Budgets");
            }
        }


        /// <summary>
        /// This is the lower-case variant. A case-insensitive text search finds both this and the
        /// previous property, so check the exact casing before choosing one at a call site.
        /// </summary>
        public static string Significantly_boosts_available_Funds_and_weekly_wa
        {
            get
            {
                return Get("Significantly boosts available Funds and weekly wages budget");
            }
        }


        public static string Singaporean
        {
            get
            {
                return Get("Singaporean");
            }
        }


        /// <summary>
        /// The spaced key "Skip Intro" becomes Skip_Intro; compare SkipMatch below, whose key has
        /// no space and so no underscore.
        /// </summary>
        public static string Skip_Intro
        {
            get
            {
                return Get("Skip Intro");
            }
        }


        public static string SkipMatch
        {
            get
            {
                return Get("SkipMatch");
            }
        }


        public static string Slovakian
        {
            get
            {
                return Get("Slovakian");
            }
        }


        public static string Slovenian
        {
            get
            {
                return Get("Slovenian");
            }
        }


        public static string Solomon_Islander
        {
            get
            {
                return Get("Solomon Islander");
            }
        }


        public static string Somali
        {
            get
            {
                return Get("Somali");
            }
        }


        /// <summary>
        /// This is one of several joined-word injury keys in this range, alongside SprainedWrist,
        /// StiffBack and the Tight ones. Each is a separate literal with no mapping between them
        /// here.
        /// </summary>
        public static string SoreHip
        {
            get
            {
                return Get("SoreHip");
            }
        }


        /// <summary>
        /// The property takes no parameters, so the fixed key is the only input to Get, and the
        /// text comes back exactly as Get returns it.
        /// </summary>
        public static string SorryOfferTooLow
        {
            get
            {
                return Get("SorryOfferTooLow");
            }
        }


        /// <summary>
        /// The key is a UI label only; no sorting happens in this getter.
        /// </summary>
        public static string Sort_Values
        {
            get
            {
                return Get("Sort Values");
            }
        }


        public static string South_African
        {
            get
            {
                return Get("South African");
            }
        }


        public static string South_Korean
        {
            get
            {
                return Get("South Korean");
            }
        }


        /// <summary>
        /// This key is the country name; the adjective form on the next property is a separate key
        /// and a separate lookup.
        /// </summary>
        public static string Spain
        {
            get
            {
                return Get("Spain");
            }
        }


        public static string Spanish
        {
            get
            {
                return Get("Spanish");
            }
        }


        public static string Specialist_Treatment_Costs
        {
            get
            {
                return Get("Specialist Treatment Costs");
            }
        }


        /// <summary>
        /// The joined key "SpecialistTraining" is unrelated, as a string, to "Specialist Treatment
        /// Costs" above; the two share only a prefix.
        /// </summary>
        public static string SpecialistTraining
        {
            get
            {
                return Get("SpecialistTraining");
            }
        }


        /// <summary>
        /// The singular key here and the plural "Sponsorships" two properties down are distinct
        /// strings, each fetched on its own.
        /// </summary>
        public static string Sponsorship
        {
            get
            {
                return Get("Sponsorship");
            }
        }


        /// <summary>
        /// A spaced three-word key; the whole key fits in the name, so no cut or suffix applies.
        /// </summary>
        public static string Sponsorship_Proposal_Offer
        {
            get
            {
                return Get("Sponsorship Proposal Offer");
            }
        }


        public static string Sponsorships
        {
            get
            {
                return Get("Sponsorships");
            }
        }


        /// <summary>
        /// A joined-word injury key, read through the same single Get call as every other term.
        /// </summary>
        public static string SprainedWrist
        {
            get
            {
                return Get("SprainedWrist");
            }
        }


        public static string Squad
        {
            get
            {
                return Get("Squad");
            }
        }


        /// <summary>
        /// These are the same words as SquadMoraleCamp further down, but spaced. The keys are
        /// distinct, so updating the text for one does not change the other.
        /// </summary>
        public static string Squad_Morale_Camp
        {
            get
            {
                return Get("Squad Morale Camp");
            }
        }


        public static string Squad_Overview
        {
            get
            {
                return Get("Squad Overview");
            }
        }


        /// <summary>
        /// Compare Staff_Rating and the TipsSquadRating triple. Each has its own key, and none is
        /// derived from another here.
        /// </summary>
        public static string Squad_Rating
        {
            get
            {
                return Get("Squad Rating");
            }
        }


        public static string Squad_Recovery_Resort
        {
            get
            {
                return Get("Squad Recovery Resort");
            }
        }


        public static string Squad_Rehabilitation_Centre
        {
            get
            {
                return Get("Squad Rehabilitation Centre");
            }
        }


        public static string Squad_Report
        {
            get
            {
                return Get("Squad Report");
            }
        }


        /// <summary>
        /// Its words are in a different order and spacing from StaffSquadLuxuryBreak further down,
        /// so the two keys are unrelated strings.
        /// </summary>
        public static string Squad_and_Staff_Luxury_Break
        {
            get
            {
                return Get("Squad and Staff Luxury Break");
            }
        }


        /// <summary>
        /// This is the joined form of Squad_Morale_Camp above, with its own separate key.
        /// </summary>
        public static string SquadMoraleCamp
        {
            get
            {
                return Get("SquadMoraleCamp");
            }
        }


        /// <summary>
        /// This pairs with SquadMoraleLow below. The getter makes no judgment about morale, so the
        /// caller decides which of the two to read.
        /// </summary>
        public static string SquadMoraleHigh
        {
            get
            {
                return Get("SquadMoraleHigh");
            }
        }


        public static string SquadMoraleLow
        {
            get
            {
                return Get("SquadMoraleLow");
            }
        }


        /// <summary>
        /// The shortened joined key "SquadRecovery" is not the same string as "Squad Recovery
        /// Resort", so the two do not share text.
        /// </summary>
        public static string SquadRecovery
        {
            get
            {
                return Get("SquadRecovery");
            }
        }


        public static string SquadRehab
        {
            get
            {
                return Get("SquadRehab");
            }
        }


        public static string Sri_Lankan
        {
            get
            {
                return Get("Sri Lankan");
            }
        }


        public static string Stadium
        {
            get
            {
                return Get("Stadium");
            }
        }


        /// <summary>
        /// The three underscores come from the three spaces in "Stadium   Facilities". The
        /// single-spaced "Stadium Facilities" two properties down is a different key.
        /// </summary>
        public static string Stadium___Facilities
        {
            get
            {
                return Get("Stadium   Facilities");
            }
        }


        public static string Stadium_Costs
        {
            get
            {
                return Get("Stadium Costs");
            }
        }


        /// <summary>
        /// This single-spaced key is distinct from Stadium___Facilities above. Pick by the exact
        /// string a caller expects.
        /// </summary>
        public static string Stadium_Facilities
        {
            get
            {
                return Get("Stadium Facilities");
            }
        }


        public static string Stadium_Facilities_Level
        {
            get
            {
                return Get("Stadium Facilities Level");
            }
        }


        /// <summary>
        /// The digit 3 is fixed text inside the key, not an argument, so this property always
        /// requests the same term whatever level a caller has in hand.
        /// </summary>
        public static string Stadium_Level_3
        {
            get
            {
                return Get("Stadium Level 3");
            }
        }


        public static string StadiumAttendanceShort
        {
            get
            {
                return Get("StadiumAttendanceShort");
            }
        }


        /// <summary>
        /// No level value is passed to Get; the property returns the term as Get gives it, so any
        /// level number shown with it must be combined by the caller.
        /// </summary>
        public static string StadiumLevelWithLevel
        {
            get
            {
                return Get("StadiumLevelWithLevel");
            }
        }


        public static string Staff
        {
            get
            {
                return Get("Staff");
            }
        }


        /// <summary>
        /// The label key for a compensation offer; it is unrelated to the long sentence key about
        /// agreeing compensation further down, apart from its subject.
        /// </summary>
        public static string Staff_Compensation_Offer
        {
            get
            {
                return Get("Staff Compensation Offer");
            }
        }


        public static string Staff_List
        {
            get
            {
                return Get("Staff List");
            }
        }


        public static string Staff_Main
        {
            get
            {
                return Get("Staff Main");
            }
        }


        public static string Staff_Rating
        {
            get
            {
                return Get("Staff Rating");
            }
        }


        /// <summary>
        /// This is one of three keys (higher, lower, same). The property does no comparison, so
        /// choosing which of the three to read falls to the caller.
        /// </summary>
        public static string StaffRatedHigherThanAverage
        {
            get
            {
                return Get("StaffRatedHigherThanAverage");
            }
        }


        public static string StaffRatedLowerThanAverage
        {
            get
            {
                return Get("StaffRatedLowerThanAverage");
            }
        }


        public static string StaffRatedSameAverage
        {
            get
            {
                return Get("StaffRatedSameAverage");
            }
        }


        /// <summary>
        /// A joined key read on each access. It shares no text with Squad_and_Staff_Luxury_Break,
        /// since the keys differ.
        /// </summary>
        public static string StaffSquadLuxuryBreak
        {
            get
            {
                return Get("StaffSquadLuxuryBreak");
            }
        }


        /// <summary>
        /// This pairs with StaffTrainingConfirm below. Reading either starts or records nothing;
        /// both only return text.
        /// </summary>
        public static string StaffTrainingComplete
        {
            get
            {
                return Get("StaffTrainingComplete");
            }
        }


        public static string StaffTrainingConfirm
        {
            get
            {
                return Get("StaffTrainingConfirm");
            }
        }


        /// <summary>
        /// A long joined key with no spaces; it stays under the 50-character cut, so the full key
        /// is the name.
        /// </summary>
        public static string StaffUnderContractDiscussedCompensation
        {
            get
            {
                return Get("StaffUnderContractDiscussedCompensation");
            }
        }


        public static string StaffWantsTraining
        {
            get
            {
                return Get("StaffWantsTraining");
            }
        }


        /// <summary>
        /// A UI label key; reading it has no effect on game state.
        /// </summary>
        public static string Start_Game
        {
            get
            {
                return Get("Start Game");
            }
        }


        public static string Starter_Pack
        {
            get
            {
                return Get("Starter Pack");
            }
        }


        /// <summary>
        /// The key is a label only; the getter supplies no capacity figure.
        /// </summary>
        public static string Starting_Capacity
        {
            get
            {
                return Get("Starting Capacity");
            }
        }


        public static string Statistics
        {
            get
            {
                return Get("Statistics");
            }
        }


        public static string Status
        {
            get
            {
                return Get("Status");
            }
        }


        /// <summary>
        /// StiffBack and StiffGroin below are separate joined keys with no shared lookup.
        /// </summary>
        public static string StiffBack
        {
            get
            {
                return Get("StiffBack");
            }
        }


        public static string StiffGroin
        {
            get
            {
                return Get("StiffGroin");
            }
        }


        /// <summary>
        /// This three-letter key is also a prefix of Submit, Substitutes and Sudanese, so a plain
        /// text search for Sub hits all of them; search for the quoted key instead.
        /// </summary>
        public static string Sub
        {
            get
            {
                return Get("Sub");
            }
        }


        public static string Submit
        {
            get
            {
                return Get("Submit");
            }
        }


        public static string Submit_Player_Search_Details
        {
            get
            {
                return Get("Submit Player Search Details");
            }
        }


        /// <summary>
        /// The spaced key "Submit Team" differs from the joined key SubmitOffer below in both words
        /// and format.
        /// </summary>
        public static string Submit_Team
        {
            get
            {
                return Get("Submit Team");
            }
        }


        public static string SubmitOffer
        {
            get
            {
                return Get("SubmitOffer");
            }
        }


        /// <summary>
        /// A plural label key; the short "Sub" above is a different string.
        /// </summary>
        public static string Substitutes
        {
            get
            {
                return Get("Substitutes");
            }
        }


        public static string Sudanese
        {
            get
            {
                return Get("Sudanese");
            }
        }


        public static string Suggest_Tactics
        {
            get
            {
                return Get("Suggest Tactics");
            }
        }


        /// <summary>
        /// The spaced key here and the joined key SupportersCelebInvestment below differ in
        /// wording, so they are independent terms.
        /// </summary>
        public static string Supporters_Investment
        {
            get
            {
                return Get("Supporters Investment");
            }
        }


        public static string SupportersCelebInvestment
        {
            get
            {
                return Get("SupportersCelebInvestment");
            }
        }


        public static string Supportive
        {
            get
            {
                return Get("Supportive");
            }
        }


        public static string Surinamer
        {
            get
            {
                return Get("Surinamer");
            }
        }


        /// <summary>
        /// "Surplus" and "Surplus Shortage" below are distinct keys; the getter does no arithmetic.
        /// </summary>
        public static string Surplus
        {
            get
            {
                return Get("Surplus");
            }
        }


        public static string Surplus_Shortage
        {
            get
            {
                return Get("Surplus Shortage");
            }
        }


        public static string Swazi
        {
            get
            {
                return Get("Swazi");
            }
        }


        public static string Swedish
        {
            get
            {
                return Get("Swedish");
            }
        }


        /// <summary>
        /// The whole key, "Swipe Left or Right to view players", is 35 characters, so the name
        /// holds it in full.
        /// </summary>
        public static string Swipe_Left_or_Right_to_view_players
        {
            get
            {
                return Get("Swipe Left or Right to view players");
            }
        }


        public static string Swiss
        {
            get
            {
                return Get("Swiss");
            }
        }


        public static string Swollen_Heel
        {
            get
            {
                return Get("Swollen Heel");
            }
        }


        public static string Syrian
        {
            get
            {
                return Get("Syrian");
            }
        }


        /// <summary>
        /// The key string is passed to Get exactly as written, with its single space mapped to the
        /// underscore in the name.
        /// </summary>
        public static string T_Dradevik
        {
            get
            {
                return Get("T Dradevik");
            }
        }


        /// <summary>
        /// An all-capitals key. Get receives the capitals exactly as written, so a differently
        /// cased key would be a different term.
        /// </summary>
        public static string TAP_HERE
        {
            get
            {
                return Get("TAP HERE");
            }
        }


        /// <summary>
        /// The whole capitalized sentence fits within 50 characters, so the name carries the full
        /// key with no cut or suffix.
        /// </summary>
        public static string THIS_PLAYER_IS_UNLIKELY_TO_JOIN_YOUR_CLUB
        {
            get
            {
                return Get("THIS PLAYER IS UNLIKELY TO JOIN YOUR CLUB");
            }
        }


        public static string TOTAL
        {
            get
            {
                return Get("TOTAL");
            }
        }


        /// <summary>
        /// This all-capitals key is separate from Training_Focus later in the class; neither
        /// property derives its value from the other.
        /// </summary>
        public static string TRAINING_FOCUS
        {
            get
            {
                return Get("TRAINING FOCUS");
            }
        }


        public static string TV_Money
        {
            get
            {
                return Get("TV Money");
            }
        }


        /// <summary>
        /// An all-capitals two-word key fetched through Get; the property itself sends or posts
        /// nothing.
        /// </summary>
        public static string TWEET_GAME
        {
            get
            {
                return Get("TWEET GAME");
            }
        }


        public static string Tactical_Knowledge
        {
            get
            {
                return Get("Tactical Knowledge");
            }
        }


        public static string Tactical_Preferences
        {
            get
            {
                return Get("Tactical Preferences");
            }
        }


        /// <summary>
        /// The trailing 1 belongs to the key itself ("TacticalString1"), not to a truncation
        /// suffix, since the key is far shorter than 50 characters.
        /// </summary>
        public static string TacticalString1
        {
            get
            {
                return Get("TacticalString1");
            }
        }


        public static string TacticalString2
        {
            get
            {
                return Get("TacticalString2");
            }
        }


        public static string Taiwanese
        {
            get
            {
                return Get("Taiwanese");
            }
        }


        public static string Tajik
        {
            get
            {
                return Get("Tajik");
            }
        }


        /// <summary>
        /// The cut at 50 characters lands after "and" plus a space, giving the trailing underscore.
        /// The key continues to "better clubs".
        /// </summary>
        public static string Take_on_the_role_as_a_Director_at_a_real_club_and_
        {
            get
            {
                return Get("Take on the role as a Director at a real club and work your way up to better clubs");
            }
        }


        public static string Tanzanian
        {
            get
            {
                return Get("Tanzanian");
            }
        }


        public static string Tap_below_to_view_investment_options
        {
            get
            {
                return Get("Tap below to view investment options");
            }
        }


        /// <summary>
        /// The name stops at "improve", exactly 50 characters. No other key shares that prefix, so
        /// no number is added.
        /// </summary>
        public static string Tap_here_to_upgrade_your_coaching_badge_to_improve
        {
            get
            {
                return Get("Tap here to upgrade your coaching badge to improve your rating and your clubs attractiveness");
            }
        }


        /// <summary>
        /// A full-length key under 50 characters. The property only returns the instruction text
        /// and triggers no purchase.
        /// </summary>
        public static string Tap_on_a_coin_pack_below_to_purchase_coins
        {
            get
            {
                return Get("Tap on a coin pack below to purchase coins");
            }
        }


        public static string Tap_on_a_job_for_more_details
        {
            get
            {
                return Get("Tap on a job for more details");
            }
        }


        public static string Tap_on_an_injured_player_for_more_details
        {
            get
            {
                return Get("Tap on an injured player for more details");
            }
        }


        /// <summary>
        /// This capitalized key and the lower-case Tap_to_select_training_focus further down are
        /// both present, and each requests its own term.
        /// </summary>
        public static string Tap_to_Select_Training_Focus
        {
            get
            {
                return Get("Tap to Select Training Focus");
            }
        }


        /// <summary>
        /// The three underscores stand for the three spaces in "Academy   Training". The next
        /// property's single-spaced key is separate.
        /// </summary>
        public static string Tap_to_View_Academy___Training_Ground
        {
            get
            {
                return Get("Tap to View Academy   Training Ground");
            }
        }


        public static string Tap_to_View_Academy_Training_Ground
        {
            get
            {
                return Get("Tap to View Academy Training Ground");
            }
        }


        /// <summary>
        /// A complete key within 50 characters, spaced words turned into underscores one for one.
        /// </summary>
        public static string Tap_to_View_Stadium_and_Facilities
        {
            get
            {
                return Get("Tap to View Stadium and Facilities");
            }
        }


        /// <summary>
        /// The lower-case twin of Tap_to_Select_Training_Focus. A case-insensitive search will
        /// surface both, so match the exact casing a call site needs.
        /// </summary>
        public static string Tap_to_select_training_focus
        {
            get
            {
                return Get("Tap to select training focus");
            }
        }


        public static string Tap_to_start_new_search
        {
            get
            {
                return Get("Tap to start new search");
            }
        }


        /// <summary>
        /// Target_Age and Target_Role below are plain two-word label keys.
        /// </summary>
        public static string Target_Age
        {
            get
            {
                return Get("Target Age");
            }
        }


        public static string Target_Role
        {
            get
            {
                return Get("Target Role");
            }
        }


        public static string Targets
        {
            get
            {
                return Get("Targets");
            }
        }


        /// <summary>
        /// The key keeps the capital in "And"; Get is given that exact casing.
        /// </summary>
        public static string Targets_And_Expectations
        {
            get
            {
                return Get("Targets And Expectations");
            }
        }


        public static string Targets_Found
        {
            get
            {
                return Get("Targets Found");
            }
        }


        public static string Team_Selection
        {
            get
            {
                return Get("Team Selection");
            }
        }


        /// <summary>
        /// The spaced key "Terminate Contract" differs from the joined TerminateClientContract
        /// below, so they are separate terms.
        /// </summary>
        public static string Terminate_Contract
        {
            get
            {
                return Get("Terminate Contract");
            }
        }


        public static string TerminateClientContract
        {
            get
            {
                return Get("TerminateClientContract");
            }
        }


        public static string Thai
        {
            get
            {
                return Get("Thai");
            }
        }


        /// <summary>
        /// This is one of three joined keys that share a long prefix and differ only in their
        /// endings. The property chooses among them by no condition; the caller picks one.
        /// </summary>
        public static string ThankYouClientNotInterestedNewChallenge
        {
            get
            {
                return Get("ThankYouClientNotInterestedNewChallenge");
            }
        }


        public static string ThankYouClientNotInterestedWillLeave
        {
            get
            {
                return Get("ThankYouClientNotInterestedWillLeave");
            }
        }


        public static string ThankYouClientNotInterestedYearsLeft
        {
            get
            {
                return Get("ThankYouClientNotInterestedYearsLeft");
            }
        }


        /// <summary>
        /// Suffix 1 marks the key with double spaces ("club  which", "club   The"), and suffix 2
        /// the single-spaced one. Both share the same first 50 characters, which is why their cut
        /// names needed numbers.
        /// </summary>
        public static string Thanks_for_investing_in_upgrading_the_infastructur_1
        {
            get
            {
                return Get("Thanks for investing in upgrading the infastructure of the football club  which will improve revenues and the reputation of the club   The developers have been briefed and are ready to commence work on your conformation");
            }
        }


        /// <summary>
        /// This is the single-spaced variant of the previous key. Get is given a different string,
        /// so the two terms are independent.
        /// </summary>
        public static string Thanks_for_investing_in_upgrading_the_infastructur_2
        {
            get
            {
                return Get("Thanks for investing in upgrading the infastructure of the football club which will improve revenues and the reputation of the club The developers have been briefed and are ready to commence work on your conformation");
            }
        }


        public static string ThanksForInterestClientLeaveEndOfDeal
        {
            get
            {
                return Get("ThanksForInterestClientLeaveEndOfDeal");
            }
        }


        public static string ThanksForInterestClientNotInterested
        {
            get
            {
                return Get("ThanksForInterestClientNotInterested");
            }
        }


        public static string ThanksForInterestFewYearsLeft
        {
            get
            {
                return Get("ThanksForInterestFewYearsLeft");
            }
        }


        /// <summary>
        /// A short joined key. It is a separate term from the two long "Thanks for investing"
        /// sentence keys just above.
        /// </summary>
        public static string ThanksForInvestingInUpgrading
        {
            get
            {
                return Get("ThanksForInvestingInUpgrading");
            }
        }


        public static string ThanksForOfferOneYearProContract
        {
            get
            {
                return Get("ThanksForOfferOneYearProContract");
            }
        }


        public static string ThanksForOfferReview
        {
            get
            {
                return Get("ThanksForOfferReview");
            }
        }


        /// <summary>
        /// The joined key is passed unchanged; no offer data goes into the lookup.
        /// </summary>
        public static string ThanksOfferRejected
        {
            get
            {
                return Get("ThanksOfferRejected");
            }
        }


        public static string ThanksWontBeRejoiningClub
        {
            get
            {
                return Get("ThanksWontBeRejoiningClub");
            }
        }


        /// <summary>
        /// "The Board" and "The Boards Opinion" below are distinct keys that share a prefix.
        /// </summary>
        public static string The_Board
        {
            get
            {
                return Get("The Board");
            }
        }


        public static string The_Boards_Opinion
        {
            get
            {
                return Get("The Boards Opinion");
            }
        }


        public static string The_Championship
        {
            get
            {
                return Get("The Championship");
            }
        }


        /// <summary>
        /// No number suffix is needed here. The key's double space before "Tap" puts two
        /// underscores at positions 46 and 47, so this cut name already differs from the next one.
        /// </summary>
        public static string These_are_the_current_Director_jobs_available__Tap
        {
            get
            {
                return Get("These are the current Director jobs available  Tap on a job to view details and apply");
            }
        }


        /// <summary>
        /// With single spacing, "Tap" ends at character 49 and the cut takes the following space as
        /// a trailing underscore, making this name unlike the previous one.
        /// </summary>
        public static string These_are_the_current_Director_jobs_available_Tap_
        {
            get
            {
                return Get("These are the current Director jobs available Tap on a job to view details and apply");
            }
        }


        /// <summary>
        /// This key has double spaces after "plans" and "contract". Its single-spaced twin is
        /// suffix 2; both cut to the same 50 characters, ending at "managers" plus a space.
        /// </summary>
        public static string These_players_are_deemed_not_part_of_the_managers__1
        {
            get
            {
                return Get("These players are deemed not part of the managers plans  Consider selling these players as they have a few years left on their contract  These players can have their contracts terminated but it may be costly");
            }
        }


        public static string These_players_are_deemed_not_part_of_the_managers__2
        {
            get
            {
                return Get("These players are deemed not part of the managers plans Consider selling these players as they have a few years left on their contract These players can have their contracts terminated but it may be costly");
            }
        }


        /// <summary>
        /// This pair is numbered 3 and 4, not 1 and 2, so the suffix does not tell you which
        /// variant you get. Here 3 is the double-spaced key and 4 the single-spaced one.
        /// </summary>
        public static string These_players_are_not_wanted_by_the_manager_and_ha_3
        {
            get
            {
                return Get("These players are not wanted by the manager and have less than 12 months on their contract  If you can sell these players then great  if not they probably need their contracts terminated to free up funds");
            }
        }


        /// <summary>
        /// This is the single-spaced version of the key above. Text written for one variant will
        /// not show up when reading the other.
        /// </summary>
        public static string These_players_are_not_wanted_by_the_manager_and_ha_4
        {
            get
            {
                return Get("These players are not wanted by the manager and have less than 12 months on their contract If you can sell these players then great if not they probably need their contracts terminated to free up funds");
            }
        }


        /// <summary>
        /// Suffix 5 is the double-spaced key ("busy  Do") and suffix 6 below is single-spaced. Both
        /// cut to "These reports will take a number of days to comple".
        /// </summary>
        public static string These_reports_will_take_a_number_of_days_to_comple_5
        {
            get
            {
                return Get("These reports will take a number of days to complete as I am very busy  Do you want to get them within a day by using an external scouting company");
            }
        }


        public static string These_reports_will_take_a_number_of_days_to_comple_6
        {
            get
            {
                return Get("These reports will take a number of days to complete as I am very busy Do you want to get them within a day by using an external scouting company");
            }
        }


        /// <summary>
        /// The key ends without a duration; the property passes none to Get, so any count of days
        /// shown with it has to be added by the caller.
        /// </summary>
        public static string This_Player_Will_Return_To_Training_In
        {
            get
            {
                return Get("This Player Will Return To Training In");
            }
        }


        public static string This_Season
        {
            get
            {
                return Get("This Season");
            }
        }


        /// <summary>
        /// A label key only; the getter calculates no profit or loss.
        /// </summary>
        public static string This_Years_Profit_Loss
        {
            get
            {
                return Get("This Years Profit Loss");
            }
        }


        /// <summary>
        /// Numbering restarts at 1 here. Suffix 1 has the double space after "player", and suffix 2
        /// is the single-spaced twin.
        /// </summary>
        public static string This_indicates_a_young_player_who_you_need_to_keep_1
        {
            get
            {
                return Get("This indicates a young player who you need to keep an eye on as they may develop into a very good player  These players may need to be loaned out to get experience");
            }
        }


        public static string This_indicates_a_young_player_who_you_need_to_keep_2
        {
            get
            {
                return Get("This indicates a young player who you need to keep an eye on as they may develop into a very good player These players may need to be loaned out to get experience");
            }
        }


        /// <summary>
        /// This key shares the same 50-character cut as the next one. Suffix 3 is the double-spaced
        /// variant ("urgently  This"), and 4 is the single-spaced one.
        /// </summary>
        public static string This_indicates_that_a_player_is_required_in_this_p_3
        {
            get
            {
                return Get("This indicates that a player is required in this position urgently  This should be your first priority");
            }
        }


        public static string This_indicates_that_a_player_is_required_in_this_p_4
        {
            get
            {
                return Get("This indicates that a player is required in this position urgently This should be your first priority");
            }
        }


        /// <summary>
        /// Suffix 5 has the double space after "facilities", and suffix 6 below does not. Otherwise
        /// the two keys are word for word the same.
        /// </summary>
        public static string This_is_the_average_amount_of_revenue_per_person_y_5
        {
            get
            {
                return Get("This is the average amount of revenue per person you generate on matchdays with your current facilities  Better facilities and a better commercial manager will generate greater revenue per head");
            }
        }


        public static string This_is_the_average_amount_of_revenue_per_person_y_6
        {
            get
            {
                return Get("This is the average amount of revenue per person you generate on matchdays with your current facilities Better facilities and a better commercial manager will generate greater revenue per head");
            }
        }


        /// <summary>
        /// This key and the next differ only in the verb ("manage" versus "work"). Both are under
        /// 50 characters (48 here), so each name holds its full key.
        /// </summary>
        public static string This_is_the_country_that_you_prefer_to_manage_in
        {
            get
            {
                return Get("This is the country that you prefer to manage in");
            }
        }


        public static string This_is_the_country_that_you_prefer_to_work_in
        {
            get
            {
                return Get("This is the country that you prefer to work in");
            }
        }


        /// <summary>
        /// Suffix 1 is the key with the double space after "staff"; suffix 2 is single-spaced. Both
        /// begin with the same 50 characters.
        /// </summary>
        public static string This_new_purpose_built_stadium_will_improve_your_c_1
        {
            get
            {
                return Get("This new purpose built stadium will improve your clubs reputation amongst staff  players and fans and generate greater potential revenues into the club");
            }
        }


        public static string This_new_purpose_built_stadium_will_improve_your_c_2
        {
            get
            {
                return Get("This new purpose built stadium will improve your clubs reputation amongst staff players and fans and generate greater potential revenues into the club");
            }
        }


        /// <summary>
        /// Suffix 3 has the double space after "reputation" and suffix 4 does not. These are
        /// separate keys from the "purpose built" pair above, despite similar wording.
        /// </summary>
        public static string This_new_stadium_will_improve_your_clubs_reputatio_3
        {
            get
            {
                return Get("This new stadium will improve your clubs reputation  and generate greater potential revenues into the club");
            }
        }


        public static string This_new_stadium_will_improve_your_clubs_reputatio_4
        {
            get
            {
                return Get("This new stadium will improve your clubs reputation and generate greater potential revenues into the club");
            }
        }


        /// <summary>
        /// This is a group of three sharing one 50-character prefix. Suffix 5 has a double space
        /// after "team", 6 is single-spaced, and 7 rewords the ending to "the likely potential of
        /// the player". Each is a separate key.
        /// </summary>
        public static string This_player_has_been_with_our_academy_from_a_young_5
        {
            get
            {
                return Get("This player has been with our academy from a young age and is one of our stronger players in the youth team  We would advise getting a potential report on this player to further understand his likely potential");
            }
        }


        public static string This_player_has_been_with_our_academy_from_a_young_6
        {
            get
            {
                return Get("This player has been with our academy from a young age and is one of our stronger players in the youth team We would advise getting a potential report on this player to further understand his likely potential");
            }
        }


        /// <summary>
        /// This key differs from suffix 6 only in its final words, so reusing the wrong one changes
        /// the ending the player sees.
        /// </summary>
        public static string This_player_has_been_with_our_academy_from_a_young_7
        {
            get
            {
                return Get("This player has been with our academy from a young age and is one of our stronger players in the youth team We would advise getting a potential report on this player to further understand the likely potential of the player");
            }
        }


        /// <summary>
        /// The cut ends exactly at "player", character 50. No other key shares that prefix, so
        /// there is no suffix.
        /// </summary>
        public static string This_player_your_manager_believes_is_a_star_player
        {
            get
            {
                return Get("This player your manager believes is a star player who should be kept happy and be tied to the club on a longer contract when possible");
            }
        }


        /// <summary>
        /// The double space after "contract" shows here as two underscores at positions 46 and 47.
        /// That already sets this name apart from the next, so no number was needed.
        /// </summary>
        public static string This_staff_member_is_currently_under_contract__and
        {
            get
            {
                return Get("This staff member is currently under contract  and therefore we need to agree compensation with the club before we are able to talk directly to the member of staff Please advise what compensation you would like to offer and we will submit it to them immediately");
            }
        }


        /// <summary>
        /// This is the single-spaced variant; its cut name ends "and_" because "and" finishes at
        /// character 49.
        /// </summary>
        public static string This_staff_member_is_currently_under_contract_and_
        {
            get
            {
                return Get("This staff member is currently under contract and therefore we need to agree compensation with the club before we are able to talk directly to the member of staff Please advise what compensation you would like to offer and we will submit it to them immediately");
            }
        }


        public static string Thursday
        {
            get
            {
                return Get("Thursday");
            }
        }


        /// <summary>
        /// Ticket_Information and TicketPrice below differ in format (spaced versus joined) as well
        /// as wording.
        /// </summary>
        public static string Ticket_Information
        {
            get
            {
                return Get("Ticket Information");
            }
        }


        public static string TicketPrice
        {
            get
            {
                return Get("TicketPrice");
            }
        }


        /// <summary>
        /// This starts a run of four joined "Tight" injury keys. Each is its own literal with no
        /// shared prefix lookup.
        /// </summary>
        public static string TightCalf
        {
            get
            {
                return Get("TightCalf");
            }
        }


        public static string TightGroin
        {
            get
            {
                return Get("TightGroin");
            }
        }


        public static string TightHamstring
        {
            get
            {
                return Get("TightHamstring");
            }
        }


        public static string TightThigh
        {
            get
            {
                return Get("TightThigh");
            }
        }


        /// <summary>
        /// This begins a Good/Okay/Poor triple, one of eleven such triples under the Tips prefix.
        /// No rating check happens here; the caller reads the one that fits.
        /// </summary>
        public static string TipsAtrractivenessGood
        {
            get
            {
                return Get("TipsAtrractivenessGood");
            }
        }


        public static string TipsAtrractivenessOkay
        {
            get
            {
                return Get("TipsAtrractivenessOkay");
            }
        }


        public static string TipsAtrractivenessPoor
        {
            get
            {
                return Get("TipsAtrractivenessPoor");
            }
        }


        /// <summary>
        /// As with every Tips triple, the three keys differ only in their last word. Changing the
        /// shared stem in one key does not rename the other two.
        /// </summary>
        public static string TipsAverageAgeGood
        {
            get
            {
                return Get("TipsAverageAgeGood");
            }
        }


        public static string TipsAverageAgeOkay
        {
            get
            {
                return Get("TipsAverageAgeOkay");
            }
        }


        public static string TipsAverageAgePoor
        {
            get
            {
                return Get("TipsAverageAgePoor");
            }
        }


        /// <summary>
        /// Three separate keys for the same topic; their texts are kept apart, so a new grade would
        /// need a new key and a new property.
        /// </summary>
        public static string TipsInjuriesGood
        {
            get
            {
                return Get("TipsInjuriesGood");
            }
        }


        public static string TipsInjuriesOkay
        {
            get
            {
                return Get("TipsInjuriesOkay");
            }
        }


        public static string TipsInjuriesPoor
        {
            get
            {
                return Get("TipsInjuriesPoor");
            }
        }


        /// <summary>
        /// The getter applies no threshold to morale; selecting Good, Okay or Poor is done outside
        /// this class.
        /// </summary>
        public static string TipsManagerMoraleGood
        {
            get
            {
                return Get("TipsManagerMoraleGood");
            }
        }


        public static string TipsManagerMoraleOkay
        {
            get
            {
                return Get("TipsManagerMoraleOkay");
            }
        }


        public static string TipsManagerMoralePoor
        {
            get
            {
                return Get("TipsManagerMoralePoor");
            }
        }


        public static string TipsManagerRatingGood
        {
            get
            {
                return Get("TipsManagerRatingGood");
            }
        }


        public static string TipsManagerRatingOkay
        {
            get
            {
                return Get("TipsManagerRatingOkay");
            }
        }


        public static string TipsManagerRatingPoor
        {
            get
            {
                return Get("TipsManagerRatingPoor");
            }
        }


        /// <summary>
        /// The key spells the stem "Playstyle" as one word, unlike "Set Playing Style" and
        /// "Traditional Playing Style"; these keys share no text.
        /// </summary>
        public static string TipsPlaystyleGood
        {
            get
            {
                return Get("TipsPlaystyleGood");
            }
        }


        public static string TipsPlaystyleOkay
        {
            get
            {
                return Get("TipsPlaystyleOkay");
            }
        }


        public static string TipsPlaystylePoor
        {
            get
            {
                return Get("TipsPlaystylePoor");
            }
        }


        /// <summary>
        /// ProfitLoss is written joined in these keys, and spaced in "This Years Profit Loss";
        /// these are separate strings.
        /// </summary>
        public static string TipsProfitLossGood
        {
            get
            {
                return Get("TipsProfitLossGood");
            }
        }


        public static string TipsProfitLossOkay
        {
            get
            {
                return Get("TipsProfitLossOkay");
            }
        }


        public static string TipsProfitLossPoor
        {
            get
            {
                return Get("TipsProfitLossPoor");
            }
        }


        public static string TipsSquadFitnessGood
        {
            get
            {
                return Get("TipsSquadFitnessGood");
            }
        }


        public static string TipsSquadFitnessOkay
        {
            get
            {
                return Get("TipsSquadFitnessOkay");
            }
        }


        public static string TipsSquadFitnessPoor
        {
            get
            {
                return Get("TipsSquadFitnessPoor");
            }
        }


        /// <summary>
        /// The SquadMorale triple is distinct from SquadMoraleHigh and SquadMoraleLow above. Each
        /// has its own key.
        /// </summary>
        public static string TipsSquadMoraleGood
        {
            get
            {
                return Get("TipsSquadMoraleGood");
            }
        }


        public static string TipsSquadMoraleOkay
        {
            get
            {
                return Get("TipsSquadMoraleOkay");
            }
        }


        public static string TipsSquadMoralePoor
        {
            get
            {
                return Get("TipsSquadMoralePoor");
            }
        }


        public static string TipsSquadRatingGood
        {
            get
            {
                return Get("TipsSquadRatingGood");
            }
        }


        public static string TipsSquadRatingOkay
        {
            get
            {
                return Get("TipsSquadRatingOkay");
            }
        }


        public static string TipsSquadRatingPoor
        {
            get
            {
                return Get("TipsSquadRatingPoor");
            }
        }


        /// <summary>
        /// This is the last Tips triple. As with the others, all three getters are independent
        /// calls to Get with fixed keys.
        /// </summary>
        public static string TipsStaffRatingGood
        {
            get
            {
                return Get("TipsStaffRatingGood");
            }
        }


        public static string TipsStaffRatingOkay
        {
            get
            {
                return Get("TipsStaffRatingOkay");
            }
        }


        public static string TipsStaffRatingPoor
        {
            get
            {
                return Get("TipsStaffRatingPoor");
            }
        }


        /// <summary>
        /// This two-letter key matches countless words in a plain search, so look for the quoted
        /// key when tracing its use.
        /// </summary>
        public static string To
        {
            get
            {
                return Get("To");
            }
        }


        /// <summary>
        /// This is a group of three keys that differ only in spacing. Suffix 1 has double spaces
        /// after both "playing" and "team", suffix 2 only after "playing", and suffix 3 none.
        /// </summary>
        public static string To_be_successful_you_must_establish_your_own_way_o_1
        {
            get
            {
                return Get("To be successful you must establish your own way of playing  hire a good manager and management team  and recruit the right players and staff to fit into the way you want the team to play");
            }
        }


        public static string To_be_successful_you_must_establish_your_own_way_o_2
        {
            get
            {
                return Get("To be successful you must establish your own way of playing  hire a good manager and management team and recruit the right players and staff to fit into the way you want the team to play");
            }
        }


        /// <summary>
        /// This is the fully single-spaced variant. Any of the three can be requested, and each
        /// returns its own term.
        /// </summary>
        public static string To_be_successful_you_must_establish_your_own_way_o_3
        {
            get
            {
                return Get("To be successful you must establish your own way of playing hire a good manager and management team and recruit the right players and staff to fit into the way you want the team to play");
            }
        }


        public static string ToAgreeNewDeal
        {
            get
            {
                return Get("ToAgreeNewDeal");
            }
        }


        public static string Togolese
        {
            get
            {
                return Get("Togolese");
            }
        }


        public static string Tongan
        {
            get
            {
                return Get("Tongan");
            }
        }


        /// <summary>
        /// The key is passed exactly as written, one word in this casing; Get receives nothing
        /// else.
        /// </summary>
        public static string Topfour
        {
            get
            {
                return Get("Topfour");
            }
        }


        /// <summary>
        /// This begins a run of "Total" label keys. None of them computes a total; they only return
        /// text.
        /// </summary>
        public static string Total_Annual_Sponsorship
        {
            get
            {
                return Get("Total Annual Sponsorship");
            }
        }


        public static string Total_Income
        {
            get
            {
                return Get("Total Income");
            }
        }


        public static string Total_Overheads
        {
            get
            {
                return Get("Total Overheads");
            }
        }


        public static string Total_Squad_Value
        {
            get
            {
                return Get("Total Squad Value");
            }
        }


        public static string Total_Squad_Wage
        {
            get
            {
                return Get("Total Squad Wage");
            }
        }


        /// <summary>
        /// "Traditional Playing Style" and "Traditional Style" below are separate keys despite the
        /// overlap.
        /// </summary>
        public static string Traditional_Playing_Style
        {
            get
            {
                return Get("Traditional Playing Style");
            }
        }


        public static string Traditional_Style
        {
            get
            {
                return Get("Traditional Style");
            }
        }


        /// <summary>
        /// Train_Staff and Train_Staff_Member are two labels with distinct keys. Reading either
        /// starts no training.
        /// </summary>
        public static string Train_Staff
        {
            get
            {
                return Get("Train Staff");
            }
        }


        public static string Train_Staff_Member
        {
            get
            {
                return Get("Train Staff Member");
            }
        }


        /// <summary>
        /// This mixed-case spaced key is separate from TRAINING_FOCUS and from both "Tap to …
        /// Training Focus" keys.
        /// </summary>
        public static string Training_Focus
        {
            get
            {
                return Get("Training Focus");
            }
        }


        public static string Training_Ground
        {
            get
            {
                return Get("Training Ground");
            }
        }


        public static string Training_Ground_Costs
        {
            get
            {
                return Get("Training Ground Costs");
            }
        }


        /// <summary>
        /// Singular and plural are distinct keys, "Training Schedule" and "Training Schedules".
        /// </summary>
        public static string Training_Schedule
        {
            get
            {
                return Get("Training Schedule");
            }
        }


        public static string Training_Schedules
        {
            get
            {
                return Get("Training Schedules");
            }
        }


        /// <summary>
        /// This joined key passes no level value; the caller supplies any number shown with it.
        /// </summary>
        public static string TrainingGroundLevel
        {
            get
            {
                return Get("TrainingGroundLevel");
            }
        }


        public static string Transfer
        {
            get
            {
                return Get("Transfer");
            }
        }


        /// <summary>
        /// The lone s is its own space-separated word in the key ("Transfer Fee s"), and the name
        /// reproduces it as _s. It is not a number suffix.
        /// </summary>
        public static string Transfer_Fee_s
        {
            get
            {
                return Get("Transfer Fee s");
            }
        }


        /// <summary>
        /// "Transfer Fee s Received" here and "Transfers Fee s Recieved" further down differ in
        /// both words and spelling, so they are independent keys; check the exact string before
        /// reusing one.
        /// </summary>
        public static string Transfer_Fee_s_Received
        {
            get
            {
                return Get("Transfer Fee s Received");
            }
        }


        public static string Transfer_History
        {
            get
            {
                return Get("Transfer History");
            }
        }


        public static string Transfer_In
        {
            get
            {
                return Get("Transfer In");
            }
        }


        public static string Transfer_List
        {
            get
            {
                return Get("Transfer List");
            }
        }


        public static string Transfer_List_Player
        {
            get
            {
                return Get("Transfer List Player");
            }
        }


        /// <summary>
        /// Three spaces in the key give three underscores. The single-spaced "Transfer Listed Free
        /// Agents" on the next property is a separate term.
        /// </summary>
        public static string Transfer_Listed___Free_Agents
        {
            get
            {
                return Get("Transfer Listed   Free Agents");
            }
        }


        public static string Transfer_Listed_Free_Agents
        {
            get
            {
                return Get("Transfer Listed Free Agents");
            }
        }


        public static string Transfer_Market
        {
            get
            {
                return Get("Transfer Market");
            }
        }


        /// <summary>
        /// The cut lands after "and" plus a space, at 50 characters. The property checks no
        /// calendar or window; it only returns the message text.
        /// </summary>
        public static string Transfer_Market_Unavailable_You_can_only_sign_and_
        {
            get
            {
                return Get("Transfer Market Unavailable You can only sign and register players from July to May");
            }
        }


        public static string Transfer_Offer
        {
            get
            {
                return Get("Transfer Offer");
            }
        }


        public static string Transfer_Targets_Shortlists
        {
            get
            {
                return Get("Transfer Targets Shortlists");
            }
        }


        /// <summary>
        /// No amount is passed to Get; the property returns only the term for this key.
        /// </summary>
        public static string TransferFundsAmount
        {
            get
            {
                return Get("TransferFundsAmount");
            }
        }


        /// <summary>
        /// The joined key "Transferlisted" is unrelated, as a string, to "Transfer List" and
        /// "Transfer Listed Free Agents".
        /// </summary>
        public static string Transferlisted
        {
            get
            {
                return Get("Transferlisted");
            }
        }


        public static string Transfers
        {
            get
            {
                return Get("Transfers");
            }
        }


        /// <summary>
        /// "Transfers Fee s Paid" keeps the lone s word as in the other fee keys, so its name ends
        /// "_s_Paid".
        /// </summary>
        public static string Transfers_Fee_s_Paid
        {
            get
            {
                return Get("Transfers Fee s Paid");
            }
        }


        public static string Transfers_Fee_s_Recieved
        {
            get
            {
                return Get("Transfers Fee s Recieved");
            }
        }


        public static string Transfers_Out
        {
            get
            {
                return Get("Transfers Out");
            }
        }


        /// <summary>
        /// A full sentence key under 50 characters. Reading it treats no players; it only fetches
        /// text.
        /// </summary>
        public static string Treat_all_injured_players_and_aid_recovery
        {
            get
            {
                return Get("Treat all injured players and aid recovery");
            }
        }


        /// <summary>
        /// The spaced "or" phrase maps word for word to underscores, giving a key that fits whole
        /// in the name.
        /// </summary>
        public static string Trinidadian_or_Tobagonian
        {
            get
            {
                return Get("Trinidadian or Tobagonian");
            }
        }


        public static string Tuesday
        {
            get
            {
                return Get("Tuesday");
            }
        }


        public static string Tunisian
        {
            get
            {
                return Get("Tunisian");
            }
        }


        /// <summary>
        /// The final member. Like every getter here, it holds no field, so each read is a fresh Get
        /// call with this one key.
        /// </summary>
        public static string Turkish
        {
            get
            {
                return Get("Turkish");
            }
        }
    }
}
