/*
 * Name-entry step of a new game. Bringing it in through the manager initialises the settings
 * panel. The start button creates the user from the typed names, the settings panel's preferred
 * country and the nationality field, then starts the game manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewGame_Panel : BasePanel 
{
    [SerializeField]
    private InputField _inputFirstName;
    [SerializeField]
    private InputField _inputLastName;
    [SerializeField]
    private Dropdown _preferredCountry;
    [SerializeField]
    private InputField _inputNationality;

    public SettingsPanel settingsPanel;

    public override void Awake()
    {
        base.Awake();
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager && settingsPanel != null)
        {
            settingsPanel.InitialiseSettings();
        }
    }

    public void NewGame_Pressed()
    {
        // Both names are required; if either is empty, the button does nothing.
        if (string.IsNullOrEmpty(_inputFirstName.text) || string.IsNullOrEmpty(_inputLastName.text))
            return;
        
        Country newGuysCountry = Country.Austria;
        newGuysCountry = settingsPanel.GetSetPrefferedCountry();
        UserCreation.Instance.CreateUser(_inputFirstName.text, _inputLastName.text,
            newGuysCountry, _inputNationality.text);
        GameManager.Create();
    }
}
