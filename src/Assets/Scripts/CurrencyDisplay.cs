/*
 * Shows the current user's coin balance in the attached Text. While the component is enabled, it
 * keeps the text current by listening to that user's BalanceChanged event. Enabling subscribes and
 * refreshes at once, and disabling unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class CurrencyDisplay : MonoBehaviour
{
    private Text _textField = null;

    void OnEnable()
    {
        if (_textField == null)
        {
            _textField = gameObject.GetComponent(typeof(Text)) as Text;
        }

        User user = DataManager.Instance.CurrentUser;
        if (user != null)
        {
            user.BalanceChanged += UpdateText;
            UpdateText();
        }
    }

    void OnDisable()
    {
        // Checks for a missing DataManager instance before unsubscribing, so disabling does not
        // need an instance to exist.
        if (DataManager.Instance != null)
        {
            User user = DataManager.Instance.CurrentUser;
            if (user != null)
            {
                user.BalanceChanged -= UpdateText;
            }
        }
    }

    void UpdateText()
    {
        _textField.text = DataManager.Instance.CurrentUser.GetCoinBalance().ToString();
    }
}
