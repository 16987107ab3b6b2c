/// <summary>
/// The three defensive tactics: drop off, zonal or high pressing.
/// </summary>
public enum DefensiveTactic
{
    DropOff,
    Zonal,
    HighPressing
}
