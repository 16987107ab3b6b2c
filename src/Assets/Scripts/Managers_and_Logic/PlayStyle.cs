/// <summary>
/// The five play styles, with Balanced first and worth 0.
/// </summary>
public enum PlayStyle
{
    Balanced,
    Possession,
    Direct,
    LongBall,
    Counter
}
