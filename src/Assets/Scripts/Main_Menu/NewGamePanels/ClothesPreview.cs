/*
 * Shows one clothing option in the new-game clothes panel as a card with a skin-tinted head image,
 * a clothes sprite and a toggle in a shared group. Initialise sets the card's index, group and
 * parent panel, so it must run before TogglePressed can report to the panel. UpdateDisplay lays
 * the images out by gender, loads the sprites and turns the toggle on when the card matches the
 * avatar's clothes.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class ClothesPreview : MonoBehaviour
{
    [SerializeField]
    private Image _headImage;
    [SerializeField]
    private Image _clothesImage;

    [SerializeField]
    private Toggle _toggle;

    private ClothesOptions_Panel _parentPanel;

    private int _clothesIndex = 0;



    public void Initialise(int index, ClothesOptions_Panel parentPanel, ToggleGroup tg)
    {
        _clothesIndex = index;
        _toggle.group = tg;
        tg.RegisterToggle(_toggle);
        _parentPanel = parentPanel;
    }


    public void UpdateDisplay(Avatar avatar)
    {
        // Gender 0 gets a wider head and a clothes rectangle placed lower; any other ID uses the
        // second layout.
        if (avatar._genderID == 0)
        {
            _headImage.rectTransform.sizeDelta = new Vector2(101.544f, 135.7f);

            // Anchors outside 0..1 let the clothes extend past the card, and zeroed offsets make
            // the rectangle follow the anchors exactly.
            _clothesImage.rectTransform.anchorMin = new Vector2(-0.2363f, -0.3195f);
            _clothesImage.rectTransform.anchorMax = new Vector2(1.2363f, 0.3086f);
            _clothesImage.rectTransform.offsetMin = Vector2.zero;
            _clothesImage.rectTransform.offsetMax = Vector2.zero;
        }
        else
        {
            _headImage.rectTransform.sizeDelta = new Vector2(85.78735f, 135.7f);

            _clothesImage.rectTransform.anchorMin = new Vector2(-0.2363f, -0.15448f);
            _clothesImage.rectTransform.anchorMax = new Vector2(1.2363f, 0.38f);
            _clothesImage.rectTransform.offsetMin = Vector2.zero;
            _clothesImage.rectTransform.offsetMax = Vector2.zero;

        }

        AvatarManager.Instance.SetHead(_headImage, avatar._genderID);
        AvatarManager.Instance.SetClothes(_clothesImage, _clothesIndex, avatar._genderID);
        UpdateColour(AvatarManager.GetSkinColor(avatar._skinColorID));

        // This only switches the toggle on and never off.
        if (_clothesIndex == avatar._clothesID)
            _toggle.isOn = true;
    }

    public void UpdateColour(Color skinColour)
    {
        _headImage.color = skinColour;
    }

    public void TogglePressed()
    {
        // Nothing is reported while the toggle is off, so leaving this card does not send its
        // index to the panel.
        if (_toggle.isOn)
            _parentPanel.SetClothes(_clothesIndex);
    }
}
