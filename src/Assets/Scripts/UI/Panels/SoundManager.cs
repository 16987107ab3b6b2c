/*
 * Keeps a single SoundManager across scene loads. The first instance to wake claims the static
 * slot and survives loads. Get falls back to finding one in the scene.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    private static SoundManager _instance;

    public static SoundManager Get()
    {
        if (_instance == null)
        {
            _instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;
        }

        return _instance;
    }

    public void Awake()
    {
        if (_instance == null || _instance == this)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // Any later instance destroys its whole GameObject, so the first instance stays.
            Destroy(gameObject);
        }
    }

    // No audio output: the game's sound effects are not played
    public void PlaySoundEffect(MelriLio_Enums.SFX sfx, bool loop)
    {
    }
}
