using UnityEngine;

// Handles the display of different stadiums
public class StadiumDisplayController : MonoBehaviour
{
    // Variables
    #region Attributes
    // Array of 6 prefabs for the stadium model, one for each tier
    public StadiumDisplay[] stadiumPrefabs;

    // Reference to the parent rect for this stadium
    public RectTransform _stadiumParent;

    // Reference to the currently active stadium
    [SerializeField]
    private StadiumDisplay _activeStadium;

    // Stretch values for on start
    public Vector2 _stretchMin = Vector2.zero;
    public Vector2 _stretchMax = Vector2.zero;
    #endregion

    // Functions
    // Sets the current stadium to the specified tier
    public void SetStadium(int tier, int seating)
    {
        if (_activeStadium != null)
        {
            if (_activeStadium.GetTier() != tier)
            {
                // Replace Stadium
                Destroy(_activeStadium.gameObject);
                // Prefabs are indexed by tier - 1, so tier must be between 1 and
                // stadiumPrefabs.Length. This method only swaps an existing model. UpdateStadium
                // creates the first one.
                _activeStadium = Instantiate(stadiumPrefabs[tier - 1]);
                // SetParent keeps the world position, so localPosition is reset afterwards.
                _activeStadium.transform.SetParent(_stadiumParent);
                // As first sibling, the model is drawn behind the other UI under the same parent.
                _activeStadium.transform.SetAsFirstSibling();
                _activeStadium.transform.localPosition = Vector3.zero;

                // Fill parent rect
                RectTransform rect = _activeStadium.GetComponent<RectTransform>();
                // The offsets are applied after parenting so they are measured against
                // _stadiumParent's rect.
                rect.offsetMin = _stretchMin;
                rect.offsetMax = _stretchMax;
            }

            _activeStadium.SetSeatingLevel(seating);
        }
    }

    // Updates the display stadium to match a specific club
    public void UpdateStadium(Club club)
    {
        if(club != null)
        {
            int tier = club.GetStadiumTier();
            int seating = club.GetSeatingTier();

            if (_activeStadium != null)
            {
                // Stadium Prefab exists
                if (_activeStadium.GetTier() != tier)
                {
                    // Replace Stadium
                    Destroy(_activeStadium.gameObject);
                    // Destroy takes effect at the end of the frame, so the old model lingers for
                    // that frame next to the new one.
                    _activeStadium = Instantiate(stadiumPrefabs[tier - 1]);
                    _activeStadium.transform.SetParent(_stadiumParent);
                    _activeStadium.transform.SetAsFirstSibling();
                    _activeStadium.transform.localPosition = Vector3.zero;

                    // Fill parent rect
                    RectTransform rect = _activeStadium.GetComponent<RectTransform>();
                    rect.offsetMin = _stretchMin;
                    rect.offsetMax = _stretchMax;
                    
                }
            }
            else
            {
                //Stadium doesn't exist yet
                _activeStadium = Instantiate(stadiumPrefabs[tier - 1]);
                _activeStadium.transform.SetParent(_stadiumParent);
                _activeStadium.transform.SetAsFirstSibling();
                _activeStadium.transform.localPosition = Vector3.zero;

                // Fill parent rect
                RectTransform rect = _activeStadium.GetComponent<RectTransform>();
                rect.offsetMin = _stretchMin;
                rect.offsetMax = _stretchMax;
            }


            // Runs on every call, so the seating level is reapplied even when the tier has not
            // changed.
            _activeStadium.SetSeatingLevel(seating);
        }
    }

    // Overrides the seating for roleplay rather than construciton
    public void OverrideSeatingLevel(int tier)
    {
        if(_activeStadium != null)
        {
            // This is a display-only preview. The next UpdateStadium puts back the club's real
            // seating level.
            _activeStadium.SetSeatingLevel(tier);
        }
    }
}
