/*
 * Negotiation popup for a sponsorship offer opened from the mailbox. SetSponsorshipType must run
 * before BringIn, storing the sponsor, type, starting amount and term, source mail, mailbox panel
 * and remaining offers. BringIn sets the adjustable range, and the step methods keep the offer and
 * term within limits. OnAccept compares the rounded offer with 120% of the finance controller's
 * base amount. At or below that limit the sponsorship is signed and confirmation mail is sent;
 * above it a counter-offer mail is sent instead. Either way the original mail is destroyed and the
 * mailbox is shown again.
 */
using UnityEngine;
using UnityEngine.UI;

using I2.Loc;

public class SponsorshipContractPopUp : BasePanel
{
	public Text titleText;
	public Text memberName;
	public Text wageOffer;
	public Text termOffer;
	public NotificationPopUp notification;
	public HomeScreen_Panel homeScreen;

	private SponsorshipType sponsorType;

	private int wage;

	private int startingWage;
	private int minWage;
	private int maxWage;
	private int wageInterval;

	private int term;
	private int initialTerm;

	private int fee;

	private int sponsor;

	private Mail contractMail;

	private int offersRemaining;

	private  MailBox_Panel mainMailBoxPanel;
	/// <summary>
	/// The same term is stored as both the working term and initialTerm, so a rejected offer can
	/// send the original term back.
	/// </summary>
	public void SetSponsorshipType(SponsorshipType type, int sponsorOffering, int startingAmount, int startingTerm, Mail mail, MailBox_Panel mailBoxPanel, int contractOffersRemaining) {
		sponsor = sponsorOffering;
		sponsorType = type;
		contractMail = mail;

		startingWage = startingAmount;
		term = initialTerm = startingTerm;

		offersRemaining = contractOffersRemaining;

		mainMailBoxPanel = mailBoxPanel;
	}

	public override void BringIn (bool calledByManager) {
		base.BringIn (calledByManager);

		if (calledByManager == true) {
			if(memberName != null)
			{
				memberName.text = SponsorshipManager.GetSponsorName(sponsor);
			}

			//Available offer range
			if(wageOffer != null)
			{
				wage = startingWage;

				// The range runs from the starting amount to double it in tenths, e.g. 1000 gives
				// 1000 to 2000 in steps of 100. Below 10 the integer step is 0, so the buttons
				// change nothing.
				minWage = wage;
				maxWage = wage * 2;
				wageInterval = wage / 10;
			}

			UpdateWageText();
			UpdateTermText();
		}
	}

	public static void AcceptContractOffer(Player player, int wageOffer, int term)
	{

	}

	void ProcessOffer() 
	{
		Club club = GameManager.Instance.GetMyClub ();
		Staff commercialStaff = club.GetStaffMember(StaffType.CommercialManager);
		string partnerName;
		if (commercialStaff != null) {
			partnerName = commercialStaff.Name;
		}
		else {
			partnerName = ScriptLocalization.Commercial_Manager;
		}

		//GetAmount is what we're willing to pay/ accept for this sponsorship offer, dependent on how we feel our chance of it succeeding
		float sponsorshipValueAmount = club._financeController.GetBaseAmountForNewContract (sponsorType) * 1.20f;

		// E.g. a base amount of 1000 gives a limit of 1200, so offers up to 1200 are signed.
		if (GetActualWageOffer () <= sponsorshipValueAmount) {
			// The contract ends in the current year plus the chosen term of 1 to 3.
			club._financeController.UpdateSponsorship (sponsorType, sponsor, DateManager.GetDate ().Year + term, GetActualWageOffer ());
			MailManager.AddMail(Mail.MailType.SponsorOfferAgreed, partnerName, 7, 1, -1, null, null, club, (int)sponsorType, null, sponsor, GetActualWageOffer (), term, 0);

			// The board mail is added only when the offer beats the board's expectation for this
			// sponsorship type.
			if(GetActualWageOffer () > club._financeController.GetBoardSponsorshipExpectations(sponsorType, false)) {
				MailManager.AddMail(Mail.MailType.BoardLikesSponsorDeal, string.Format(ScriptLocalization.The_Board), 7, 1, -2, null, null, club, (int)sponsorType, null, sponsor, 0, 0, 0);
			}

		} 
		else {
			//If we choose not to take the deal, send us back a mail with a counter offer
			MailManager.AddMail(Mail.MailType.SponsorOfferYesOrNo, partnerName, 2, 1, 0, null, null, club, (int)sponsorType, null, sponsor, startingWage, initialTerm, offersRemaining);
		}
		// Runs after either branch, so the offer mail is removed before the panel closes and the
		// mailbox reopens.
		MailManager.DestroyMail (contractMail);
		Dismiss ();

		if (mainMailBoxPanel != null) {
			mainMailBoxPanel.BringIn();
		}
	}

	/// <summary>
	/// Rounds to the nearest 10, e.g. 1234 gives 1230 and 1236 gives 1240. Mathf.Round sends an
	/// exact half to the even value, so 1225 gives 1220.
	/// </summary>
	int RoundWage(float wage)
	{
		wage = Mathf.Round(wage / 10f) * 10f;
		return (int)wage;
	}

	void UpdateWageText ()
	{
		// Shows the rounded offer times 52, e.g. 1230 is shown as 63960.
		wageOffer.text = string.Format ("{0}", Utils.GetFormattedCurrency(GetActualWageOffer()*52));
	}

	void UpdateTermText ()
	{
		termOffer.text = string.Format (I2.Loc.ScriptLocalization.NumYears, term);
	}

	public void IncreaseWage() 
	{
		wage += wageInterval;
		
		if (wage > maxWage)
		{
			wage = maxWage;
		}
		
		UpdateWageText ();		
	}
	
	public void DecreaseWage() 
	{
		wage -= wageInterval;
		
		if (wage < minWage)
			wage = minWage;
		
		UpdateWageText ();		
	}

	int GetActualWageOffer() 
	{
        return RoundWage(wage);
    }

	/// <summary>
	/// The term is kept between 1 and 3 by the clamps here and in DecreaseTerm.
	/// </summary>
	public void IncreaseTerm()
	{
		term++;
		
		if (term > 3)
		{
			term = 3;
		}
		
		UpdateTermText ();		
	}
	
	public void DecreaseTerm()
	{
		term--;
		
		if (term < 1)
			term = 1;
		
		UpdateTermText ();		
	}

	public void OnAccept()
	{
		ProcessOffer ();
	}
}
