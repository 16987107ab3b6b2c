/*
 * One selectable accessory thumbnail in the new-game avatar creator. The owning panel calls
 * Initialise once with the accessory's index, then calls UpdateDisplay whenever the avatar
 * changes. Switching the toggle on reports the index back to the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class AccessoryPreview : MonoBehaviour 
{
    [SerializeField]
    private Image _headImage;
    [SerializeField]
    private Image _accessoryImage;

    [SerializeField]
    private Toggle _toggle;

    private AccessoriesOptions_Panel _parentPanel;

    private int _accessoryIndex = 0;



	/// <summary>
	/// Must run before TogglePressed, because _parentPanel is only set here. Registering with the
	/// shared group keeps one thumbnail selected at a time.
	/// </summary>
	public void Initialise(int index, AccessoriesOptions_Panel parentPanel, ToggleGroup tg)
    {
        _accessoryIndex = index;
        _toggle.group = tg;
        tg.RegisterToggle(_toggle);
        _parentPanel = parentPanel;
    }


    public void UpdateDisplay(Avatar avatar)
    {
        if (avatar._genderID == 0)
            _headImage.rectTransform.sizeDelta = new Vector2(145.91837f, 195f);
        else
            _headImage.rectTransform.sizeDelta = new Vector2(123.27586f, 195f);

        AvatarManager.Instance.SetHead(_headImage, avatar._genderID);
        AvatarManager.Instance.SetAccessory(_accessoryImage, _accessoryIndex);

        UpdateColour(AvatarManager.GetSkinColor(avatar._skinColorID));

        // This only ever switches the toggle on. Turning the matching toggle on within the group
        // is what clears the previous choice.
        if (_accessoryIndex == avatar._accessoryID)
            _toggle.isOn = true;
    }

    public void UpdateColour(Color skinColour)
    {
        _headImage.color = skinColour;
    }

    public void TogglePressed()
    {
        if (_toggle.isOn)
            _parentPanel.SetAccessory(_accessoryIndex);
    }
}
