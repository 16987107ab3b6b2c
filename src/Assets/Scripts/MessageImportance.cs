/// <summary>
/// A message is either normal or critical, with Normal worth 0.
/// </summary>
public enum MessageImportance
{
	Normal,
	Critical
}
