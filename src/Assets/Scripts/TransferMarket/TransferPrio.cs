/// <summary>
/// Transfer priorities, first-string and reserve, each with an upgrade variant.
/// </summary>
public enum TransferPrio
{
	FirstString,
	FirstStringUpgrade,
	Reserve,
	ReserveUpgrade
}
