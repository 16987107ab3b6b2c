/// <summary>
/// An enum that declares no values, so only its default 0 exists.
/// </summary>
public enum MoraleEvent
{
}
