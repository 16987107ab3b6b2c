/*
 * Writes one player's season statistics into text fields, deriving total passes and pass success
 * from the successful and failed pass counts.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class PlayerStatsDisplay : BasePanel
{
	// Public Variables
	public Text _played;
	public Text _subbed;
	public Text _yellows;
	public Text _reds;
	public Text _fouls;
	public Text _passesMade;
	public Text _passesCompleted;
	public Text _passSuccess;
	public Text _goals;
	public Text _assists;


	public void SetPlayer(Player p)
	{
		PlayerSeasonStats stats = p.GetSeasonStats();

		_played.text = stats._matchesPlayed.ToString();
		_subbed.text = stats._subbedOn.ToString();     	
		_yellows.text = stats._yellowCards.ToString(); 
		_reds.text = stats._redCards.ToString();       
		_fouls.text = stats._fouls.ToString();
        _passesMade.text = (stats._successfulPasses + stats._failedPasses).ToString();
		_passesCompleted.text = stats._successfulPasses.ToString(); 
		
		// The percentage is computed only when at least one pass was attempted, which avoids
		// dividing by zero. For example, 30 completed and 10 failed gives 30/40 = 0.75, shown as
		// 75%.
		if (stats._successfulPasses > 0 || stats._failedPasses > 0)
			_passSuccess.text = Mathf.Round(((float)stats._successfulPasses / ((float)stats._successfulPasses + (float)stats._failedPasses)) * 100f).ToString() + "%";     
		else
			_passSuccess.text = ScriptLocalization.NotApplicable;
		
		_goals.text = stats._goals.ToString();         
		_assists.text = stats._assists.ToString();     
	}
}
