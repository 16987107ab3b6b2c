/// <summary>
/// Per-match counters for one player. Start and end times begin at -1 rather than zero.
/// </summary>
public class PlayerMatchStats
{
    public int _shots;
    public int _assists;
    public int _successfulPasses;
    public int _failedPasses;
    public bool _tookPenalty;
    public int _goals;
    public int _startTime = -1;
    public int _endTime = -1;
    public int _yellowCards;
    public int _redCards;
    public int _fouls;
}
