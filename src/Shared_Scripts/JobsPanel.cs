/// <summary>
/// Contract for a panel that is handed a club to select.
/// </summary>
public interface JobsPanel
{
    void SelectClub(Club club);
}
