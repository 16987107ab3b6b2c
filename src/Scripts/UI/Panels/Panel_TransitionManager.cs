/*
 * Animates a UI element's RectTransform and CanvasGroup with tweens, picking one of two configured
 * transition lists by placement. PlayTransition copies the chosen list into the active set and
 * stores a completion callback. Update advances one shared clock and lets each Transition apply
 * its own delay, duration and easing, dropping those that report they are done. When the active
 * set empties, the callback fires once and is cleared, and ForceEndTransitions snaps every active
 * transition straight to its end state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class TransitionManager : MonoBehaviour
{
    /// <summary>
    /// When true, the clock advances by Time.unscaledDeltaTime, so transitions still run while
    /// Time.timeScale is 0.
    /// </summary>
    public bool m_unscaledTime = false;

    private bool m_bIsTransitioning = false;

    [System.Serializable]
    public class TransitionCollection
    {
        public List<Transition> transitions = new List<Transition>();
    }

    /// <summary>
    /// Two slots, indexed by the integer value of TransitionPlacement; each holds the transitions
    /// that run together for that placement.
    /// </summary>
    [HideInInspector]
    public TransitionCollection[] m_transitions = new TransitionCollection[ 2 ];

    /// <summary>
    /// Seconds since PlayTransition; every transition reads this same clock and subtracts its own
    /// delay.
    /// </summary>
    private float m_activeTime = 0.0f;

    private List<Transition> m_activeTransitions = new List<Transition>();

    private RectTransform m_transform = null;

    private CanvasGroup m_canvasGroup = null;

    /// <summary>
    /// Called and cleared once the active set empties, whether in Update or in ForceEndTransitions.
    /// </summary>
    private Action TransitionCompleteEvent = null;

    public bool IsTransitioning()
    {
        return m_bIsTransitioning;
    }

    void Awake()
    {
        m_transform = GetComponent<RectTransform>();
        m_canvasGroup = GetComponent<CanvasGroup>();
    }

    public CanvasGroup GetCanvasGroup()
    {
        return m_canvasGroup;
    }

    /// <summary>
    /// Passes each transition a time one second past its delay plus duration, so it lands on its
    /// end value and reports done. m_bIsTransitioning stays true until the next Update sees the
    /// empty list.
    /// </summary>
    public void ForceEndTransitions()
    {
        for (int i = 0; i < m_activeTransitions.Count; ++i )
        {
            if (m_activeTransitions[i].UpdateTransition(m_transform, m_canvasGroup, m_activeTransitions[i].m_time + m_activeTransitions[i].m_delay + 1.0f))
            {
                m_activeTransitions.RemoveAt(i);
                --i;
            }
        }

        if( m_activeTransitions.Count == 0)
        {
            if( TransitionCompleteEvent != null)
            {
                TransitionCompleteEvent();
                TransitionCompleteEvent = null;
            }
        }
    }

    /// <summary>
    /// Replaces any active set and callback; the previous callback is not invoked. The list is
    /// copied so removing finished entries leaves the configured list intact. With no transitions
    /// for the placement, the callback runs at once and a warning is logged.
    /// </summary>
    public void PlayTransition( TransitionPlacement placement, Action TransitionComplete )
    {
        if (m_transitions[(int)placement].transitions.Count > 0)
        {
            m_activeTransitions = new List<Transition>( m_transitions[(int)placement].transitions );
            m_bIsTransitioning = true;
            m_activeTime = 0.0f;
            TransitionCompleteEvent = TransitionComplete;
        }
        else
        {
            if(TransitionComplete != null)
            {
                TransitionComplete();
            }
            Debug.LogWarning("No Transition exists on panel: " + this.gameObject.name + " for placement: " + placement );
        }
    }

    void Update()
    {
        // Update active Transitions
        if( m_bIsTransitioning )
        {
            // Update time
            if (m_unscaledTime)
            {
                m_activeTime += Time.unscaledDeltaTime;
            }
            else
            {
                m_activeTime += Time.deltaTime;
            }

            // Check if each transition is active and update it
            for( int i = 0; i < m_activeTransitions.Count; ++i )
            {
                // i is decremented after RemoveAt so the element that shifts into slot i is not
                // skipped.
                if( m_activeTransitions[i].UpdateTransition( m_transform, m_canvasGroup, m_activeTime ) )
                {
                    m_activeTransitions.RemoveAt(i);
                    --i;
                }
            }

            // Completion is detected in the same frame the last transition finishes.
            if( m_activeTransitions.Count == 0 )
            {
                m_bIsTransitioning = false;
                if( TransitionCompleteEvent != null)
                {
                    TransitionCompleteEvent();
                    TransitionCompleteEvent = null;
                }
            }

        }
    }
}

/// <summary>
/// One animated property, either local position, local scale or CanvasGroup alpha, moved from a
/// start value to an end value over m_time seconds after waiting m_delay seconds.
/// </summary>
[System.Serializable]
public class Transition
{
    public enum TransitionType
    {
        Translate,
        Scale,
        Fade
    }

    public Tweener.Type m_easing;

    public TransitionType m_type;

    /// <summary>
    /// Used by Translate as the local position and by Scale as the local scale; Fade uses
    /// m_startValue and m_endValue instead.
    /// </summary>
    public Vector2 m_startVec2 = Vector2.zero;
    public Vector2 m_endVec2 = Vector2.zero;

    public float m_startValue = 0;
    public float m_endValue = 0;

    public Color m_startColor;
    public Color m_endColor;

    public float m_time = 0;
    public float m_delay = 0;

    // Returns True if the transition is complete
    public bool UpdateTransition( RectTransform transform, CanvasGroup canvasGroup, float time )
    {
        // The shared clock is made local by subtracting the delay: delay 0.5 with clock 0.3 gives
        // -0.2, so nothing is applied yet. Past the duration the end value is written and true is
        // returned; otherwise Tweener's eased amount for the elapsed time scales the start-to-end
        // difference.
        switch (m_type)
        {
            case TransitionType.Translate:
                {
                    time -= m_delay;
                    if(time >= 0)
                    {
                        // Translate finishes when time reaches m_time exactly, while Scale and
                        // Fade finish only once it is exceeded; for them, exactly m_time still
                        // goes through the tween.
                        if( time >= m_time )
                        {
                            time = m_time;
                            transform.localPosition = m_endVec2;
                            return true;
                        }
                        float amt = Tweener.Tween(
                            m_easing,
                            time,
                            0,
                            1,
                            m_time
                        );

                        // Assigning a Vector2 to localPosition sets z to 0.
                        transform.localPosition = m_startVec2 + ( m_endVec2 - m_startVec2 ) * amt;
                        return false;
                    }
                    else // Waiting till the transition starts
                    {
                        return false;
                    }
                }
            case TransitionType.Scale:
                {
                    time -= m_delay;
                    if (time >= 0)
                    {
                        if (time > m_time)
                        {
                            time = m_time;
                            transform.localScale = m_endVec2;
                            return true;
                        }
                        float amt = Tweener.Tween(
                            m_easing,
                            time,
                            0,
                            1,
                            m_time
                        );

                        transform.localScale = m_startVec2 + (m_endVec2 - m_startVec2) * amt;

                        return false;
                    }
                    else // Waiting till the transition starts
                    {
                        return false;
                    }
                }
            case TransitionType.Fade:
                {
                    time -= m_delay;

                    if(time >= 0)
                    {
                        if( time > m_time )
                        {
                            time = m_time;
                            canvasGroup.alpha = m_endValue;
                            return true;
                        }

                        float amt = Tweener.Tween(
                            m_easing,
                            time,
                            0,
                            1,
                            m_time
                        );

                        canvasGroup.alpha = m_startValue + (m_endValue - m_startValue) * amt;

                        return false;


                    }
                    else // Waiting till the transition starts
                    {
                        return false;
                    }
                }
        }
        // An unhandled type counts as complete, so it is dropped on its first update.
        return true;
    }
}
