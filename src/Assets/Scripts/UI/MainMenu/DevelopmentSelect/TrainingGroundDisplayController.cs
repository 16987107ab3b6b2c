/*
 * Chooses and shows one training ground display prefab from the club's training and academy
 * levels. UpdateDisplay checks that the pair is in range, turns it into a prefab index, and swaps
 * the active display only when its level differs from that index. A new display goes under
 * _displayParent as its first child and is stretched with the _stretchMin and _stretchMax offsets.
 */
using UnityEngine;

public class TrainingGroundDisplayController : MonoBehaviour
{
    public RectTransform _displayParent;
    [SerializeField] private TrainingGroundDisplay _activeDisplay;
    [SerializeField] private TrainingGroundDisplay[] _prefabs = new TrainingGroundDisplay[11];

    public Vector2 _stretchMin = Vector2.zero;
    public Vector2 _stretchMax = Vector2.zero;

    public void UpdateDisplay(int training, int academy)
    {
        // A valid pair has academy equal to training or exactly one below it; anything else is
        // logged and academy is forced to equal training.
        if (training - academy > 1 || academy > training)
        {
            Debug.LogError("Academy and Training levels are not within a valid range");
            academy = training;
        }

        // Each valid step adds one, so training 1/academy 1 gives 0, training 2/academy 1 gives 1,
        // and training 2/academy 2 gives 2.
        int trainingIndex = training + academy - 2;
        if (_activeDisplay != null)
        {
            // The existing display is kept when its level already matches, so repeated calls with
            // the same levels create nothing.
            if (_activeDisplay.GetLevel() != trainingIndex)
            {
                Destroy(_activeDisplay.gameObject);
                _activeDisplay = Instantiate(_prefabs[trainingIndex]);
                _activeDisplay.transform.SetParent(_displayParent);
                // As first sibling it is drawn before, and so behind, the parent's other UI
                // children.
                _activeDisplay.transform.SetAsFirstSibling();
                RectTransform rectTransform = _activeDisplay.GetComponent<RectTransform>();
                rectTransform.offsetMin = _stretchMin;
                rectTransform.offsetMax = _stretchMax;
            }
        }
        else
        {
            _activeDisplay = Instantiate(_prefabs[trainingIndex]);
            _activeDisplay.transform.SetParent(_displayParent);
            _activeDisplay.transform.SetAsFirstSibling();
            RectTransform rectTransform = _activeDisplay.GetComponent<RectTransform>();
            rectTransform.offsetMin = _stretchMin;
            rectTransform.offsetMax = _stretchMax;
        }
    }
}
