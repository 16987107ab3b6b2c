/*
 * Keeps one AccessoryPreview per accessory in a container and redraws each from the parent
 * CreateAvatar_Panel's avatar preview. This happens on a manager-driven BringIn and whenever skin
 * color or appearance changes. Picking a preview forwards its index to the parent's SetAccessory.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AccessoriesOptions_Panel : AvatarOptions_Panel
{
    public AccessoryPreview _accessoryPrefab;
    [SerializeField]
    private RectTransform _previewContainer;
    [SerializeField]
    private ToggleGroup _toggleGroup;
    private List<AccessoryPreview> _previews = new List<AccessoryPreview>();

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            int accessoryCount = AvatarManager.Instance.GetAccessoryCount();

            // A count mismatch, as on the first call with an empty list, instantiates a preview
            // for each accessory index; otherwise the existing previews are only redrawn.
            if (accessoryCount != _previews.Count)
            {
                for (int i = 0; i < accessoryCount; i++)
                {
                    AccessoryPreview n = Instantiate(_accessoryPrefab);
                    n.Initialise(i, this, _toggleGroup);
                    n.UpdateDisplay(_creationPanel._avatarPreview);

                    _previews.Add(n);
                    n.transform.SetParent(_previewContainer);
                } 
            }
            else
            {
                for (int i = 0; i < accessoryCount; i++)
                {
                    _previews[i].UpdateDisplay(_creationPanel._avatarPreview);
                } 
            }

            // Width is half the accessory count rounded up, times 151, and height is kept: 5
            // accessories give (6 / 2) * 151 = 453.
            _previewContainer.sizeDelta = new Vector2(((accessoryCount + 1) / 2) * 151, _previewContainer.sizeDelta.y);
            _previewContainer.anchoredPosition = Vector2.zero;
        }
    }

    public override void UpdateColor(Color skinColor, Color hairColor)
    {
        base.UpdateColor(skinColor, hairColor);

        for(int i = 0; i < _previews.Count; i++)
        {
            _previews[i].UpdateColour(skinColor);
        }
    }

    public override void UpdateAppearance(Avatar avatar)
    {
        base.UpdateAppearance(avatar);

        for (int i = 0; i < _previews.Count; i++)
        {
            _previews[i].UpdateDisplay(avatar);
        }
    }

    public void SetAccessory(int index)
    {
        _creationPanel.SetAccessory(index);
    }
}
