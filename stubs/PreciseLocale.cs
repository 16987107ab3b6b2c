// Stand-in for the PreciseLocale plugin: the device's region, here the machine's, from the current culture.
using System.Globalization;

public static class PreciseLocale
{
    public static string GetRegion()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        if (culture.IsNeutralCulture || culture.Name.Length == 0)
        {
            return string.Empty;
        }
        return new RegionInfo(culture.Name).TwoLetterISORegionName;
    }
}
