/*
 * Gender step of the avatar creator. The male toggle maps to gender 0 and anything else to 1. The
 * sample faces follow the skin colour while the panel is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenderOptions_Panel : AvatarOptions_Panel 
{
    public Image _maleFace;
    public Image _femaleFace;

    public Toggle _maleToggle;
    public Toggle _femaleToggle;

	public void SetGender()
    {
        if (_maleToggle.isOn)
            _creationPanel.SetGender(0);
        else
            _creationPanel.SetGender(1);
    }

    public override void UpdateColor(Color skinColor, Color hairColor)
    {
        // Skips base.UpdateColor and tints only the two sample faces.
        if (m_bActive)
        {
            _maleFace.color = skinColor;
            _femaleFace.color = skinColor;
        }
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if(calledByManager)
        { }
    }
}
