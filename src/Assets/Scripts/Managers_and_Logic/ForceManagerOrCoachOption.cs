/// <summary>
/// A yes or no option, with No first and worth 0.
/// </summary>
public enum ForceManagerOrCoachOption
{
    No,
    Yes
}
