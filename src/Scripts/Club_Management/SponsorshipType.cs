/// <summary>
/// Sponsorship slots; max, equal to 5, sizes per-slot arrays and stands for all slots together.
/// </summary>
public enum SponsorshipType
{
    Kit,
    ShirtS,
    Partner1,
    Partner2,
    Partner3,
    max
}
