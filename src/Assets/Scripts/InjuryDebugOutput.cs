/*
 * Bundles a player, an injury and a year into one record, set once by the constructor.
 */
using UnityEngine;
using UnityEngine.UI;


public class InjuryDebugOutput
{
	public Injury _injury;
	public Player _player;
	public int _year;

	public InjuryDebugOutput(Player player, Injury injury, int year)
	{
		_player = player;
		_injury = injury;
		_year = year;
	}

}
