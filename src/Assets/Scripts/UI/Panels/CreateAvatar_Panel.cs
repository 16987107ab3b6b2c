/*
 * Drives the avatar creator. It owns the preview Avatar, hands itself to each options tab in
 * Awake, and routes tab choices (face, hair, facial hair, accessory, clothes, skin and hair color)
 * into the preview. Color changes are broadcast to every tab through UpdateColor. Randomizing
 * re-selects the color toggles and refreshes every tab through UpdateAppearance. It also moves tab
 * GameObjects between an active and an inactive container so that one tab occupies the active one.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateAvatar_Panel : BasePanel
{
    public Avatar _avatarPreview;
    public AvatarOptions_Panel[] _optionsPanels;
    public Toggle[] _skinColorToggles;
    public Toggle[] _hairColorToggles;

    [SerializeField]
    private Toggle _facialHairToggle;
    [SerializeField]
    private GameObject _activeTab;
    [SerializeField]
    private Transform _inactiveTabContainer;
    [SerializeField]
    private Transform _activeTabContainer;
    [SerializeField]
    private Text _userName;
    [SerializeField]
    private Text _userNationality;

    /// <summary>
    /// _activeTab must be assigned before the first call, since the old tab is reparented whenever
    /// a different tab arrives.
    /// </summary>
    public void SetActiveTab(GameObject tab)
    {
        //Check whether the tab is already in the active state
        if(tab == _activeTab)
        {
            //If it's already active, don't do anything
            return;
        }

        //Move the tab to the active container
        tab.transform.SetParent(_activeTabContainer);

        //Move the current active state to the inactive container
        _activeTab.transform.SetParent(_inactiveTabContainer);

        //Set the active tab
        _activeTab = tab;
    }

    public override void Awake()
    {
        base.Awake();

        // Every options panel gets its parent here, before any of them can be brought in or
        // toggled and read _creationPanel.
        for (int i = 0; i < _optionsPanels.Length; i++)
        {
            _optionsPanels[i].SetParent(this);
        }
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            // Randomize gets 0 as its first argument here, while RandomizeAvatar_Pressed passes
            // the current gender ID.
            _avatarPreview.Randomize(0, 2);

            // Modulo keeps the toggle index in range: skin color ID 7 with 5 toggles turns on
            // toggle 2.
            _skinColorToggles[_avatarPreview._skinColorID % _skinColorToggles.Length].isOn = true;
            _hairColorToggles[_avatarPreview._hairColorID % _hairColorToggles.Length].isOn = true;

            for (int i = 0; i < _optionsPanels.Length; i++)
            {
                _optionsPanels[i].UpdateAppearance(_avatarPreview);
            }

            // The facial hair toggle is usable only when the gender ID is 0.
            _facialHairToggle.enabled = (_avatarPreview._genderID == 0);

            _userName.text = DataManager.Instance.CurrentUser.firstName + " " + DataManager.Instance.CurrentUser.lastName;
            _userNationality.text = DataManager.Instance.CurrentUser.nationality;

            Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
        }
    }

    public void RandomizeAvatar_Pressed()
    {
        _avatarPreview.Randomize(_avatarPreview._genderID, 2);

        _skinColorToggles[_avatarPreview._skinColorID % _skinColorToggles.Length].isOn = true;
        _hairColorToggles[_avatarPreview._hairColorID % _hairColorToggles.Length].isOn = true;

        for (int i = 0; i < _optionsPanels.Length; i++)
        {
            _optionsPanels[i].UpdateAppearance(_avatarPreview);
        }

        _facialHairToggle.enabled = (_avatarPreview._genderID == 0);

        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }

    /// <summary>
    /// Returns the preview's seed, the same value logged after each edit.
    /// </summary>
    public int GetAvatarID()
    {
        return _avatarPreview.GetSeed();
    }

    public void SetGender(int index)
    {
        _avatarPreview.SetGender(index);

        _facialHairToggle.enabled = (_avatarPreview._genderID == 0);

        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }

    public void SetFace(int index)
    {
        // The first half of the face indices sets age 0 and the second half age 1, and each index
        // is mapped back into its half. With 10 faces, index 7 gives age 1 and face 2; index 3
        // gives age 0 and face 3.
        int youngFaces = AvatarManager.Instance.GetFaceCount(_avatarPreview._genderID) / 2;
        if(index >= youngFaces)
        {
            _avatarPreview.SetAge(1);
        }
        else
        {
            _avatarPreview.SetAge(0);
        }

        _avatarPreview.SetFace(index % youngFaces);

        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }

    public void SetFacialHair(int index)
    {
        _avatarPreview.SetFacialHair(index);

        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }

    public void SetHair(int index)
    {
        _avatarPreview.SetHair(index);

        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }

    public void SetAccessory(int index)
    {
        _avatarPreview.SetAccessory(index);

        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }

    public void SetClothing(int index)
    {
    }

    public void SetSkinColor(int index)
    {
        _avatarPreview.SetSkinColor(index);

        // Every tab receives both colors, looked up from the IDs the preview now holds rather than
        // from the raw index.
        for(int i = 0; i < _optionsPanels.Length; i++)
        {
            _optionsPanels[i].UpdateColor(AvatarManager.GetSkinColor(_avatarPreview._skinColorID), AvatarManager.GetHairColor(_avatarPreview._hairColorID));
        }

        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }

    public void SetHairColor(int index)
    {
        _avatarPreview.SetHairColor(index);

        for (int i = 0; i < _optionsPanels.Length; i++)
        {
            _optionsPanels[i].UpdateColor(AvatarManager.GetSkinColor(_avatarPreview._skinColorID), AvatarManager.GetHairColor(_avatarPreview._hairColorID));
        }

        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }

    public void SetClothes(int index)
    {
        _avatarPreview.SetClothes(index);

        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }
}
