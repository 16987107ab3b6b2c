/*
 * Keeps a stack of opened panels and answers the back button by dismissing the current panel and
 * bringing in the one below the top of the stack. Instance is assigned in Awake, or found in the
 * scene on first access.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BackButtonHandler : MonoBehaviour {

    // Person who clicked the panel
    public GameHubScreen OriginalGameHubScreen { get; set;}
    
    [SerializeField] private BasePanel _screenYourInfoMain;
    [SerializeField] private BasePanel _screenStaffMain;
    [SerializeField] private BasePanel _screenTeamMain;
    [SerializeField] private BasePanel _screenYouthTeamMain;
    [SerializeField] private BasePanel _screenScoutActionsMain;
    [SerializeField] private BasePanel _screenAcademyManagerMain;
    [SerializeField] private BasePanel _screenTransferActions;

    // The current panel we have open
    public BasePanel CurrentPanel { get; set; }

    // The history
    public Stack<BasePanel> BackButtonHistory { get; set; }
    
    // Array of panels for disabling them : Just for optimization purposes
    private BasePanel[] _basePanels;

    // The singleton
    private static BackButtonHandler _instance;

    public static BackButtonHandler Instance
    {
        get
        {
            // Falls back to a scene search when Instance is read before Awake has run.
            if (_instance == null)
                _instance = FindObjectOfType(typeof(BackButtonHandler)) as BackButtonHandler;
            return _instance;
        }
        private set { _instance = value; }
    }

    private void Awake()
    {
        Instance = this;
        // Create a stack of panels
        BackButtonHistory = new Stack<BasePanel>();
    }

    private void Start()
    {
        // Collects every loaded BasePanel, including inactive ones.
        _basePanels = Resources.FindObjectsOfTypeAll<BasePanel>();
    }

    public void OnBackButtonClick()
    {
        // With an empty history there is nothing to go back to, so only an error is logged.
        if(BackButtonHistory.Count == 0)
        {
            Debug.LogError("No element found in BackButtonHistory!");
            return;
        }

        Debugger.Print("History count : " + BackButtonHistory.Count);

        for (int i = 0; i < BackButtonHistory.Count; i++)
        {
            // Stack enumeration starts at the top, so History[0] is the most recently pushed
            // panel.
            Debugger.Print("History[" + i + "] : " + BackButtonHistory.ToList()[i].gameObject.name);
        }

        Debugger.Print("Dismissing : " + CurrentPanel.gameObject.name);
        CurrentPanel.Dismiss();

        
        // With a single entry the current panel is dismissed and the stack stays as it is;
        // otherwise the top entry is removed and the new top is brought back.
        if (BackButtonHistory.Count > 1)
        {
            BackButtonHistory.Pop();
            BasePanel toReturn = BackButtonHistory.Peek();
            toReturn.BringIn();
            Debugger.Print("Popped panel : " + toReturn.gameObject.name);
        }

        Debugger.Print("Basepanels length : " + _basePanels.Length);
    }

}
