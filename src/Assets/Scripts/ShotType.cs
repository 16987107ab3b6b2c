/// <summary>
/// Kinds of shot, from open play, crosses and set pieces to rebounds.
/// </summary>
public enum ShotType
{
    ShortShot,
    LongShot,
    Cross,
    Corner,
    Freekick,
    Penalty,
    Rebound
}
