/// <summary>
/// Whether a player is unpicked, in the starting eleven or a substitute.
/// </summary>
public enum SelectionState
{
    Unpicked,
    StartingEleven,
    Substitute
}
