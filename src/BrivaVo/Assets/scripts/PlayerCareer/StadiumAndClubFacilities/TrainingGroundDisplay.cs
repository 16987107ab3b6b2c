using UnityEngine;

// Simple class to hold the training ground display level
public class TrainingGroundDisplay : MonoBehaviour {
    /// <summary>
    /// The level is set per prefab in the inspector, and this class never changes it.
    /// </summary>
    [SerializeField]
    // Training ground level to display
    private int _level;

    // Functions
    public int GetLevel()
    {
        return _level;
    }
}
