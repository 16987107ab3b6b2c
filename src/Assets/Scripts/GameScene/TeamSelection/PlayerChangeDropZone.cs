/*
 * Slot that holds one substitution-screen marker. SetMarker reparents and centres the marker and
 * links it back, while ClearMarker only forgets the reference and leaves the marker untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerChangeDropZone : MonoBehaviour
{
    public PlayerChangeMarker _currentPlayer;

    public PlayerChangeMarker GetMarker()
    {
        return _currentPlayer;
    }

    public void SetMarker(PlayerChangeMarker marker)
    {
        _currentPlayer = marker;
        marker.transform.SetParent(this.transform);
        marker.transform.localPosition = Vector3.zero;
        marker.SetDropZone(this);
    }

    public void ClearMarker()
    {
        if (_currentPlayer != null)
        {
            _currentPlayer = null;
        }
    }
}
