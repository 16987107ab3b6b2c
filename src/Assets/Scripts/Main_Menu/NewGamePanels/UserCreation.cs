/*
 * Builds the new user with no club (-1) and the avatar panel's current choice, and makes it the
 * current user before Initialise runs. FinishAvatar_Pressed later resets only that current user's
 * avatar, so CreateUser has to run first.
 */
using UnityEngine;

public class UserCreation : MonoBehaviour
{
    public static UserCreation Instance { get; private set; }

    [SerializeField]
    private CreateAvatar_Panel _createAvatarPanel;

    void Awake()
    {
        Instance = this;
    }

    public void CreateUser(string first, string last, Country country, string nationality)
    {
        User user = new User();
        user.firstName = first;
        user.lastName = last;
        user.prefCountry = country;
        user.nationality = nationality;
        user.club = -1;
        user.SetAvatarID(_createAvatarPanel.GetAvatarID());

        DataManager.Instance.CurrentUser = user;
        user.Initialise();
    }

    public void FinishAvatar_Pressed()
    {
        DataManager.Instance.CurrentUser.SetAvatarID(_createAvatarPanel.GetAvatarID());
    }
}
