/*
 * Hair-style panel of the avatar creator. Each time the panel manager brings it in, it grows or
 * shrinks its list of HairPreview thumbnails to the count for the avatar's gender. It then
 * refreshes the kept thumbnails and sizes the scrolling container. Later colour and appearance
 * changes are pushed to every thumbnail, and a chosen style goes to the creation panel through
 * SetHair.
 */
using UnityEngine;
using System.Collections.Generic;

public class HairOptions_Panel : AvatarOptions_Panel
{
    public HairPreview _hairPrefab;
    [SerializeField]
    private RectTransform _previewContainer;
    [SerializeField]
    private UnityEngine.UI.ToggleGroup _toggleGroup;

    private List<HairPreview> _previews = new List<HairPreview>();

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            int gender = _creationPanel._avatarPreview._genderID;
            int totalHairs = AvatarManager.Instance.GetHairCount(gender);

            // Growing reuses the existing thumbnails and only instantiates the missing ones. New
            // ones are numbered from the current count, so indices stay 0..totalHairs-1.
            if (totalHairs > _previews.Count)
            {
                for (int i = 0; i < _previews.Count; i++)
                {
                    _previews[i].UpdateDisplay(_creationPanel._avatarPreview);
                }

                for (int i = _previews.Count; i < totalHairs; i++)
                {
                    HairPreview newPreview = Instantiate(_hairPrefab);
                    newPreview.Initialise(i, this, _toggleGroup);
                    newPreview.UpdateDisplay(_creationPanel._avatarPreview);
                    _previews.Add(newPreview);
                    newPreview.transform.SetParent(_previewContainer);
                }
            }
            else
            {
                if (totalHairs < _previews.Count)
                {
                    // Removes entries from the end backwards. The remaining thumbnails keep
                    // indices 0..totalHairs-1, and RemoveAt never skips an entry.
                    for (int i = _previews.Count - 1; i >= totalHairs; i--)
                    {
                        Destroy(_previews[i].gameObject);
                        _previews.RemoveAt(i);
                    }
                }

                for (int i = 0; i < totalHairs; i++)
                {
                    _previews[i].UpdateDisplay(_creationPanel._avatarPreview);
                }
            }

            // The width comes from the final list count at 151 per pair of thumbnails, using
            // integer division. For example, 7 hairs give (7+1)/2 = 4 columns, which is 604 wide.
            // Resetting the position scrolls back to the start.
            _previewContainer.sizeDelta = new Vector2((_previews.Count + 1) / 2 * 151, _previewContainer.sizeDelta.y);
            _previewContainer.anchoredPosition = Vector2.zero;
        }

    }



    public override void UpdateColor(Color skinColor, Color hairColor)
    {
        base.UpdateColor(skinColor, hairColor);

        for (int i = 0; i < _previews.Count; i++)
        {            
            _previews[i].UpdateColour(skinColor, hairColor);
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

    public void SetHair(int index)
    {
        _creationPanel.SetHair(index);
    }
}
