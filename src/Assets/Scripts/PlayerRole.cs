/// <summary>
/// Player roles by line, with None first and worth 0.
/// </summary>
public enum PlayerRole
{
    None,
    GoalKeeper,
    Defender,
    Midfielder,
    Forward
}
