/// <summary>
/// Staff transfer states: none, fee accepted and wages proposed.
/// </summary>
public enum StaffTransferState
{
	none,
	feeAccepted,
	wagesProposed
}
