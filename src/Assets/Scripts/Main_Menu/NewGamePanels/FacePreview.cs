/*
 * Face thumbnail whose single index encodes both a face and an age band. The face panel numbers
 * thumbnails consecutively. When drawing, UpdateDisplay splits the index back into a face and an
 * age. It also rebuilds the same index from the avatar to decide whether this thumbnail is the
 * current choice.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class FacePreview : MonoBehaviour
{
    [SerializeField]
    private Image _headImage;
    [SerializeField]
    private Image _faceImage;

    [SerializeField]
    private Toggle _toggle;

    private FaceOptions_Panel _parentPanel;

    private int _faceIndex = 0;



    public void Initialise(int index, FaceOptions_Panel parentPanel, ToggleGroup tg)
    {
        _faceIndex = index;
        _toggle.group = tg;
        tg.RegisterToggle(_toggle);
        _parentPanel = parentPanel;
    }


    public void UpdateDisplay(Avatar avatar)
    {
        AvatarManager.Instance.SetHead(_headImage, avatar._genderID);

        if (avatar._genderID == 0)
        {           
            _headImage.rectTransform.sizeDelta = new Vector2(145.91837f, 195f);
            _faceImage.rectTransform.anchorMin = new Vector2(0f, 0.2143524f);
            _faceImage.rectTransform.offsetMin = Vector2.zero;
        }
        else
        {
            _headImage.rectTransform.sizeDelta = new Vector2(123.27586f, 195f);
            _faceImage.rectTransform.anchorMin = new Vector2(0f, 0.3390805f);
            _faceImage.rectTransform.offsetMin = Vector2.zero;
        }

        // Male faces come 16 per age band and female faces 8 per band. So index 19 for a male
        // draws face 3 with age 1, and index 11 for a female draws face 3 with age 1.
        if (avatar._genderID == 0)
        {
            if (_faceIndex >= 16)
                AvatarManager.Instance.SetFace(_faceImage, _faceIndex - 16, avatar._genderID, 1);
            else
                AvatarManager.Instance.SetFace(_faceImage, _faceIndex, avatar._genderID,0);

            int temp = avatar._faceID + avatar._ageID * 16;
            if (_faceIndex == temp)
                _toggle.isOn = true;
        }
        else
        {
            if (_faceIndex >= 8)
                AvatarManager.Instance.SetFace(_faceImage, _faceIndex - 8, avatar._genderID, 1);
            else
                AvatarManager.Instance.SetFace(_faceImage, _faceIndex, avatar._genderID, 0);

            // The female face ID is reduced modulo 8 before it is combined with the age. So faceID
            // 3 and ageID 1 give index 11.
            int temp = avatar._faceID % 8 + avatar._ageID * 8;
            if (_faceIndex == temp)
                _toggle.isOn = true;
        }

        UpdateColour(AvatarManager.GetSkinColor(avatar._skinColorID));
    }

    public void UpdateColour(Color skinColour)
    {
        _headImage.color = skinColour;
    }

    public void TogglePressed()
    {
        if (_toggle.isOn)
            _parentPanel.SetFace(_faceIndex);
    }
}
