/// <summary>
/// The three mentalities, from cautious through balanced to attacking.
/// </summary>
public enum Mentality
{
    Cautious,
    Balanced,
    Attacking
}
