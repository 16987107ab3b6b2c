using UnityEngine;

public class CommonButtonFunctions : MonoBehaviour {

	/// <summary>
	/// The effect is chosen per button in the inspector and played on every PlayButtonSound call.
	/// </summary>
	public MelriLio_Enums.SFX m_buttonSound;
	public bool m_useCommonButtonSound = true;

    /// <summary>
    /// For CommonBtn Prefabs use only
    /// </summary>
    public void PlayButtonSound()
    {
        SoundManager.Get().PlaySoundEffect ( m_buttonSound , false ) ;
    }
}
