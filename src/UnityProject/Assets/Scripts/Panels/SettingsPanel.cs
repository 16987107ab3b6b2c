/*
 * Settings panel for preferred country and language. On open it reads the user's country, or
 * England when there is no user, and the saved language code, then turns on the matching toggles.
 * The toggle callbacks write choices back to the user, to I2 Localization and to PlayerPrefs.
 * Toggles are matched by index: countries England, France, Germany, Italy, Spain at 0 to 4, and
 * languages en-GB, en-US, fr-FR, de-DE, it-IT, es, pt at 0 to 6. The arrays must be ordered the
 * same way.
 */
using UnityEngine;
using System.Text;
using UnityEngine.UI;

using I2.Loc;

public class SettingsPanel : BasePanel {

	public Toggle[] PrefferedCountryToggles;
	public ToggleGroup PrefferedCountryGroup;
	private Country prefferedCountry;

	public Toggle[] LanguageToggles;
	public ToggleGroup LanguageGroup;
	
	public override void BringIn(bool calledByManager) 
	{
		base.BringIn(calledByManager);
		
		//Set up the panel correctly when the manager calls it
		if (calledByManager == true)
		{
			InitialiseSettings();
		}
	}

	public void InitialiseSettings()
	{
		if (DataManager.Instance.CurrentUser != null)
		{
			prefferedCountry = DataManager.Instance.CurrentUser.prefCountry;
		}
		else
			prefferedCountry = Country.England;
		
		if (PrefferedCountryToggles != null && PrefferedCountryToggles.Length > 0)
		{
			switch (prefferedCountry)
			{
			case Country.England:
				PrefferedCountryToggles[0].isOn = true;
				break;
			case Country.France:
				PrefferedCountryToggles[1].isOn = true;
				break;
			case Country.Germany:
				PrefferedCountryToggles[2].isOn = true;
				break;
			case Country.Italy:
				PrefferedCountryToggles[3].isOn = true;
				break;
			case Country.Spain:
				PrefferedCountryToggles[4].isOn = true;
				break;
			}
		}
		if (LanguageToggles != null && LanguageToggles.Length > 0)
		{
			// SetupLanguage runs before PlayerPrefs is read. A saved code not in the list turns on
			// no toggle.
			DataManager.SetupLanguage();
			switch (PlayerPrefs.GetString ("prefLanguage", string.Empty))
			{
			case "en-GB":
				LanguageToggles[0].isOn = true;
				break;
			case "en-US":
				LanguageToggles[1].isOn = true;
				break;
			case "fr-FR":
				LanguageToggles[2].isOn = true;
				break;
			case "de-DE":
				LanguageToggles[3].isOn = true;
				break;
			case "it-IT":
				LanguageToggles[4].isOn = true;
				break;
			case "es":
				LanguageToggles[5].isOn = true;
				break;
			case "pt":
				LanguageToggles[6].isOn = true;
				break;
			}
		}
	}

	/// <summary>
	/// An index outside 0 to 4 keeps the current country, which is still written back to the user.
	/// </summary>
	public void OnChangePrefferedCountry(int country)
	{
		switch (country) {
		case 0:
			prefferedCountry = Country.England;
			break;
		case 1:
			prefferedCountry = Country.France;
			break;
		case 2:
			prefferedCountry = Country.Germany;
			break;
		case 3:
			prefferedCountry = Country.Italy;
			break;
		case 4:
			prefferedCountry = Country.Spain;
			break;
		}

		if (DataManager.Instance.CurrentUser != null)
		{
			DataManager.Instance.CurrentUser.prefCountry = prefferedCountry;
		}
	}

	/// <summary>
	/// An index outside 0 to 6 leaves the language unchanged. Either way the current code is saved
	/// under prefLanguage.
	/// </summary>
	public void OnChangeLanguage(int language)
	{
		switch (language)
		{
		case 0:
			I2.Loc.LocalizationManager.CurrentLanguageCode = "en-GB";
			break;
		case 1:
			I2.Loc.LocalizationManager.CurrentLanguageCode = "en-US";
			break;
		case 2:
			I2.Loc.LocalizationManager.CurrentLanguageCode = "fr-FR";
			break;
		case 3:
			I2.Loc.LocalizationManager.CurrentLanguageCode = "de-DE";
			break;
		case 4:
			I2.Loc.LocalizationManager.CurrentLanguageCode = "it-IT";
			break;
		case 5:
			I2.Loc.LocalizationManager.CurrentLanguageCode = "es";
			break;
		case 6:
			I2.Loc.LocalizationManager.CurrentLanguageCode = "pt";
			break;
		}
		PlayerPrefs.SetString("prefLanguage", I2.Loc.LocalizationManager.CurrentLanguageCode);
	}

	public Country GetSetPrefferedCountry()
	{
		return prefferedCountry;
	}


}
