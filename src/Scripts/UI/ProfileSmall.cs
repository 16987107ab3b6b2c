/*
 * Small corner profile of the current user. Start fills in the name, avatar and rating once. While
 * enabled, it listens to club and badge changes and refreshes only the rating.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProfileSmall : MonoBehaviour {

    [SerializeField]
    private Text _nameText;
    [SerializeField]
    private Avatar _avatar;
    [SerializeField]
    private Text _ratingText;

    private void Start()
    {
        User temp = DataManager.Instance.CurrentUser;
        _nameText.text = temp.firstName[0] + "." + temp.lastName;
        _avatar.SetFromSeed(temp.avatar);
        _ratingText.text = temp.GetRating().ToString();
    }

    private void OnEnable()
    {
        // Subscriptions are skipped when no GameManager exists. The matching check in OnDisable
        // keeps subscribing and unsubscribing paired.
        if (GameManager.Instance != null)
        {
            GameManager.Instance.ClubChanged += UpdateFields;
            DataManager.Instance.CurrentUser.BadgeChanged += UpdateFields;
        }
    }

    private void OnDisable()
    {
        if (GameManager.Instance != null)
        {
            GameManager.Instance.ClubChanged -= UpdateFields;
            DataManager.Instance.CurrentUser.BadgeChanged -= UpdateFields;
        }
    }

    private void UpdateFields()
    {
        _ratingText.text = DataManager.Instance.CurrentUser.GetRating().ToString();
    }
}
