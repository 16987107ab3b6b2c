/*
 * Popup for buying coins. Its title either says the user lacks coins or simply offers coins, and
 * it can start restoring earlier purchases.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseCoinsPopUp : BasePanel
{
    public Text titleText;

    private bool notEnoughCoins;

    public void ShowPurchaseCoins(bool notEnoughCoinsError)
    {
        // The flag is stored before BringIn because the title is chosen from it when the panel is
        // brought in.
        notEnoughCoins = notEnoughCoinsError;
        BringIn();
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if(calledByManager)
        {
            if(titleText != null)
            {
                if (notEnoughCoins)
                {
                    titleText.text = I2.Loc.ScriptLocalization.NOTENOUGHCOINS;
                }
                else
                {
                    titleText.text = I2.Loc.ScriptLocalization.PURCHASECOINS;
                }
            }
        }
    }

    public override void Dismiss(bool calledByManager)
    {
        base.Dismiss(calledByManager);

        // Reset so that a later opening not made through ShowPurchaseCoins shows the plain
        // purchase title.
        notEnoughCoins = false;
    }

    public void RestorePurchases()
    {
        StoreManager.Instance.RestorePurchases();
    }
}
