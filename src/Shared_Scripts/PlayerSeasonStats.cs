/*
 * Season totals for one player, saved as JSON through Newtonsoft.Json.
 */
using Newtonsoft.Json;

/// <summary>
/// OptIn mode serializes only members marked with JsonProperty, so a new counter without that
/// attribute would not be saved.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class PlayerSeasonStats
{
    [JsonProperty]
    public int _matchesPlayed;
    [JsonProperty]
    public int _assists;
    [JsonProperty]
    public int _successfulPasses;
    [JsonProperty]
    public int _failedPasses;
    [JsonProperty]
    public int _shots;
    [JsonProperty]
    public int _goals;
    [JsonProperty]
    public int _yellowCards;
    [JsonProperty]
    public int _redCards;
    [JsonProperty]
    public int _matchesAvailableForSelection;
    [JsonProperty]
    public int _subbedOn;
    [JsonProperty]
    public int _fouls;
}
