using UnityEngine;

// Handles the display of a single stadium for the display controller
public class StadiumDisplay : MonoBehaviour {
    // Variables
    // Reference to the current display tier
    [SerializeField]
    private int _stadiumTier;

    // Seating level
    private int _seatingLevel;
    public GameObject[] _seatingTiers;

    // Functions
    // Returns the tier for this object
    public int GetTier()
    {
        return _stadiumTier;
    }

    // Sets the seating level to display
    public void SetSeatingLevel(int display)
    {
        // Seating levels are 1-based and array slots are 0-based, so level 3 activates slot 2.
        display--;
        // Ensure display is between 0 and -1 indicating null and max values
        _seatingLevel = Mathf.Clamp(display, -1, _seatingTiers.Length -1);

        // A level of 0 or below clamps to -1. Then no slot is touched, and whatever tier was
        // active stays shown. Levels above the array length show the last slot.
        if (_seatingLevel > -1)
        {
            // Level exists, activate display

            for (int i = 0; i < _seatingTiers.Length; i++)
            {
                if (i == _seatingLevel)
                {
                    if (!_seatingTiers[i].activeSelf)
                    {
                        _seatingTiers[i].SetActive(true);
                    }
                }
                else
                {
                    if (_seatingTiers[i].activeSelf)
                    {
                        _seatingTiers[i].SetActive(false);
                    }
                }
            }
        }
    }
}
