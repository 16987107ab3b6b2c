/// <summary>
/// Player list filters: all, free, listed or loanable players.
/// </summary>
public enum PlayerFilterStatus
{
	All,
	Free,
	Listed,
	Loanable
}
