/*
 * Notes which staff type shortlisted a player and when; AddShortlist overwrites both values.
 */
using System;
using UnityEngine;

public class ShortlistInfo : IListData
{
	public StaffType listedBy;

	public DateTime timeStamp;

	public ShortlistInfo()
	{
	}

	public void AddShortlist(StaffType staffType, DateTime shortlistDate)
	{
		this.listedBy = staffType;
		this.timeStamp = shortlistDate;
	}
}
