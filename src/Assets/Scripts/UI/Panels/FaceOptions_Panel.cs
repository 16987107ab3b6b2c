/*
 * Shows one FacePreview per face for the avatar preview's gender and resizes the existing list in
 * place. Previews are appended when more faces exist and destroyed from the end when fewer do, and
 * the rest are redrawn. Skin color and appearance updates reach every preview. A pick goes to the
 * parent's SetFace, which splits the index into age and face.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FaceOptions_Panel : AvatarOptions_Panel
{
    public FacePreview _facePrefab;
    [SerializeField]
    private RectTransform _faceContainer;
    [SerializeField]
    private ToggleGroup _toggleGroup;
    private List<FacePreview> _faces = new List<FacePreview>();

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if(calledByManager)
        {
            int gender = _creationPanel._avatarPreview._genderID;

            int faceCount = AvatarManager.Instance.GetFaceCount(gender);

            if (faceCount > _faces.Count)
            {
                for (int i = 0; i < _faces.Count; i++)
                {
                    _faces[i].UpdateDisplay(_creationPanel._avatarPreview);
                }

                // New previews continue the index sequence: with 4 held and 6 needed, indices 4
                // and 5 are created and appended.
                for (int i = _faces.Count; i < faceCount; i++)
                {
                    FacePreview n = Instantiate(_facePrefab);
                   n.Initialise(i, this, _toggleGroup);
                    n.UpdateDisplay(_creationPanel._avatarPreview);

                    _faces.Add(n);
                    n.transform.SetParent(_faceContainer);
                }
            }
            else
            {
                if (faceCount < _faces.Count)
                {
                    // Walking back from the end keeps RemoveAt from shifting unvisited items: with
                    // 6 held and 4 needed, index 5 is removed, then index 4.
                    for (int i = _faces.Count - 1; i >= faceCount; i--)
                    {
                        Destroy(_faces[i].gameObject);
                        _faces.RemoveAt(i);
                    }
                }

                for (int i = 0; i < faceCount; i++)
                {
                    _faces[i].UpdateDisplay(_creationPanel._avatarPreview);
                }
            }

            // _faces.Count now equals faceCount, so the width is (count + 1) / 2 in integer math,
            // times 151.
            _faceContainer.sizeDelta = new Vector2(((_faces.Count + 1) / 2) * 151, _faceContainer.sizeDelta.y);
            _faceContainer.anchoredPosition = Vector2.zero;
        }
    }

    public override void UpdateColor(Color skinColor, Color hairColor)
    {
        base.UpdateColor(skinColor, hairColor);

        for (int i = 0; i < _faces.Count; i++)
        {
            _faces[i].UpdateColour(skinColor);
        }
    }

    public override void UpdateAppearance(Avatar avatar)
    {
        base.UpdateAppearance(avatar);

        for (int i = 0; i < _faces.Count; i++)
        {
            _faces[i].UpdateDisplay(avatar);
        }
    }

    public void SetFace(int index)
    {
        _creationPanel.SetFace(index);
    }
}
