/*
 * A backdrop shared by several callers through a counter. Each Show increments the counter and
 * plays the bring-in transition only when the backdrop is not already showing. Each Hide
 * decrements it and plays the dismiss transition once the count drops to zero or below.
 */
using UnityEngine;

[RequireComponent(typeof(TransitionManager))]
public class PanelBackground : MonoBehaviour {

    TransitionManager m_transMan;
    int m_showCount = 0;
    bool m_active = false;

    void Awake()
    {
        m_transMan = GetComponent<TransitionManager>();
    }

    public void Show()
    {
        m_showCount++;

        if (!m_active)
        {
            m_transMan.PlayTransition(TransitionPlacement.BringIn, () => { });
            m_active = true;
        }
    }

    public void Hide()
    {
        m_showCount--;

        if (m_active && m_showCount <= 0)
        {
            m_transMan.PlayTransition(TransitionPlacement.Dismiss, () => { }); //hurr durr if you want returns in the functions you gotta supply functions
            m_active = false;
        }   
    }
}
