using System;

/// <summary>
/// Holds one staff bid's state, time stamp, fee and number of bids.
/// </summary>
public class StaffBidDetails
{
	public StaffTransferState state;

	public DateTime timeStamp;

	public int fee;

	public int numBids;
}
