/// <summary>
/// How far a player bid has got: none, fee accepted, wages proposed.
/// </summary>
public enum PlayerBidState
{
	none,
	feeAccepted,
	wagesProposed
}
