/*
 * Fills the board of directors screen from the player's club and the current user's board data,
 * but only when the panel manager brings it in; other calls run just the base behaviour. It shows
 * the board's style and mood with a trend arrow, the playing style, season targets with a form
 * trend, budget and balance figures, a derived reputation score and the board's three confidence
 * values.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class BoardOfDirectorsPanel : BasePanel
{
	public Text clubName;
	public Text style;
	public Text moodText;

	public GameObject moodUpImg;
	public GameObject moodDownImg;
	public GameObject moodLevelImg;

	public Text playingStyle;

	public Avatar boardAvatar;

	public Image formImg;
	public Text seasonTargetText1;
	public Text seasonTargetText2;
	public Text nextSeasonTargetText;

	public GameObject FormImgUp;
	public GameObject FormImgDown;
	public GameObject FormImgLevel;

	public Text wageBudget;
	public Text currentWage;
	public Text transferBudget;
	public Text transferSpent;
	public Text profitLoss;
	public Text bankBalance;
	public Text financialHealth;
	public Text transferFeeText;

	public Text confidenceYou;
	public Text confidenceManager;
	public Text confidenceFinance;

	public Text reputation;

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		
		if(calledByManager)
		{
			// With no club, nothing is refreshed and the texts from the last showing stay in
			// place.
			Club myClub = GameManager.Instance.GetMyClub();
			
			if(myClub != null)
			{
				clubName.text = myClub.ClubName;
				style.text = myClub.GetBoardStyleString();
				moodText.text = string.Format(ScriptLocalization.MoodWMorale, Utils.GetMoraleString(DataManager.Instance.CurrentUser.BoardMorale));
				
				if (boardAvatar != null) 
				{
					int seed = Avatar.GetSeedForBoard(myClub);
					boardAvatar.SetFromSeed(seed);
				}
				
				// Exactly one of the three mood images is active: a positive change shows up, a
				// negative change shows down, and zero shows level.
				if(DataManager.Instance.CurrentUser.BoardMoraleChange > 0)
				{
					moodUpImg.gameObject.SetActive(true);
					moodDownImg.gameObject.SetActive(false);
					moodLevelImg.gameObject.SetActive(false);
				}
				else if(DataManager.Instance.CurrentUser.BoardMoraleChange < 0)
				{
					moodUpImg.gameObject.SetActive(false);
					moodDownImg.gameObject.SetActive(true);
					moodLevelImg.gameObject.SetActive(false);
				}
				else
				{
					moodUpImg.gameObject.SetActive(false);
					moodDownImg.gameObject.SetActive(false);
					moodLevelImg.gameObject.SetActive(true);
				}

				playingStyle.text = Utils.GetPlayingStyleString(myClub.PlayingStyle);

				seasonTargetText1.text = myClub.GetExpectedFinishAsString();
				seasonTargetText2.text = myClub.GetCurrentPositionString();

				// The rank difference is read up to twice, and its sign picks the image: -2 lights
				// only FormImgUp, a positive value lights only FormImgDown, and zero lights only
				// FormImgLevel.
				if (myClub.GetRankDifference () < 0) 
				{
					FormImgUp.SetActive(true);
					FormImgDown.SetActive(false);
					FormImgLevel.SetActive(false);
				}
				else if (myClub.GetRankDifference () > 0)
				{
					FormImgUp.SetActive(false);
					FormImgDown.SetActive(true);
					FormImgLevel.SetActive(false);
				}
				else
				{
					FormImgUp.SetActive(false);
					FormImgDown.SetActive(false);
					FormImgLevel.SetActive(true);
				}

				wageBudget.text = Utils.GetFormattedCurrency(myClub._financeController.GetWeeklyWageBudget ());
				currentWage.text = Utils.GetFormattedCurrency(myClub._financeController.GetTotalWageBill (true));
				transferBudget.text = Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget (true));
				// Spent is the full transfer budget minus what remains, so a budget of 10,000,000
				// with 4,000,000 remaining shows 6,000,000.
				transferSpent.text = Utils.GetFormattedCurrency(myClub._financeController.TransferBudget - myClub._financeController.GetRemainingTransferBudget (true));
				profitLoss.text = Utils.GetFormattedCurrency(myClub._financeController.GetAnnualNet ());
				bankBalance.text = Utils.GetFormattedCurrency(myClub._financeController.Balance);
				financialHealth.text = myClub._financeController.GetFinancialHealthString ();

				if(reputation != null)
				{
					// calculate the reputation
					Staff chairMan = myClub.GetStaffMember(StaffType.Manager);
					
					// Averages the Manager's rating, the club staff rating and the club rating,
					// adds the facilities level, caps the result at 100 and truncates it; ratings
					// of 60, 50 and 70 with facilities 5 give 60 + 5 = 65.
					float reputationTotal = (chairMan.Rating + myClub.GetStaffRating() + myClub.GetClubRating())/3f;
					
					// add the facilities
					reputationTotal += myClub.FacilitiesLevel;
					
					reputationTotal = Mathf.Min (reputationTotal,100);
					
					reputation.text = ((int)reputationTotal).ToString ();
				}

				// The transfer reinvest modifier for the club's financial health is scaled by 100
				// and truncated, so 0.455 is shown as 45.
				float availableTransferPerc = FinanceController.GetFinancialHealthModifier (FinanceController.FinancialHealthMod.TransferReinvest, myClub._financeController.FinancialHealth);
				availableTransferPerc *= 100;

				transferFeeText.text = string.Format (ScriptLocalization.BoardAllowPerOfTransferFee, (int)availableTransferPerc);

				// The three confidence values are shown with default ToString formatting and no
				// rounding.
				confidenceYou.text = DataManager.Instance.CurrentUser.BoardConfidenceInYou.ToString ();
				confidenceManager.text = DataManager.Instance.CurrentUser.BoardConfidenceInManager.ToString ();
				confidenceFinance.text = DataManager.Instance.CurrentUser.BoardConfidenceInFinances.ToString ();
			}
		}
	}
	
	public void BoostFinances()
	{
	}
}
