/*
 * Slot that holds one team-selection marker. SetMarker reparents and centres the marker and links
 * it back, while ClearMarker only forgets the reference and leaves the marker where it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerDropZone : MonoBehaviour
{
    public PlayerSelectMarker _currentPlayer;

    public PlayerSelectMarker GetMarker()
    {
        return _currentPlayer;
    }

    public void SetMarker(PlayerSelectMarker marker)
    {
        _currentPlayer = marker;
        marker.transform.SetParent(this.transform);
        marker.transform.localPosition = Vector3.zero;
        marker.SetDropZone(this);
    }

    public void ClearMarker()
    {
        if(_currentPlayer != null)
        {
            _currentPlayer = null;
        }
    }
}
