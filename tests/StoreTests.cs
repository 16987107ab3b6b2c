/*
 * Checks a coin-pack purchase that is started and then restored through StoreManager, with only a
 * UIManager, a DataManager and a new User in place. Afterwards no coins are added, the coaching
 * level is unchanged, and the UI input is not left locked.
 */
using UnityEngine;
using Xunit;

[Collection("Host")]
public class StoreTests
{
    [Fact]
    public void CoinPackPurchaseEndsUnpaid()
    {
        Play.FreshEngine();
        new GameObject("UIManager").AddComponent<UIManager>();
        DataManager data = new GameObject("DataManager").AddComponent<DataManager>();
        data.CurrentUser = new User();
        int level = data.CurrentUser.GetCoachingLevel();
        StoreManager store = new GameObject("StoreManager").AddComponent<StoreManager>();
        Assert.NotNull(store.StoreController);

        StoreManager.Instance.InitiatePurchase("CoinPack3");
        StoreManager.Instance.RestorePurchases();

        Assert.Equal(0, data.CurrentUser.GetCoinBalance());
        Assert.Equal(level, data.CurrentUser.GetCoachingLevel());
        Assert.False(UIManager.Instance.InputLocked());
    }
}
