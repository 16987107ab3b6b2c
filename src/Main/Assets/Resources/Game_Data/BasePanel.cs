/*
 * A panel that belongs to a PanelGroup and shows or hides itself by playing transitions through
 * its TransitionManager. The BringIn and Dismiss overloads called with false, and the
 * parameterless ones, pass the request to the parent group's ShowPanel or HidePanel; only a call
 * with calledByManager true plays a transition. Input is locked through UIManager while a
 * transition plays and unlocked in the completion handler, which then raises BringInComplete or
 * DismissComplete. SetParentGroup reads m_canvas, so Awake must run before it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[RequireComponent(typeof(TransitionManager))]
[RequireComponent(typeof(Canvas))]
[RequireComponent(typeof(CanvasGroup))]
public class BasePanel : MonoBehaviour
{
    protected int m_queueID;
    protected PanelGroup m_parentGroup;
    protected int m_panelIndex;

    public bool m_startActive;
    /// <summary>
    /// When true, an inactive panel has both its GameObject and its Canvas switched off; when false
    /// both are left as they are.
    /// </summary>
    public bool m_hideInactive = true;
    /// <summary>
    /// Set true as soon as a bring-in starts, but set false only once the dismiss transition has
    /// finished.
    /// </summary>
    protected bool m_bActive;

    public System.Action BringInComplete;
    public System.Action DismissComplete;
    public Image primaryColTitleBarImage;
    public Text[] secondaryColText;

    [HideInInspector]
    public Canvas m_canvas;
    protected TransitionManager m_transitionManager;

    public virtual void Awake()
    {
        m_transitionManager = GetComponent<TransitionManager>();
        m_canvas = GetComponent<Canvas>();
    }

    /// <summary>
    /// Returns null and logs an error until SetParentGroup has been called.
    /// </summary>
    public virtual PanelGroup GetParentGroup()
    {
        if (m_parentGroup != null)
            return m_parentGroup;
        else
            Debug.LogError(gameObject.name + " has not been assigned to a panel group");

        return null;
    }

    public virtual int GetGroupIndex()
    {
        return m_panelIndex;
    }

    /// <summary>
    /// Registers this panel with its group at the given index and applies its starting visibility.
    /// </summary>
    public virtual void SetParentGroup(PanelGroup parent, int index)
    {
        m_parentGroup = parent;
        m_panelIndex = index;

        if (m_startActive)
        {
            // The group's active slot can be claimed only while m_activePanelIndex is negative, so
            // the first start-active panel registered wins. A later one only logs a warning and
            // keeps whatever state it already has.
            if (m_parentGroup.m_activePanelIndex >= 0)
                Debug.LogWarning("Multiple panels in same group set to start active, Group ID: " + m_parentGroup.m_groupID);
            else
            {
                m_parentGroup.m_activePanelIndex = index;
                m_bActive = true;
                if (m_hideInactive)
                {
                    m_canvas.enabled = true; //These methods are here explicitly to avoid OnDisable/OnEnabled calls.
                    gameObject.SetActive(true);
                }
            }
        }
        else if (m_hideInactive)
        {
            // A panel that does not start active is hidden as soon as it is registered.
            gameObject.SetActive(false);
            m_canvas.enabled = false;
        }

    }

    /// <summary>
    /// This is the only path that applies the club colours before the group is asked to show the
    /// panel.
    /// </summary>
    public void BringIn()
    {
        ColourTitleBar();
        m_parentGroup.ShowPanel(this, true);
        Debugger.Print("BringIn : " + gameObject.name);
    }

    public virtual void BringIn(bool calledByManager)
    {
        if (!calledByManager)   //Only execute effects once called by manager
        {
            m_parentGroup.ShowPanel(this, true);
            return;
        }

        // A running transition is ended first, so the new one starts from a settled state.
        if (IsTransitioning())
        {
            Debug.Log("Panel already transitioning");
            m_transitionManager.ForceEndTransitions();
        }

        // The object and canvas are switched on before the transition plays, so the bring-in is
        // visible.
        if (m_hideInactive)
        {
            gameObject.SetActive(true);
            m_canvas.enabled = true;
        }

        m_bActive = true;
        UIManager.Instance.LockInput();
        m_transitionManager.PlayTransition(TransitionPlacement.BringIn, () => { BringInCompleteEvent(); });
    }

    /// <summary>
    /// Input is unlocked before subscribers run, so their handlers already have input available.
    /// </summary>
    public virtual void BringInCompleteEvent()
    {
        UIManager.Instance.UnlockInput();
        if (BringInComplete != null)
            BringInComplete();
    }

    public virtual void Dismiss(bool calledByManager)
    {
        if (!calledByManager)   //Only execute effects once called by manager
        {
            m_parentGroup.HidePanel(this, true);
            return;
        }

        if (IsTransitioning())
        {
            Debug.Log("Panel already transitioning");
            m_transitionManager.ForceEndTransitions();
        }
        UIManager.Instance.LockInput();

        m_transitionManager.PlayTransition(TransitionPlacement.Dismiss, () => { DismissCompleteEvent(); });
    }

    /// <summary>
    /// Subscribers are notified before the panel is marked inactive and hidden, so during
    /// DismissComplete IsActive() still returns true.
    /// </summary>
    public virtual void DismissCompleteEvent()
    {
        UIManager.Instance.UnlockInput();

        if (DismissComplete != null)
            DismissComplete();

        m_bActive = false;
        if (m_hideInactive)
        {
            gameObject.SetActive(false);
            m_canvas.enabled = false;
        }
    }

    public virtual void Dismiss()
    {
        Debugger.Print("Dismiss : " + gameObject.name);
        Dismiss(false);
    }

    /// <summary>
    /// Delegates to the group's TogglePanel. Without a group it only logs a warning.
    /// </summary>
    public void Toggle()
    {
        if (m_parentGroup != null)
        {
            m_parentGroup.TogglePanel(this);
        }
        else
            Debug.LogWarning("Panel has no parent group " + name);

    }

    public bool IsTransitioning()
    {
        return m_transitionManager.IsTransitioning();
    }

    public bool IsActive()
    {
        return m_bActive;
    }

    public void GoToLastPanel() 
	{
		if (m_parentGroup != null)
			m_parentGroup.PreviousPanel();
	}

	/// <summary>
	/// Tints the title bar image with the club's Color1 and every non-null secondary text with
	/// Color2, converting from hex each time. It does nothing when there is no GameManager instance
	/// or no club.
	/// </summary>
	private void ColourTitleBar()
    {
		// This stops crashes when a panel has been activated before the Gamemanager.
		if (GameManager.Instance == null)
		{
			return;
		}

        var club = GameManager.Instance.GetMyClub();

        if (club != null)
        {
            // A colour is assigned only when it differs from the current one.
            if (primaryColTitleBarImage != null && primaryColTitleBarImage.color != Utils.HexToColor(club.Color1))
                primaryColTitleBarImage.color = Utils.HexToColor(club.Color1);

            if (secondaryColText != null)
            {
                for (int i = 0; i < secondaryColText.Length; i++)
                {
                    if (secondaryColText[i] != null && secondaryColText[i].color != Utils.HexToColor(club.Color2))
                        secondaryColText[i].color = Utils.HexToColor(club.Color2);
                }
            }
        }
    }

    protected static int PanelsQueued = 0;
}
