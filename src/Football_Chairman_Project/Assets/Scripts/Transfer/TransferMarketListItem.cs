/*
 * One row in the transfer market list, showing a player's details and badges tied to the user's
 * club. UpdateData passes the row's data to SetPlayer, which fills every field and caches the
 * player. Pressed opens the player info panel for the cached player.
 */
using UnityEngine;

using UnityEngine.UI;

public class TransferMarketListItem : ManagedScrollItem {

    [SerializeField] Text _targetName;
    [SerializeField] Text _targetRating;
    [SerializeField] Text _targetAge;
    [SerializeField] Text _targetWage;
    [SerializeField] Text _targetPosition;
    [SerializeField] Text _targetRole;
    [SerializeField] Text _targetClub;
    [SerializeField] Text _targetValue;
    [SerializeField] Text _contractExp;
    [SerializeField] Text _preferStyle;
    [SerializeField] Avatar _avatar;

    [SerializeField] Image _shieldColor1, _shieldColor2;
    [SerializeField] Image attractedToYourClubImg;
    [SerializeField] Image loanableImg;
    [SerializeField] Text _shortlistedText;

    private Player _player;

    public RectTransform _rect;
    public override RectTransform GetRect()
    {
        return _rect;
    }

    /// <summary>
    /// Data that is not a Player becomes null through `as`, and SetPlayer then leaves the row
    /// unchanged.
    /// </summary>
    public override void UpdateData<T>(T data)
    {
        if (data != null)
        {
            SetPlayer(data as Player);
        }
    }

    public override void Destroy()
    {
        Destroy(gameObject);
    }

    public void SetPlayer(Player p)
    {
        if (p == null)
            return;

        _player = p;

        _avatar.SetFromSeed(p._avatarID);
        // Kit colours 1 and 2 are used both for the avatar's clothes and for the shield images
        // below.
        _avatar.SetPlayerClothes(1, p.GetKitColor(1), p.GetKitColor(2));

        _targetName.text = p.PlayerName;
        _targetAge.text = p.GetAge().ToString();
        _targetRating.text = p.GetRoundedOverallRating().ToString();
        _targetPosition.text = Player.GetExactRoleString(p.Position);
        _preferStyle.text = Utils.GetPlayingStyleString(p.PreferredPlaystyle);
        _targetRole.text = p.GetRoleString();
        _targetWage.text = Utils.GetFormattedCurrency(p.Wage);

        _shieldColor1.color = p.GetKitColor(1);
        _shieldColor2.color = p.GetKitColor(2);

        if (p.GetClub() == null)
        {
            _targetClub.text = I2.Loc.ScriptLocalization.FreeAgent;
        }
        else
        {
            _targetClub.text = p.GetClub().ClubName;
        }

        // If the user has no club, both the attraction badge and the loanable badge are hidden.
        Club myClub = GameManager.Instance.GetMyClub();

        if (attractedToYourClubImg != null)
        {
            if (myClub != null && p.IsPlayerAttractedToClub(myClub))
            {
                attractedToYourClubImg.enabled = true;
            }
            else
            {
                attractedToYourClubImg.enabled = false;
            }
        }

        if (loanableImg != null)
        {
            if (myClub != null && p.IsPlayerLoanableByClub(myClub, true))
            {
                loanableImg.enabled = true;
            }
            else
            {
                loanableImg.enabled = false;
            }
        }

        if (_contractExp != null)
        {
            _contractExp.text = p.GetContractExpiryYearString();
        }

        _targetValue.text = Utils.GetFormattedCurrency(p.GetGenericPlayerValuation());

        // If the player is not shortlisted, the shortlisted text is not changed and keeps whatever
        // it showed before.
        if (_shortlistedText != null && TransferMarket.IsShortlisted(p))
        {
            StaffType staff = TransferMarket.GetShortlistedBy(p);
            // StaffType.Max marks a player the user shortlisted; any other value names the staff
            // role that added the player.
            if (staff == StaffType.Max)
            {
                _shortlistedText.text = I2.Loc.ScriptLocalization.You;
            }
            else
            {
                _shortlistedText.text = string.Format("{0}", Utils.GetRoleString(staff));
            }
        }
    }

    public void Pressed()
    {
        // The player info panel is found by index 34 in the MainNav group. If that slot is not a
        // PlayerInfo_Panel, the `as` cast gives null and the press does nothing.
        PlayerInfo_Panel pip = PanelManager.Instance.GetPanelGroup("MainNav").m_panels[34] as PlayerInfo_Panel;

        if (pip != null && _player != null)
        {
            pip.SetPlayer(_player);
            pip.BringIn();
        }
    }
}
