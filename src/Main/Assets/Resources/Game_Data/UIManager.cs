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

    // Every LockInput (panel transitions, purchases, calendar) is paired with an UnlockInput
    private int _lockCount;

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
        _lockCount++;
    }

    public void UnlockInput()
    {
        _lockCount--;
    }

    public bool InputLocked()
    {
        return _lockCount > 0;
    }
}
