/*
 * Shows penalty shoot-out kicks as goal or miss icons in two rows, one per side. Each row's image
 * slots fill left to right, with a separate counter for each side.
 */
using UnityEngine;
using UnityEngine.UI;

public class PenaltyDisplay : MonoBehaviour
{
    public Image[] _homeResults;
    public Image[] _awayResults;

    public Sprite _goalSprite;
    public Sprite _missSprite;

    private int _homeIndex = 0;
    private int _awayIndex = 0;

    public void AddResult(bool home, bool goal)
    {
        if (home)
        {
            // Only the first five kicks per side are drawn, so slots 0 to 4 must exist in the
            // array. Once the counter reaches 5, further results for that side are ignored.
            if (_homeIndex > 4)
            {
                return;
            }

            if (goal)
            {
                _homeResults[_homeIndex].sprite = _goalSprite;
            }
            else
            {
                _homeResults[_homeIndex].sprite = _missSprite;
            }
            _homeResults[_homeIndex].enabled = true;
            _homeIndex++;
        }
        else
        {
            if (_awayIndex > 4)
            {
                return;
            }

            if (goal)
            {
                _awayResults[_awayIndex].sprite = _goalSprite;
            }
            else
            {
                _awayResults[_awayIndex].sprite = _missSprite;
            }
            _awayResults[_awayIndex].enabled = true;
            _awayIndex++;
        }
    }
}
