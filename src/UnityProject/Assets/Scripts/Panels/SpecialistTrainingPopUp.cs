/*
 * Popup that shows player training's store base price as "x N" and closes on accept; SetPlayer
 * stores the player.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class SpecialistTrainingPopUp : BasePanel {
	public Avatar avatar;
	public Text coinCost;
	
	private Player player;
	
	public void SetPlayer(Player reportPlayer) {
		player = reportPlayer;
	}
	
	public override void BringIn (bool calledByManager)
	{
		base.BringIn (calledByManager);
		
		if (calledByManager == true) 
		{
			if(coinCost != null)
			{
				coinCost.text = string.Format("x {0}", StoreManager.GetBasePrice(StoreManager.PurchaseID.PlayerTraining));
			}
		}
	}
	
	public void OnAccept()
	{
		Dismiss ();
	}
}
