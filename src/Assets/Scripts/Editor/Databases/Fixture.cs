/*
 * Holds one match between two clubs, loaded from JSON that keeps only the [JsonProperty] members.
 * Initialise must run first. It turns Team1ID and Team2ID into Club references from DataManager
 * and parses GameDate into _matchDate. GetWinner, GetLoser and GetAttendance then read those
 * references and the score fields. Per-team MatchStats are attached later through SetMatchStats.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using StatPair = System.Tuple<int, float>;

[JsonObject(MemberSerialization.OptIn)]
public class Fixture : IListData
{
	[JsonProperty]
	public bool _played;
	[JsonProperty]
	public int _homeScore;
	[JsonProperty]
	public int _awayScore;
	[JsonProperty]
	public int _homePenalties;
	[JsonProperty]
	public int _awayPenalties;

	[JsonProperty]
	public int Round = 1;

	[JsonProperty]
	public int Replay = -1;


	public Club _homeTeam;
	public Club _awayTeam;

	public DateTime _matchDate;

	public MatchStats homeTeamStats;
	public MatchStats awayTeamStats;
	
	// IListData
	[JsonProperty]
	public string CompetitionID
	{
		get;
		set;
	}
	[JsonProperty]
	public int GameId {
		get;
		set;
	}

	[JsonProperty]
	public string GameDate
	{
		get;
		set;
	}
	[JsonProperty]
	public int Team1ID {
		get;
		set;
	}
	[JsonProperty]
	public int Team2ID {
		get;
		set;
	}
	public void Initialise()
	{
		// Set the reference values for the teams
		_homeTeam = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == Team1ID);
		_awayTeam = DataManager.Instance.Clubs.FirstOrDefault(c => c.ClubID == Team2ID);
		// On a bad date string, TryParse leaves _matchDate at DateTime.MinValue and the only
		// effect is a logged error.
		if (!DateTime.TryParse(GameDate, DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out _matchDate))
		{
			Debug.LogError("Fixture date not valid : " + GameDate);
		}
	}

	public void LogFixtureStats()
	{
	}

	public Club GetWinner()
	{
		// Only the goal scores decide the result. A draw returns null even when penalties were
		// taken, and GetLoser mirrors this.
		if (_played)
		{
			if (_homeScore != _awayScore)
			{
				if (_homeScore > _awayScore)
				{
					return _homeTeam;
				}
				else
				{
					return _awayTeam;
				}
			}
		}
		// If we haven't been played or it's a draw then noone has won
		return null;
	}

	public Club GetLoser()
	{
		if (_played)
		{
			if (_homeScore != _awayScore)
			{
				if (_homeScore < _awayScore)
				{
					return _homeTeam;
				}
				else
				{
					return _awayTeam;
				}
			}
		}
		// If we haven't been played or it's a draw then noone has lost
		return null;
	}

	public int GetAttendance()
	{
		// Work out the type of revenue
		int revenueType = CompetitionManager.GetRevenueType(this);
		int attendance = 0;
		switch (revenueType)
		{
		case 0:
		case 1:
			// Multiplies the home fanbase by desire, scaled by the away fanbase relative to the
			// home one, plus 0.0015 per tier gap. For example, fanbases 10000 and 5000, desire 0.8
			// and equal tiers give 0.5*0.15+0.85=0.925, then 0.925*0.8=0.74, so 7400.
			attendance = Mathf.CeilToInt(_homeTeam.Fanbase * (_homeTeam.FanDesire * ( _awayTeam.Fanbase / (float)_homeTeam.Fanbase * 0.15f + 0.85f) + (_homeTeam.Tier - _awayTeam.Tier) * 0.0015f));
			int capacity1 = _homeTeam.GetCapacity(true);
			// Extra Cup games
			if (CompetitionID.Length == 5 && Round == 1)
			{
				attendance += attendance / 5;
			}
			if (attendance > capacity1)
			{
				attendance = capacity1;
			}

			break;
		case 2:
			// Uses both clubs, so (10000+5000)*(0.8+0.8)*0.55 = 13200. The cast truncates and the
			// result is capped at 100000. Any other revenue type returns 0.
			attendance = (int)((_homeTeam.Fanbase + _awayTeam.Fanbase) * (_homeTeam.FanDesire + _awayTeam.FanDesire) * 0.55f);
			if (attendance > 100000)
			{
				attendance = 100000;
			}
			break;
		}
		return attendance;
	}

	public void SetMatchStats(MatchStats homeTeamMatchStats, MatchStats awayTeamMatchStats)
	{
		homeTeamStats = homeTeamMatchStats;
		awayTeamStats = awayTeamMatchStats;
	}

	public MatchStats GetTeamStats(bool homeTeam)
	{
		if (homeTeam)
		{
			return homeTeamStats;
		}
		else
		{
			return awayTeamStats;
		}
	}

	public bool WentToPenalties()
	{
		return _homePenalties > 0 || _awayPenalties > 0;
	}
}
