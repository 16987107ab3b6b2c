/*
 * Declares an empty class that holds no state and whose constructor does nothing.
 */
using UnityEngine;

public class PlayerManager
{
	public PlayerManager()
	{

	}	
}
