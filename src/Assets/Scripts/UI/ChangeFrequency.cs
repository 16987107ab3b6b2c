/// <summary>
/// Declares one frequency value, Monthly.
/// </summary>
public enum ChangeFrequency
{
    Monthly
}
