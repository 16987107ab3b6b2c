/*
 * Records a bid's state, time, fee and how many bids were made.
 */
using System;

public class PlayerBidDetails
{
	public PlayerBidState state;

	public DateTime timeStamp;

	public int fee;

	public int numBids;

	public PlayerBidDetails()
	{
	}
}
