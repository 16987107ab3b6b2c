/*
 * Shows the current game date in the attached Text using the culture's long date format ("D"). It
 * refreshes on enable and on every DateManager.DateChanged while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class GameDate_Display : MonoBehaviour
{
    private Text _textField;

    void OnEnable()
    {
        if (_textField == null)
        {
            _textField = this.GetComponent<Text>();
        }
        DateManager.DateChanged += UpdateDisplay;
        UpdateDisplay();

    }

    void OnDisable()
    {
        DateManager.DateChanged -= UpdateDisplay;
    }

    private void UpdateDisplay()
    {
        _textField.text = DateManager.GetDate().ToString("D");
    }
}
