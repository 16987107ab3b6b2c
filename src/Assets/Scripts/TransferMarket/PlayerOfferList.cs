/*
 * Groups the transfer offers for one player; opt-in serialization saves only offers, not offeree.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class PlayerOfferList
{
	public Player offeree;

	[JsonProperty]
	public List<PlayerTransferOffer> offers = new List<PlayerTransferOffer>();

	public PlayerOfferList()
	{
	}
}
