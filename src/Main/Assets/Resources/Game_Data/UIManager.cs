using UnityEngine;

public class UIManager : MonoBehaviour
{
    private static UIManager _instance;

    public static UIManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(UIManager)) as UIManager;
            }

            return _instance;
        }
    }

    // Locked while a panel moves in or out, a purchase runs or the calendar turns; an unlock frees it (a panel that a
    // scene load destroys in its transition never unlocks)
    private bool _locked;

    public void Awake()
    {
        if (_instance == null || _instance == this)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void LockInput()
    {
        _locked = true;
    }

    public void UnlockInput()
    {
        _locked = false;
    }

    public bool InputLocked()
    {
        return _locked;
    }
}
