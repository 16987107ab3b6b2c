/*
 * Offers made for one staff member; only the offers list is serialized, not offeree.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class StaffOfferList
{
    [JsonProperty]
    public List<StaffTransferOffer> offers = new List<StaffTransferOffer>();
    public Staff offeree;
}
