/*
 * Describes a club's search for a player: the wanted and backup positions, the priority, rating
 * bounds and a price cap. With opt-in serialization the club is saved only as its ID, so
 * _requestee stays null after loading until it is set again.
 */
using Newtonsoft.Json;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class PlayerSearchRequest
{
	[JsonProperty]
	public PlayingPosition _position;

	[JsonProperty]
	public PlayingPosition _backupPosition;

	[JsonProperty]
	public TransferPrio _requestPriority;

	[JsonProperty]
	public int _minRating;

	[JsonProperty]
	public int _targetRating;

	[JsonProperty]
	public int _maxPrice;

	[JsonProperty]
	public int _requestID;

	[JsonProperty]
	public int _requesteeID;

	public Club _requestee;

	[JsonProperty]
	public int _searchDuration;

	[JsonProperty]
	public bool _active;

	[JsonProperty]
	public bool _considerLoans;

	public PlayerSearchRequest()
	{
	}

	/// <summary>
	/// requestee must not be null, since its ClubID is read. The request takes a new ID from
	/// TransferMarket and starts active; _searchDuration and _considerLoans keep their defaults.
	/// </summary>
	public PlayerSearchRequest(Club requestee, PlayingPosition pos, PlayingPosition backup, TransferPrio prio, int minRating, int targetRating, int maxPrice)
	{
		this._requestee = requestee;
		this._requesteeID = requestee.ClubID;
		this._position = pos;
		this._backupPosition = backup;
		this._targetRating = targetRating;
		this._minRating = minRating;
		this._maxPrice = maxPrice;
		this._requestPriority = prio;
		this._requestID = TransferMarket.GetNextRequestID();
		this._active = true;
	}
}
