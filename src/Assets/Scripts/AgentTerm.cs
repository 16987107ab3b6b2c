/// <summary>
/// Holds one shared constant, Sign, whose value is 2.
/// </summary>
public static class AgentTerm
{
	public const int Sign = 2;
}
