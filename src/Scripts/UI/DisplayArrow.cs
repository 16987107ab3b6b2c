/*
 * Marks a match event on the pitch. SetEvent activates the marker, moves it to a target's position
 * and writes the localized event text plus any suffix. Hide deactivates it, and SetTeam writes the
 * team label.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class DisplayArrow : MonoBehaviour
{
    public enum DisplayEvent
    {
        Possession,
        Attacking,
        Shot,
        Save,
        Miss,
        Goal,
        Corner,
        PenaltyGiven,
        PenaltyTaken
    }

    public Text _teamText;
    public Text _eventText;

    public void SetTeam(string teamName)
    {
        _teamText.text = teamName;
    }

    public void SetEvent(Transform target, DisplayEvent evt, string extra = "")
    {
        gameObject.SetActive(true);
        transform.position = target.position;
        // extra defaults to empty, so only the event text shows unless a caller adds a suffix.
        _eventText.text = GetEventText(evt) + extra;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    string GetEventText(DisplayEvent evt)
    {
        switch (evt)
        {
            case DisplayEvent.Possession:
                return ScriptLocalization.Possession;
            case DisplayEvent.Attacking:
                return ScriptLocalization.Attack;
            case DisplayEvent.Shot:
                return ScriptLocalization.Shot;
            case DisplayEvent.Save:
                return ScriptLocalization.Saved;
            case DisplayEvent.Miss:
                return ScriptLocalization.Off_Target;
            case DisplayEvent.Goal:
                return ScriptLocalization.Goal;
            case DisplayEvent.Corner:
                return ScriptLocalization.Corner;
            // PenaltyGiven, PenaltyTaken and any other value all fall to default and read as the
            // penalty text.
            default:
                return ScriptLocalization.Penalty;
        }
    }
}
