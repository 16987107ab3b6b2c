using UnityEngine;

/// <summary>
/// Match event listenener. 
/// </summary>
public class MatchEventListenener {

	/// <summary>
	/// Takes no arguments and sets nothing, since the class holds no state.
	/// </summary>
	public MatchEventListenener()
	{
		
	}
}
