/*
 * Base for the avatar option tabs; it holds the owning CreateAvatar_Panel, which SetParent must
 * set before TogglePressed uses it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvatarOptions_Panel : BasePanel
{
    protected CreateAvatar_Panel _creationPanel;
    public Toggle _panelTab;


    public void SetParent(CreateAvatar_Panel parent)
    {
        _creationPanel = parent;
    }

    public CreateAvatar_Panel GetParent()
    {
        return _creationPanel;
    }

    public virtual void UpdateColor(Color skinColor, Color hairColor) { }
    public virtual void UpdateAppearance(Avatar avatar) { }

    public void TogglePressed()
    {
        // Turning a tab off does nothing.
        if (_panelTab.isOn)
        {
            BringIn();

            _creationPanel.SetActiveTab(_panelTab.gameObject);
        }
    }
}
