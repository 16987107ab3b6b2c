/// <summary>
/// Direction of a panel transition: bringing it in or dismissing it.
/// </summary>
public enum TransitionPlacement
{
    BringIn,
    Dismiss
}
