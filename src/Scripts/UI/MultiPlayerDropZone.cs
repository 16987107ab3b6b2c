/*
 * Keeps a list of PlayerSelectMarker objects, adding each at most once and removing on request.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultiPlayerDropZone : MonoBehaviour
{
    private List<PlayerSelectMarker> _containerMarkers = new List<PlayerSelectMarker>();

    public void AddMarker(PlayerSelectMarker marker)
    {
        // Duplicates are ignored. GetMarkers returns this same list, so callers see later changes.
        if (!_containerMarkers.Contains(marker))
            _containerMarkers.Add(marker);
    }

    public List<PlayerSelectMarker> GetMarkers()
    {
        return _containerMarkers;
    }

    public void RemoveMarker(PlayerSelectMarker marker)
    {
        if (_containerMarkers.Contains(marker))
            _containerMarkers.Remove(marker);
    }

	void Start () {
	
	}
	
	void Update () {
	
	}
}
