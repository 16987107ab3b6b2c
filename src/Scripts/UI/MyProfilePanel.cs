/*
 * Career profile screen for the current user. When the panel manager brings it in, it fills in the
 * name, avatar, ratings, club and contract, transfer totals, trophy counts and match record from
 * DataManager's current user. It also asks the career stats panel to rebuild its history. The
 * coaching-level line can be refreshed on its own through UpdateText, and OnSaveAndQuit saves
 * before closing the application.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MyProfilePanel : BasePanel {

	[SerializeField]
	private Text _nameText;
	[SerializeField]
	private Avatar _avatar;
	[SerializeField]
	private Text _ratingText;
	[SerializeField]
	private Text _nationalityText;

	[SerializeField]
	private Text _repText;
	[SerializeField]
	private Text _tacticalText;
	[SerializeField]
	private Slider _repSlider;
	[SerializeField]
	private Slider _tacticalSlider;

	[SerializeField]
	private Text _clubText;
	[SerializeField]
	private Text _contractExpText;

	[SerializeField]
	private Text _philosophy;

	[SerializeField]
	private Text _coachingLevelText;

	[SerializeField]
	private Text _transferProfits;
	[SerializeField]
	private Text _transferLoss;
	[SerializeField]
	private Text _transferNet;

	[SerializeField]
	private Text _leagueTitlesText;
	[SerializeField]
	private Text _cupWinsText;
	[SerializeField]
	private Text _promotions;
	[SerializeField]
	private Text _relegations;

    public CareerStatsPanel careerStatsPanel;

	[SerializeField]
	private Text _matchStatsText;

	public override void BringIn (bool calledByManager)
	{
		base.BringIn(calledByManager);



		if (calledByManager)
        {
            User temp = DataManager.Instance.CurrentUser;
			// Shows the first character of the first name, a dot, then the surname.
			_nameText.text = temp.firstName[0]+"."+ temp.lastName;
			_avatar.SetFromSeed(temp.avatar);
			_ratingText.text = temp.GetRating().ToString();
			_nationalityText.text = temp.nationality;

			// Reputation and managerial rating are shown rounded down, and divided by 100 for the
			// sliders. For example, 74.6 shows as 74 and sets the slider to 0.746.
			_repText.text = Mathf.Floor(temp.reputation).ToString();
			_repSlider.value = temp.reputation / 100f;

			_tacticalText.text = Mathf.Floor(temp.managerialRating).ToString();
			_tacticalSlider.value = temp.managerialRating / 100f;

			Club myClub = GameManager.Instance.GetMyClub();

			if (myClub != null)
			{
				_clubText.text = myClub.ClubName;

                DateTime contractDate;
                // The stored expiry string is parsed with the data manager's date culture and
                // redisplayed as month/day/year. If parsing fails, the previous text stays.
                if (DateTime.TryParse( temp.contractExpiryDate, DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out contractDate))
                {
                    _contractExpText.text = contractDate.ToString("M/d/yyyy");
                }				
			}
			else
			{
				_clubText.text = I2.Loc.ScriptLocalization.None;
				_contractExpText.text = I2.Loc.ScriptLocalization.NotApplicable;
			}

			_philosophy.text = Utils.GetPlayingStyleString(temp.PreferredPlaystyle);

			UpdateText();

			_transferProfits.text = Utils.GetFormattedCurrency(temp.playerSales).ToString();
			_transferLoss.text = Utils.GetFormattedCurrency(temp.playerPurchases).ToString();
			// The net transfer balance is sales minus purchases, so it is negative when more was
			// spent than earned.
			_transferNet.text =  Utils.GetFormattedCurrency (temp.playerSales - temp.playerPurchases).ToString();

			_leagueTitlesText.text = temp._leagueTitles.ToString ();
			_cupWinsText.text = temp._cupWins.ToString ();
			_promotions.text = temp._promotions.ToString();
			_relegations.text = temp._relegations.ToString ();

			_matchStatsText.text = Utils.GetRecordAsString(temp._allTimeRecords);


            if (careerStatsPanel != null)
            {
                careerStatsPanel.PopulateHistory();
            }
        }


	}

	public void UpdateText()
	{
		_coachingLevelText.text = DataManager.Instance.CurrentUser.GetCoachingLevelString ();
	}

	public void OnSaveAndQuit()
	{
		DataManager.Instance.SaveGame();
		Application.Quit();
	}
}
