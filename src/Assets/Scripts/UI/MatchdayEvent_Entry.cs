/*
 * Fills one matchday event row by writing the given text and icon into its two UI fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchdayEvent_Entry : MonoBehaviour
{

    public Text m_eventText;
    public Image m_eventIcon;

    public void SetEvent(string text, Sprite icon)
    {
        m_eventText.text = text;
        m_eventIcon.sprite = icon;
    }

}
