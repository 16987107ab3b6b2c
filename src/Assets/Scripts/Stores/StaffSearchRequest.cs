/*
 * Saved state of a club's search for a staff member of one type. The requesting club is saved as
 * _requesteeID, while the _requestee reference is not serialized. Applicants are stored as
 * StaffKeyPair entries, and _rejectees is a list of ints.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class StaffSearchRequest
{
    [JsonProperty]
    public int _requestID;
    [JsonProperty]
    public bool _active;
    [JsonProperty]
    public int _requesteeID;
    public Club _requestee;
    [JsonProperty]
    public TransferStage _stage;
    [JsonProperty]
    public StaffType _type;
    [JsonProperty]
    public int _searchDuration;
    [JsonProperty]
    public int _totalDays;

    [JsonProperty]
    public List<StaffKeyPair> _applicants = new List<StaffKeyPair>();
    [JsonProperty]
    public List<int> _rejectees = new List<int>();
}
