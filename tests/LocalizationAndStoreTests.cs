using System;
using System.IO;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Host")]
public class LocalizationAndStoreTests
{
    private static void FreshEngine()
    {
        Host.Reset();
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Host.SetPaths(folder, folder, folder);
    }

    [Fact]
    public void LanguageChosenInSettingsIsTheGamesLanguage()
    {
        FreshEngine();
        new GameObject("DataManager").AddComponent<DataManager>();
        SettingsPanel settings = new GameObject("SettingsPanel").AddComponent<SettingsPanel>();
        settings.LanguageToggles = new Toggle[7];
        for (int i = 0; i < settings.LanguageToggles.Length; i++)
        {
            settings.LanguageToggles[i] = new GameObject("Language" + i).AddComponent<Toggle>();
        }

        settings.OnChangeLanguage(2);
        settings.InitialiseSettings();

        Assert.Equal("fr-FR", LocalizationManager.CurrentLanguageCode);
        Assert.Equal("fr-FR", PlayerPrefs.GetString("prefLanguage"));
        Assert.True(settings.LanguageToggles[2].isOn);
        Assert.Equal("Your Club", ScriptLocalization.Your_Club);
    }

    [Fact]
    public void CoinPackPurchaseEndsUnpaid()
    {
        FreshEngine();
        new GameObject("UIManager").AddComponent<UIManager>();
        DataManager data = new GameObject("DataManager").AddComponent<DataManager>();
        data.CurrentUser = new User();
        data.CurrentUser.AddCoins(250, false);
        int level = data.CurrentUser.GetCoachingLevel();
        StoreManager store = new GameObject("StoreManager").AddComponent<StoreManager>();
        Assert.NotNull(store.StoreController);

        StoreManager.Instance.InitiatePurchase("CoinPack3");
        StoreManager.Instance.RestorePurchases();

        Assert.Equal(250, data.CurrentUser.GetCoinBalance());
        Assert.Equal(level, data.CurrentUser.GetCoachingLevel());
        Assert.False(UIManager.Instance.InputLocked());
    }
}
