/*
 * Lists one ClothesPreview per clothing item for the avatar preview's current gender, so the set
 * can differ between visits. On a manager-driven BringIn it compares that gender's clothes count
 * with the previews held. On a mismatch it destroys and recreates them all; otherwise it redraws
 * them. Skin color and appearance changes are pushed to every preview, and a pick is forwarded to
 * the parent panel's SetClothes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClothesOptions_Panel : AvatarOptions_Panel
{
    public ClothesPreview _clothesPrefab;
    [SerializeField]
    private RectTransform _clothesContainer;
    [SerializeField]
    private ToggleGroup _toggleGroup;
    private List<ClothesPreview> _clothes = new List<ClothesPreview>();

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            // Gender is read first because the clothes count is looked up per gender.
            int gender = _creationPanel._avatarPreview._genderID;

            int clothesCount = AvatarManager.Instance.GetClothesCount(gender);

            if (clothesCount != _clothes.Count)
            {
                // The old previews' GameObjects are destroyed before the list is cleared, so none
                // stay behind in the container.
                for (int i = 0; i < _clothes.Count; i++)
                {
                    Destroy(_clothes[i].gameObject);
                }
                _clothes.Clear();

                for (int i = 0; i < clothesCount; i++)
                {
                    ClothesPreview n = Instantiate(_clothesPrefab);
                    n.Initialise(i, this, _toggleGroup);
                    n.UpdateDisplay(_creationPanel._avatarPreview);

                    _clothes.Add(n);
                    n.transform.SetParent(_clothesContainer);
                } 
            }
            else
            {
                for (int i = 0; i < clothesCount; i++)
                {
                    _clothes[i].UpdateDisplay(_creationPanel._avatarPreview);
                } 
            }

            // Width is (count + 1) / 2 in integer math, times 151; height is kept. For example, 4
            // items give 2 * 151 = 302.
            _clothesContainer.sizeDelta = new Vector2(((clothesCount + 1) / 2) * 151, _clothesContainer.sizeDelta.y);
            _clothesContainer.anchoredPosition = Vector2.zero;
        }
    }

    public override void UpdateColor(Color skinColor, Color hairColor)
    {
        base.UpdateColor(skinColor, hairColor);

        for (int i = 0; i < _clothes.Count; i++)
        {
            _clothes[i].UpdateColour(skinColor);
        }
    }

    public override void UpdateAppearance(Avatar avatar)
    {
        base.UpdateAppearance(avatar);

        for (int i = 0; i < _clothes.Count; i++)
        {
            _clothes[i].UpdateDisplay(avatar);
        }
    }

    public void SetClothes(int index)
    {
        _creationPanel.SetClothes(index);
    }
}
