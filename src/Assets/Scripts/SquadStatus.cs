/// <summary>
/// Squad groupings, with None first and worth 0.
/// </summary>
public enum SquadStatus
{
    None,
    FirstString,
    Reserves,
    Prospects,
    Surplus
}
