/*
 * Colors a fixed row of Image segments to show an active count, a further potential count, and the
 * rest as inactive, applying the serialized counts on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class SegmentedProgressBar : MonoBehaviour {

    [SerializeField]
    private Image[] _segments;

    [SerializeField]
    private int _activeCount = default(int);
    [SerializeField]
    private int _potentialCount = default(int);

    public Color _activeColor = Color.green;
    public Color _potentialColor = Color.yellow;
    public Color _inactiveColor = Color.grey;

    void Awake()
    {
        SetProgress(_activeCount, _potentialCount);
    }

    /// <summary>
    /// A value above the segment count is logged and ignored, leaving the colors unchanged. Active
    /// takes priority: with 5 segments, active 2 and potential 4 give two active, two potential and
    /// one inactive; a potential at or below active shows no potential segments.
    /// </summary>
    public void SetProgress(int active, int potential=0)
    {
        if (active > _segments.Length || potential > _segments.Length)
        {
            Debug.LogError("Segmented Progress bar value out of range");
            return;
        }

        _activeCount = active;
        _potentialCount = potential;

        for (int i = 0; i < _segments.Length; ++i) {
            if (i < _activeCount)
            {
                _segments[i].color = _activeColor;
            }
            else if (i < _potentialCount)
            {
                _segments[i].color = _potentialColor;
            }
            else
            {
                _segments[i].color = _inactiveColor;
            }
        }
    }
}
