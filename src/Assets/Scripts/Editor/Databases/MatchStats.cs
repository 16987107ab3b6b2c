/*
 * Accumulates one team's match figures and turns them into ratios and a comma-separated row.
 */
using UnityEngine;

public class MatchStats
{
	public int _goals;
	public int _shotsOnTarget;
	public int _shotsOffTarget;
	public int _successfulPasses;
	public int _failedPasses;
	public int _foulsMade;
	public int _yellowCards;
	public int _redCards;
	public int _corners;
	public int _attemptedChallenges;
	public int _successfulChallenges;
	public float _possession;
	public float _conceeded = 0;
	public int _subsMade;
	public int _matchesPlayed;

	/// <summary>
	/// Zeroes every per-match figure but increments _matchesPlayed, so that field counts Clear
	/// calls and is never reset here.
	/// </summary>
	public void Clear()
	{
		_matchesPlayed++;
		_conceeded = 0;
		_goals = 0;
		_shotsOnTarget = 0;
		_shotsOffTarget = 0;
		_successfulPasses = 0;
		_failedPasses = 0;
		_foulsMade = 0;
		_yellowCards = 0;
		_redCards = 0;
		_corners = 0;
		_attemptedChallenges = 0;
		_successfulChallenges = 0;
		_subsMade = 0;
		_possession = 0;
	}

	public string GetSpreadsheetOutput()
	{
		// The row holds matches, goals, conceded, total shots, on target, off target, pass
		// accuracy, shots per match, on target per match and on-target share. With no matches or
		// no shots, the float divisions give NaN or Infinity instead of throwing.
		return _matchesPlayed.ToString() + "," + _goals.ToString() + "," + _conceeded.ToString() + "," + (_shotsOnTarget + _shotsOffTarget).ToString() + "," + _shotsOnTarget.ToString() + "," + _shotsOffTarget.ToString() + "," + GetPassAccuracy().ToString() 
			+ "," + ((float)(_shotsOnTarget + _shotsOffTarget) / (float)_matchesPlayed).ToString() + "," + ((float)_shotsOnTarget / (float)_matchesPlayed).ToString() + "," + ((float)_shotsOnTarget / (float)(_shotsOnTarget + _shotsOffTarget)).ToString();
	}

	/// <summary>
	/// Gets what percentage of shots we have put on target
	/// </summary>
	/// <returns>The shot accuracy.</returns>
	public float GetShotAccuracy()
	{
		// Returns a fraction, not a percentage, so 3 of 4 on target gives 0.75.
		return (float)_shotsOnTarget / (float)(_shotsOnTarget + _shotsOffTarget);
	}

	public float GetPassAccuracy()
	{
		// Returns a floored percentage, so 17 of 20 passes gives 85.
		return Mathf.Floor((float)_successfulPasses / (float)(_successfulPasses + _failedPasses) * 100);
	}
}
