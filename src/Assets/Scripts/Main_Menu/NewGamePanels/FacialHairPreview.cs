/*
 * Facial-hair thumbnail that holds one style index. It draws that style over a gendered head,
 * tinted with the avatar's skin and hair colours. When its toggle is switched on, it passes its
 * index to the facial-hair panel.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class FacialHairPreview : MonoBehaviour
{
    [SerializeField]
    private Image _headImage;
    [SerializeField]
    private Image _facialHairImage;

    [SerializeField]
    private Toggle _toggle;

    private FacialHairOptions_Panel _parentPanel;

    private int _facialHairIndex = 0;



    public void Initialise(int index, FacialHairOptions_Panel parentPanel, ToggleGroup tg)
    {
        _facialHairIndex = index;
        _toggle.group = tg;
        tg.RegisterToggle(_toggle);
        _parentPanel = parentPanel;
    }


    public void UpdateDisplay(Avatar avatar)
    {
        AvatarManager.Instance.SetHead(_headImage, avatar._genderID);
        AvatarManager.Instance.SetFacialHair(_facialHairImage, _facialHairIndex, avatar._genderID);
        UpdateColour(AvatarManager.GetSkinColor(avatar._skinColorID),AvatarManager.GetHairColor(avatar._hairColorID));

        if (_facialHairIndex == avatar._facialHairID)
            _toggle.isOn = true;
    }

    /// <summary>
    /// The panel also calls this on a colour change, so thumbnails recolour without reloading
    /// sprites. The head takes the skin colour and the facial hair takes the hair colour.
    /// </summary>
    public void UpdateColour(Color skinColour, Color hairColour)
    {
        _headImage.color = skinColour;
        _facialHairImage.color = hairColour;
    }

    public void TogglePressed()
    {
        if (_toggle.isOn)
            _parentPanel.SetFacialHair(_facialHairIndex);
    }
}
