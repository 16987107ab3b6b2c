/*
 * Popup for upgrading the user's tier. The tier-1 button sets the tier to 1 and closes the panel,
 * and the next-tier button only closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeTierPopUp : BasePanel
{
    public Avatar avatar;
    public Text UpgradeToNextTierBtnText;

    public GameObject upgradeToTier1Btn;
    public GameObject upgradeToNextTierBtn;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
    }

    public void OnUpgradeToTier1()
    {
        DataManager.Instance.CurrentUser.SetTier(1);
        Dismiss();
    }

    public void OnUpgradeToNextTier()
    {
        Dismiss();
    }
}
