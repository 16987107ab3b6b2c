/*
 * A transfer-negotiation popup. When the manager opens it, it builds an offer range from the
 * player's rounded valuation, capped by the club's remaining transfer budget. It then runs a small
 * state machine: an initial offer, then an improved one, then a fixed final offer or ultimatum,
 * ending in an agreed fee or a rejection. Each state sets the speech text and which buttons show,
 * and Update reveals that text letter by letter. ProcessOffer, reached through OnAccept, checks
 * the rounded offer against the budget and the selling club's minimum fee, records bids with
 * TransferMarket and sends mail. SetPlayer must run before BringIn so the player and starting
 * offer are in place.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class TransfersMakeOfferPopUp : BasePanel
{
    public Text teamName;
    public Text playerName;
    public Text transferText;
    public Text offerText;
    public Text _availableFunds;

    public Avatar avatar;
    public Text avatarText;
    public Text avatarName;
    public Text avatarClubName;

    public GameObject decreaseOfferBtn;
    public GameObject increaseOfferBtn;

    public GameObject backBtn;
    public Text backBtnText;
    public GameObject acceptBtn;
    public Text acceptBtnText;

    public NotificationPopUp notification;

    public PlayerInfo_Panel playerInfoPanel;

    private Player player;
    /// <summary>
    /// Raw offer amount, or -1 before BringIn picks a start value; what is shown, compared and
    /// submitted is always the rounded value from GetActualOffer.
    /// </summary>
    private int offer;
    /// <summary>
    /// Step used by the increase and decrease buttons: 1% of the rounded valuation.
    /// </summary>
    private int offerIntervals;
    private int minOffer;
    private int maxOffer;

    /// <summary>
    /// Seconds per revealed character, so a 200-character line takes 3 seconds to appear in full.
    /// </summary>
    private const float timeToNextLetter = .015f;
    /// <summary>
    /// Negotiation stage; SetupState configures text and buttons per stage, and ProcessOffer,
    /// OnBack, Update and OnClickThrough branch on it.
    /// </summary>
    private enum TransferOfferState
    {
        makeInitialOffer,
        improveOffer,
        finalOffer,
        ultimatum,
        feeAgreed,
        agentRejected,
        waitToDismiss
    }

    /// <summary>
    /// Seconds since the current text started revealing; StartTickerTape resets it, and it drives
    /// both the reveal and the automatic dismissal after an agreed fee.
    /// </summary>
    private float timeOnScreen;
    private string displayText;

    private TransferOfferState currentState;

    /// <summary>
    /// A startValue of -1 is the sentinel that makes BringIn start at the valuation, capped at
    /// maxOffer.
    /// </summary>
    public void SetPlayer(Player newplayer, int startValue = -1)
    {
        player = newplayer;
        offer = startValue;
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        // Setup only happens when the manager brings the popup in and a player is set; otherwise
        // the fields keep whatever the last setup left.
        if (calledByManager && player != null)
        {
            Club club = player.GetClub();
            if( (club!=null)  )
            {
                Staff manager = club.GetStaffMember(StaffType.Manager);
                if(manager != null)
                {
                    avatar.SetFromSeed(manager._avatarID);
                    avatarName.text = manager.Name;
                    avatarClubName.text = club.ClubName;
                }
            }

            Club yourClub = GameManager.Instance.GetMyClub();

            int valuation = player.GetGenericPlayerValuation();
            // The valuation is rounded before the range is derived. Example: valuation 1,000,000
            // with a 1,500,000 budget gives min 500,000, max 1,500,000 and a step of 10,000; with
            // a 300,000 budget both limits become 300,000.
            valuation = RoundTransferFee(valuation);
            minOffer = (int)(valuation * 0.5f);
            if (minOffer > GameManager.Instance.GetMyClub()._financeController.GetRemainingTransferBudget(true) )
            {
                minOffer = GameManager.Instance.GetMyClub()._financeController.GetRemainingTransferBudget(true);
            }
            maxOffer = (int)(valuation * 2);
            if (maxOffer > GameManager.Instance.GetMyClub()._financeController.GetRemainingTransferBudget(true))
            {
                maxOffer = GameManager.Instance.GetMyClub()._financeController.GetRemainingTransferBudget(true);
            }
            // Only the -1 sentinel is replaced here; a start value passed to SetPlayer is kept as
            // given.
            if (offer == -1)
            {
                offer = Mathf.Min(valuation, maxOffer);
            }

            // A rounded valuation below 100 gives a step of 0, so the buttons cannot move the
            // offer.
            offerIntervals = (int)(valuation * 0.01f);

            UpdateOfferText();

            if (teamName != null)
            {
                if (club != null)
                {
                    teamName.text = string.Format("{0}", club.ClubName);
                }
                else
                {
                    teamName.text = string.Format("");
                }
            }

            if (playerName != null)
            {
                playerName.text = string.Format("{0}", player.PlayerName);
            }

            if (transferText != null)
            {
                // This text uses the unrounded valuation, while the offer range uses the rounded
                // one.
                transferText.text = string.Format(ScriptLocalization.PlayerValuation, club != null ? club.ClubName : string.Empty, Utils.GetFormattedCurrency(player.GetGenericPlayerValuation()));
            }

            if (_availableFunds != null)
                _availableFunds.text = Utils.GetFormattedCurrency(GameManager.Instance.GetMyClub()._financeController.GetRemainingTransferBudget(true));

            // Every negotiation begins in the initial-offer state, which also starts the speech
            // ticker.
            SetupState(TransferOfferState.makeInitialOffer);
        }
    }

    /// <summary>
    /// Sets the text and buttons for the new stage, records it in currentState, then restarts the
    /// letter-by-letter reveal.
    /// </summary>
    private void SetupState(TransferOfferState newState)
    {
        switch (newState)
        {
            case TransferOfferState.makeInitialOffer:
                // Reserves and surplus players share one wording; first-string players and any
                // other status fall through to the first-string wording.
                switch (player._squadStatus)
                {
                    case SquadStatus.Reserves:
                    case SquadStatus.Surplus:
                        displayText = string.Format(ScriptLocalization.MakeOfferReserves, player.PlayerName);
                        break;
                    case SquadStatus.Prospects:
                        displayText = string.Format(ScriptLocalization.MakeOfferProspects, player.PlayerName);
                        break;
                    case SquadStatus.FirstString:
                    default:
                        displayText = string.Format(ScriptLocalization.MakeOfferFirstString, player.PlayerName);
                        break;
                }

                backBtn.SetActive(true);
                backBtnText.text = ScriptLocalization.Back;
                acceptBtn.SetActive(true);
                acceptBtnText.text = ScriptLocalization.SUBMIT_OFFER;

                decreaseOfferBtn.SetActive(true);
                increaseOfferBtn.SetActive(true);



                break;
            case TransferOfferState.improveOffer:

                displayText = string.Format(ScriptLocalization.ImproveOffer);

                backBtn.SetActive(true);
                backBtnText.text = ScriptLocalization.Back;
                acceptBtn.SetActive(true);
                acceptBtnText.text = ScriptLocalization.SUBMIT_OFFER;

                decreaseOfferBtn.SetActive(true);
                increaseOfferBtn.SetActive(true);

                break;
            case TransferOfferState.finalOffer:

                // The final offer replaces the player's amount with the mirrored figure from
                // GetFinalOfferAmount. The amount buttons are hidden, so the fixed figure can only
                // be accepted or withdrawn.
                offer = GetFinalOfferAmount(offer);
                UpdateOfferText();

                displayText = string.Format(ScriptLocalization.FinalOffer, Utils.GetFormattedCurrency(GetActualOffer()));

                backBtn.SetActive(true);
                backBtnText.text = ScriptLocalization.PullOut;
                acceptBtn.SetActive(true);
                acceptBtnText.text = ScriptLocalization.Accept;

                decreaseOfferBtn.SetActive(false);
                increaseOfferBtn.SetActive(false);

                break;
            case TransferOfferState.ultimatum:

                // The ultimatum fixes the offer at 125% of the club's minimum fee, and the amount
                // buttons are hidden.
                offer = GetMinUltimatumFee();
                UpdateOfferText();

                displayText = string.Format(ScriptLocalization.Ultimatum, Utils.GetFormattedCurrency(GetActualOffer()));

                backBtn.SetActive(true);
                backBtnText.text = ScriptLocalization.PullOut;
                acceptBtn.SetActive(true);
                acceptBtnText.text = ScriptLocalization.Accept;

                decreaseOfferBtn.SetActive(false);
                increaseOfferBtn.SetActive(false);

                break;
            case TransferOfferState.feeAgreed:

                displayText = string.Format(ScriptLocalization.FeeAgreed);

                // With every button hidden, an agreed fee closes only through the timeout in
                // Update or through OnClickThrough.
                backBtn.SetActive(false);
                acceptBtn.SetActive(false);

                decreaseOfferBtn.SetActive(false);
                increaseOfferBtn.SetActive(false);

                if (playerInfoPanel != null)
                {
                    playerInfoPanel.RefreshPanelInfo();
                }

                break;
            case TransferOfferState.agentRejected:

                displayText = string.Format(ScriptLocalization.AgentRejected);

                backBtn.SetActive(true);
                backBtnText.text = ScriptLocalization.ButtonOkay;
                acceptBtn.SetActive(false);

                decreaseOfferBtn.SetActive(false);
                increaseOfferBtn.SetActive(false);

                break;
        }
        currentState = newState;

        // Restarting after currentState is set means the new stage's text always reveals from its
        // first letter.
        StartTickerTape();
    }

    private int GetFinalOfferAmount(int lastOffer)
    {
        // Mirrors the last raw offer around the minimum fee, 2 × min − last. Example: minimum
        // 1,000,000 and last offer 900,000 give 1,100,000, so the further below the minimum, the
        // higher the final demand.
        return player.GetMinFeeThatTheClubWillAccept() - lastOffer + player.GetMinFeeThatTheClubWillAccept();
    }

    private void StartTickerTape()
    {
        timeOnScreen = 0.0f;
        UpdateDisplayedText();

        avatar.Speak(true);
    }

    /// <summary>
    /// Advances the reveal clock each frame. In the agreed state, it dismisses two seconds after
    /// the full text has shown; for example, 100 characters take 1.5 s, so it closes at 3.5 s.
    /// </summary>
    private void Update()
    {
        timeOnScreen += Time.deltaTime;

        UpdateDisplayedText();
        switch (currentState)
        {
            case TransferOfferState.feeAgreed:
                if (timeOnScreen > displayText.Length * timeToNextLetter + 2.0f)
                {
                    Dismiss();
                    break;
                }
                else
                {
                    break;
                }
            default:
                break;
        }
    }

    private void UpdateDisplayedText()
    {
        //if string null....
        if (displayText == null || displayText.Length == 0)
        {
            return;
        }

        // Characters revealed so far is the elapsed time divided by the per-letter delay; 0.3 s
        // gives 20 characters.
        float charsToBlurb = timeOnScreen / timeToNextLetter;
        int totalChars = displayText.Length;

        // Once the whole line is out, the count is clamped so Substring stays in range, and the
        // avatar stops speaking. This repeats on every later frame.
        if (charsToBlurb > totalChars)
        {
            charsToBlurb = totalChars;
            avatar.Speak(false);
        }
        int remainingChars = totalChars - (int)charsToBlurb;
        // The hidden remainder is drawn fully transparent instead of being left off, so the whole
        // string takes its final layout from the first frame. The visible part uses the Text
        // component's own colour as hex.
        avatarText.text = "<color=#" + Utils.ColorToHex(avatarText.color) + ">" + displayText.Substring(0, (int)charsToBlurb) + "</color>" +
                          "<color=#00000000>" + displayText.Substring((int)charsToBlurb, remainingChars) + "</color>";
    }

    /// <summary>
    /// Rounds to the nearest 1,000 above 1,000, otherwise to the nearest 100. For example, 1,499
    /// becomes 1,000, 1,500 becomes 2,000, 750 becomes 800, and exactly 1,000 takes the 100s branch
    /// and stays 1,000.
    /// </summary>
    public static int RoundTransferFee(int transferFee)
    {
        float newTransferFee;

        if (transferFee > 1000)
        {
            newTransferFee = (Mathf.Round(transferFee / 1000.0f)) * 1000;
        }
        else
        {
            newTransferFee = (Mathf.Round(transferFee / 100.0f)) * 100;
        }
        return (int)newTransferFee;
    }

    /// <summary>
    /// The raw offer moves in unrounded steps; every display, comparison, mail and bid goes through
    /// this rounded value.
    /// </summary>
    private int GetActualOffer()
    {
        return RoundTransferFee(offer);
    }

    public void IncreaseOffer()
    {
        // Clamped to maxOffer, which BringIn has already capped at the remaining budget.
        offer += offerIntervals;
        if (offer > maxOffer)
        {
            offer = maxOffer;
        }
        UpdateOfferText();
    }

    public void DecreaseOffer()
    {
        // Clamped to minOffer, which is half the valuation or the remaining budget, whichever is
        // lower.
        offer -= offerIntervals;
        if (offer < minOffer)
        {
            offer = minOffer;
        }

        UpdateOfferText();
    }

    public void OnAccept()
    {
        ProcessOffer();
    }

    public void OnBack()
    {
        // Only pulling out of an ultimatum blocks further bids on this player for the window;
        // every other stage just closes.
        switch (currentState)
        {
            case TransferOfferState.ultimatum: //Pull out so block any future transfers for this window
                TransferMarket.StopPlayerTransferBidsThisWindow(player);
                break;
            default:
                break;
        }
        Dismiss();
    }

    /// <summary>
    /// Checks run in this order: over the remaining budget blocks the bid and closes; under 75% of
    /// the minimum fee leads to an ultimatum or a rejection; under the minimum fee asks for more;
    /// anything else is sent as acceptable. Example with a 1,000,000 minimum: 700,000 triggers an
    /// ultimatum at 1,250,000 if affordable, 900,000 asks for an improvement, and 1,000,000 agrees
    /// the fee.
    /// </summary>
    private void ProcessOffer()
    {
        Club myClub = GameManager.Instance.GetMyClub();
        float minFee = player.GetMinFeeThatTheClubWillAccept();
        switch (currentState)
        {
            case TransferOfferState.makeInitialOffer:

                // The offer counter advances only on the first submission, not on later rounds.
                TransferMarket.PlayerOrStaffOfferMade();

                // The final true on the bids in this state marks them as the first bid; later
                // stages pass false.
                if (GetActualOffer() > myClub._financeController.GetRemainingTransferBudget(true))
                {
                    string mailsend = string.Format(ScriptLocalization.The_Board);
                    //mail back
                    MailManager.AddMail(Mail.MailType.YourTransferBlocked, mailsend, 30, 0, -2, player, null, null, GetActualOffer());

                    notification.SetMessageText(ScriptLocalization.The_Board, ScriptLocalization.Offerreceived);

                    TransferMarket.PlayerTransferBidMade(player, GetActualOffer(), false, true);

                    Dismiss();
                }
                else
                if (GetActualOffer() < minFee * 0.75f)
                {
                    TransferMarket.PlayerTransferBidMade(player, GetActualOffer(), false, true);
                    // If the 125% ultimatum is beyond the remaining budget, the agent rejects
                    // outright instead.
                    if (GetMinUltimatumFee() <= myClub._financeController.GetRemainingTransferBudget(true))
                    {
                        SetupState(TransferOfferState.ultimatum);
                    }
                    else
                    {
                        SetupState(TransferOfferState.agentRejected);
                    }
                }
                else if (GetActualOffer() < minFee)
                {
                    SetupState(TransferOfferState.improveOffer);
                    TransferMarket.PlayerTransferBidMade(player, GetActualOffer(), false, true);
                }
                else
                {
                    SendAcceptableOffer(player, GetActualOffer(), true, notification);
                    SetupState(TransferOfferState.feeAgreed);
                }
                break;
            // A second offer still below the minimum does not ask again: it moves to the fixed
            // final offer if that mirrored amount is affordable, or else to rejection.
            case TransferOfferState.improveOffer:

                if (GetActualOffer() > myClub._financeController.GetRemainingTransferBudget(true))
                {
                    string mailsend = string.Format(ScriptLocalization.The_Board);
                    //mail back
                    MailManager.AddMail(Mail.MailType.YourTransferBlocked, mailsend, 30, 0, -2, player, null, null, GetActualOffer());

                    notification.SetMessageText(ScriptLocalization.The_Board, ScriptLocalization.Offerreceived);

                    TransferMarket.PlayerTransferBidMade(player, GetActualOffer(), false, false);

                    Dismiss();
                }
                else
                if (GetActualOffer() < minFee * 0.75f)
                {
                    TransferMarket.PlayerTransferBidMade(player, GetActualOffer(), false, false);
                    if (GetMinUltimatumFee() <= myClub._financeController.GetRemainingTransferBudget(true))
                    {
                        SetupState(TransferOfferState.ultimatum);
                    }
                    else
                    {
                        SetupState(TransferOfferState.agentRejected);
                    }
                }
                else if (GetActualOffer() < minFee)
                {
                    TransferMarket.PlayerTransferBidMade(player, GetActualOffer(), false, false);
                    int finalAmount = GetFinalOfferAmount(offer);
                    if (finalAmount <= myClub._financeController.GetRemainingTransferBudget(true))
                    {
                        SetupState(TransferOfferState.finalOffer);
                    }
                    else
                    {
                        SetupState(TransferOfferState.agentRejected);
                    }
                }
                else
                {
                    SendAcceptableOffer(player, GetActualOffer(), false, notification);
                    SetupState(TransferOfferState.feeAgreed);
                }
                break;
            // The amount here was fixed by SetupState, so only the budget is checked. If it is
            // affordable, it goes straight through as acceptable, with no notification passed.
            case TransferOfferState.finalOffer:
            case TransferOfferState.ultimatum:

                if (GetActualOffer() > myClub._financeController.GetRemainingTransferBudget(true))
                {
                    string mailsend = string.Format(ScriptLocalization.The_Board);
                    //mail back
                    MailManager.AddMail(Mail.MailType.YourTransferBlocked, mailsend, 30, 0, -2, player, null, null, GetActualOffer());

                    notification.SetMessageText(ScriptLocalization.The_Board, ScriptLocalization.Offerreceived);

                    TransferMarket.PlayerTransferBidMade(player, GetActualOffer(), false, false);

                    Dismiss();
                }
                else
                {
                    SendAcceptableOffer(player, GetActualOffer(), false, null);
                    SetupState(TransferOfferState.feeAgreed);
                }
                break;
        }
    }

    /// <summary>
    /// Whether the player is attracted to the user's club decides the result. If so, an
    /// interested-agent mail is sent and the bid is recorded as accepted. If not, the agent's
    /// rejection and a failed-transfer mail from the board are sent, and the bid is recorded as not
    /// accepted. The notification is optional.
    /// </summary>
    public static void SendAcceptableOffer(Player player, int actualOffer, bool firstBid = false, NotificationPopUp notification = null)
    {
        bool attractToFirstTeam = player.IsPlayerAttractedToClub(GameManager.Instance.GetMyClub());
        if (attractToFirstTeam)
        {
            string mailsend = string.Format("{0}", Utils.GetAgentName((PlayStyle)player.PreferredPlaystyle, false));

            //mail back
            MailManager.AddMail(Mail.MailType.ContractOfferInterested, mailsend, 30, 0, -2, player, null, null, actualOffer);

            TransferMarket.PlayerTransferBidMade(player, actualOffer, true, firstBid);
        }
        else
        {
            string mailsend = string.Format("{0}", Utils.GetAgentName((PlayStyle)player.PreferredPlaystyle, false));

            //mail back
            MailManager.AddMail(Mail.MailType.NewContractOfferRejected, mailsend, 30, 0, -2, player);

            string mailsend2 = string.Format(ScriptLocalization.The_Board);
            MailManager.AddMail(Mail.MailType.YourTransferFailed, mailsend2, 30, 0, -2, player);

            TransferMarket.PlayerTransferBidMade(player, actualOffer, false, firstBid);
        }
        if (notification != null)
        {
            notification.SetMessageText(ScriptLocalization.The_Board, ScriptLocalization.Offerreceived);
        }
    }

    private void UpdateOfferText()
    {
        // Always shows the rounded amount, so the figure on screen matches what is submitted.
        offerText.text = Utils.GetFormattedCurrency(GetActualOffer());
    }

    private int GetMinUltimatumFee()
    {
        // Example: a 1,000,000 minimum gives 1,250,000 after the 1.25 factor and rounding.
        float newMinFee = player.GetMinFeeThatTheClubWillAccept();
        newMinFee *= 1.25f;
        return RoundTransferFee((int)newMinFee);
    }

    /// <summary>
    /// Moves the reveal clock past the last letter, so the next Update shows the whole line. An
    /// agreed fee closes at once instead of waiting out the two-second pause.
    /// </summary>
    public void OnClickThrough()
    {
        //skip straight to the end
        timeOnScreen = ((displayText.Length + 1) * timeToNextLetter);
        switch (currentState)
        {
            case TransferOfferState.feeAgreed:
                Dismiss();
                break;
        }
    }
}
