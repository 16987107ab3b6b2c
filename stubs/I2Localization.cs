// Stand-in for I2 Localization (I2.Loc.LocalizationManager), the members the game calls.
namespace I2.Loc
{
    public static class LocalizationManager
    {
        // No language source ships with the game, so every language translates a term to the term itself.
        public static string GetTermTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true)
        {
            return Term;
        }

        // The languages the game offers (DataManager.SetupLanguage, SettingsPanel) are all left-to-right.
        public static bool IsRight2Left
        {
            get { return false; }
        }

        public static string CurrentLanguageCode { get; set; } = string.Empty;
    }
}
