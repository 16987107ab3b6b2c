/*
 * Keeps one scene-wide panel controller and the panel groups set up on it, and routes navigation
 * by group ID to each PanelGroup. Start tells every panel its group and its index, which the
 * group's show, hide and toggle logic then compares against m_activePanelIndex. A PanelGroup shows
 * at most one of its panels at a time, shares one background among them, and records dismissed
 * panels in a capped history that PreviousPanel steps back through. Any specialist popup field
 * left unassigned is found among this object's children, inactive ones included, on first use and
 * then cached.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelManager : MonoBehaviour 
{
    /// <summary>
    /// Assigned in Awake with no check, so the last PanelManager to wake is the one stored.
    /// </summary>
    public static PanelManager Instance;    // singleton instance

    [SerializeField]
    public PanelGroup[] m_panelGroups;
    
    // Specialist Panels - Save buy referencing manually w/o search
    public WarningsPopUp warningPopUp;
    public TickerTapePopUp tickerTapePopUp;
    public AdvancingPopUp advancingPopUp;
    public HomeScreen_Panel homeScreen;
    public PurchaseCoinsPopUp buyCoinsPanel;
    public HintsAndTipsPanel hintsAndTipsPanel;

    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        // Resets each group to no active panel and gives every panel its owning group and its
        // index in m_panels; the GetGroupIndex comparisons in PanelGroup depend on this.
        foreach( PanelGroup grp in m_panelGroups)
        {
            grp.m_activePanelIndex = -1;

            for (int i = 0; i < grp.m_panels.Length; ++i)
            {
                grp.m_panels[i].SetParentGroup(grp, i);
            }

            if (grp.m_background != null && grp.m_activePanelIndex >= 0)
            {
                grp.m_background.Show();
            }

        }
    }

    // Update is called once per frame
    void Update () 
    {
	
	}

    /// <summary>
    /// Goes back to the newest history entry of the named group; an unknown ID is ignored.
    /// </summary>
    public void MoveToLastPanel( string groupID )
    {
        PanelGroup group = GetPanelGroup( groupID );

        if( group != null )
        {
            group.PreviousPanel();
        }
    }

    /// <summary>
    /// An unknown ID does nothing; otherwise the group cycles to its next panel.
    /// </summary>
    public void MoveToNextPanel( string groupID )
    {
        PanelGroup group = GetPanelGroup( groupID );

        if (group != null)
        {
            group.NextPanel();
        }
    }

    /// <summary>
    /// Exact, case-sensitive string comparison; the first group with a matching ID is returned, or
    /// null if none matches.
    /// </summary>
    public PanelGroup GetPanelGroup( string id )
    {
        foreach( PanelGroup group in m_panelGroups )
        {
            if( group.m_groupID == id )
            {
                return group;
            }
        }

        return null;
    }

    /// <summary>
    /// Compares panels by reference across all groups and returns the first group that lists the
    /// panel, or null.
    /// </summary>
    public PanelGroup GetGroupContainingPanel( BasePanel panel )
    {
        foreach (PanelGroup group in m_panelGroups)
        {
            foreach( BasePanel groupPanel in group.m_panels )
            {
                if( groupPanel == panel )
                {
                    return group;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Passes everything to WarningPopUpList and does not use the warningPopUp field.
    /// </summary>
    public void ShowWarning( string title, string message, int avatar, bool isPlayer = false, bool offerTierUpgrade = false )
    {
        WarningPopUpList.NewWarning( title, message, avatar, isPlayer, offerTierUpgrade );
    }
    
    /// <summary>
    /// The includeInactive argument lets a hidden popup be found; the result is still null if no
    /// such child exists.
    /// </summary>
    public WarningsPopUp GetWarningPopUp()
    {
        if (warningPopUp == null)
        {
            warningPopUp = GetComponentInChildren<WarningsPopUp>(true);
        }
        return warningPopUp;
        
    }

    /// <summary>
    /// The three overloads differ only in the subject type and pass every argument unchanged to
    /// TickerTapeList; the three params default to -1.
    /// </summary>
    public void ShowTickerTapeMessage(Staff staff, TickerTapeEntry.TickerTapePanelType panelType,
                                              string backBtnText, string advanceBtnText, 
                                              int delay = 0, int param1 = -1, int param2 = -1, int param3 = -1)
    {
        TickerTapeList.NewMessage(staff, panelType, backBtnText, advanceBtnText, delay, param1, param2, param3);
    }

    public void ShowTickerTapeMessage(Player player, TickerTapeEntry.TickerTapePanelType panelType,
                                          string backBtnText, string advanceBtnText,
                                          int delay = 0, int param1 = -1, int param2 = -1, int param3 = -1)
    {
        TickerTapeList.NewMessage(player, panelType, backBtnText, advanceBtnText, delay, param1, param2, param3);
    }

    public void ShowTickerTapeMessage(Club club, TickerTapeEntry.TickerTapePanelType panelType,
                                              string backBtnText, string advanceBtnText,
                                              int delay = 0, int param1 = -1, int param2 = -1, int param3 = -1)
    {
        TickerTapeList.NewMessage(club, panelType, backBtnText, advanceBtnText, delay, param1, param2, param3);
    }

    public TickerTapePopUp GetTickerTapePopUp()
    {
        if (tickerTapePopUp == null)
        {
            tickerTapePopUp = GetComponentInChildren<TickerTapePopUp>(true);
        }
        return tickerTapePopUp;
    }

    /// <summary>
    /// When no AdvancingPopUp exists under this object, an error is logged and nothing is shown.
    /// </summary>
    public void ShowAdvancingPopUp()
    {
        if (advancingPopUp == null)
        {
            advancingPopUp = GetComponentInChildren<AdvancingPopUp>(true);
            if(advancingPopUp == null)
            {
                Debug.LogError("Advancing popup does not exist");
                return;
            }
        }
        advancingPopUp.BringIn();
    }

    public void HideAdvancingPopUp()
    {
        if (advancingPopUp == null)
        {
            advancingPopUp = GetComponentInChildren<AdvancingPopUp>(true);
            if (advancingPopUp == null)
            {
                Debug.LogError("Advancing popup does not exist");
                return;
            }
        }
        advancingPopUp.Dismiss();
    }

    public void GoToHomeScreenPanel()
    {
        if(homeScreen == null)
        {
            homeScreen = GetComponentInChildren<HomeScreen_Panel>(true);
            if (homeScreen == null)
            {
                Debug.LogError("Home Screen Panel does not exist");
                return;
            }
        }
        homeScreen.BringIn();
    }

    /// <summary>
    /// Unlike GoToHomeScreenPanel, a missing home screen is silently skipped here.
    /// </summary>
    public void EnableNavButtons(bool enable)
    {
        if (homeScreen == null)
        {
            homeScreen = GetComponentInChildren<HomeScreen_Panel>(true);
        }

        if (homeScreen != null)
        {
            homeScreen.EnableNavButtons(enable);
        }
    }

    public void ShowBuyCoinsPanel(bool notEnoughCoinsError)
    {
        if (buyCoinsPanel == null)
        {
            buyCoinsPanel = GetComponentInChildren<PurchaseCoinsPopUp>(true);
            if (buyCoinsPanel == null)
            {
                Debug.LogError("Purchase Coins Panel does not exist");
                return;
            }
        }
        buyCoinsPanel.ShowPurchaseCoins(notEnoughCoinsError);
    }
    /// <summary>
    /// Logs an error and returns null when no PurchaseCoinsPopUp child exists.
    /// </summary>
    public PurchaseCoinsPopUp GetPurchaseCoinsPanel()
    {
        if (buyCoinsPanel == null)
        {
            buyCoinsPanel = GetComponentInChildren<PurchaseCoinsPopUp>(true);
            if (buyCoinsPanel == null)
            {
                Debug.LogError("Purchase Coins Panel does not exist");
                return null;
            }
        }
        return buyCoinsPanel;
    }
    public HintsAndTipsPanel GetHintsAndTipsPanel()
    {
        if (hintsAndTipsPanel == null)
        {
            hintsAndTipsPanel = GetComponentInChildren<HintsAndTipsPanel>(true);
        }
        return hintsAndTipsPanel;
    }
    /// <summary>
    /// Substring match on the GameObject name, so "Shop" matches both "ShopPanel" and "CoinShop";
    /// groups and panels are scanned in order and the first hit is returned.
    /// </summary>
    public BasePanel GetPanelByName( string panelName )
    {
        foreach (PanelGroup group in m_panelGroups)
        {
            for (int i = 0; i < group.m_panels.Length; ++i )
            {
                if (group.m_panels[i].name.Contains(panelName) )
                {
                    return group.m_panels[i];
                }
            }
        }
        return null;
    }
}

// ----------------------------------------
// The Panel group is more of a container so related panels can hang around together
// and be addressed by an ID
[System.Serializable]
public class PanelGroup
{
    /// <summary>
    /// Key looked up by PanelManager.GetPanelGroup; only the first group with a given ID can be
    /// found.
    /// </summary>
    public string m_groupID;

    /// <summary>
    /// -1 means no panel is shown; otherwise it is the m_panels index of the one panel currently
    /// brought in.
    /// </summary>
    [HideInInspector]
    public int m_activePanelIndex = -1;

    public BasePanel[]        m_panels;

    public PanelBackground    m_background;       // Panels in the group share a single background

    public bool      m_playTransitionSound; // Should the group play a sound when in/out is called

    public MelriLio_Enums.SFX m_inSound;
    public MelriLio_Enums.SFX m_outSound;

    /// <summary>
    /// Most recently dismissed panels, newest last, capped at 10 entries by AddToPreviousPanels.
    /// </summary>
    private List<BasePanel> m_panelHistory = new List<BasePanel>();

    public bool IsPanelActive()
    {
        return m_activePanelIndex >= 0;
    }

    /// <summary>
    /// Shows the newest history entry without storing the panel it replaces, then pops it, so
    /// repeated calls keep stepping back instead of bouncing between two panels.
    /// </summary>
    public void PreviousPanel()
    {
        if( m_panelHistory.Count > 0 )
        {
            ShowPanel(m_panelHistory[m_panelHistory.Count-1], false );
            m_panelHistory.RemoveAt(m_panelHistory.Count - 1);
        }
    }

    /// <summary>
    /// Cycles forward with wrap-around: with 3 panels and index 2 the next is 0, and with nothing
    /// active (-1) it opens index 0. The panel it replaces is pushed to history.
    /// </summary>
    public void NextPanel()
    {
        
        int nextIndex = m_activePanelIndex + 1;

        if (nextIndex >= m_panels.Length) nextIndex = 0;

        ShowPanel(m_panels[nextIndex], true );
    }

    /// <summary>
    /// Panels belonging to another group are ignored; the active panel is hidden, and any other
    /// panel is shown.
    /// </summary>
    public void TogglePanel( BasePanel panel )
    {
        if( panel.GetParentGroup() != this )
        {
            return;
        }
        Debugger.Print("Toggling Panel " + panel.gameObject.name);

        if( panel.GetGroupIndex() == m_activePanelIndex )
        {
            HidePanel(panel, true );
        }
        else
        {
            ShowPanel(panel, true );
        }
    }

    /// <summary>
    /// Showing the panel that is already active does nothing. Otherwise the current panel is
    /// dismissed first, which also hides the background, and the background is shown again after
    /// the new panel is brought in.
    /// </summary>
    public void ShowPanel( BasePanel panel, bool storePrevious )
    {
        Debugger.Print(m_activePanelIndex);

        if ( m_activePanelIndex >= 0 )
        {
            if( m_activePanelIndex != panel.GetGroupIndex() )
            {
                HidePanel(m_panels[m_activePanelIndex], storePrevious);
            }
            else
            {
                return;
            }
        }

        if( m_playTransitionSound )
        {
            SoundManager.Get().PlaySoundEffect( m_inSound, false);
        }

        panel.BringIn(true);

        if( m_background != null)
        {
            m_background.Show();
        }

        m_activePanelIndex = panel.GetGroupIndex();
    }

    /// <summary>
    /// Does nothing unless this panel is the active one, so hiding an inactive panel plays no sound
    /// and leaves history and background alone.
    /// </summary>
    public void HidePanel(BasePanel panel, bool storePrevious)
    {
        if( m_activePanelIndex == panel.GetGroupIndex() )
        {
            if (m_playTransitionSound)
            {
                SoundManager.Get().PlaySoundEffect(m_outSound, false);
            }

            panel.Dismiss(true);

            if (storePrevious)
            {
                AddToPreviousPanels(panel);
            }

            if( m_background != null)
            {
                m_background.Hide();
            }
            m_activePanelIndex = -1;
        } 
    }

    /// <summary>
    /// Adding an 11th entry drops the oldest, so only the newest 10 are kept.
    /// </summary>
    public void AddToPreviousPanels( BasePanel panel )
    {
        m_panelHistory.Add(panel);

        if( m_panelHistory.Count > 10 )
        {
            m_panelHistory.RemoveAt(0);
        }

    }
}
