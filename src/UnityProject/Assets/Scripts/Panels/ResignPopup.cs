/*
 * Shows the resign popup with the board's avatar. When the manager opens it, it shows either the
 * can-resign or the can't-resign text and buttons, depending on how long the player has been at
 * the current club. ResignPressed detaches the player from the club.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using I2.Loc;

public class ResignPopup : BasePanel {
	public Text canResignText;
	public Text cantResignText;
	public GameObject[] CanResignBtns;
	public GameObject[] CantResignBtns;
	public Avatar avatar;
	
	public override void BringIn (bool calledByManager) {
		base.BringIn (calledByManager);
		//Set up the panel correctly when the manager calls it

		if (calledByManager == true) {
			Club playerClub = GameManager.Instance.GetMyClub ();
			avatar.SetFromSeed (Avatar.GetSeedForBoard (playerClub));
			DateTime date;
			//check club dates
			if (DataManager.Instance.CurrentUser._currentClubRecords != null && DateTime.TryParse (DataManager.Instance.CurrentUser._currentClubRecords.startDate, out date)) {		
				// Fewer than 90 whole days since the start date blocks resigning: 89 days gives
				// CantResign, 90 gives CanResign. With null records or an unparsable date neither
				// runs, and the toggles keep their last state.
				if ((DateManager.GetDate () - date).Days < 90) {
					CantResign ();
				}
				else {
					CanResign ();
				}
			}
		}
	}

	void CanResign() {
		if (canResignText != null) {
			canResignText.gameObject.SetActive (true);
		}
		if (cantResignText != null) {
			cantResignText.gameObject.SetActive (false);
		}
		for (int i = 0; i < CanResignBtns.Length; i++) {
			CanResignBtns [i].SetActive (true);
		}
		for (int j = 0; j < CantResignBtns.Length; j++) {
			CantResignBtns [j].SetActive (false);
		}
	}
	/// <summary>
	/// Unlike CanResign, this does not null-check the two texts.
	/// </summary>
	void CantResign() {
		canResignText.gameObject.SetActive(false);
		cantResignText.gameObject.SetActive(true);
		for (int i = 0; i < CanResignBtns.Length; i++) {
			CanResignBtns [i].SetActive (false);
		}
		for (int j = 0; j < CantResignBtns.Length; j++) {
			CantResignBtns [j].SetActive (true);
		}
	}
	public void ResignPressed() {
		GameManager.Instance.SetClub (null, false);
	}
}
