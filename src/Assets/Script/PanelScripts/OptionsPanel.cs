/*
 * Options screen: shows the date of the last save, saves the game on request and confirms it with
 * a localized popup, and opens a feedback email through the platform's mail handler.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using I2.Loc;

public class OptionsPanel : BasePanel
{
	public Text saveButtonText;
	public NotificationPopUp notification;

	public override void BringIn(bool calledByManager = false)
	{
		base.BringIn(calledByManager);
		// The save-date label is refreshed only when the panel manager brings the panel in.
		if (calledByManager)
            saveButtonText.text = DataManager.Instance.CurrentUser.lastSaveDate;
    }

	// ********************************************* BUTTON LISTENERS ******************************************

	public void OnRateGame()
	{
	}

	public void OnSaveGame()
	{
		DataManager.Instance.SaveGame();
        // Read after SaveGame so the label shows the date of the save just made.
        saveButtonText.text = DataManager.Instance.CurrentUser.lastSaveDate;
		notification.SetMessageText (ScriptLocalization.GameSaved,string.Empty);
		notification.BringIn ();
	}

	public void RestartGame()
	{
	}
	
	public void OnSendEmail()
	{
		Application.OpenURL("mailto:info@studio.example?subject=Director 2018 Feedback&body=");	
	}

	// ********************************************* EOF ******************************************
}
