/*
 * Records one completed transfer for display in lists. AddTransfer fills it from live objects and
 * copies the player's ID, avatar, name and role into serialized fields. The Player and Club
 * references are not saved, so only the copied values remain after loading.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class TransferHistory : IListData
{
	[JsonProperty]
	public int playerID;

	public Player player;

	[JsonProperty]
	public DateTime timeStamp;

	[JsonProperty]
	public int fromClubID;

	public Club from;

	[JsonProperty]
	public int toClubID;

	public Club to;

	[JsonProperty]
	public int fee;

	[JsonProperty]
	public int playerAvatar;

	[JsonProperty]
	public string playerName;

	[JsonProperty]
	public string playerRole;

	public TransferHistory()
	{
	}

	/// <summary>
	/// transferPlayer must not be null; either club may be null.
	/// </summary>
	public void AddTransfer(Player transferPlayer, DateTime transferDate, Club transferFrom, Club transferTo, int transferFee)
	{
		this.playerID = transferPlayer.PlayerID;
		this.player = transferPlayer;
		this.timeStamp = transferDate;
		if (transferFrom != null)
		{
			this.fromClubID = transferFrom.ClubID;
		}
		else
		{
			// A missing source club is stored as ID -1.
			this.fromClubID = -1;
		}
		this.from = transferFrom;
		if (transferTo != null)
		{
			this.toClubID = transferTo.ClubID;
		}
		else
		{
			this.toClubID = -1;
		}
		this.to = transferTo;
		this.fee = transferFee;
		this.playerAvatar = this.player._avatarID;
		this.playerName = this.player.PlayerName;
		// The role string is captured now, so later role changes to the player don't alter this
		// record.
		this.playerRole = this.player.GetRoleString();
	}
}
