/*
 * Shows one queued warning at a time. ShowWarning pauses the game's advance, fills the title, body
 * and avatar, and dresses a player avatar in the user's club colours. The navigation buttons are
 * disabled while the popup is brought in by the manager and turned back on once it has fully
 * dismissed. OnDismiss asks WarningPopUpList for the next entry, which chains the queue.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class WarningEntry
{
    public string titleText;
    public string messageText;
    public int avatarSeed;
    public bool isPlayer;
    /// <summary>
    /// Controls whether ShowWarning shows the tier-upgrade button.
    /// </summary>
    public bool willOfferTierUpgrade;
}

public class WarningsPopUp : BasePanel
{
    public Text titleText;
    public Text bodyText;
    public GameObject upgradeTierBtn;
    public Avatar warningAvatar;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if(calledByManager)
        {
            PanelManager.Instance.EnableNavButtons(false);
        }
    }

    public void ShowWarning(string title, string message, int avatar, bool isPlayer, bool offerTierUpgrade = false)
    {
        GameManager.Instance.HaltAdvance();

        if (titleText != null)
        {
            titleText.text = title;
        }

        if (bodyText != null)
        {
            bodyText.text = message;
        }

        if(warningAvatar != null)
        {
            warningAvatar.SetFromSeed(avatar);

            if(isPlayer)
            {
                Club myClub = GameManager.Instance.GetMyClub();
                if(myClub != null)
                {
                    // Only player avatars are dressed in the user's club colours, and only when
                    // the user has a club.
                    warningAvatar.SetPlayerClothes(1, Utils.HexToColor(myClub.Color1), Utils.HexToColor(myClub.Color2));
                }
            }
        }

        if (upgradeTierBtn != null)
        {
            upgradeTierBtn.SetActive(offerTierUpgrade);
        }

        BringIn();
    }

    public void OnDismiss()
    {
        Dismiss();
        WarningPopUpList.ShowNextWarning();
    }

    public override void DismissCompleteEvent()
    {
        PanelManager.Instance.EnableNavButtons(true);
        base.DismissCompleteEvent();
    }
}
