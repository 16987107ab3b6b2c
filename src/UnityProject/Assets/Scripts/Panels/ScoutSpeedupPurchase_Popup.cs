/*
 * Popup for buying a faster scout search. SetSearch must store the position first; BringIn shows
 * the scout's avatar and the base price, and PurchasePressed hands the stored position to
 * StoreManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoutSpeedupPurchase_Popup : BasePanel {

	public Avatar _scoutAvatar;
	public Text _costText;
	PlayingPosition searchPos;

    public void SetSearch(PlayingPosition position)
    {
        searchPos = position;
    }

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);

		if (calledByManager == true)
		{
			Club playerClub = GameManager.Instance.GetMyClub ();
			if (playerClub != null) {
				Staff scout = playerClub.GetStaffMember (StaffType.Scout);

				// If the club or its scout is missing, the avatar keeps its previous look.
				if (scout != null)
					_scoutAvatar.SetFromSeed (scout._avatarID);
			}

			_costText.text = StoreManager.GetBasePrice(StoreManager.PurchaseID.SpeedUpScout).ToString ();
		}
	}

    public void PurchasePressed()
    {
		StoreManager.PurchaseExpeditedScoutSearch (searchPos);
    }
}
