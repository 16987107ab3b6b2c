/*
 * Each static property passes a translation term's key to Get on every read, because the
 * expression bodies store no result. A property's name is its key turned into an identifier, so
 * the key itself can differ in spaces and punctuation.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static string UEFACup => Get("UEFACup");
		public static string Ukrainian => Get("Ukrainian");
		public static string Ultimatum => Get("Ultimatum");
		public static string UnableToLoan => Get("UnableToLoan");
		public static string Under18 => Get("Under18");
		public static string Under21 => Get("Under21");
		public static string Undercontract => Get("Undercontract");
		/// <summary>
		/// This is a separate key from Under21, so the two terms can carry different text.
		/// </summary>
		public static string UnderTwentyOne => Get("UnderTwentyOne");
		public static string Unhappy => Get("Unhappy");
		public static string Unknown => Get("Unknown");
		/// <summary>
		/// Spaces in the key become underscores in the name: the key Up to 1 week gives the
		/// property Up_to_1_week.
		/// </summary>
		public static string Up_to_1_week => Get("Up to 1 week");
		public static string UpgradeAcademyLevel => Get("UpgradeAcademyLevel");
		public static string UpgradeCoachingBadge => Get("UpgradeCoachingBadge");
		/// <summary>
		/// This key is distinct from UpgradeCoachingBadge, so choosing one or the other changes
		/// which text is fetched.
		/// </summary>
		public static string UpgradeCoachingBadge1 => Get("UpgradeCoachingBadge1");
		public static string UpgradeCostAmount => Get("UpgradeCostAmount");
		public static string UpgradeFacReq => Get("UpgradeFacReq");
		public static string UpgradeSeatingCapacity => Get("UpgradeSeatingCapacity");
		public static string UpgradeStadiumFacilitiesLevel => Get("UpgradeStadiumFacilitiesLevel");
		public static string UpgradeStadiumToLevel => Get("UpgradeStadiumToLevel");
		public static string UpgradeTrainingGroundLevel => Get("UpgradeTrainingGroundLevel");
		public static string Uppermidtable => Get("Uppermidtable");
		public static string VeryHappy => Get("VeryHappy");
		public static string VeryUnhappy => Get("VeryUnhappy");
		public static string View_Coin_Deals => Get("View Coin Deals");
		public static string View_Squad => Get("View Squad");
		public static string ViewCoachingBadges => Get("ViewCoachingBadges");
		public static string ViewDetails => Get("ViewDetails");
		public static string ViewExpectations => Get("ViewExpectations");
		public static string ViewFacilities => Get("ViewFacilities");
		public static string ViewHints => Get("ViewHints");
		public static string ViewInjuredPlayers => Get("ViewInjuredPlayers");
		public static string ViewPhysioReport => Get("ViewPhysioReport");
		public static string ViewPlayers => Get("ViewPlayers");
		public static string ViewPotential => Get("ViewPotential");
		public static string ViewProfile => Get("ViewProfile");
		/// <summary>
		/// The key is the single letter W, and the name matches it unchanged.
		/// </summary>
		public static string W => Get("W");
		public static string WageAmount => Get("WageAmount");
		public static string WageBudgetAvailableAmount => Get("WageBudgetAvailableAmount");
		public static string WageBudgetRemainingAmount => Get("WageBudgetRemainingAmount");
		public static string WageHeader => Get("WageHeader");
		/// <summary>
		/// WagesAvailableAmount and WageBudgetAvailableAmount are separate keys despite their
		/// similar names.
		/// </summary>
		public static string WagesAvailableAmount => Get("WagesAvailableAmount");
		public static string WFWideForwards => Get("WFWideForwards");
		public static string WideForwardShort => Get("WideForwardShort");
		public static string WideMidfieldShort => Get("WideMidfieldShort");
		public static string WillingToLoanToYourClub => Get("WillingToLoanToYourClub");
		public static string Wintheleague => Get("Wintheleague");
		public static string WMWideMids => Get("WMWideMids");
		/// <summary>
		/// The apostrophe in the key Won'tRenew turns into an underscore in the name.
		/// </summary>
		public static string Won_tRenew => Get("Won'tRenew");
		public static string WonShort => Get("WonShort");
		public static string YellowCard => Get("YellowCard");
		public static string You => Get("You");
		public static string Your_Club => Get("Your Club");
		/// <summary>
		/// Keys that contain spaces and lower case, such as at home, keep their case in the name.
		/// </summary>
		public static string at_home => Get("at home");
		public static string away => Get("away");
	}
}
