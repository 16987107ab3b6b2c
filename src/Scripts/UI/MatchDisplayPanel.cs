/*
 * Base for the match-view panels: SetEngine stores the engine and caches squad 0 as home and squad
 * 1 as away for subclasses, and showing or dismissing sets the panel's canvas group alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchDisplayPanel : BasePanel {
    protected MatchEngine engine;
    protected MatchSquad homeTeam;
    protected MatchSquad awayTeam;

    public virtual void SetEngine(MatchEngine matchEngine)
    {
        engine = matchEngine;
        homeTeam = engine.GetTeam(0);
        awayTeam = engine.GetTeam(1);
    }

    public virtual void ChangesMade ()
    {
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        // Only a show driven by the manager forces full opacity.
        if (calledByManager)
            m_transitionManager.GetCanvasGroup().alpha = 1.0f;
    }

    public override void DismissCompleteEvent()
    {
        base.DismissCompleteEvent();
        m_transitionManager.GetCanvasGroup().alpha = 0.0f;
    }
}
