/*
 * Offer for a staff member. The staff object, wage and fee are serialized, while the linked
 * request and the club are saved only as IDs, with their object references left out.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class StaffTransferOffer
{
    [JsonProperty]
    public Staff _offeree;
    [JsonProperty]
    public int _linkedRequestID;
    public StaffSearchRequest _linkedRequest;
    [JsonProperty]
    public int _clubID;
    public Club _club;
    [JsonProperty]
    public int _wageAmount = 0;
    [JsonProperty]
    public int _feeAmount = 0;
}
