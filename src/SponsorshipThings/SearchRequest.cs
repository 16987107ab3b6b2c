/*
 * Pairs a transfer priority with a player id that starts at -1.
 */
using UnityEngine;


public class SearchRequest  {
	
	public TransferPrio priority;
	public int playerID = -1;
}
