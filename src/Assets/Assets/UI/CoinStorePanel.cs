/*
 * Store panel whose six purchase handlers each pass a fixed coin amount (1000, 2000, 3000, 4000,
 * 5000 or 10000) to OnPurchaseCoins, and whose manager-driven BringIn calls UpdateBalance.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinStorePanel : BasePanel
{
	public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            UpdateBalance();
        }
    }

    public void UpdateBalance()
    {
    }

    public void OnPurchase1()
    {
        OnPurchaseCoins(1000);
    }

    public void OnPurchase2()
    {
        OnPurchaseCoins(2000);
    }

    public void OnPurchase3()
    {
        OnPurchaseCoins(3000);
    }

    public void OnPurchase4()
    {
        OnPurchaseCoins(4000);
    }

    public void OnPurchase5()
    {
        OnPurchaseCoins(5000);
    }

    public void OnPurchase6()
    {
        OnPurchaseCoins(10000);
    }

    public void OnPurchaseCoins(int amount)
    {
    }
}
