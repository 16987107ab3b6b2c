/*
 * Offers coaching-badge upgrades. It shows only the badge buttons at or above the user's current
 * coaching level, and on a choice it applies the upgrade, refreshes the profile panel and, when a
 * club exists, posts a ticker message and raises morale.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeCoachingBadgePopUp : BasePanel
{
    public Button[] coahcingButtons;
    public MyProfilePanel profilePanel;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
            int coachinglevel = DataManager.Instance.CurrentUser.GetCoachingLevel();
            Debug.Log("managrerial rating = " + DataManager.Instance.CurrentUser.managerialRating + ", coachingLevel = " + coachinglevel);
            for (int i = 0; i < coahcingButtons.Length; i++)
            {
                // Button i stands for level i+1. At coaching level 3, buttons 0 and 1 are hidden
                // and buttons from index 2 up are shown, including the current level.
                if (i + 1 >= coachinglevel)
                {
                    coahcingButtons[i].gameObject.SetActive(true);
                }
                else
                {
                    coahcingButtons[i].gameObject.SetActive(false);
                }
            }
        }
    }

    public void OnDoUpgrade(int level)
    {
        DataManager.Instance.CurrentUser.UpgradeToLevel(level);
        if (profilePanel != null)
        {
            profilePanel.UpdateText();
        }

        Club club = GameManager.Instance.GetMyClub();
        if (club != null)
        {
            PanelManager.Instance.ShowTickerTapeMessage(club, TickerTapeEntry.TickerTapePanelType.UpgradeCoachingBadge1, I2.Loc.ScriptLocalization.Decline, I2.Loc.ScriptLocalization.Accept);
            MoraleManager.IncreaseMoraleAfterBadgeUpgrade();
        }

        Dismiss();
    }

    public void RestorePurchases()
    {
        StoreManager.Instance.RestorePurchases();
    }
}
