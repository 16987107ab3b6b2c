/*
 * Exposes static string properties on the partial ScriptLocalization class. Each property passes
 * one fixed key to the class's Get method and returns whatever Get returns. Nothing is cached or
 * stored here, so every read calls Get again and reflects Get's result at that moment. The
 * properties share no state and have no call order. Each property name matches its key with every
 * space written as an underscore, except a few long keys whose names are cut short, some with a
 * numeric suffix added to keep them distinct.
 */
namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        /// <summary>
        /// Expression-bodied property, so Get runs on every read rather than once. The
        /// PostMatchWinText members are listed in character order, not numeric order:
        /// PostMatchWinText4 follows PostMatchWinText39 and precedes PostMatchWinText40, because
        /// '4' sorts after '3' and "4" is shorter than "40".
        /// </summary>
        public static string PostMatchWinText33 =>
            Get("PostMatchWinText33");

        public static string PostMatchWinText34 =>
            Get("PostMatchWinText34");

        public static string PostMatchWinText35 =>
            Get("PostMatchWinText35");

        public static string PostMatchWinText36 =>
            Get("PostMatchWinText36");

        public static string PostMatchWinText37 =>
            Get("PostMatchWinText37");

        public static string PostMatchWinText38 =>
            Get("PostMatchWinText38");

        public static string PostMatchWinText39 =>
            Get("PostMatchWinText39");

        /// <summary>
        /// Single-digit variants carry no leading zero, so the key for the fourth text is
        /// "PostMatchWinText4", not "PostMatchWinText04". Code that wants one of these texts by
        /// number has to name the matching property, since nothing here maps a number to a key.
        /// </summary>
        public static string PostMatchWinText4 =>
            Get("PostMatchWinText4");

        public static string PostMatchWinText40 =>
            Get("PostMatchWinText40");

        public static string PostMatchWinText5 =>
            Get("PostMatchWinText5");

        public static string PostMatchWinText6 =>
            Get("PostMatchWinText6");

        public static string PostMatchWinText7 =>
            Get("PostMatchWinText7");

        public static string PostMatchWinText8 =>
            Get("PostMatchWinText8");

        public static string PostMatchWinText9 =>
            Get("PostMatchWinText9");

        /// <summary>
        /// The block-bodied getter behaves exactly like the expression-bodied "=&gt;" form used
        /// elsewhere in this class. Both evaluate Get on each access. The key here has a space
        /// where the property name has an underscore.
        /// </summary>
        public static string Potential_Capacity
        {
            get
            {
                return Get("Potential Capacity");
            }
        }

        public static string Potential_Player
        {
            get
            {
                return Get("Potential Player");
            }
        }

        /// <summary>
        /// The three underscores in this name stand for the three spaces in its key, "Potential
        /// Player   One to watch". That key is a different string from the single-spaced one used
        /// by Potential_Player_One_to_watch below, so the two properties request separate terms.
        /// Collapsing the spaces would make this property request the other term.
        /// </summary>
        public static string Potential_Player___One_to_watch
        {
            get
            {
                return Get("Potential Player   One to watch");
            }
        }

        /// <summary>
        /// Same words as the property above but single-spaced. This is the key
        /// Potential_Player___One_to_watch would reach if its spacing were normalised.
        /// </summary>
        public static string Potential_Player_One_to_watch
        {
            get
            {
                return Get("Potential Player One to watch");
            }
        }

        /// <summary>
        /// When a key has no spaces, the property name and the key are identical, as here.
        /// </summary>
        public static string PotentialPlayers =>
            Get("PotentialPlayers");

        public static string PotentialReport =>
            Get("PotentialReport");

        /// <summary>
        /// The PotentialReport family has one key per tier label: FourthTier, HighestLevel,
        /// NonLeague, SecondTier, ThirdTier and TopLeagues. Nothing in this class picks between
        /// them; a caller has to read the one it needs.
        /// </summary>
        public static string PotentialReportFourthTier =>
            Get("PotentialReportFourthTier");

        public static string PotentialReportHighestLevel =>
            Get("PotentialReportHighestLevel");

        public static string PotentialReportNonLeague =>
            Get("PotentialReportNonLeague");

        public static string PotentialReportSecondTier =>
            Get("PotentialReportSecondTier");

        public static string PotentialReportThirdTier =>
            Get("PotentialReportThirdTier");

        public static string PotentialReportTopLeagues =>
            Get("PotentialReportTopLeagues");

        /// <summary>
        /// The key is copied exactly as written, including its spelling. Changing the spelling in
        /// either the key or the property name breaks the link between them, because Get receives
        /// only the literal string.
        /// </summary>
        public static string Prefered_Formation
        {
            get
            {
                return Get("Prefered Formation");
            }
        }

        public static string Preferred_Country
        {
            get
            {
                return Get("Preferred Country");
            }
        }

        public static string Preferred_Playing_Style
        {
            get
            {
                return Get("Preferred Playing Style");
            }
        }

        public static string Preferred_Style
        {
            get
            {
                return Get("Preferred Style");
            }
        }

        public static string Press_Conference
        {
            get
            {
                return Get("Press Conference");
            }
        }

        public static string Press_High
        {
            get
            {
                return Get("Press High");
            }
        }

        /// <summary>
        /// Most PressConf topics come as a set of three keys sharing a prefix and ending in Neg,
        /// Pos and Qtn, as with BehindExpectations here. Topics with a digit, such as
        /// BoardConfInManager1 and BoardConfInManager2, are separate topics that each have their
        /// own three keys.
        /// </summary>
        public static string PressConfBehindExpectationsNeg =>
            Get("PressConfBehindExpectationsNeg");

        public static string PressConfBehindExpectationsPos =>
            Get("PressConfBehindExpectationsPos");

        public static string PressConfBehindExpectationsQtn =>
            Get("PressConfBehindExpectationsQtn");

        public static string PressConfBigGameNeg =>
            Get("PressConfBigGameNeg");

        public static string PressConfBigGamePos =>
            Get("PressConfBigGamePos");

        public static string PressConfBigGameQtn =>
            Get("PressConfBigGameQtn");

        public static string PressConfBoardConfInManager1Neg =>
            Get("PressConfBoardConfInManager1Neg");

        public static string PressConfBoardConfInManager1Pos =>
            Get("PressConfBoardConfInManager1Pos");

        public static string PressConfBoardConfInManager1Qtn =>
            Get("PressConfBoardConfInManager1Qtn");

        public static string PressConfBoardConfInManager2Neg =>
            Get("PressConfBoardConfInManager2Neg");

        public static string PressConfBoardConfInManager2Pos =>
            Get("PressConfBoardConfInManager2Pos");

        public static string PressConfBoardConfInManager2Qtn =>
            Get("PressConfBoardConfInManager2Qtn");

        /// <summary>
        /// BoardConf stands without a number and is a distinct key set from BoardConfInManager1 and
        /// BoardConfInManager2 above. The three sets do not share any key.
        /// </summary>
        public static string PressConfBoardConfNeg =>
            Get("PressConfBoardConfNeg");

        public static string PressConfBoardConfPos =>
            Get("PressConfBoardConfPos");

        public static string PressConfBoardConfQtn =>
            Get("PressConfBoardConfQtn");

        public static string PressConfFansConfInManager1Neg =>
            Get("PressConfFansConfInManager1Neg");

        public static string PressConfFansConfInManager1Pos =>
            Get("PressConfFansConfInManager1Pos");

        public static string PressConfFansConfInManager1Qtn =>
            Get("PressConfFansConfInManager1Qtn");

        public static string PressConfFansConfInManager2Neg =>
            Get("PressConfFansConfInManager2Neg");

        public static string PressConfFansConfInManager2Pos =>
            Get("PressConfFansConfInManager2Pos");

        public static string PressConfFansConfInManager2Qtn =>
            Get("PressConfFansConfInManager2Qtn");

        public static string PressConfFansConfInYouNeg =>
            Get("PressConfFansConfInYouNeg");

        public static string PressConfFansConfInYouPos =>
            Get("PressConfFansConfInYouPos");

        public static string PressConfFansConfInYouQtn =>
            Get("PressConfFansConfInYouQtn");

        public static string PressConfFinancialIssuesNeg =>
            Get("PressConfFinancialIssuesNeg");

        public static string PressConfFinancialIssuesPos =>
            Get("PressConfFinancialIssuesPos");

        public static string PressConfFinancialIssuesQtn =>
            Get("PressConfFinancialIssuesQtn");

        /// <summary>
        /// The General topics run from 1 to 6, each with Neg, Pos and Qtn, giving eighteen
        /// properties in a row. Adding a seventh topic means adding three properties, one per
        /// suffix.
        /// </summary>
        public static string PressConfGeneral1Neg =>
            Get("PressConfGeneral1Neg");

        public static string PressConfGeneral1Pos =>
            Get("PressConfGeneral1Pos");

        public static string PressConfGeneral1Qtn =>
            Get("PressConfGeneral1Qtn");

        public static string PressConfGeneral2Neg =>
            Get("PressConfGeneral2Neg");

        public static string PressConfGeneral2Pos =>
            Get("PressConfGeneral2Pos");

        public static string PressConfGeneral2Qtn =>
            Get("PressConfGeneral2Qtn");

        public static string PressConfGeneral3Neg =>
            Get("PressConfGeneral3Neg");

        public static string PressConfGeneral3Pos =>
            Get("PressConfGeneral3Pos");

        public static string PressConfGeneral3Qtn =>
            Get("PressConfGeneral3Qtn");

        public static string PressConfGeneral4Neg =>
            Get("PressConfGeneral4Neg");

        public static string PressConfGeneral4Pos =>
            Get("PressConfGeneral4Pos");

        public static string PressConfGeneral4Qtn =>
            Get("PressConfGeneral4Qtn");

        public static string PressConfGeneral5Neg =>
            Get("PressConfGeneral5Neg");

        public static string PressConfGeneral5Pos =>
            Get("PressConfGeneral5Pos");

        public static string PressConfGeneral5Qtn =>
            Get("PressConfGeneral5Qtn");

        public static string PressConfGeneral6Neg =>
            Get("PressConfGeneral6Neg");

        public static string PressConfGeneral6Pos =>
            Get("PressConfGeneral6Pos");

        public static string PressConfGeneral6Qtn =>
            Get("PressConfGeneral6Qtn");

        /// <summary>
        /// Intro keys break the Neg/Pos/Qtn pattern: there are two numbered intros and no suffixed
        /// variants.
        /// </summary>
        public static string PressConfIntro1 =>
            Get("PressConfIntro1");

        public static string PressConfIntro2 =>
            Get("PressConfIntro2");

        public static string PressConfLowPlayerMorale1Neg =>
            Get("PressConfLowPlayerMorale1Neg");

        public static string PressConfLowPlayerMorale1Pos =>
            Get("PressConfLowPlayerMorale1Pos");

        public static string PressConfLowPlayerMorale1Qtn =>
            Get("PressConfLowPlayerMorale1Qtn");

        public static string PressConfLowPlayerMorale2Neg =>
            Get("PressConfLowPlayerMorale2Neg");

        public static string PressConfLowPlayerMorale2Pos =>
            Get("PressConfLowPlayerMorale2Pos");

        public static string PressConfLowPlayerMorale2Qtn =>
            Get("PressConfLowPlayerMorale2Qtn");

        public static string PressConfManagerHigherThanSquadNeg =>
            Get("PressConfManagerHigherThanSquadNeg");

        public static string PressConfManagerHigherThanSquadPos =>
            Get("PressConfManagerHigherThanSquadPos");

        public static string PressConfManagerHigherThanSquadQtn =>
            Get("PressConfManagerHigherThanSquadQtn");

        public static string PressConfManagerLowerThanSquadNeg =>
            Get("PressConfManagerLowerThanSquadNeg");

        public static string PressConfManagerLowerThanSquadPos =>
            Get("PressConfManagerLowerThanSquadPos");

        public static string PressConfManagerLowerThanSquadQtn =>
            Get("PressConfManagerLowerThanSquadQtn");

        public static string PressConfManagerMoraleNeg =>
            Get("PressConfManagerMoraleNeg");

        public static string PressConfManagerMoralePos =>
            Get("PressConfManagerMoralePos");

        public static string PressConfManagerMoraleQtn =>
            Get("PressConfManagerMoraleQtn");

        public static string PressConfManagerNoConfidence1Neg =>
            Get("PressConfManagerNoConfidence1Neg");

        public static string PressConfManagerNoConfidence1Pos =>
            Get("PressConfManagerNoConfidence1Pos");

        public static string PressConfManagerNoConfidence1Qtn =>
            Get("PressConfManagerNoConfidence1Qtn");

        public static string PressConfManagerNoConfidence2Neg =>
            Get("PressConfManagerNoConfidence2Neg");

        public static string PressConfManagerNoConfidence2Pos =>
            Get("PressConfManagerNoConfidence2Pos");

        public static string PressConfManagerNoConfidence2Qtn =>
            Get("PressConfManagerNoConfidence2Qtn");

        /// <summary>
        /// PressConfNeutral is a single key with no topic and no suffix. It is not a fourth member
        /// of any Neg/Pos/Qtn set.
        /// </summary>
        public static string PressConfNeutral =>
            Get("PressConfNeutral");

        /// <summary>
        /// Outro keys mirror the intros: two numbered entries and no Neg/Pos/Qtn forms.
        /// </summary>
        public static string PressConfOutro1 =>
            Get("PressConfOutro1");

        public static string PressConfOutro2 =>
            Get("PressConfOutro2");

        public static string PressConfPoints1Neg =>
            Get("PressConfPoints1Neg");

        public static string PressConfPoints1Pos =>
            Get("PressConfPoints1Pos");

        public static string PressConfPoints1Qtn =>
            Get("PressConfPoints1Qtn");

        public static string PressConfPoints2Neg =>
            Get("PressConfPoints2Neg");

        public static string PressConfPoints2Pos =>
            Get("PressConfPoints2Pos");

        public static string PressConfPoints2Qtn =>
            Get("PressConfPoints2Qtn");

        public static string PressConfThoughtsOnManagerNeg =>
            Get("PressConfThoughtsOnManagerNeg");

        public static string PressConfThoughtsOnManagerPos =>
            Get("PressConfThoughtsOnManagerPos");

        public static string PressConfThoughtsOnManagerQtn =>
            Get("PressConfThoughtsOnManagerQtn");

        /// <summary>
        /// The key is "Prev Week" with a space, so the underscore in the name is the only
        /// difference between name and key.
        /// </summary>
        public static string Prev_Week
        {
            get
            {
                return Get("Prev Week");
            }
        }

        public static string PreviousYearAmount =>
            Get("PreviousYearAmount");

        public static string Primary_Colour
        {
            get
            {
                return Get("Primary Colour");
            }
        }

        public static string Primary_Sponsorship_Partner
        {
            get
            {
                return Get("Primary Sponsorship Partner");
            }
        }

        public static string PrimaryPartner =>
            Get("PrimaryPartner");

        /// <summary>
        /// Three underscores here mean the key holds three spaces between "Profit" and "Loss". It
        /// is therefore a different string from the single-spaced key of Profit_Loss_Account
        /// further down.
        /// </summary>
        public static string Profit___Loss_Account
        {
            get
            {
                return Get("Profit   Loss Account");
            }
        }

        /// <summary>
        /// "Profit Loss" and "Profit Loss Account" are separate keys. The shorter one is not a
        /// prefix lookup of the longer.
        /// </summary>
        public static string Profit_Loss
        {
            get
            {
                return Get("Profit Loss");
            }
        }

        public static string Profit_Loss_Account
        {
            get
            {
                return Get("Profit Loss Account");
            }
        }

        public static string PromotedYouth =>
            Get("PromotedYouth");

        public static string Promotion
        {
            get
            {
                return Get("Promotion");
            }
        }

        public static string Promotions
        {
            get
            {
                return Get("Promotions");
            }
        }

        public static string Propose_Fee
        {
            get
            {
                return Get("Propose Fee");
            }
        }

        public static string ProposeNewAmount =>
            Get("ProposeNewAmount");

        public static string Prospect
        {
            get
            {
                return Get("Prospect");
            }
        }

        public static string Pts
        {
            get
            {
                return Get("Pts");
            }
        }

        public static string PullOut
        {
            get
            {
                return Get("PullOut");
            }
        }

        public static string Purchase_Coins
        {
            get
            {
                return Get("Purchase Coins");
            }
        }

        /// <summary>
        /// Each Purchase item has three keys ending in Description, Info and Name. The twelve items
        /// run from BillionaireInvestment to SupportersInvestment, and every one has all three
        /// suffixes.
        /// </summary>
        public static string PurchaseBillionaireInvestmentDescription =>
            Get("PurchaseBillionaireInvestmentDescription");

        public static string PurchaseBillionaireInvestmentInfo =>
            Get("PurchaseBillionaireInvestmentInfo");

        public static string PurchaseBillionaireInvestmentName =>
            Get("PurchaseBillionaireInvestmentName");

        public static string PurchaseCelebrityInvestmentDescription =>
            Get("PurchaseCelebrityInvestmentDescription");

        public static string PurchaseCelebrityInvestmentInfo =>
            Get("PurchaseCelebrityInvestmentInfo");

        public static string PurchaseCelebrityInvestmentName =>
            Get("PurchaseCelebrityInvestmentName");

        public static string PurchaseFanbaseIncreaseDescription =>
            Get("PurchaseFanbaseIncreaseDescription");

        public static string PurchaseFanbaseIncreaseInfo =>
            Get("PurchaseFanbaseIncreaseInfo");

        public static string PurchaseFanbaseIncreaseName =>
            Get("PurchaseFanbaseIncreaseName");

        public static string PurchaseFitnessCampDescription =>
            Get("PurchaseFitnessCampDescription");

        public static string PurchaseFitnessCampInfo =>
            Get("PurchaseFitnessCampInfo");

        public static string PurchaseFitnessCampName =>
            Get("PurchaseFitnessCampName");

        public static string PurchaseGlobalInvestmentDescription =>
            Get("PurchaseGlobalInvestmentDescription");

        public static string PurchaseGlobalInvestmentInfo =>
            Get("PurchaseGlobalInvestmentInfo");

        public static string PurchaseGlobalInvestmentName =>
            Get("PurchaseGlobalInvestmentName");

        public static string PurchaseLocalInvestmentDescription =>
            Get("PurchaseLocalInvestmentDescription");

        public static string PurchaseLocalInvestmentInfo =>
            Get("PurchaseLocalInvestmentInfo");

        public static string PurchaseLocalInvestmentName =>
            Get("PurchaseLocalInvestmentName");

        public static string PurchaseLuxuryRetreatDescription =>
            Get("PurchaseLuxuryRetreatDescription");

        public static string PurchaseLuxuryRetreatInfo =>
            Get("PurchaseLuxuryRetreatInfo");

        public static string PurchaseLuxuryRetreatName =>
            Get("PurchaseLuxuryRetreatName");

        public static string PurchaseManagerAwayTripDescription =>
            Get("PurchaseManagerAwayTripDescription");

        public static string PurchaseManagerAwayTripInfo =>
            Get("PurchaseManagerAwayTripInfo");

        public static string PurchaseManagerAwayTripName =>
            Get("PurchaseManagerAwayTripName");

        public static string PurchaseMoraleCampDescription =>
            Get("PurchaseMoraleCampDescription");

        public static string PurchaseMoraleCampInfo =>
            Get("PurchaseMoraleCampInfo");

        public static string PurchaseMoraleCampName =>
            Get("PurchaseMoraleCampName");

        /// <summary>
        /// The capitals "PR" in the middle of this key are passed unchanged. The property name
        /// keeps the same casing as the key.
        /// </summary>
        public static string PurchasePRCampaignDescription =>
            Get("PurchasePRCampaignDescription");

        public static string PurchasePRCampaignInfo =>
            Get("PurchasePRCampaignInfo");

        public static string PurchasePRCampaignName =>
            Get("PurchasePRCampaignName");

        public static string PurchaseSquadRehabilitationDescription =>
            Get("PurchaseSquadRehabilitationDescription");

        public static string PurchaseSquadRehabilitationInfo =>
            Get("PurchaseSquadRehabilitationInfo");

        public static string PurchaseSquadRehabilitationName =>
            Get("PurchaseSquadRehabilitationName");

        public static string PurchaseSupportersInvestmentDescription =>
            Get("PurchaseSupportersInvestmentDescription");

        public static string PurchaseSupportersInvestmentInfo =>
            Get("PurchaseSupportersInvestmentInfo");

        public static string PurchaseSupportersInvestmentName =>
            Get("PurchaseSupportersInvestmentName");

        /// <summary>
        /// All-capital keys such as "QUICK DECISIONS" are passed to Get in capitals exactly as
        /// written. They are separate strings from any mixed-case key with the same words.
        /// </summary>
        public static string QUICK_DECISIONS
        {
            get
            {
                return Get("QUICK DECISIONS");
            }
        }

        public static string Qatari
        {
            get
            {
                return Get("Qatari");
            }
        }

        public static string Qualifications
        {
            get
            {
                return Get("Qualifications");
            }
        }

        public static string Qualifyforeurope
        {
            get
            {
                return Get("Qualifyforeurope");
            }
        }

        public static string Quarterfinals
        {
            get
            {
                return Get("Quarterfinals");
            }
        }

        /// <summary>
        /// The key keeps the space and the capital N of "Quick Nav". QuickSearch below has no
        /// space, so it is a different kind of key despite the shared first word.
        /// </summary>
        public static string Quick_Nav
        {
            get
            {
                return Get("Quick Nav");
            }
        }

        public static string QuickSearch =>
            Get("QuickSearch");

        public static string Quit_Game
        {
            get
            {
                return Get("Quit Game");
            }
        }

        public static string RAISE_ADDITIONAL_FINANCE
        {
            get
            {
                return Get("RAISE ADDITIONAL FINANCE");
            }
        }

        public static string RE
        {
            get
            {
                return Get("RE");
            }
        }

        public static string RESULTS
        {
            get
            {
                return Get("RESULTS");
            }
        }

        public static string Raise_Additional_Funds_from_outside_investors
        {
            get
            {
                return Get("Raise Additional Funds from outside investors");
            }
        }

        public static string Raise_Finance
        {
            get
            {
                return Get("Raise Finance");
            }
        }

        public static string Randomize
        {
            get
            {
                return Get("Randomize");
            }
        }

        public static string RateBad =>
            Get("RateBad");

        public static string RateButton =>
            Get("RateButton");

        public static string RateDontAskAgain =>
            Get("RateDontAskAgain");

        public static string RateGood =>
            Get("RateGood");

        public static string RateNotNow =>
            Get("RateNotNow");

        public static string RateRemind =>
            Get("RateRemind");

        public static string RateSendFeedback =>
            Get("RateSendFeedback");

        /// <summary>
        /// Android and iOS texts are held under two separate keys. Nothing in this class chooses
        /// between them by platform; the reader picks the property.
        /// </summary>
        public static string RateTextAndroid =>
            Get("RateTextAndroid");

        public static string RateTextIOS =>
            Get("RateTextIOS");

        public static string RateTitle =>
            Get("RateTitle");

        public static string Rating =>
            Get("Rating");

        public static string RatingOfRequired =>
            Get("RatingOfRequired");

        public static string Ratings =>
            Get("Ratings");

        /// <summary>
        /// The key is one run-together word with a lower-case "the". The property name copies it
        /// character for character, since there are no spaces to turn into underscores.
        /// </summary>
        public static string Reachtheplayoffs
        {
            get
            {
                return Get("Reachtheplayoffs");
            }
        }

        public static string ReboundShort =>
            Get("ReboundShort");

        public static string ReceivedRequest =>
            Get("ReceivedRequest");

        public static string RecivedOtherBids =>
            Get("RecivedOtherBids");

        public static string Recommended_Youth_Players
        {
            get
            {
                return Get("Recommended Youth Players");
            }
        }

        public static string Recover_Squad_to_Full_Fitness
        {
            get
            {
                return Get("Recover Squad to Full Fitness");
            }
        }

        public static string RedCard =>
            Get("RedCard");

        public static string Reds
        {
            get
            {
                return Get("Reds");
            }
        }

        public static string Refuse
        {
            get
            {
                return Get("Refuse");
            }
        }

        public static string RefusePermission =>
            Get("RefusePermission");

        public static string Regional_Sponsorship_Partner
        {
            get
            {
                return Get("Regional Sponsorship Partner");
            }
        }

        public static string RegionalPartner =>
            Get("RegionalPartner");

        public static string Reject
        {
            get
            {
                return Get("Reject");
            }
        }

        public static string Relaxed
        {
            get
            {
                return Get("Relaxed");
            }
        }

        public static string Release
        {
            get
            {
                return Get("Release");
            }
        }

        public static string Release_Player
        {
            get
            {
                return Get("Release Player");
            }
        }

        public static string Relegations
        {
            get
            {
                return Get("Relegations");
            }
        }

        public static string Remaining_Players
        {
            get
            {
                return Get("Remaining Players");
            }
        }

        /// <summary>
        /// The double underscore after "Budget" matches the two spaces in this key. Its neighbour
        /// with a single underscore uses a single space, so the two properties request different
        /// strings.
        /// </summary>
        public static string Remaining_Wage_Budget__000_000
        {
            get
            {
                return Get("Remaining Wage Budget  000 000");
            }
        }

        public static string Remaining_Wage_Budget_000_000
        {
            get
            {
                return Get("Remaining Wage Budget 000 000");
            }
        }

        public static string RemainingDurationAmountDays =>
            Get("RemainingDurationAmountDays");

        public static string RemainingDurationAmountWeeks =>
            Get("RemainingDurationAmountWeeks");

        public static string RemainingSubstitutesAmount =>
            Get("RemainingSubstitutesAmount");

        public static string RemainingWageBudgetAmount =>
            Get("RemainingWageBudgetAmount");

        public static string RemainingWageBudgetAvailable =>
            Get("RemainingWageBudgetAvailable");

        /// <summary>
        /// The property name stops at "_b" while the key runs to the end of the sentence. This key
        /// has two spaces after "work with" and three before "Good luck". It differs from the two
        /// keys below only in that spacing.
        /// </summary>
        public static string Remember_managers_can_be_difficult_to_work_with__b
        {
            get
            {
                return Get("Remember managers can be difficult to work with  but look after them and try not to interfere with team matters especially with managers that are controlling and assertive   Good luck");
            }
        }

        /// <summary>
        /// The name is cut short and ends in "_1" to stay distinct from its neighbours. The key has
        /// two spaces before "especially" and single spaces elsewhere.
        /// </summary>
        public static string Remember_managers_can_be_difficult_to_work_with_bu_1
        {
            get
            {
                return Get("Remember managers can be difficult to work with but look after them and try not to interfere with team matters  especially with managers that are controlling and assertive Good luck");
            }
        }

        /// <summary>
        /// The "_2" variant uses single spaces throughout, so all three Remember keys carry the
        /// same words and differ only in where the double and triple spaces fall.
        /// </summary>
        public static string Remember_managers_can_be_difficult_to_work_with_bu_2
        {
            get
            {
                return Get("Remember managers can be difficult to work with but look after them and try not to interfere with team matters especially with managers that are controlling and assertive Good luck");
            }
        }

        public static string RemoveFromShortlist =>
            Get("RemoveFromShortlist");

        public static string RemoveFromTransferList =>
            Get("RemoveFromTransferList");

        public static string Reputation
        {
            get
            {
                return Get("Reputation");
            }
        }

        /// <summary>
        /// The two underscores after "Request" stand for the double space in this key.
        /// Request_Funds_from_The_Board, which follows, uses a single space.
        /// </summary>
        public static string Request__Funds_from_The_Board
        {
            get
            {
                return Get("Request  Funds from The Board");
            }
        }

        public static string Request_Funds_from_The_Board
        {
            get
            {
                return Get("Request Funds from The Board");
            }
        }

        public static string Request_Increase
        {
            get
            {
                return Get("Request Increase");
            }
        }

        public static string Reserves
        {
            get
            {
                return Get("Reserves");
            }
        }

        public static string Reset
        {
            get
            {
                return Get("Reset");
            }
        }

        public static string Resign
        {
            get
            {
                return Get("Resign");
            }
        }

        public static string ResignationRequestRejected =>
            Get("ResignationRequestRejected");

        public static string Restore_Purchases
        {
            get
            {
                return Get("Restore Purchases");
            }
        }

        public static string Resume
        {
            get
            {
                return Get("Resume");
            }
        }

        public static string Revenue_Breakdown
        {
            get
            {
                return Get("Revenue Breakdown");
            }
        }

        public static string Revenues
        {
            get
            {
                return Get("Revenues");
            }
        }

        public static string Revenues_Pricing
        {
            get
            {
                return Get("Revenues Pricing");
            }
        }

        /// <summary>
        /// The name is cut off at "_acti". The key has two spaces after "food", which is where it
        /// differs from the next property's key.
        /// </summary>
        public static string Revenues_from_matchday_food__drinks_and_other_acti
        {
            get
            {
                return Get("Revenues from matchday food  drinks and other activities");
            }
        }

        /// <summary>
        /// The cut-off point is one letter later, at "_activ", so the two truncated names stay
        /// distinct. The key is single-spaced.
        /// </summary>
        public static string Revenues_from_matchday_food_drinks_and_other_activ
        {
            get
            {
                return Get("Revenues from matchday food drinks and other activities");
            }
        }

        /// <summary>
        /// The property name is truncated, but the full sentence is still passed as the key.
        /// </summary>
        public static string Revenues_from_shirts_sales_and_commercial_activiti
        {
            get
            {
                return Get("Revenues from shirts sales and commercial activities");
            }
        }

        public static string Romanian
        {
            get
            {
                return Get("Romanian");
            }
        }

        public static string RoundWithNumber =>
            Get("RoundWithNumber");

        public static string RupturedAchilles =>
            Get("RupturedAchilles");

        public static string Russian
        {
            get
            {
                return Get("Russian");
            }
        }

        public static string Rwandan
        {
            get
            {
                return Get("Rwandan");
            }
        }

        /// <summary>
        /// The all-capital "SEARCH" is a separate key from QuickSearch and SearchAlreadyActive.
        /// None of them shares a string with another.
        /// </summary>
        public static string SEARCH
        {
            get
            {
                return Get("SEARCH");
            }
        }

        public static string SEASON_STATISTICS
        {
            get
            {
                return Get("SEASON STATISTICS");
            }
        }

        public static string SET_TICKET_PRICE
        {
            get
            {
                return Get("SET TICKET PRICE");
            }
        }

        public static string SET_TICKET_PRICING
        {
            get
            {
                return Get("SET TICKET PRICING");
            }
        }

        public static string SHARE_HEADLINE_WITH_FRIENDS
        {
            get
            {
                return Get("SHARE HEADLINE WITH FRIENDS");
            }
        }

        public static string SHOTS
        {
            get
            {
                return Get("SHOTS");
            }
        }

        public static string SPECIALIST_PLAYER_REHAB
        {
            get
            {
                return Get("SPECIALIST PLAYER REHAB");
            }
        }

        public static string SPEED_UP_PLAYER_REPORT
        {
            get
            {
                return Get("SPEED UP PLAYER REPORT");
            }
        }

        public static string SPORTS_NEWS
        {
            get
            {
                return Get("SPORTS NEWS");
            }
        }

        public static string SUBMIT
        {
            get
            {
                return Get("SUBMIT");
            }
        }

        public static string SUBMIT_OFFER
        {
            get
            {
                return Get("SUBMIT OFFER");
            }
        }

        public static string SUBSTITUTION
        {
            get
            {
                return Get("SUBSTITUTION");
            }
        }

        public static string SUGGEST_TACTICS
        {
            get
            {
                return Get("SUGGEST TACTICS");
            }
        }

        public static string Sack_Manager
        {
            get
            {
                return Get("Sack Manager");
            }
        }

        public static string Saint_Lucian
        {
            get
            {
                return Get("Saint Lucian");
            }
        }

        public static string Salvadoran
        {
            get
            {
                return Get("Salvadoran");
            }
        }

        public static string Samoan
        {
            get
            {
                return Get("Samoan");
            }
        }

        public static string San_Marinese
        {
            get
            {
                return Get("San Marinese");
            }
        }

        public static string Sao_Tomean
        {
            get
            {
                return Get("Sao Tomean");
            }
        }

        public static string Saudi
        {
            get
            {
                return Get("Saudi");
            }
        }

        public static string Save_And_Exit_Game
        {
            get
            {
                return Get("Save And Exit Game");
            }
        }

        public static string Save_Game
        {
            get
            {
                return Get("Save Game");
            }
        }

        /// <summary>
        /// The digits belong to the key text itself. "Save over 15" and "Save over 35" are two
        /// fixed keys, and nothing here computes the number.
        /// </summary>
        public static string Save_over_15
        {
            get
            {
                return Get("Save over 15");
            }
        }

        public static string Save_over_35
        {
            get
            {
                return Get("Save over 35");
            }
        }

        public static string Saved
        {
            get
            {
                return Get("Saved");
            }
        }

        public static string Scottish
        {
            get
            {
                return Get("Scottish");
            }
        }

        public static string Scout
        {
            get
            {
                return Get("Scout");
            }
        }

        /// <summary>
        /// The Scout members form a flat list of report, request and search keys. Each one is
        /// independent and can be read on its own.
        /// </summary>
        public static string ScoutIntroduction =>
            Get("ScoutIntroduction");

        public static string ScoutPotentialReport =>
            Get("ScoutPotentialReport");

        /// <summary>
        /// Each ScoutReport key is a separate term. Any combination of them into one report is left
        /// to the reader of these properties.
        /// </summary>
        public static string ScoutReportAddQuality =>
            Get("ScoutReportAddQuality");

        public static string ScoutReportGoodPotential =>
            Get("ScoutReportGoodPotential");

        public static string ScoutReportImportantFirstTeam =>
            Get("ScoutReportImportantFirstTeam");

        public static string ScoutReportInterested =>
            Get("ScoutReportInterested");

        public static string ScoutReportNotInterested =>
            Get("ScoutReportNotInterested");

        public static string ScoutReportPlayStyleDifferent =>
            Get("ScoutReportPlayStyleDifferent");

        public static string ScoutReportPlayStyleSame =>
            Get("ScoutReportPlayStyleSame");

        public static string ScoutReportPlayerWithoutClub =>
            Get("ScoutReportPlayerWithoutClub");

        public static string ScoutReportSquadPlayerDoesntFeature =>
            Get("ScoutReportSquadPlayerDoesntFeature");

        public static string ScoutReportSquadPlayerFeatures =>
            Get("ScoutReportSquadPlayerFeatures");

        public static string ScoutReportStrengthen =>
            Get("ScoutReportStrengthen");

        public static string ScoutReportWontImprove =>
            Get("ScoutReportWontImprove");

        public static string ScoutRequestInfo =>
            Get("ScoutRequestInfo");

        public static string ScoutSearchExternal =>
            Get("ScoutSearchExternal");

        public static string ScoutSearchNoResults =>
            Get("ScoutSearchNoResults");

        public static string ScoutSearchResults =>
            Get("ScoutSearchResults");

        public static string ScoutSearchStart =>
            Get("ScoutSearchStart");

        public static string ScoutSearchTooBusy =>
            Get("ScoutSearchTooBusy");

        public static string ScoutsReport =>
            Get("ScoutsReport");

        /// <summary>
        /// Last member of this part of ScriptLocalization. Like every other property here, it
        /// returns Get's result for its key on each read.
        /// </summary>
        public static string SearchAlreadyActive =>
            Get("SearchAlreadyActive");
    }
}
