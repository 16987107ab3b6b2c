/*
 * Saves the game each time this pop-up finishes coming in.
 */
using UnityEngine;

public class AdvancingPopUp : BasePanel 
{
	
	public UnityEngine.UI.Text dateText;

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		
		if(calledByManager)
		{

		}
	}

	public override void BringInCompleteEvent ()
	{
		// Saving runs before the base completion event is raised.
		DataManager.Instance.SaveGame ();

		base.BringInCompleteEvent ();
	}
}
