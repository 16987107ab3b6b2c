/*
 * Hair-style thumbnail that stores its style index. It draws a gender-sized head with that hair in
 * the avatar's skin and hair colours. It marks itself selected when it matches the avatar, and
 * reports its index to the hair panel when switched on.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class HairPreview : MonoBehaviour
{
    [SerializeField]
    private Image _headImage;
    [SerializeField]
    private Image _HairImage;

    [SerializeField]
    private Toggle _toggle;

    private HairOptions_Panel _parentPanel;

    private int _hairIndex=0;



	public void Initialise(int index, HairOptions_Panel parentPanel, ToggleGroup tg)
    {
        _hairIndex = index;
        _toggle.group = tg;
        tg.RegisterToggle(_toggle);
        _parentPanel = parentPanel;
    }


    public void UpdateDisplay(Avatar avatar)
    {
        if (avatar._genderID == 0)
            _headImage.rectTransform.sizeDelta = new Vector2(134.69388f, 180f);
        else
            _headImage.rectTransform.sizeDelta = new Vector2(113.7931f, 180f);

        AvatarManager.Instance.SetHead(_headImage,avatar._genderID);
        AvatarManager.Instance.SetHair(_HairImage, _hairIndex, avatar._genderID);
        UpdateColour(AvatarManager.GetSkinColor(avatar._skinColorID), AvatarManager.GetHairColor(avatar._hairColorID));

        // Female style IDs are reduced modulo 32 before being compared with the thumbnail index,
        // so a stored 37 selects thumbnail 5. Male IDs are compared unchanged.
        int temp = avatar._hairStyleID;
        if (avatar._genderID == 1)
            temp %= 32;

        if (_hairIndex == temp)
            _toggle.isOn = true;
    }

    public void UpdateColour(Color skinColour, Color hairColour)
    {
        _headImage.color = skinColour;
        _HairImage.color = hairColour;
    }

    public void TogglePressed()
    {
        if (_toggle.isOn)
            _parentPanel.SetHair(_hairIndex);
    }
}
