/// <summary>
/// Holds one named integer constant, TRUE, set to 1.
/// </summary>
public static class IConst
{
	public const int TRUE = 1;
}
