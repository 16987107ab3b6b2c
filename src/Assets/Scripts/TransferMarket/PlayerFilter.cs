/*
 * Holds player search criteria; the age and rating ranges default to 0–100 and the position to
 * None.
 */
using UnityEngine;

public class PlayerFilter
{
	public string _name = string.Empty;
	public int _minAge;
	public int _minRating;
	public PlayerFilterStatus _status;
	public int sortOrder;
	public bool _interested = true;
	public int _maxAge = 100;
	public int _maxRating = 100;
	public PlayingPosition _playingPosition = PlayingPosition.None;
}
