/*
 * Handles the main hub's reset-and-quit, change-philosophy and resign buttons. Reset wipes saved
 * preferences and the persistent data folder before quitting, while the other two open a board
 * message or the resign popup.
 */
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;

public class MainHubManager : MonoBehaviour {
    public ResignPopup resignPopUp;

    public void ResetAndExit() {
        PlayerPrefs.DeleteAll();
        
        try
        {
            if (System.IO.Directory.Exists(Application.persistentDataPath))
            {
                // Recursive delete removes every file under the folder; if one is locked, the
                // error is only logged and the application still quits.
                System.IO.Directory.Delete(Application.persistentDataPath, true);
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError("Could not clean persistentDataPath, do you have any of the files open? : " + ex.Message);
        }
        Application.Quit();
    }

    public void OnChangePhilosophy() {
        Club club = GameManager.Instance.GetMyClub();
        if (club != null) {
            PanelManager.Instance.ShowTickerTapeMessage(club, TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophy, null, I2.Loc.ScriptLocalization.ButtonOkay, -1, club.PlayingStyle, -1, -1);
        }
    }

    public void OnResign() {
        resignPopUp.BringIn();
    }
}
