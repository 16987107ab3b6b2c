/*
 * Shows a player's name on a UI button and, on click, hands that player to a physio pop-up panel.
 * The name label refreshes when SetPlayer gets a non-null player and again each time the object is
 * enabled.
 */
using UnityEngine.UI;
using UnityEngine;


public class ScoutedPlayerBtn : MonoBehaviour {

	public Text		playerName;
	public Text 	injury;
	public Text		returnDate;
	public PhysioPopUp targetPanel;

	Player scoutedPlayer;


	public ScoutedPlayerBtn() {
	}

	void OnEnable(){
		if(scoutedPlayer != null){
			UpdateButton();
		}
	}

	void UpdateButton(){
		if (scoutedPlayer == null){
			return;
		}

		if(playerName != null){
			playerName.text = scoutedPlayer.PlayerName;
		}
	}

	public void SetPlayer(Player player){

		scoutedPlayer = player;
		if(scoutedPlayer != null){
			UpdateButton();
		}	
	}

	public void SetTargetPanel(PhysioPopUp newTargetPanel){
		targetPanel = newTargetPanel;
	}

	public void OnClick(){
		
		// Unity's object bool check skips the call when no panel is assigned or the panel was
		// destroyed.
		if (targetPanel) {
			targetPanel.ShowInjuredPlayer (scoutedPlayer);
		}	
	}
	
}
