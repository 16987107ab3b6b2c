/*
 * Ties an offering club and wage to a search request; only the IDs and the wage are serialized.
 */
using Newtonsoft.Json;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class PlayerTransferOffer
{
	[JsonProperty]
	public int _linkedRequestID;

	public PlayerSearchRequest _linkedRequest;

	[JsonProperty]
	public int _clubID;

	public Club _club;

	[JsonProperty]
	public int _wageAmount;

	public PlayerTransferOffer()
	{
	}
}
