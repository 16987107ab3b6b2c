/*
 * Keeps a static first-in, first-out queue of warnings for the single warning popup. NewWarning
 * sets things up lazily, adds an entry and shows it at once if the popup is not active. Each later
 * entry is shown when WarningsPopUp.OnDismiss calls ShowNextWarning.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WarningPopUpList
{
    static WarningsPopUp popUp = null;
    static bool initialised = false;

    static List<WarningEntry> warnings = null;

    public static void Initialise()
    {
        // Runs once. Later calls keep the existing queue and popup reference.
        if( initialised)
        {
            return;
        }
        warnings = new List<WarningEntry>();
        popUp = PanelManager.Instance.GetWarningPopUp();
        initialised = true;
    }

    public static void NewWarning(string title, string message, int avatar, bool isPlayer, bool offerTierUpgrade = false)
    {
        if(initialised == false)
        {
            Initialise();
        }

        //build the new entry
        WarningEntry newEntry = new WarningEntry();
        newEntry.titleText = title;
        newEntry.messageText = message;
        newEntry.avatarSeed = avatar;
        newEntry.isPlayer = isPlayer;
        newEntry.willOfferTierUpgrade = offerTierUpgrade;

        warnings.Add(newEntry);

        // The popup reference is fetched again if it is null, because it may have been unavailable
        // when Initialise ran.
        if(popUp == null)
        {
            popUp = PanelManager.Instance.GetWarningPopUp();
        }

        if(!popUp.IsActive())
        {
            ShowNextWarning();
        }
    }

    public static void ShowNextWarning()
    {
        //check if there are any warnings to show

        if(!initialised || warnings == null || warnings.Count == 0)
        {
            return;
        }

        // Takes the oldest entry and removes it as it is shown, so each warning is displayed once.
        WarningEntry w = warnings[0];
        if(w != null)
        {
            if(popUp==null)
            {
                popUp = PanelManager.Instance.GetWarningPopUp();
            }
            popUp.ShowWarning(w.titleText, w.messageText, w.avatarSeed, w.isPlayer, w.willOfferTierUpgrade);

            warnings.Remove(w);
        }
    }

}
