/*
 * Panel listing the facial-hair choices in the avatar creator. When the panel manager brings it
 * in, it sizes its list of FacialHairPreview thumbnails to the number of styles and parents them
 * under a scrolling container. It then keeps them in step with the avatar's colours and
 * appearance. A thumbnail's selection is forwarded through SetFacialHair to the creation panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class FacialHairOptions_Panel : AvatarOptions_Panel
{
    public FacialHairPreview _facialHairPrefab;
    [SerializeField]
    private RectTransform _previewContainer;
    [SerializeField]
    private UnityEngine.UI.ToggleGroup _toggleGroup;

    private List<FacialHairPreview> _previews = new List<FacialHairPreview>();

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        // Thumbnails are only rebuilt when the manager opens the panel, not on other BringIn
        // calls.
        if (calledByManager)
        {
            int gender = _creationPanel._avatarPreview._genderID;
            int totalFacialHairs = AvatarManager.Instance.GetFacialHairCount();
            // Gender 1 gets no facial-hair options. The count drops to zero, so every existing
            // thumbnail is destroyed below.
            if (gender == 1)
                totalFacialHairs = 0;

            if (totalFacialHairs > _previews.Count)
            {
                for (int i = 0; i < totalFacialHairs; i++)
                {
                    FacialHairPreview newPreview = Instantiate(_facialHairPrefab);
                    newPreview.Initialise(i, this, _toggleGroup);
                    newPreview.UpdateDisplay(_creationPanel._avatarPreview);
                    _previews.Add(newPreview);
                    newPreview.transform.SetParent(_previewContainer);
                }
            }
            else
            {
                if (totalFacialHairs < _previews.Count)
                {
                    // Surplus thumbnails are removed from the end backwards, so RemoveAt never
                    // shifts an index that is still to be visited.
                    for (int i = _previews.Count - 1; i >= totalFacialHairs; i--)
                    {
                        Destroy(_previews[i].gameObject);
                        _previews.RemoveAt(i);
                    }
                }

                for (int i = 0; i < totalFacialHairs; i++)
                {
                    _previews[i].UpdateDisplay(_creationPanel._avatarPreview);
                }
            }

            // The width grows by 151 for every two thumbnails, using integer division. For
            // example, 5 styles give (5+1)/2 = 3 columns, which is 453 wide; zero styles give zero
            // width.
            _previewContainer.sizeDelta = new Vector2((totalFacialHairs + 1) / 2 * 151, _previewContainer.sizeDelta.y);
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

    public void SetFacialHair(int index)
    {
        _creationPanel.SetFacialHair(index);
    }
}
