/*
 * Fills a player profile panel from one Player and turns its buttons into transfer, contract,
 * loan, shortlist, potential-report and training actions. SetPlayer stores the player in _player
 * and writes every label. It then calls UpdateButtons and RefreshPanelInfo and finally brings in
 * one detail sub-panel. Each click handler and refresh reads _player, so SetPlayer has to run
 * first. Button availability depends on IsTransferWindowOpen, the player's loan and injury state,
 * and whether the player belongs to the user's club. Most handlers either hand the player to a
 * popup and bring it in, or show a warning through PanelManager sent in the name of the board, an
 * agent or a club staff member.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class PlayerInfo_Panel : BasePanel
{
    [SerializeField]
    private Avatar _avatar;
    [SerializeField]
    private Text _name;
    [SerializeField]
    private Text _overallRating;
    [SerializeField]
    private Text _role;
    [SerializeField]
    private Text _position;
    [SerializeField]
    private Text _age;
    [SerializeField]
    private Text _club;
    [SerializeField]
    private Text _nationality;
    [SerializeField]
    private Text injuredText;
    [SerializeField]
    private Text _wage;
    [SerializeField]
    private Text _contractExpiry;
    [SerializeField]
    private Text _value;
    [SerializeField]
    private Text _preferredStyle;
    [SerializeField]
    private Text _status;
    [SerializeField]
    private Text _goalkeeping;
    [SerializeField]
    private Text _defending;
    [SerializeField]
    private Text _midfielding;
    [SerializeField]
    private Text _attacking;
    [SerializeField]
    private Text _finishing;
    [SerializeField]
    private Text morale;
    [SerializeField]
    private GameObject moraleUp;
    [SerializeField]
    private GameObject moraleDown;
    [SerializeField]
    private GameObject moraleLevel;
    [SerializeField]
    private GameObject[] playerMoraleStates;
    [SerializeField]
    private Slider _fitnessSlider;
    [SerializeField]
    private Image _injuryIcon;
    [SerializeField]
    private Text debugMoraleValue;

    [SerializeField]
    private Text _availableWageText;
    [SerializeField]
    private Text _availableFundsText;
    [SerializeField]
    private Text transferListBtnText;
    [SerializeField]
    private Button transferButton;
    [SerializeField]
    private Button renewContractButton;
    [SerializeField]
    private Button loanButton;
    [SerializeField]
    private Button makeApprochButton;
    [SerializeField]
    private Text makeApproachBtnText;  
    [SerializeField]
    private Text shortlistBtnText;
    [SerializeField]
    private Button[] _actionButtons;

    public StaffRenewContractPopUp renewContractPopUp;
    public StaffTerminateContractPopUp terminateContractPopUp;
    public TransfersMakeOfferPopUp transfersMakeOfferPopUp;
    public TransferListPlayerPopUp transferListPlayerPopUp;
    public LoanAgreement_Popup _loanAgreementPopup;

    public GameObject potentialReportBtn;
    public Text _potentialReportBtnText;
    public PotentialReportPopUp potentialReportPopUp;

    public SpecialistTrainingPopUp trainingPopUp;
    public Text trainingReportBtnText;

    public BasePanel _youthReport;
    public PotentialReport _potentialReport;
    public PlayerStatsDisplay _statsDisplay;
    public ScoutReport _scoutReport;


    public Player _player;

    /// <summary>
    /// Optional widgets are null-checked. _avatar, _name, _role, _age, _club, _nationality, _wage,
    /// _preferredStyle, _status and the five skill texts are written without checks.
    /// </summary>
    public void SetPlayer(Player p)
    {
        Club myClub = GameManager.Instance.GetMyClub();
        _player = p;

        _avatar.SetFromSeed(p._avatarID);
        _avatar.SetPlayerClothes(1, p.GetKitColor(1), p.GetKitColor(2));
        _name.text = p.PlayerName;
        if (_overallRating != null)
            _overallRating.text = p.GetRoundedOverallRating().ToString();
        _role.text = p.GetRoleString();

        if (_position != null)
            _position.text = Player.GetExactRoleString(p.Position);

        _age.text = p.GetAge().ToString();

        // A ClubID of 159 shows the localized free-agent label and -10 shows the user's own club
        // name. Any other ID must match a loaded club, because the result of Find is dereferenced
        // directly.
        if (p.ClubID == 159)
            _club.text = ScriptLocalization.FreeAgent;
        else if (p.ClubID == -10)
            _club.text = GameManager.Instance.GetMyClub().ClubName;
        else
            _club.text = DataManager.Instance.Clubs.Find(c => c.ClubID == p.ClubID).ClubName;

        _nationality.text = ScriptLocalization.Get(p.Nationality);

        if (morale != null)
            morale.text = Utils.GetMoraleString(p.Morale);

        // Exactly one trend indicator is shown: up for a positive MoraleChange, down for a
        // negative one, level for zero. If any of the three objects is unassigned, none of them is
        // touched.
        if ((moraleUp != null) && (moraleDown != null) && (moraleLevel != null))
        {
            if (p.MoraleChange > 0)
            {
                moraleUp.SetActive(true);
                moraleDown.SetActive(false);
                moraleLevel.SetActive(false);
            }
            else if (p.MoraleChange < 0)
            {
                moraleUp.SetActive(false);
                moraleDown.SetActive(true);
                moraleLevel.SetActive(false);
            }
            else
            {
                moraleUp.SetActive(false);
                moraleDown.SetActive(false);
                moraleLevel.SetActive(true);
            }
        }

        Utils.MoraleState moraleState = Utils.GetMoraleState(_player.Morale);
        // The morale state's integer value indexes playerMoraleStates, and only the matching
        // object is activated. For example, state 2 with a five-element array shows element 2
        // alone. If the array is too short for that index, nothing changes.
        if (playerMoraleStates != null && playerMoraleStates.Length > (int)moraleState)
        {
            for (int i = 0; i < playerMoraleStates.Length; i++)
            {
                if ((int)moraleState == i)
                    playerMoraleStates[i].SetActive(true);
                else
                    playerMoraleStates[i].SetActive(false);
            }
        }

        _wage.text = Utils.GetFormattedCurrency(p.Wage);

        // Runs after _player is assigned, since UpdateButtons returns without changes when _player
        // is null.
        UpdateButtons();

        // Loaned players show the not-applicable label for both contract expiry and value instead
        // of their contract data.
        if (p.IsOnLoan())
        {
            if (_contractExpiry != null)
                _contractExpiry.text = ScriptLocalization.NotApplicable;
            if (_value != null)
                _value.text = ScriptLocalization.NotApplicable;
        }
        else
        {
            if (_contractExpiry != null)
            {
                // A null ContractEnd is shown as expired rather than as a date.
                if (p.ContractEnd != null)
                    _contractExpiry.text = p.ContractEnd.ToString();
                else
                    _contractExpiry.text = ScriptLocalization.Expired;
            }

            if (_value != null)
                _value.text = String.Format("{0}", Utils.GetFormattedCurrency(p.GetGenericPlayerValuation()));
        }
        _preferredStyle.text = Utils.GetPlayingStyleString(p.PreferredPlaystyle);

        _status.text = p.GetContractStatusString();

        // Skill values are floored, not rounded, so 67.9 displays as 67.
        _goalkeeping.text = Mathf.Floor(p.Goalkeeping).ToString();
        _defending.text = Mathf.Floor(p.Defending).ToString();
        _midfielding.text = Mathf.Floor(p.Midfielding).ToString();
        _attacking.text = Mathf.Floor(p.Attacking).ToString();
        _finishing.text = Mathf.Floor(p.Finishing).ToString();

        if (_statsDisplay != null)
            _statsDisplay.SetPlayer(p);

        if (_scoutReport != null)
            _scoutReport.SetPlayer(p);

        if(_fitnessSlider != null)
        {
            // Fitness is held on a 0–100 scale and mapped to the slider's 0–1 range.
            _fitnessSlider.value = _player.Fitness / 100f;
            // The fill colour moves from green towards red as fitness falls. At 100 the value 1
            // gives red 0.25 and green 1. At 50 it gives red 1 and green about 0.29. At 30 green
            // reaches 0, leaving pure red.
            _fitnessSlider.fillRect.GetComponent<Image>().color = new Color(Mathf.Min(2.25f - (_fitnessSlider.value * 2), 1), Mathf.Min(((_fitnessSlider.value - 0.3f) / 0.7f), 1), 0);
        }

        if(_injuryIcon != null)
        {
            _injuryIcon.enabled = _player.IsInjured();
        }
        
        if (injuredText != null)
        {
            if (_player.IsInjured())
            {
                injuredText.gameObject.SetActive(true);
                // The recovery estimate is lower-cased before it is inserted into the localized
                // sentence.
                injuredText.text = String.Format(ScriptLocalization.InjuredExpectedReturn, _player.GetEstimatedDaysLeftUntilRecoveryString().ToLower());
            }
            else
                injuredText.gameObject.SetActive(false);
        }

        if (debugMoraleValue != null)
        {
            // The debug morale text is always cleared here.
            debugMoraleValue.text = string.Empty;
        }

        // Sets the transfer-list, status, approach and shortlist texts through the same routine
        // the click handlers call after changing state.
        RefreshPanelInfo();

        // Potential report option
        if (potentialReportBtn != null)
        {
            // The button is offered to players under 23 or to anyone whose potential is already
            // visible. Visible potential gets the view label; otherwise the label invites getting
            // a report, so a 21-year-old without visible potential gets the report label.
            if (_player.GetAge() < 23 || _player.CanSeePotential())
            {
                potentialReportBtn.SetActive(true);
                if (_player.CanSeePotential())
                {
                    _potentialReportBtnText.text = ScriptLocalization.ViewPotential;
                }
                else
                {
                    _potentialReportBtnText.text = ScriptLocalization.Get_Potential_Report;
                }
            }
            else
            {
                potentialReportBtn.SetActive(false);
            }
        }
        if (_potentialReport != null)
            _potentialReport.SetPlayer(p);


        //Specialist Training
		if (trainingReportBtnText != null && _player.GetClub() == GameManager.Instance.GetMyClub())
        {
            // Reached only for players of the user's club. Under-23s get a potential label,
            // matching OnSpecialistTrainingOrPotentialReport, which sends them to the potential
            // report. Older players get the specialist-training label.
            if (_player.GetAge() < 23)  // If potential report, set text of button
            {
                if (p.CanSeePotential())
                {
                    trainingReportBtnText.text = ScriptLocalization.ViewPotential;
                }
                else
                {
					trainingReportBtnText.text = ScriptLocalization.PotentialReport;
                }
            }
            else
				trainingReportBtnText.text = ScriptLocalization.SpecialistTraining;
        }


        // Brings in one detail sub-panel in priority order: the stats display if assigned,
        // otherwise the potential report when potential is visible, then the scout report, then
        // the youth report.
        if(_statsDisplay != null)
            _statsDisplay.BringIn();
        else if (p.CanSeePotential() && _potentialReport != null)
            _potentialReport.BringIn();
        else if (_scoutReport != null)
            _scoutReport.BringIn();
        else if (_youthReport != null)
            _youthReport.BringIn();
    }

    /// <summary>
    /// Treats January, July and August of the game date from DateManager as the transfer window;
    /// every other month returns false.
    /// </summary>
    private bool IsTransferWindowOpen()
    {
        DateTime currentDate = DateManager.GetDate();

        if ((currentDate.Month == 1 || currentDate.Month == 7 || currentDate.Month == 8))
        {
            return true;
        }
        return false;
    }

    public void ShowPotential()
    {
        // Does nothing while the player's potential is not yet visible.
        if (_player.CanSeePotential())
        {
            _potentialReport.BringIn();
        }

    }

    /// <summary>
    /// Recomputes the texts that change after transfer, shortlist or contract actions. The handlers
    /// call it again after acting, so labels stay current without a full SetPlayer.
    /// </summary>
    public void RefreshPanelInfo()
    {
        UpdateTransferListBtnText();
        _status.text = _player.GetContractStatusString();

        if (makeApproachBtnText != null)
        {
            // Free agents and players with an accepted bid get the contract-offer label; everyone
            // else gets the approach label.
            if (_player.GetClub() == null || TransferMarket.HasHadBidAccepted(_player))
            {
                makeApproachBtnText.text = ScriptLocalization.Offer_Contract;
            }
            else
            {
                makeApproachBtnText.text = ScriptLocalization.Make_Approach;
            }
        }

        // Set only for players outside the user's club, and it follows current shortlist
        // membership.
        if (shortlistBtnText != null && _player.GetClub() != GameManager.Instance.GetMyClub())
        {
            if (TransferMarket.IsShortlisted(_player))
            {
                shortlistBtnText.text = ScriptLocalization.RemoveFromShortlist;
            }
            else
            {
                shortlistBtnText.text = ScriptLocalization.Shortlist_Player;
            }
        }
    }

    private void UpdateTransferListBtnText()
    {
        if (transferListBtnText == null)
            return;
        
        // Outside the window the label always resets to Transfer List. Inside it, only players of
        // the user's club toggle between remove and list, and other players keep whatever text was
        // already there.
        if (IsTransferWindowOpen())
        {

            if (_player.GetClub() == GameManager.Instance.GetMyClub() && GameManager.Instance.GetMyClub() != null)
            {
                if (_player.IsTransferListed())
                {
                    transferListBtnText.text = ScriptLocalization.RemoveFromTransferList;
                }
                else
                {
                    transferListBtnText.text = ScriptLocalization.Transfer_List;
                }
            }
        }
        else
        {
            transferListBtnText.text = ScriptLocalization.Transfer_List;
        }
    }

    public override void BringIn(bool calledByManager = false)
    {
        base.BringIn(calledByManager);
        // The budget labels are refreshed only when calledByManager is true, each formatted from
        // the club's finance controller. Button states are recomputed on every call.
        if (calledByManager)
        {
            if (_availableWageText)
                _availableWageText.text = String.Format(ScriptLocalization.WagesAvailableAmount, Utils.GetFormattedCurrency(GameManager.Instance.GetMyClub()._financeController.GetRemainingWageBudget(true)));
            if (_availableFundsText)
                _availableFundsText.text = String.Format(ScriptLocalization.FundsAvailableAmount, Utils.GetFormattedCurrency(GameManager.Instance.GetMyClub()._financeController.GetRemainingTransferBudget(true)));
        }
        UpdateButtons();
    }

    // Called by renew contract button
    public void OnClickRenewContract()
    {
        // A player counts as the user's when he is in the user's club or loaned out from it. Free
        // agents and other clubs' players skip the first three agent refusals below.
        bool myClubPlayer = false;

        if (GameManager.Instance.GetMyClub() != null)
        {
            if (_player.GetClub() == GameManager.Instance.GetMyClub() || GameManager.Instance.GetMyClub()._squadController.IsLoanedOutFromThisClub(_player))
            {
                myClubPlayer = true;
            }
        }

        // Checks run in order and the first match wins. First, an own player not attracted to a
        // new contract refuses. Next, one who won't renew, or whose remaining contract days are
        // fewer than the days to the contract deadline, plans to leave. Then one with more than 18
        // months left says it's too early; for example, 20 months left with a willing player gets
        // this third warning. A ClubID of -10 is hired directly, and otherwise the renewal popup
        // opens.
        if (myClubPlayer && _player.IsPlayerAttractedToNewContract() == false)
        {
            PanelManager.Instance.ShowWarning(String.Format("{0}", Utils.GetAgentName((PlayStyle)_player.PreferredPlaystyle)), ScriptLocalization.ThanksForInterestClientNotInterested, Utils.GetAgentAvatar((PlayStyle)_player.PreferredPlaystyle));
        }
        else if (myClubPlayer && (_player.GetWontRenewContract() || _player.GetRemainingContractDays() < _player.GetDaysToContractDeadline()))
        {
            PanelManager.Instance.ShowWarning(String.Format("{0}", Utils.GetAgentName((PlayStyle)_player.PreferredPlaystyle)), ScriptLocalization.ThanksForInterestClientLeaveEndOfDeal, Utils.GetAgentAvatar((PlayStyle)_player.PreferredPlaystyle));

        }
        else if (myClubPlayer && _player.GetRemainingContractMonths() > 18)
        {
            PanelManager.Instance.ShowWarning(String.Format("{0}", Utils.GetAgentName((PlayStyle)_player.PreferredPlaystyle)), ScriptLocalization.ThanksForInterestFewYearsLeft, Utils.GetAgentAvatar((PlayStyle)_player.PreferredPlaystyle));
        }
        else if (_player.ClubID == -10)
        {
            //No need for the player to sign a new contract, simply just hire them.
            //Set 1 year contract with 0 length training contract (valid pro contract) with a certain wage
            GameManager.Instance.GetMyClub()._squadController.Hire(_player, _player.GetWageEstimateForClub(GameManager.Instance.GetMyClub()), 0, 1);
            // Confirms the one-year contract in the player's own name and with his avatar rather
            // than an agent's.
            PanelManager.Instance.ShowWarning(_player.PlayerName, ScriptLocalization.ThanksForOfferOneYearProContract, _player._avatarID, true);
        }
        else if (renewContractPopUp != null)
        {
            // The popup receives the player with 0 as its second argument. OnClickMakeApproach
            // also reaches this point for free agents and accepted-fee bids, so the same popup
            // covers renewals and new signings.
            renewContractPopUp.SetPlayer(_player, 0);
            renewContractPopUp.BringIn();
        }
    }

    public void OnClickTerminateContract()
    {
        if (this.terminateContractPopUp != null)
        {
            terminateContractPopUp.SetPlayer(_player);
            terminateContractPopUp.BringIn();
        }
    }

    public void OnClickMakeOffer()
    {
        if (transfersMakeOfferPopUp != null)
        {
            transfersMakeOfferPopUp.SetPlayer(_player,-1);
            transfersMakeOfferPopUp.BringIn();
        }
    }

    public void OnClickTransferListPlayer()
    {
        // Works as a toggle: a listed player is unlisted at once, with no popup, and the board
        // sends a removal mail. An unlisted player opens the listing popup.
        if (_player.IsTransferListed())
        {
            //This may have been listed by the human or AI. Here, just reset the state and explain the player has taken them off the list
            _player.ResetPlayerTransferState();
            string senderName = String.Format(ScriptLocalization.The_Board);
            MailManager.AddMail(Mail.MailType.TransferListRemoval, senderName, 14, 0, -1, _player);
        }
        else if (this.transferListPlayerPopUp != null)
        {
            transferListPlayerPopUp.SetPlayer(_player, -1);
            transferListPlayerPopUp.BringIn();
        }

        // Runs after either branch so the button label matches the new listing state.
        RefreshPanelInfo();
    }

    public void OnClickLoanOutPlayer()
    {
        // When no loan-enquiry mail for this player exists, the board agrees and loan targets are
        // searched. When one exists, only the repeat message is shown, so the search does not
        // start again while that mail is present.
        if (!MailManager.DoesMailForPlayerExist(Mail.MailType.LoanEnquiryPlayer, _player))
        {
            PanelManager.Instance.ShowWarning(String.Format(ScriptLocalization.The_Board), String.Format(ScriptLocalization.E_LoanAccepted), Avatar.GetSeedForBoard(GameManager.Instance.GetMyClub()));
            TransferMarket.FindLoanTargetsForPlayer(_player);
        }
        else
        {
            PanelManager.Instance.ShowWarning(String.Format(ScriptLocalization.The_Board), String.Format(ScriptLocalization.E_LoanAcceptedRepeat), Avatar.GetSeedForBoard(GameManager.Instance.GetMyClub()));
        }
    }

    public void OnClickLoanPlayer()
    {
        // Players already on loan are refused with the agent's not-accepting-offers warning before
        // the club's loan capacity is checked.
        if (_player.IsOnLoan())
        {
            ShowTooManyBidsWarningPlayer();
            return;
        }
        // When the club cannot take another loan, the warning uses the avatar of the club's
        // manager staff member, which must exist.
        if (GameManager.Instance.GetMyClub()._squadController.CanLoan())
        {
            _loanAgreementPopup.SetPlayer(_player);
            _loanAgreementPopup.BringIn();
        }
        else
        {
            PanelManager.Instance.ShowWarning(ScriptLocalization.UnableToLoan, ScriptLocalization.MaxThreeLoanPlayers, GameManager.Instance.GetMyClub().GetStaffMember(StaffType.Manager)._avatarID);
        }
    }

    private void ShowWaitingForResponseWarning()
    {
        PanelManager.Instance.ShowWarning(String.Format(ScriptLocalization.The_Board), String.Format(ScriptLocalization.OfferForPlayerPending), Avatar.GetSeedForBoard(GameManager.Instance.GetMyClub()));
    }

    private void ShowTooManyBidsWarningClub()
    {
        // Sent in the name of the player's current club with its commercial manager's avatar. If
        // that club has no commercial manager, no warning appears.
        Staff agent = _player.GetClub().GetStaffMember(StaffType.CommercialManager);
        if (agent != null)
        {
            PanelManager.Instance.ShowWarning(String.Format("{0}", _player.GetClub().ClubName), String.Format(ScriptLocalization.NotAcceptingOffersForPlayerNow), agent._avatarID);
        }
    }
    private void ShowTooManyBidsWarningPlayer()
    {
        // Sent in the name of the agent tied to the player's preferred playstyle.
        PanelManager.Instance.ShowWarning(String.Format("{0}", Utils.GetAgentName((PlayStyle)_player.PreferredPlaystyle)), String.Format(ScriptLocalization.NotAcceptingOffersForPlayerNow), Utils.GetAgentAvatar((PlayStyle)_player.PreferredPlaystyle));
    }

    // Make Approach button calls this
    public void OnClickMakeApproach()
    {
        // Attraction to the user's club is computed once and reused by every branch below.
        bool attracted = _player.IsPlayerAttractedToClub(GameManager.Instance.GetMyClub());

        // Checks run in order: the daily offer cap, a player sold by the user this season, and a
        // recent move or current loan. Only then do the free-agent and club-owned paths apply.
        if (TransferMarket.HasReachedMaxDailyOffers())
        {
            PanelManager.Instance.ShowWarning(String.Format(ScriptLocalization.The_Board), String.Format(ScriptLocalization.NoMoreOffersToday), Avatar.GetSeedForBoard(GameManager.Instance.GetMyClub()));
        }
        else if (CanSignPlayer(_player) == false)
        {
            PanelManager.Instance.ShowWarning(String.Format("{0}", Utils.GetAgentName((PlayStyle)_player.PreferredPlaystyle)), String.Format(ScriptLocalization.ThanksWontBeRejoiningClub), Utils.GetAgentAvatar((PlayStyle)_player.PreferredPlaystyle));
        }
        else if (TransferMarket.HasPlayerJoinedAClubRecently(_player) || _player.IsOnLoan())
        {
            ShowTooManyBidsWarningPlayer();
        }
        else if (_player.GetClub() == null)
        {
            // Free agents need no club fee. If attracted and with fewer than three bids, they go
            // straight to the contract flow; a count of 3 already brings the too-many-bids
            // warning.
            if (attracted)
            {
                if (TransferMarket.GetNumPlayerBids(_player)>=3)
                {
                    ShowTooManyBidsWarningPlayer();
                }
                else
                {
                    OnClickRenewContract();
                }
            }
            else
            {
                PanelManager.Instance.ShowWarning(String.Format("{0}", Utils.GetAgentName((PlayStyle)_player.PreferredPlaystyle)), String.Format(ScriptLocalization.NoInterestInJoiningClubOfYourSize), Utils.GetAgentAvatar((PlayStyle)_player.PreferredPlaystyle), false, true);
            }
        }
        else
        {
            // For club-owned players, an open bid decides the next step. An accepted fee moves on
            // to personal terms through OnClickRenewContract if the player is attracted and has
            // fewer than three bids. Proposed wages only show the pending warning, and any other
            // open state does nothing.
            PlayerBidState state;
            //bid already in, either accepted club fee, or waiting response
            if (TransferMarket.IsPlayerBidOpen(_player, out state))
            {
                if (state == PlayerBidState.feeAccepted)
                {
                    if (attracted)
                    {
                        if (TransferMarket.GetNumPlayerBids(_player) >= 3)
                        {
                            ShowTooManyBidsWarningPlayer();
                        }
                        else
                        {
                            OnClickRenewContract();
                        }
                    }
                    else
                    {
                        PanelManager.Instance.ShowWarning(String.Format("{0}", Utils.GetAgentName((PlayStyle)_player.PreferredPlaystyle)), String.Format(ScriptLocalization.NoInterestInJoiningClubOfYourSize), Utils.GetAgentAvatar((PlayStyle)_player.PreferredPlaystyle), false, true);
                    }
                }
                else if (state == PlayerBidState.wagesProposed)
                {
                    ShowWaitingForResponseWarning();
                }

            }
            else if (TransferMarket.GetNumPlayerBids(_player) >= 3)
            {
                // With no open bid, three or more existing bids block further offers with a
                // warning in the club's name.
                ShowTooManyBidsWarningClub();
            }
            else
            {
                //bid not in and less than 3 bids placed
                float valuation = _player.GetGenericPlayerValuation();
                // The budget is tripled before the comparison. A remaining transfer budget of
                // 2,000,000 allows players valued up to 6,000,000; a valuation of 7,000,000 brings
                // the board's funds warning and stops here.
                float remainingFunds = GameManager.Instance.GetMyClub()._financeController.GetRemainingTransferBudget(true) * 3.0f;

                if (valuation > remainingFunds)
                {
                    PanelManager.Instance.ShowWarning(String.Format(ScriptLocalization.The_Board), String.Format(ScriptLocalization.ClubDoesNotHaveFunds), Avatar.GetSeedForBoard(GameManager.Instance.GetMyClub()));
                    return;
                }

                // The make-offer popup opens only once funds are sufficient and the player is
                // attracted.
                if (attracted)
                {
                    OnClickMakeOffer();
                }
                else
                {
                    PanelManager.Instance.ShowWarning(String.Format("{0}", Utils.GetAgentName((PlayStyle)_player.PreferredPlaystyle)), String.Format(ScriptLocalization.NoInterestInJoiningClubOfYourSize), Utils.GetAgentAvatar((PlayStyle)_player.PreferredPlaystyle), true, false);
                }
            }
        }
    }

    /// <summary>
    /// Blocks signing a player the user's club has already sold this season; every other player
    /// passes.
    /// </summary>
    private bool CanSignPlayer(Player transferPlayer)
    {
        if (TransferMarket.HasPlayerBeenSoldByUsThisSeason(transferPlayer))
        {
            return false;
            
        }
        return true;
    }

    /// <summary>
    /// Sets button interactivity from the current _player and the transfer window, and returns
    /// without changes when no player is set.
    /// </summary>
    private void UpdateButtons()
    {
        if (_player == null)
            return;

        // A loaned player has every action button disabled; otherwise all are enabled first. The
        // specific buttons below can then override either state.
        if(_player.IsOnLoan())
        {
            for(int i = 0; i < _actionButtons.Length; i++)
            {
                _actionButtons[i].interactable = false;
            }
        }
        else
        {
            for (int i = 0; i < _actionButtons.Length; i++)
            {
                _actionButtons[i].interactable = true;
            }            
        }

        if (renewContractButton != null)
        {
            Club myClub = GameManager.Instance.GetMyClub();
            // Re-enables renewal for a player on loan from the user's club, overriding the blanket
            // disable above.
            if (_player.IsOnLoan() && myClub._squadController.IsLoanedOutFromThisClub(_player))
            {
                renewContractButton.interactable = true;
            }
        }

        if (transferButton != null)
        {
            // Transfers need an open window and a player who is not on loan.
            if (IsTransferWindowOpen() && _player.IsOnLoan() == false)
            {
                transferButton.interactable = true;
            }
            else
            {
                transferButton.interactable = false;
            }
        }

        if (loanButton != null)
        {
            // Loaning needs an open window and a player who is neither on loan nor injured.
            if (!IsTransferWindowOpen() || _player.IsOnLoan() || _player.IsInjured())
            {
                loanButton.interactable = false;
            }
            else
            {
                loanButton.interactable = true;
            }
        }

        if (makeApprochButton != null)
        {
            // Approaches are allowed in the transfer window, or at any time for a player with no
            // club.
            if (IsTransferWindowOpen() || _player.GetClub() == null)
            {
                makeApprochButton.interactable = true;
            }
            else
            {
                makeApprochButton.interactable = false;
            }
        }
    }

    
	/// <summary>
	/// Toggles shortlist membership, passing StaffType.Max when adding, then refreshes so the
	/// shortlist label follows.
	/// </summary>
	public void OnShortlist()
	{
		if (TransferMarket.IsShortlisted(_player))
		{
			TransferMarket.RemoveShortlistedPlayer(_player);

		}
		else
		{
			TransferMarket.AddShortlistedPlayer(_player, StaffType.Max);
		}

		RefreshPanelInfo();
	}

	public void OnPotentialReport()
	{
		// Players with visible potential open the report sub-panel directly. Others open the
		// purchase popup, which receives this panel as well as the player.
		if (_player.CanSeePotential())
		{			
			if (_potentialReport != null)
			{
				_potentialReport.BringIn();
			}
		}
		else
		{
			if (potentialReportPopUp != null)
			{
				potentialReportPopUp.SetPlayer(_player,this);
				potentialReportPopUp.BringIn();
			}
		}
	}

    public void OnSpecialistTraining()
    {
        if (trainingPopUp != null)
        {
            trainingPopUp.SetPlayer(_player);
            trainingPopUp.BringIn();
        }
    }

    public void OnSpecialistTrainingOrPotentialReport()
    {
        // Uses the same under-23 rule that chooses the training button's label in SetPlayer.
        if (_player.GetAge() < 23)
        {
            OnPotentialReport();
        }
        else
        {
            OnSpecialistTraining();
        }
    }
}
