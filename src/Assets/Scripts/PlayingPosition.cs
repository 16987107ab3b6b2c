/// <summary>
/// Pitch positions from goalkeeper to centre forward, with None as 9.
/// </summary>
public enum PlayingPosition
{
    GK,
    CB,
    FB,
    CDM,
    CM,
    WM,
    CAM,
    WF,
    CF,
    None
}
