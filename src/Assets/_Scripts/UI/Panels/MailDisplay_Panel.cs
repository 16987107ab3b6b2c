/*
 * Shows one inbox mail in the panel and carries out the user's response to it. SetMail must run
 * first. It stores the mail in _mail, marks it read and fills the header texts. It then switches
 * on the mail type to choose one body view (standard, player preview, staff preview, player
 * comparison or sponsor preview), passes that type's arguments to Mail.GetBody, and sets the
 * button labels through SetButtons. OnBack and OnAccept later switch on the same _mail's type:
 * each can update _requiresAction, queue follow-up mails through MailManager, change squads,
 * staff, bids or sponsorships, destroy the mail, and open another panel. OnSelectPlayerCard and
 * OnSelectStaffCard choose between the own-club views and the views for other clubs.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using I2.Loc;

public class MailDisplay_Panel : BasePanel
{
    public BasePanel _managerPanel;

    // for staff
    public StaffSearchDataCard _staffDataCard;

    // for players
    public PlayerInfo_Panel _playerDataCard;
    /// <summary>
    /// Used by OnAccept for ContractOfferInterested and ContractOfferInviteBetterOffer, filled
    /// through SetPlayer or SetStaffMember with the mail's value1. Those paths do nothing when this
    /// field is unassigned. It is also part of the condition for the large informational group in
    /// OnAccept.
    /// </summary>
    public StaffRenewContractPopUp _contractPopUp;
    /// <summary>
    /// Opened by OnAccept for the large group of informational types, filled with the mail's player
    /// and value1, under the conditions checked in that branch.
    /// </summary>
    public TransfersMakeOfferPopUp _updateOfferPopup;
    /// <summary>
    /// Brought in by OnBack for SponsorOfferGood and SponsorOfferNotGood. When it is null, those
    /// two types change nothing on OnBack beyond the _requiresAction update, because that case
    /// returns before the mailbox refresh.
    /// </summary>
    public SponsorshipContractPopUp sponsorshipPopUp;

    /// <summary>
    /// Brought in at the end of each OnBack that reaches the end of the method. It is also handed
    /// to the sponsorship popup so the popup can work with the same inbox.
    /// </summary>
    public MailBox_Panel _mailBoxPanel;
    /// <summary>
    /// Player view that OnSelectPlayerCard uses for the user's own players and for players the
    /// user's club has loaned out. Other players go to _playerDataCard.
    /// </summary>
    public PlayerInfo_Panel myPlayerDataCards;
    /// <summary>
    /// One card per staff position, indexed by (int)Staff.Position in OnSelectStaffCard. Position
    /// values must therefore fall in 0..6 to stay inside the seven slots. A null slot means that
    /// position opens nothing.
    /// </summary>
    public BasePanel[] myClubStaffDataCards = new BasePanel[7];
    /// <summary>
    /// Opened by OnSquadReport.
    /// </summary>
    public ManagerAdvice_Panel managerAdvicePanel;
    /// <summary>
    /// Starts the interview matching each JobEmail type when OnAccept handles those mails.
    /// </summary>
    public InterviewPanel interviewPanel;

    /// <summary>
    /// Header fields that SetMail fills for every mail before it chooses the type-specific body.
    /// </summary>
    public Text _senderText;
    public Text _headerText;
    public Text _dateText;
    public Text _toText;
    /// <summary>
    /// Optional. SetMail skips it when it is unassigned or when the mail reports no avatar seed
    /// (-1). In that case the avatar keeps the seed set for the previous mail.
    /// </summary>
    public Avatar _avatar;
    public Text _recipientText;
    public Text _signoffText;

    // button logic
    public GameObject _button1;
    /// <summary>
    /// SetButtons treats _button2 as the primary button: it appears whenever any label is given,
    /// with its text in _rightBtnText. _button1 and _leftBtnText appear only when two labels are
    /// given.
    /// </summary>
    public GameObject _button2;
    public Text _leftBtnText;
    public Text _rightBtnText;
    /// <summary>
    /// Hidden at the start of every SetMail and shown only for TransferOfferReceived1, 2 and 3.
    /// </summary>
    public GameObject squadReportBtn;

    /// <summary>
    /// The mail most recently passed to SetMail. OnBack, OnAccept and both card selectors read it,
    /// so SetMail must have run before any of them is used.
    /// </summary>
    Mail _mail;

    public enum MailBody { Standard, PlayerPreview, StaffPreview, PlayerComparison }

    public StandardMail _standardBody;
    public PlayerPreviewMail _playerPreviewBody;
    public StaffPreviewMail _staffPreviewBody;
    public PlayerComparisonMail _playerComparisonBody;
    public SponsorPreviewBody _sponsorPreviewBody;
    /// <summary>
    /// The body now on screen. SetMail hides it and resets it to null first, then checks it at the
    /// end to detect types that no case handled.
    /// </summary>
    private MailBodyOption _activeBody;

    /// <summary>
    /// Each handled case calls ShowMail on one body, with the arguments Mail.GetBody places into
    /// that type's text. It records that body in _activeBody and calls SetButtons with zero, one or
    /// two labels. Cases that only break, and cases that skip their body because a lookup came back
    /// null, are shown by the fallback after the switch. The string arrays are positional, so their
    /// order must match what GetBody expects for each type.
    /// </summary>
    public void SetMail(Mail mail)
    {
        // deactivate old
        if (_activeBody != null)
        {
            // Hiding the previous body first keeps two layouts from showing at once when the new
            // mail uses a different body.
            _activeBody.gameObject.SetActive(false);
            // Resetting to null is what lets the final check spot an unhandled type. Without it,
            // the old body would count as handled, the fallback would not run, and the new mail
            // would show no text.
            _activeBody = null;
        }
        // Only incoming transfer offers turn the squad report button on again further down, so
        // every mail starts with it hidden.
        squadReportBtn.SetActive(false);

        // set new
        _mail = mail;
        // SetRead is called each time SetMail runs, including when an already opened mail is shown
        // again.
        _mail.SetRead();

        _senderText.text = _mail._sender;
        _headerText.text = _mail.GetHeader();
        // GetAvatar returns -1 when there is no seed. Any other value seeds the avatar image.
        int _ID = _mail.GetAvatar();
        if (_avatar != null && _ID != -1)
        {
            _avatar.SetFromSeed(_ID);
        }
        _dateText.text = _mail._sendDate;
        // The greeting and the To line both come from the current user's name in DataManager, not
        // from the mail.
        _recipientText.text = ScriptLocalization.Dear + " " + DataManager.Instance.CurrentUser.firstName;
        _toText.text = DataManager.Instance.CurrentUser.firstName + " " + DataManager.Instance.CurrentUser.lastName;
        // Concatenating with an empty string turns a null sender into empty text rather than null.
        _signoffText.text = "" + _mail._sender;

        // if its somehow requires action still toggle it
        if (_mail._requiresAction == -1)
        {
            _mail._requiresAction = -2;
        }

        // Each case reads the mail's own fields (_value1 to _value3, _fixedString1, the player,
        // staff and club lookups) in the order that type's text uses them. Numbers are shown
        // either as plain ToString values or through Utils.GetFormattedCurrency.
        switch (mail._mailType)
        {
            // Injury mails pass the player's name, the fixed string and value1 as a plain number
            // to the standard body, and show no buttons.
            case Mail.MailType.PlayerInjured1:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName, mail._fixedString1, mail._value1.ToString() }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerInjured2:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName, mail._fixedString1, mail._value1.ToString() }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerUnwell:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName, mail._fixedString1 }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.SpecialistRehab:
                // A case that only breaks leaves _activeBody null. The fallback then shows this
                // type through the standard body with null arguments and no buttons.
                break;

            case Mail.MailType.PlayerRecoveryFast:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName, mail._fixedString1 }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerRecoverySlow:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName, mail._fixedString1 }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerReturnsTraining:
                // GetBody receives null, so this text takes no arguments. The single label goes on
                // the right-hand button, and OnAccept answers this type by opening the staff card.
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, null));
                 _activeBody = _standardBody;
                SetButtons(ScriptLocalization.ViewPhysioReport);
                break;

            case Mail.MailType.PlayerSuspended:
                // value1 is shown as a plain number after the player's name.
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName, mail._value1.ToString() }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerSuspendedManyYellows:
                // Two plain numbers, value1 and value2, follow the player's name.
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName, mail._value1.ToString(), mail._value2.ToString() }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.YouthPlayerDoingWell:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.AcademyFacilitiesPoor:
                break;

            case Mail.MailType.YouthPlayerPromoted:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.PlayersWantStyleChange:
                break;
            case Mail.MailType.PlayersDontSuitStyle:
                break;
            case Mail.MailType.ManagerMoraleLow:
                break;
            case Mail.MailType.ManagerNotHappy:
                break;
            case Mail.MailType.SquadMoraleLow:
                break;
            case Mail.MailType.SquadMoraleHigh:
                break;
            case Mail.MailType.CoachDoesntSuitManager:
                break;
            case Mail.MailType.PlayerDislikesManager:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerLikesManager:
                break;
            case Mail.MailType.PlayerDislikesCoach:
                // This case needs both a player and a staff member on the mail, because it reads
                // GetPlayer().PlayerName and GetStaff().Name.
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName, _mail.GetStaff().Name }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerLikesCoach:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerPrefersCoachStyle:
                break;
            case Mail.MailType.PlayerDoesntLikeTrainingGround:
                break;
            case Mail.MailType.PlayerLikesManagerStyle:
                // Only the staff member's name is passed to this text.
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.ScoutYouthPlayerRecommend:
                break;

            case Mail.MailType.ScoutYouthPlayerRecommend2:
                // The player preview comes with Back To Inbox and View Profile. OnBack only goes
                // back a panel, and OnAccept opens the player card.
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
                break;

            case Mail.MailType.ScoutPlayerRecommend:
                break;
            case Mail.MailType.ScoutTeamReport:
                break;
            case Mail.MailType.ScoutRequestInfo:
                break;
            case Mail.MailType.AgentPlayerOffer:
                break;
            case Mail.MailType.StaffWantsTraining:
                break;
            case Mail.MailType.ManagerRequestFitnessCamp:
                break;
            case Mail.MailType.ManagerRequestMoraleCamp:
                break;
            case Mail.MailType.ManagerRequestSpecialistTraining:
                break;
            case Mail.MailType.ManagerRequestPlayerRehab:
                break;
            case Mail.MailType.ManagerUnhappyRequestNo:
                break;
            case Mail.MailType.ManagerHappyRequestYes:
                break;

            case Mail.MailType.ManagerSigningReq1stString:
                // These four signing requests are the only types that use the comparison body.
                // OnBack removes the player from the shortlist, and OnAccept destroys the mail and
                // opens _playerDataCard.
                _playerComparisonBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerComparisonBody;
                SetButtons(ScriptLocalization.Decline, ScriptLocalization.ViewProfile);
                break;

            case Mail.MailType.ManagerSigningReqReserve:
                _playerComparisonBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerComparisonBody;
                SetButtons(ScriptLocalization.Decline, ScriptLocalization.ViewProfile);
                break;

            case Mail.MailType.ManagerSigningReq1stStringUpgrade:
                _playerComparisonBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerComparisonBody;
                SetButtons(ScriptLocalization.Decline, ScriptLocalization.ViewProfile);
                break;

            case Mail.MailType.ManagerSigningReqReserveUpgrade:
                _playerComparisonBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerComparisonBody;
                SetButtons(ScriptLocalization.Decline, ScriptLocalization.ViewProfile);
                break;

            case Mail.MailType.ManagerRequestUnhappy1:
                break;
            case Mail.MailType.ManagerRequestUnhappy2:
                break;
            case Mail.MailType.ManagerDisapointedNoSigning:
                break;
            case Mail.MailType.ManagerUnhappyNoSigning:
                break;

            case Mail.MailType.ManagerHappyPlayerSigned:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                // With the second label null, SetButtons shows only the right button, so View
                // Profile appears on its own.
                SetButtons(ScriptLocalization.ViewProfile, null);
                break;

            case Mail.MailType.ManagerStaffRecommend:
                // Utils.GetRoleString converts the staff member's Position into the role text that
                // follows the name.
                _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name, Utils.GetRoleString(_mail.GetStaff().Position) }), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
                break;

            case Mail.MailType.ManagersSquadReport:
                break;

            case Mail.MailType.ManagerPlayerTerminateRequest:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons(ScriptLocalization.Decline, ScriptLocalization.ViewProfile);
                break;

            case Mail.MailType.ManagerPlayerLoanRequest:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons(ScriptLocalization.Decline, ScriptLocalization.ViewProfile);
                break;

            case Mail.MailType.ManagerNewPlayerDealRequest:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
                break;

            case Mail.MailType.ManagerNewStaffDealRequest:
                _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name }), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
                break;

            case Mail.MailType.ManagerNoNewStaffDealRequest:
                _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name }), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons(ScriptLocalization.Decline, ScriptLocalization.ViewProfile);
                break;

            case Mail.MailType.ManagerSquadBelow:
                break;
            case Mail.MailType.ManagerStaffMemberNoGood:
                _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name }), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.ManagerTargetsToHard:
                break;
            case Mail.MailType.ManagerBudgetToLowToTarget:
                break;
            case Mail.MailType.ManagerTrainingGroundPoor:
                break;
            case Mail.MailType.ManagerYouthFacToPoor:
                break;
            case Mail.MailType.PlayerBehaviour1:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerBehaviour2:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerBehaviour3:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerBehaviour4:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerBehaviour5:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerBehaviour6:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerBehaviour7:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.ManagerWageBudgetRequest:
                break;
            case Mail.MailType.ManagerTransferBudgetRequest:
                break;
            case Mail.MailType.ManagerThanksYouBudgetRequest:
                break;
            case Mail.MailType.ManagerUnhappyBudgetReqDenied:
                break;
            case Mail.MailType.ManagerRequestsBonus:
                break;
            case Mail.MailType.ManagerThanksBonus:
                break;
            case Mail.MailType.ManagerNotHappyNoBonus:
                break;
            case Mail.MailType.ForcePlayingStyleManager1:
                break;
            case Mail.MailType.ForcePlayingStyleManager2:
                break;
            case Mail.MailType.ForcePlayingStyleStaff1:
                break;
            case Mail.MailType.ForcePlayingStyleStaff2:
                break;

            case Mail.MailType.MediaReportsManagerInDemand:
                // The staff name and the mail club's name fill the media report.
                _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name, _mail.GetClub().ClubName }), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.WeeklyFinance:
                break;
            case Mail.MailType.OverBudget1:
                break;
            case Mail.MailType.OverBudget2:
                break;
            case Mail.MailType.OverBudget3:
                break;
            case Mail.MailType.JobResponseSuccess:
                break;
            case Mail.MailType.JobResponseFailure:
                break;
            case Mail.MailType.YouJobOffer:
                break;
            case Mail.MailType.YouJobOfferGranted:
                break;
            case Mail.MailType.BoardWelcome:
                break;
            case Mail.MailType.BoardSetPhilosophy:
                break;
            case Mail.MailType.BoardPhilosopyResponse1:
                break;
            case Mail.MailType.BoardPhilosopyResponse2:
                break;
            case Mail.MailType.BoardFinanceWelcome:
                break;
            case Mail.MailType.SponsorshipIntroduction:
                break;
            case Mail.MailType.SupportersHappyPhilosophy:
                break;
            case Mail.MailType.SupportersHappyPhilosophyDifferent:
                break;
            case Mail.MailType.SupportersNotHappyPhilosophy:
                break;
            case Mail.MailType.ManagerIntroduction:
                break;
            case Mail.MailType.ScoutIntroduction:
                break;
            case Mail.MailType.ComManagerIntroduction:
                break;
            case Mail.MailType.BoardProgressConcernsDec:
                break;
            case Mail.MailType.BoardProgressConcernsJan:
                break;
            case Mail.MailType.BoardProgressSatisfiedDec:
                break;
            case Mail.MailType.BoardProgressSatisfiedJan:
                break;
            case Mail.MailType.BoardProgressPleasedDec:
                break;
            case Mail.MailType.BoardProgressPleasedJan:
                break;

            // Both confidence mails share one path: staff preview, no arguments, no buttons.
            case Mail.MailType.BoardConfInManager1:
            case Mail.MailType.BoardConfInManager2:
                _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.BoardSacksManager:
                // The staff view is used only when the mail has a staff member whose ClubID is not
                // -4. Otherwise the standard body shows the same text without a profile.
                if (_mail.GetStaff() != null && _mail.GetStaff().ClubID != -4)
                {
                    _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
                     _activeBody = _staffPreviewBody;
                    SetButtons();
                }
                else
                {
                    _standardBody.ShowMail(Mail.GetBody(mail._mailType, null));
                     _activeBody = _standardBody;
                    SetButtons();
                }
                break;

            case Mail.MailType.YouSackManagerBoardHappy:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.BoardWantsToSackYou:
                break;
            case Mail.MailType.ExBoardMemberAdvice:
                break;

            case Mail.MailType.YouSackManagerBoardNotHappy:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.BoardSacksYou:
                break;
            case Mail.MailType.BoardNoNewDealYou:
                break;
            case Mail.MailType.BoardNewDealYou:
                break;
            case Mail.MailType.NewBoardAtClub:
                break;
            case Mail.MailType.NewBoardInstalledAtClub:
                break;
            case Mail.MailType.FansWantManagerSacked:
                break;
            case Mail.MailType.FansWantYouSack:
                break;

            case Mail.MailType.UpgradeSeatingConfirmed:
                // value1 and value3 are shown as plain numbers around value2, which is formatted
                // as currency.
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail._value1.ToString(), Utils.GetFormattedCurrency(_mail._value2), _mail._value3.ToString() }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.UpgradeSeatingCompleted:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail._value1.ToString() }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.UpgradeStadiumConfirmed:
                // The capacity comes from the user's current club, not from the mail. It is 0 when
                // GetMyClub returns null.
                int capacity = 0;
                if (GameManager.Instance.GetMyClub() != null) { capacity = GameManager.Instance.GetMyClub().GetCapacity(); }
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { capacity.ToString() }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.UpgradeStadiumCompleted:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail._value1.ToString() }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.UpgradeFacilitiesConfirmed:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency(_mail._value1) }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.UpgradeFacilitiesCompleted:
                break;

            case Mail.MailType.UpgradeTrainingGConfirmed:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency(_mail._value1) }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.UpgradeTrainingGCompleted:
                break;

            case Mail.MailType.UpgradeAcademyConfirmed:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency(_mail._value1) }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.UpgradeAcademyCompleted:
                break;

            case Mail.MailType.UpgradeTimescales:
                // The fixed string and value1 fill the timescale text.
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail._fixedString1, _mail._value1.ToString() }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.FansNotHappyNoTickets:
                // The mail club's name is the only argument.
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] {_mail.GetClub().ClubName}));
                 _activeBody = _standardBody;
                SetButtons();
                break;
            case Mail.MailType.FansNotHappyWithAmbition:
                break;
            case Mail.MailType.FansNotHappyStadium:
                break;
            case Mail.MailType.FansNotHappyFacilities:
                break;
            case Mail.MailType.FansDelightedTicketPrices:
                break;
            case Mail.MailType.FansHappyTicketPrices:
                break;
            case Mail.MailType.FansSatisfiedTicketPrices:
                break;
            case Mail.MailType.FansNotHappyTicketPrices:
                break;
            case Mail.MailType.FansDisgustedTicketPrices:
                break;
            case Mail.MailType.AgentPlayerOfferBung:
                break;

            case Mail.MailType.AgentPlayerBoardSuprised:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.AgentOffersIllegalPlayer:
                break;
            case Mail.MailType.BoardInternalInvestigation:
                break;
            case Mail.MailType.BoardDemandsResignation:
                break;
            case Mail.MailType.BoardDismissesYou:
                break;
            case Mail.MailType.BoardAcceptsResignation:
                break;
            case Mail.MailType.BoardSupportsYou:
                break;
            case Mail.MailType.InvestigationOutcomeNothing:
                break;
            case Mail.MailType.InvestigationOutcomeGuilty:
                break;

            case Mail.MailType.TerminateContractBoardRefusal1:
                // A player ID of zero or more means the refusal concerns a player. A negative ID
                // switches the text to the staff member's name.
                if (mail._playerID >= 0)
                {
                    _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }));
                     _activeBody = _standardBody;
                    SetButtons();
                }
                else
                {
                    _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name }));
                     _activeBody = _standardBody;
                    SetButtons();
                }
                break;

            case Mail.MailType.TerminateContractBoardRefusal2:
                break;

            case Mail.MailType.TerminateContractAgreed:
                break;

            case Mail.MailType.TransferListRemoval:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.TransferListAccepted:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.TransferListBlocked:
                break;

            case Mail.MailType.TransferOfferReceived1:
                // The shown fee is value1 scaled by value3: 0 keeps the full amount, 1 takes 70%
                // and 2 takes 50%. RoundTransferFee then rounds the result. For value1 1,000,000
                // and value3 1, rounding starts from 700,000. OnAccept repeats this scaling when
                // it works out the fee actually paid.
                float offer1 = (float)_mail._value1;
                if (_mail._value3 == 1)
                {
                    offer1 *= 0.7f;
                }
                else if (_mail._value3 == 2)
                {
                    offer1 *= 0.5f;
                }
                offer1 = TransfersMakeOfferPopUp.RoundTransferFee((int)offer1);

                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetClub().ClubName, Utils.GetFormattedCurrency((int)offer1) }), _mail.GetPlayer());
                _activeBody = _playerPreviewBody;
                SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept); ;
                // All three incoming offer types turn on the squad report button so the manager's
                // view can be checked before answering.
                squadReportBtn.SetActive(true);
                break;

            case Mail.MailType.TransferOfferReceived2:
                // For the second offer, only a value3 of 2 reduces the shown fee, to 70%; any
                // other value shows value1 before rounding. The argument order differs from the
                // first offer: fee first, then the player's name.
                float offer = (float)_mail._value1;
                if (_mail._value3 == 2)
                {
                    offer *= 0.7f;
                }
                offer = TransfersMakeOfferPopUp.RoundTransferFee((int)offer);
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency((int)offer), _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                _activeBody = _playerPreviewBody;
                SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
                squadReportBtn.SetActive(true);
                break;

            case Mail.MailType.TransferOfferReceived3:
                // The third offer shows value1 as currency with no scaling and no rounding.
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency(_mail._value1) }), _mail.GetPlayer());
                _activeBody = _playerPreviewBody;
                SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
                squadReportBtn.SetActive(true);
                break;

            case Mail.MailType.TransferOfferWithdrawn:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
                _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.TransferOfferAccepted:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetClub().ClubName, _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.TransferCompleted:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetClub().ClubName, Utils.GetFormattedCurrency(_mail._value1) }), _mail.GetPlayer());
                _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.TransferCompletedBoard:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency(_mail._value1) }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.TransferCancelled:
                break;

            case Mail.MailType.PlayerInDemandWantsNewDeal:
                // value2 comes first as a plain number, then value1 as currency. OnAccept passes
                // value1 and value2 to AcceptContractOffer for this type.
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail._value2.ToString(), Utils.GetFormattedCurrency(_mail._value1) }));
                 _activeBody = _standardBody;
                SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
                break;

            case Mail.MailType.PlayerTransferRequest:
                break;

            case Mail.MailType.ManagerEnquiryPlayer:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetClub().ClubName, _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.LoanEnquiryPlayer:
                // The text shows value1 as a plain number, while OnAccept passes value2 to the
                // loan call.
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetClub().ClubName, _mail.GetPlayer().PlayerName, _mail._value1.ToString() }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons(ScriptLocalization.Decline, ScriptLocalization.Accept);
                break;

            case Mail.MailType.LoanPlayerAgreed:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName, _mail.GetClub().ClubName, _mail._value1.ToString() }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.LoanEnquiryPlayerRefused:
                break;

            case Mail.MailType.LoanEnquiryPlayerBlocked:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] {_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerNoNewDeal:
                break;
            case Mail.MailType.PersonRetiring:
                break;
            case Mail.MailType.LoanOfferPlayerReject:
                break;
            case Mail.MailType.LoanOfferPlayerAccepted:
                break;

            case Mail.MailType.LoanPlayerClubRecall:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetClub().ClubName }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.LoanPlayerUsRecall:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetClub().ClubName }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerUnhappyListed:
                break;

            case Mail.MailType.LoanOfferClub:
                // The club is found by _clubID in DataManager.Clubs rather than through GetClub.
                // value1 is shown as currency.
                Club club1 = DataManager.Instance.Clubs.Find(c => c.ClubID == _mail._clubID);
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { club1.ClubName, _mail.GetPlayer().PlayerName, Utils.GetFormattedCurrency(_mail._value1) }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons(ScriptLocalization.Decline, ScriptLocalization.Accept);
                break;

            case Mail.MailType.LoanOfferClubAccept:
                Club club2 = DataManager.Instance.Clubs.Find(c => c.ClubID == _mail._clubID);
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName, club2.ClubName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.StaffJobApply:
                // The staff member's preferred playstyle, converted by
                // Utils.GetPlayingStyleString, is the only argument.
                _staffPreviewBody.ShowMail(Mail.GetBody(_mail._mailType, new string[] { Utils.GetPlayingStyleString(_mail.GetStaff().PreferredPlaystyle) }), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
                break;

            case Mail.MailType.StaffJobApply2:
                _staffPreviewBody.ShowMail(Mail.GetBody(_mail._mailType, null), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
                break;

            case Mail.MailType.StaffVacancyNotFilled1:
                break;
            case Mail.MailType.StaffVacancyNotFilled2:
                break;

            case Mail.MailType.YourTransferOfferRejected1:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency(_mail._value1) }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.YourTransferOfferRejected2:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency(_mail._value1), Utils.GetFormattedCurrency(_mail._value2) }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                // A single label, so only the right button appears, reading Make New Offer.
                SetButtons(ScriptLocalization.MakeNewOffer);
                break;

            case Mail.MailType.YourTransferOfferRejected3:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency(_mail._value1), Utils.GetFormattedCurrency(_mail._value2) }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                // Both value1 and value2 are shown as currency. OnAccept sends value2 through
                // TransfersMakeOfferPopUp.SendAcceptableOffer.
                SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
                break;

            case Mail.MailType.YourTransferOfferAccepted:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency(_mail._value1) }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.YourTransferFailed:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.YourTransferCompleted:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName, Utils.GetFormattedCurrency(_mail._value1) }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.YourTransferBlocked:
            case Mail.MailType.BoardBlocksContractBudget:
                // A player ID of zero or more selects the player view; otherwise the staff view is
                // used. Both paths set the same two labels, and OnAccept opens the matching card.
                if (mail._playerID >= 0)
                {
                    _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
                     _activeBody = _playerPreviewBody;
                    SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
                }
                else
                {
                    _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
                     _activeBody = _staffPreviewBody;
                    SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
                }
                break;

            case Mail.MailType.StaffOfferNo:
                _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name }), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.StaffOfferAccepted:
                _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name }), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.StaffTransferComplete:
                _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name }), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.StaffTransferBlocked:
                _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name }), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.StaffTransferFailed:
                _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name }), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.PlayerWantsDeal:
                if (mail._playerID >= 0)
                {
                    // value1 and value2 appear as plain numbers in both the player and the staff
                    // variant.
                    _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail._value1.ToString(), _mail._value2.ToString() }), _mail.GetPlayer());
                     _activeBody = _playerPreviewBody;
                    SetButtons(ScriptLocalization.NotNow, ScriptLocalization.ViewProfile);
                }
                else
                {
                    _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail._value1.ToString(), _mail._value2.ToString() }), _mail.GetStaff());
                     _activeBody = _staffPreviewBody;
                    SetButtons(ScriptLocalization.NotNow, ScriptLocalization.ViewProfile);
                }
                break;

            case Mail.MailType.PlayerUnhappyNoDeal:
                if (mail._playerID >= 0)
                {
                    _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
                     _activeBody = _playerPreviewBody;
                    SetButtons();
                }
                else
                {
                    _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
                     _activeBody = _staffPreviewBody;
                    SetButtons();
                }
                break;

            case Mail.MailType.PlayerWantsImprovedDeal:
                break;

            case Mail.MailType.ContractRenewalNo:
                break;

            case Mail.MailType.ContractRenewalAccepted:
                if (mail._playerID >= 0)
                {
                    // The player variant passes the name, value1 as a number and value2 as
                    // currency. The staff variant mirrors it with the staff member's name.
                    _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName, _mail._value1.ToString(), Utils.GetFormattedCurrency(_mail._value2) }), _mail.GetPlayer());
                     _activeBody = _playerPreviewBody;
                    SetButtons();
                }
                else
                {
                    _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name, _mail._value1.ToString(), Utils.GetFormattedCurrency(_mail._value2) }), _mail.GetStaff());
                     _activeBody = _staffPreviewBody;
                    SetButtons();
                }

                break;

            case Mail.MailType.ContractRenewalTooLow:
                if (mail._playerID >= 0)
                {
                    _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
                     _activeBody = _playerPreviewBody;
                    SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
                }
                else
                {
                    _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
                     _activeBody = _staffPreviewBody;
                    SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
                }

                break;

            case Mail.MailType.ContractRenewalRejected:
                break;

            case Mail.MailType.ContractRenewalNotInterested:
                break;

            case Mail.MailType.ContractRenewalProposeOffer:
                if (mail._playerID >= 0)
                {
                    // value1 is shown as currency and value2 as a plain number. OnAccept later
                    // passes the same two values to AcceptContractOffer.
                    _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency(_mail._value1).ToString(), (_mail._value2).ToString() }), _mail.GetPlayer());
                     _activeBody = _playerPreviewBody;
                    SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
                }
                else
                {
                    _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency(_mail._value1).ToString(), (_mail._value2).ToString() }), _mail.GetStaff());
                     _activeBody = _staffPreviewBody;
                    SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
                }
                break;

            case Mail.MailType.NewContractOfferRejected:
                break;

            case Mail.MailType.NewContractOfferConfirmed:
                // This test is != -1 rather than >= 0. A mail with neither ID leaves _activeBody
                // null, so the fallback shows it with no buttons.
                if (_mail._playerID != -1)
                {
                    _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                     _activeBody = _playerPreviewBody;
                    SetButtons();
                }
                else if (_mail._staffID != -1)
                {
                    _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name }), _mail.GetStaff());
                     _activeBody = _staffPreviewBody;
                    SetButtons();
                }
                break;

            case Mail.MailType.ContractOfferInterested:
                // Pull Out and Make Offer. OnAccept opens the contract popup filled with value1,
                // and OnBack clears the open bid and destroys the mail.
                if (_mail._playerID != -1)
                {
                    _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
                     _activeBody = _playerPreviewBody;
                    SetButtons(ScriptLocalization.PullOut, ScriptLocalization.MakeOffer);
                }
                else if (_mail._staffID != -1)
                {
                    _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
                     _activeBody = _staffPreviewBody;
                    SetButtons(ScriptLocalization.PullOut, ScriptLocalization.MakeOffer);
                }
                break;

            case Mail.MailType.ContractOfferConsider:
                break;

            case Mail.MailType.ContractOfferInviteBetterOffer:
                if (_mail._playerID != -1)
                {
                    _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
                     _activeBody = _playerPreviewBody;
                    SetButtons(ScriptLocalization.PullOut, ScriptLocalization.MakeOffer);
                }
                else if (_mail._staffID != -1)
                {
                    _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
                     _activeBody = _staffPreviewBody;
                    SetButtons(ScriptLocalization.PullOut, ScriptLocalization.MakeOffer);
                }
                break;

            case Mail.MailType.ContractOfferAccepted:
            case Mail.MailType.ContractExpired:
                if (mail._playerID >= 0)
                {
                    _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                     _activeBody = _playerPreviewBody;
                    SetButtons();
                }
                else
                {
                    _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name }), _mail.GetStaff());
                     _activeBody = _staffPreviewBody;
                    SetButtons();
                }

                break;

            case Mail.MailType.ContractRejectedOutBid:
                if (_mail._playerID != -1)
                {
                    _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
                     _activeBody = _playerPreviewBody;
                    SetButtons();
                }
                else if (_mail._staffID != -1)
                {
                    _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
                     _activeBody = _staffPreviewBody;
                    SetButtons();
                }
                break;

            case Mail.MailType.ContractOfferConsiderButOtherBids:
                break;

            case Mail.MailType.StaffApproachRequest:
                // The staff name and value1 as currency fill the request. The button labels ask
                // for permission to be refused or granted.
                _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name, Utils.GetFormattedCurrency(_mail._value1) }), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons(ScriptLocalization.RefusePermission, ScriptLocalization.GrantPermission);
                break;

            case Mail.MailType.StaffApproachStaffRequest:
                _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetClub().ClubName }), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons(ScriptLocalization.RefusePermission, ScriptLocalization.GrantPermission);
                break;

            case Mail.MailType.StaffApproachFailed:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetClub().ClubName }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.StaffApproachSuccess:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name, _mail.GetClub().ClubName }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.StaffApproachStaffResigns:
                break;
            case Mail.MailType.StaffResignsJoinsClub:
                break;
            case Mail.MailType.BoardBlocksContractSquadToBig:
                break;

            case Mail.MailType.AnnualTaxPaid:
                // Both tax mails show value1 and value2 as currency in the standard body.
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency(_mail._value1), Utils.GetFormattedCurrency(_mail._value2) }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.AnnualTaxRebate:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency(_mail._value1), Utils.GetFormattedCurrency(_mail._value2) }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.TerminateContractBoardRefusal3:
                break;

            case Mail.MailType.ManagerNoPlayerDealRequest_EmailB:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
                break;

            case Mail.MailType.ManagerNoNewStaffDealRequest_EmailB:
                _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name }), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
                break;

            case Mail.MailType.StaffApproachStaffWillLeave:
                break;
            case Mail.MailType.ManagerDontSellPlayer:
            case Mail.MailType.ManagerDontSellPlayerRes:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.ManagerUnhappyWithSale:
            case Mail.MailType.ManagerUnhappyWithSaleRes:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName, _mail.GetClub().ClubName }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.SponsorRenewal:
                // currentYearlyAmount is the club's present amount for the sponsorship type in
                // value1, and it is passed to the sponsor body. expectation is
                // GetSponsorshipRevenue for that type with true, shown last. value2 is multiplied
                // by 52 before formatting, so 10,000 shows as 520,000. value3 is a plain number.
                int currentYearlyAmount = _mail.GetClub()._financeController.GetSponsor((SponsorshipType)_mail._value1);
                int expectation = _mail.GetClub()._financeController.GetSponsorshipRevenue((SponsorshipType)_mail._value1, true);

                _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]
                    {SponsorshipManager.GetSponsorShipTypeString(_mail._value1), Utils.GetFormattedCurrency(_mail._value2 * 52), _mail._value3.ToString(), Utils.GetFormattedCurrency(expectation)}),
                    currentYearlyAmount);

                _activeBody = _sponsorPreviewBody;
                SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
                break;

            case Mail.MailType.SponsorshipRenewalAgreed:
                int currentYearlyAmount_ = _mail.GetClub()._financeController.GetSponsor((SponsorshipType)_mail._value1);
                _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]
                    {SponsorshipManager.GetSponsorShipTypeString(_mail._value1), Utils.GetFormattedCurrency(_mail._value2*52), _mail._value3.ToString()}),
                    currentYearlyAmount_);

                _activeBody = _sponsorPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.SponsorNoRenewal:
            case Mail.MailType.SponsorshipExpired:
                // Here value2 goes to the sponsor body directly, in place of an amount looked up
                // from the finance controller.
                _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { SponsorshipManager.GetSponsorShipTypeString(_mail._value1) }), _mail._value2);
                _activeBody = _sponsorPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.SponsorOfferGood:
            case Mail.MailType.SponsorOfferNotGood:
                // For these offers, value1 is the sponsorship type, value2 goes to the body,
                // value3 is multiplied by 52 for the text and value4 is a plain number. OnAccept
                // passes value2, the year plus value4, and value3 to UpdateSponsorship. OnBack
                // opens the popup instead.
                _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { SponsorshipManager.GetSponsorShipTypeString(_mail._value1), Utils.GetFormattedCurrency(_mail._value3 * 52), _mail._value4.ToString() }), _mail._value2);
                _activeBody = _sponsorPreviewBody;
                SetButtons(ScriptLocalization.ProposeNewAmount, ScriptLocalization.Accept);
                break;

            case Mail.MailType.SponsorOfferAgreed:
                _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { SponsorshipManager.GetSponsorShipTypeString(_mail._value1), Utils.GetFormattedCurrency(_mail._value3 * 52), _mail._value4.ToString() }), _mail._value2);
                _activeBody = _sponsorPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.SponsorOfferYesOrNo:
                // The yes-or-no offer leaves out the sponsorship type string. It shows only the
                // scaled value3 and value4.
                _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency(_mail._value3 * 52), _mail._value4.ToString() }), _mail._value2);
                _activeBody = _sponsorPreviewBody;
                SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
                break;

            case Mail.MailType.SponsorshipDealAgreed:
                _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { SponsorshipManager.GetSponsorShipTypeString(_mail._value1), Utils.GetFormattedCurrency(_mail._value3 * 52), _mail._value4.ToString() }), _mail._value2);
                _activeBody = _sponsorPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.SponsorOfferFinal:
                _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { SponsorshipManager.GetSponsorShipTypeString(_mail._value1), Utils.GetFormattedCurrency(_mail._value3 * 52) , _mail._value4.ToString()}), _mail._value2);
                _activeBody = _sponsorPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.BoardSponsorExpectations:
                // value2 is shown as currency without the 52 multiplier used in the offer mails.
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { SponsorshipManager.GetSponsorShipTypeString(_mail._value1), Utils.GetFormattedCurrency(_mail._value2) }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.BoardLikesSponsorDeal:
                _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { SponsorshipManager.GetSponsorShipTypeString(_mail._value1) }), _mail._value2);
                _activeBody = _sponsorPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.WageBudgetIncreaseRequest:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency(_mail._value1), Utils.GetFormattedCurrency(_mail._value2) }));
                 _activeBody = _standardBody;
                SetButtons(ScriptLocalization.Decline, ScriptLocalization.PROCEED);
                break;

            case Mail.MailType.AllBudgetsIncreaseRequest:
                // value3 is cast to ExpectedFinish and turned into text by
                // Utils.GetExpectedFinishAsString.
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetFormattedCurrency(_mail._value1), Utils.GetFormattedCurrency(_mail._value2), Utils.GetExpectedFinishAsString((ExpectedFinish)_mail._value3) }));
                 _activeBody = _standardBody;
                SetButtons(ScriptLocalization.Decline, ScriptLocalization.PROCEED);
                break;

            case Mail.MailType.ManagerForceHire:
                _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { Utils.GetRoleString(_mail.GetStaff().Position), _mail.GetStaff().Name }), _mail.GetStaff());
                 _activeBody = _staffPreviewBody;
                SetButtons();
                break;
            case Mail.MailType.LoanExpired:
                _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
                 _activeBody = _playerPreviewBody;
                SetButtons();
                break;

            case Mail.MailType.PotentialReport:
                string box;
                // Potential picks one of six phrases by strict thresholds: above 79, above 71,
                // above 63, above 56, above 49, otherwise the struggle phrase. A potential of 72
                // gives the good-player phrase, while exactly 71 drops to the second-tier phrase.
                float potential = _mail.GetPlayer().Potential;

                if (potential > 79)
                   box = ScriptLocalization.PlayerWillDevelopIntoPlayerCapableHighestLevel;
			    else if (potential > 71)
				    box = ScriptLocalization.PlayerWillDevelopIntoGoodPlayer;
			    else if (potential > 63)
				    box = ScriptLocalization.PlayerWillDevelopIntoPlayerSecondTier;
			    else if (potential > 56)
				    box = ScriptLocalization.PlayerWillDevelopIntoCertainlyFourthTier;
			    else if (potential > 49)
				    box = ScriptLocalization.PlayerWillDevelopIntoCouldFourthTier;
			    else
				    box = ScriptLocalization.PlayerWillStruggle;

                    _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] {_mail.GetPlayer().PlayerName, box }), _mail.GetPlayer());
                     _activeBody = _playerPreviewBody;
                    SetButtons();
                break;

            case Mail.MailType.ManagerOfTheMonth:
            case Mail.MailType.TopScorers:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail._fixedString1 }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            case Mail.MailType.CupDraw:
                // value2 is the fixture ID, and fixedString1 with value1 give the competition and
                // round names. Home or away is chosen by comparing the fixture's home team with
                // the user's club. If either lookup is null, no body is set and the fallback shows
                // the text with null arguments.
                Fixture myFix = FixtureManager.GetFixture(_mail._value2);
                Club myClub = GameManager.Instance.GetMyClub();

                if (myFix != null && myClub != null)
                {
                    if (myFix._homeTeam.ClubID == myClub.ClubID)
                    {
                        _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { ScriptLocalization.at_home, _mail.GetClub().ClubName, CompetitionManager.GetCompetitionName(_mail._fixedString1), CompetitionManager.GetRoundName(_mail._fixedString1, _mail._value1), myFix.GameDate }));
                    }
                    else
                    {
                        _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { ScriptLocalization.away, _mail.GetClub().ClubName, CompetitionManager.GetCompetitionName(_mail._fixedString1), CompetitionManager.GetRoundName(_mail._fixedString1, _mail._value1), myFix.GameDate }));
                    }

                     _activeBody = _standardBody;
                    SetButtons();
                }
                    break;

            case Mail.MailType.CupDrawFinal:
                // The final has no home or away word. It uses the fallback when the fixture cannot
                // be found.
                Fixture finalFix = FixtureManager.GetFixture(_mail._value2);
                if (finalFix != null)
                {
                    _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] {  CompetitionManager.GetCompetitionName(_mail._fixedString1), CompetitionManager.GetRoundName(_mail._fixedString1, _mail._value1), _mail.GetClub().ClubName, finalFix.GameDate }));
                     _activeBody = _standardBody;
                    SetButtons();
                }
                break;

            case Mail.MailType.JobEmail1:
            case Mail.MailType.JobEmail2:
            case Mail.MailType.JobEmail5:
                // When the user has no club, the PastClubs text takes the place of the current
                // club name. The offering club always comes from the mail.
                Club myClub_ = GameManager.Instance.GetMyClub();

                if (myClub_ != null)
                {
                    _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { myClub_.ClubName, _mail.GetClub().ClubName }));
                }
                else
                {
                    _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { ScriptLocalization.PastClubs, _mail.GetClub().ClubName }));
                }

                _activeBody = _standardBody;
                SetButtons(ScriptLocalization.Decline, ScriptLocalization.FindOutMore);
                break;

            case Mail.MailType.JobEmail3:
                Club myClub3 = GameManager.Instance.GetMyClub();

                if (myClub3 != null)
                {
                    // JobEmail3 adds the offering club's expected finish as a third argument.
                    _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { myClub3.ClubName, _mail.GetClub().ClubName, _mail.GetClub().GetExpectedFinishAsString()}));
                }
                else
                {
                    _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { ScriptLocalization.PastClubs, _mail.GetClub().ClubName, _mail.GetClub().GetExpectedFinishAsString() }));
                }

                _activeBody = _standardBody;
                SetButtons(ScriptLocalization.Decline, ScriptLocalization.FindOutMore);
                break;

            case Mail.MailType.JobEmail4:
                Club myClub4 = GameManager.Instance.GetMyClub();

                if (myClub4 != null)
                {
                    // JobEmail4 adds the offering club's financial health text as a third
                    // argument.
                    _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { myClub4.ClubName, _mail.GetClub().ClubName, _mail.GetClub()._financeController.GetFinancialHealthString() }));
                }
                else
                {
                    _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { ScriptLocalization.PastClubs, _mail.GetClub().ClubName, _mail.GetClub()._financeController.GetFinancialHealthString()}));
                }

                _activeBody = _standardBody;
                SetButtons(ScriptLocalization.Decline, ScriptLocalization.FindOutMore);
                break;

            case Mail.MailType.YouthPlayerReleased:
                _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetPlayer().PlayerName }));
                 _activeBody = _standardBody;
                SetButtons();
                break;

            // Types without a case of their own also reach the fallback below.
            default:
                break;
        }

        // anything not handled above falls back to the standard body
        if (_activeBody == null)
        {
            // The fallback passes null arguments to GetBody and shows no buttons.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, null));
             _activeBody = _standardBody;
            SetButtons();
        }
    }

    /// <summary>
    /// Handles the declining or returning choice for the current mail. Each case may queue
    /// follow-up mails, clear bids, destroy the mail and call GoToLastPanel. After the switch the
    /// mailbox panel is brought in, unless a case returned early.
    /// </summary>
    public void OnBack()
    {
        // Any value of zero or more becomes -2 before the type-specific handling. A mail left in
        // the inbox is therefore no longer pending after OnBack.
        if (_mail._requiresAction >= 0)
        {
            _mail._requiresAction = -2;
        }

        switch (_mail._mailType)
        {
            case Mail.MailType.PlayerInjured1:
            case Mail.MailType.PlayerInjured2:
            case Mail.MailType.PlayerUnwell:
            case Mail.MailType.SpecialistRehab:
            case Mail.MailType.PlayerRecoveryFast:
            case Mail.MailType.PlayerRecoverySlow:
            case Mail.MailType.PlayerReturnsTraining:
            case Mail.MailType.PlayerSuspended:
            case Mail.MailType.PlayerSuspendedManyYellows:
            case Mail.MailType.YouthPlayerDoingWell:
            case Mail.MailType.AcademyFacilitiesPoor:
            case Mail.MailType.YouthPlayerPromoted:
            case Mail.MailType.PlayersWantStyleChange:
            case Mail.MailType.PlayersDontSuitStyle:
            case Mail.MailType.ManagerMoraleLow:
            case Mail.MailType.ManagerNotHappy:
            case Mail.MailType.SquadMoraleLow:
            case Mail.MailType.SquadMoraleHigh:
            case Mail.MailType.CoachDoesntSuitManager:
            case Mail.MailType.PlayerDislikesManager:
            case Mail.MailType.PlayerLikesManager:
            case Mail.MailType.PlayerDislikesCoach:
            case Mail.MailType.PlayerLikesCoach:
            case Mail.MailType.PlayerPrefersCoachStyle:
            case Mail.MailType.PlayerDoesntLikeTrainingGround:
            case Mail.MailType.PlayerLikesManagerStyle:
            case Mail.MailType.ScoutYouthPlayerRecommend:
            case Mail.MailType.ScoutPlayerRecommend:
            case Mail.MailType.ScoutTeamReport:
            case Mail.MailType.ScoutRequestInfo:
            case Mail.MailType.AgentPlayerOffer:
            case Mail.MailType.StaffWantsTraining:
            case Mail.MailType.ManagerRequestFitnessCamp:
            case Mail.MailType.ManagerRequestMoraleCamp:
            case Mail.MailType.ManagerRequestSpecialistTraining:
            case Mail.MailType.ManagerRequestPlayerRehab:
            case Mail.MailType.ManagerUnhappyRequestNo:
            case Mail.MailType.ManagerHappyRequestYes:
                // These types do nothing in the switch: the mail stays and only the mailbox
                // refresh after the switch runs.
                break;

            case Mail.MailType.ManagerSigningReq1stString:
            case Mail.MailType.ManagerSigningReqReserve:
            case Mail.MailType.ManagerSigningReq1stStringUpgrade:
            case Mail.MailType.ManagerSigningReqReserveUpgrade:
                // Declining a signing request drops the player from the shortlist. The mail itself
                // stays in the inbox.
                TransferMarket.RemoveShortlistedPlayer(_mail.GetPlayer());
                GoToLastPanel();
                break;
            case Mail.MailType.ManagerNoPlayerDealRequest_EmailB:
            case Mail.MailType.ManagerNoNewStaffDealRequest_EmailB:
                // The email B variants are the only manager deal requests destroyed on back.
                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            case Mail.MailType.ScoutYouthPlayerRecommend2:
            case Mail.MailType.ManagerStaffRecommend:
                // Goes back without destroying, so these mails stay in the inbox.
                GoToLastPanel();
                break;

            case Mail.MailType.ManagerRequestUnhappy1:
            case Mail.MailType.ManagerRequestUnhappy2:
            case Mail.MailType.ManagerDisapointedNoSigning:
            case Mail.MailType.ManagerUnhappyNoSigning:
            case Mail.MailType.ManagerHappyPlayerSigned:
            case Mail.MailType.ManagersSquadReport:
            case Mail.MailType.ManagerPlayerTerminateRequest:
            case Mail.MailType.ManagerPlayerLoanRequest:
            case Mail.MailType.ManagerNoNewStaffDealRequest:
            case Mail.MailType.ManagerSquadBelow:
            case Mail.MailType.ManagerStaffMemberNoGood:
            case Mail.MailType.ManagerTargetsToHard:
            case Mail.MailType.ManagerBudgetToLowToTarget:
            case Mail.MailType.ManagerTrainingGroundPoor:
            case Mail.MailType.ManagerYouthFacToPoor:
            case Mail.MailType.PlayerBehaviour1:
            case Mail.MailType.PlayerBehaviour2:
            case Mail.MailType.PlayerBehaviour3:
            case Mail.MailType.PlayerBehaviour4:
            case Mail.MailType.PlayerBehaviour5:
            case Mail.MailType.PlayerBehaviour6:
            case Mail.MailType.PlayerBehaviour7:
            case Mail.MailType.ManagerWageBudgetRequest:
            case Mail.MailType.ManagerTransferBudgetRequest:
            case Mail.MailType.ManagerThanksYouBudgetRequest:
            case Mail.MailType.ManagerUnhappyBudgetReqDenied:
            case Mail.MailType.ManagerRequestsBonus:
            case Mail.MailType.ManagerThanksBonus:
            case Mail.MailType.ManagerNotHappyNoBonus:
            case Mail.MailType.ForcePlayingStyleManager1:
            case Mail.MailType.ForcePlayingStyleManager2:
            case Mail.MailType.ForcePlayingStyleStaff1:
            case Mail.MailType.ForcePlayingStyleStaff2:
            case Mail.MailType.MediaReportsManagerInDemand:
            case Mail.MailType.WeeklyFinance:
            case Mail.MailType.OverBudget1:
            case Mail.MailType.OverBudget2:
            case Mail.MailType.OverBudget3:
            case Mail.MailType.JobResponseSuccess:
            case Mail.MailType.JobResponseFailure:
            case Mail.MailType.YouJobOffer:
            case Mail.MailType.YouJobOfferGranted:
            case Mail.MailType.BoardWelcome:
            case Mail.MailType.BoardSetPhilosophy:
            case Mail.MailType.BoardPhilosopyResponse1:
            case Mail.MailType.BoardPhilosopyResponse2:
            case Mail.MailType.BoardFinanceWelcome:
            case Mail.MailType.SponsorshipIntroduction:
            case Mail.MailType.SupportersHappyPhilosophy:
            case Mail.MailType.SupportersHappyPhilosophyDifferent:
            case Mail.MailType.SupportersNotHappyPhilosophy:
            case Mail.MailType.ManagerIntroduction:
            case Mail.MailType.ScoutIntroduction:
            case Mail.MailType.ComManagerIntroduction:
            case Mail.MailType.BoardProgressConcernsDec:
            case Mail.MailType.BoardProgressConcernsJan:
            case Mail.MailType.BoardProgressSatisfiedDec:
            case Mail.MailType.BoardProgressSatisfiedJan:
            case Mail.MailType.BoardProgressPleasedDec:
            case Mail.MailType.BoardProgressPleasedJan:
            case Mail.MailType.BoardConfInManager1:
            case Mail.MailType.BoardConfInManager2:
            case Mail.MailType.BoardSacksManager:
            case Mail.MailType.YouSackManagerBoardHappy:
            case Mail.MailType.BoardWantsToSackYou:
            case Mail.MailType.ExBoardMemberAdvice:
            case Mail.MailType.YouSackManagerBoardNotHappy:
            case Mail.MailType.BoardSacksYou:
            case Mail.MailType.BoardNoNewDealYou:
            case Mail.MailType.BoardNewDealYou:
            case Mail.MailType.NewBoardAtClub:
            case Mail.MailType.NewBoardInstalledAtClub:
            case Mail.MailType.FansWantManagerSacked:
            case Mail.MailType.FansWantYouSack:
            case Mail.MailType.UpgradeSeatingConfirmed:
            case Mail.MailType.UpgradeSeatingCompleted:
            case Mail.MailType.UpgradeStadiumConfirmed:
            case Mail.MailType.UpgradeStadiumCompleted:
            case Mail.MailType.UpgradeFacilitiesConfirmed:
            case Mail.MailType.UpgradeFacilitiesCompleted:
            case Mail.MailType.UpgradeTrainingGConfirmed:
            case Mail.MailType.UpgradeTrainingGCompleted:
            case Mail.MailType.UpgradeAcademyConfirmed:
            case Mail.MailType.UpgradeAcademyCompleted:
            case Mail.MailType.UpgradeTimescales:
            case Mail.MailType.FansNotHappyNoTickets:
            case Mail.MailType.FansNotHappyWithAmbition:
            case Mail.MailType.FansNotHappyStadium:
            case Mail.MailType.FansNotHappyFacilities:
            case Mail.MailType.FansDelightedTicketPrices:
            case Mail.MailType.FansHappyTicketPrices:
            case Mail.MailType.FansSatisfiedTicketPrices:
            case Mail.MailType.FansNotHappyTicketPrices:
            case Mail.MailType.FansDisgustedTicketPrices:
            case Mail.MailType.AgentPlayerOfferBung:
            case Mail.MailType.AgentPlayerBoardSuprised:
            case Mail.MailType.AgentOffersIllegalPlayer:
            case Mail.MailType.BoardInternalInvestigation:
            case Mail.MailType.BoardDemandsResignation:
            case Mail.MailType.BoardDismissesYou:
            case Mail.MailType.BoardAcceptsResignation:
            case Mail.MailType.BoardSupportsYou:
            case Mail.MailType.InvestigationOutcomeNothing:
            case Mail.MailType.InvestigationOutcomeGuilty:
            case Mail.MailType.TerminateContractBoardRefusal1:
            case Mail.MailType.TerminateContractBoardRefusal2:
            case Mail.MailType.TerminateContractAgreed:
            case Mail.MailType.TransferListRemoval:
            case Mail.MailType.TransferListAccepted:
            case Mail.MailType.TransferListBlocked:
            case Mail.MailType.TransferOfferWithdrawn:
            case Mail.MailType.TransferOfferAccepted:
            case Mail.MailType.TransferCompleted:
            case Mail.MailType.TransferCancelled:
            case Mail.MailType.PlayerTransferRequest:
            case Mail.MailType.ManagerEnquiryPlayer:
            case Mail.MailType.LoanPlayerAgreed:
            case Mail.MailType.LoanEnquiryPlayerRefused:
            case Mail.MailType.LoanEnquiryPlayerBlocked:
            case Mail.MailType.PlayerNoNewDeal:
            case Mail.MailType.PersonRetiring:
            case Mail.MailType.LoanOfferPlayerReject:
            case Mail.MailType.LoanOfferPlayerAccepted:
            case Mail.MailType.LoanPlayerClubRecall:
            case Mail.MailType.LoanPlayerUsRecall:
            case Mail.MailType.PlayerUnhappyListed:
            case Mail.MailType.LoanOfferClubAccept:
            case Mail.MailType.StaffVacancyNotFilled1:
            case Mail.MailType.StaffVacancyNotFilled2:
            case Mail.MailType.YourTransferOfferRejected1:
            case Mail.MailType.YourTransferOfferRejected2:
            case Mail.MailType.YourTransferOfferRejected3:
            case Mail.MailType.YourTransferOfferAccepted:
            case Mail.MailType.YourTransferFailed:
            case Mail.MailType.YourTransferCompleted:
            case Mail.MailType.StaffOfferNo:
            case Mail.MailType.StaffOfferAccepted:
            case Mail.MailType.StaffTransferComplete:
            case Mail.MailType.StaffTransferBlocked:
            case Mail.MailType.StaffTransferFailed:
            case Mail.MailType.PlayerUnhappyNoDeal:
            case Mail.MailType.PlayerWantsImprovedDeal:
            case Mail.MailType.ContractRenewalNo:
            case Mail.MailType.ContractRenewalAccepted:
            case Mail.MailType.ContractRenewalRejected:
            case Mail.MailType.ContractRenewalNotInterested:
            case Mail.MailType.NewContractOfferRejected:
            case Mail.MailType.NewContractOfferConfirmed:
            case Mail.MailType.ContractOfferInterested:

                // Declining any type in this large group clears an open bid, looked up by player
                // ID first and by staff ID otherwise, and then destroys the mail. When the ID is
                // not in DataManager, Find returns null and that null is what the ClearPlayerBid
                // call receives.
                if (_mail._playerID != -1)
                {
                    Player player = DataManager.Instance.Players.Find(p => p.PlayerID == _mail._playerID);
                     TransferMarket.ClearPlayerBid(player);
                }
                else if (_mail._staffID != -1)
                {
                    Staff staff = DataManager.Instance.Staff.Find(s => s.StaffID == _mail._staffID);
                     StaffTransferMarket.ClearPlayerBid(staff);
                }
                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            case Mail.MailType.TransferOfferReceived1:
                // The user's club is needed for the rating comparison below.
                Club myClub = GameManager.Instance.GetMyClub();

                // This is set only when the offering club's rating exceeds the user's club by more
                // than 8. A roll in 0..999 then decides: a player below 50 morale always wants
                // out, a first-string player does on rolls 0..400 (401 in 1000), and a reserve on
                // 0..700 (701 in 1000). Ratings of 80 and 71 pass the first test; 80 and 72 do
                // not.
                bool wantToInstantSell = false;

                // if more than 8 club stregth difference we chance them wanting to disrupt a team financially
                if (_mail.GetClub().GetClubRating() > myClub.GetClubRating() + 8)
                {
                    int chance = UnityEngine.Random.Range(0, 1000);

                        if (_mail.GetPlayer().Morale < 50 || (_mail.GetPlayer()._squadStatus == SquadStatus.FirstString && chance <= 400) || (_mail.GetPlayer()._squadStatus == SquadStatus.Reserves && chance <= 700))
                        {
                            wantToInstantSell = true;
                        }
                }

                // if this was the first refusal or the window is closed, the offer ends here
                if (  _mail._value3 == 0 || (GameManager.IsTransferWindowOpen() == false))
                {
                    // A player who wanted the move and is refused here loses all morale above 20.
                    // At morale 65 AdjustMorale receives -45; a player at 20 or below is left
                    // alone.
                    if (wantToInstantSell == true)
                    {
                        float moraleDrop = _mail.GetPlayer().Morale;

                        if (moraleDrop > 20)
                        {
                            _mail.GetPlayer().AdjustMorale(-(moraleDrop - 20));
                        }
                    }

                    // Range(0, 100) returns 0..99, so values 51..99 pass. That gives 49 chances in
                    // 100 of queuing a withdrawn mail from the offering club's manager.
                    if (UnityEngine.Random.Range(0, 100) > 50)
                    {
                        MailManager.AddMail(Mail.MailType.TransferOfferWithdrawn, Mail.GetManagerAtClubAddressLine(_mail.GetClub()), 30, 1, -1, _mail.GetPlayer(), null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3);
                     }

                    // if 10 club strength points higher would be happy to move
                    if (_mail.GetClub().GetClubRating() > _mail.GetPlayer().GetActiveRating() + 10)
                    {
                        // This branch runs when the offering club's rating beats the player's
                        // active rating by more than 10; 85 against a player rated 74 passes,
                        // since 85 > 84. The wage from GetDisgruntledWageDemand and a term from
                        // GetRandomAgentTerm go into a PlayerInDemandWantsNewDeal mail, sent under
                        // the agent name for the player's preferred playstyle.
                        int demandWage = _mail.GetPlayer().GetDisgruntledWageDemand(_mail.GetClub());
                        MailManager.AddMail(Mail.MailType.PlayerInDemandWantsNewDeal, string.Format("{0}", Utils.GetAgentName((PlayStyle)_mail.GetPlayer().PreferredPlaystyle)), 30, 1, -2, _mail.GetPlayer(), null, null, demandWage, null, StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetPlayer().GetAge(), _mail.GetPlayer().GetRemainingContractMonths()));
                    }

                }
                // otherwise the club comes back with a second offer
                else
                {
                    if (wantToInstantSell == true)
                    {
                        // A player who wanted the move shows a ticker message urging the club to
                        // accept before the second offer arrives.
                        PanelManager.Instance.ShowTickerTapeMessage(_mail.GetPlayer(), TickerTapeEntry.TickerTapePanelType.PlayerUrgesClubToAcceptOffer, null, ScriptLocalization.ButtonOkay, 0, _mail.GetClub().ClubID);
                    }

                    // The second offer carries this mail's value1, value2 and value3.
                    // TransferOfferReceived2 then scales its shown fee by value3.
                    MailManager.AddMail(Mail.MailType.TransferOfferReceived2, Mail.GetManagerAtClubAddressLine(_mail.GetClub()), 30, 1, 0, _mail.GetPlayer(), null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3);
                }
                // Destroyed on both branches, so each refusal replaces this mail with whatever
                // follow-ups were queued.
                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            case Mail.MailType.TransferOfferReceived2:
                // The second offer ends here when value3 is 1 or the window is closed; otherwise a
                // third offer is queued. In the ending branch the board can still sell, if the
                // window is open and AreBoardSellingPlayer agrees to value1, value2 and a random
                // term, which sends TransferCompletedBoard instead of the withdrawal and in-demand
                // checks.
                if (_mail._value3 == 1 || (GameManager.IsTransferWindowOpen() == false))
                {
                    if (GameManager.IsTransferWindowOpen() && TransferMarket.AreBoardSellingPlayer(_mail.GetClub(), _mail.GetPlayer(), _mail._value1, _mail._value2, StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetPlayer().GetAge(), _mail.GetPlayer().GetRemainingContractMonths())))
                    {
                        MailManager.AddMail(Mail.MailType.TransferCompletedBoard, string.Format(ScriptLocalization.The_Board), 30, 0, -1, _mail.GetPlayer(), null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3);
                        
                    }
                    else
                    {
                        // 50% chance enquiry is withdrawn if rejected
                        if (UnityEngine.Random.Range(0, 100) > 50)
                        {
                            MailManager.AddMail(Mail.MailType.TransferOfferWithdrawn, Mail.GetManagerAtClubAddressLine(_mail.GetClub()), 30, 1, -2, _mail.GetPlayer(), null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3);
                        }

                        // if 10 club strength points higher would be happy to move
                        if (_mail.GetClub().GetClubRating() > _mail.GetPlayer().GetActiveRating() + 10)
                        {
                            int demandWage = _mail.GetPlayer().GetDisgruntledWageDemand(_mail.GetClub());
                            MailManager.AddMail(Mail.MailType.PlayerInDemandWantsNewDeal, string.Format("{0}", Utils.GetAgentName((PlayStyle)_mail.GetPlayer().PreferredPlaystyle)), 30, 0, -2, _mail.GetPlayer(), null, null, demandWage, null, StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetPlayer().GetAge(), _mail.GetPlayer().GetRemainingContractMonths()));
                        }
                    }
                }
                else
                {
                    MailManager.AddMail(Mail.MailType.TransferOfferReceived3, Mail.GetManagerAtClubAddressLine(_mail.GetClub()), 30, 1, 0, _mail.GetPlayer(), null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3);
                }
                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            case Mail.MailType.TransferOfferReceived3:
                // A third refusal always ends the exchange. The board may overrule and sell while
                // the window is open; otherwise the same 49-in-100 withdrawal roll and rating
                // check as the earlier rounds apply.
                if (GameManager.IsTransferWindowOpen() && TransferMarket.AreBoardSellingPlayer(_mail.GetClub(), _mail.GetPlayer(), _mail._value1, _mail._value2, StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetPlayer().GetAge(), _mail.GetPlayer().GetRemainingContractMonths())))
                    {
                        MailManager.AddMail(Mail.MailType.TransferCompletedBoard, string.Format(ScriptLocalization.The_Board), 30, 0, -1, _mail.GetPlayer(), null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3);
                    }
                    else
                    {
                        // 50% chance enquiry is withdrawn if rejected
                        if (UnityEngine.Random.Range(0, 100) > 50)
                        {
                            MailManager.AddMail(Mail.MailType.TransferOfferWithdrawn, Mail.GetManagerAtClubAddressLine(_mail.GetClub()), 30, 1, -2, _mail.GetPlayer(), null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3, 0, 0);
                        }

                        // if 10 club strength points higher would be happy to move
                        if (_mail.GetClub().GetClubRating() > _mail.GetPlayer().GetActiveRating() + 10)
                        {
                            int demandWage = _mail.GetPlayer().GetDisgruntledWageDemand(_mail.GetClub());
                            MailManager.AddMail(Mail.MailType.PlayerInDemandWantsNewDeal, string.Format("{0}", Utils.GetAgentName((PlayStyle)_mail.GetPlayer().PreferredPlaystyle)), 30, 0, -2, _mail.GetPlayer(), null, null, demandWage, null, StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetPlayer().GetAge(), _mail.GetPlayer().GetRemainingContractMonths()));
                        }
                    }
                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            case Mail.MailType.ManagerNewPlayerDealRequest:
            case Mail.MailType.ManagerNewStaffDealRequest:
            case Mail.MailType.YourTransferBlocked:
            case Mail.MailType.PlayerWantsDeal:
            case Mail.MailType.ContractRenewalTooLow:
            case Mail.MailType.BoardBlocksContractBudget:
            case Mail.MailType.TransferCompletedBoard:
            case Mail.MailType.ManagerDontSellPlayer:
            case Mail.MailType.ManagerDontSellPlayerRes:
            case Mail.MailType.ManagerUnhappyWithSale:
            case Mail.MailType.ManagerUnhappyWithSaleRes:
                // These go back a panel and keep the mail in the inbox.
                GoToLastPanel();
                break;


            case Mail.MailType.ContractOfferConsider:
                 // Nothing happens here beyond the mailbox refresh after the switch.
                 break;

            case Mail.MailType.ContractOfferInviteBetterOffer:
                // we'll allow them to outbid one offer, this will of effected the fee if player or wage if staff
                MailManager.DestroyMail(_mail);
                // The mail is destroyed before this lookup. The bid is then cleared by player ID,
                // or by staff ID when there is no player.
                if (_mail._playerID != -1)
                {
                    Player player = DataManager.Instance.Players.Find(p => p.PlayerID == _mail._playerID);
                    TransferMarket.ClearPlayerBid(player);

                }
                else if (_mail._staffID != -1)
                {
                    Staff staff = DataManager.Instance.Staff.Find(s => s.StaffID == _mail._staffID);
                    StaffTransferMarket.ClearPlayerBid(staff);
                }

                GoToLastPanel();
                break;

            case Mail.MailType.ContractRenewalProposeOffer:
                if (_mail._playerID != -1)
                {
                    // Refusing a renewal proposal queues a ContractRenewalRejected mail from the
                    // agent chosen by the person's preferred playstyle. If no player or staff
                    // member matches the ID, nothing is sent, but the mail is still destroyed.
                    Player player = DataManager.Instance.Players.Find(p => p.PlayerID == _mail._playerID);

                    if (player != null)
                    {
                        string AOR = string.Format("{0}", Utils.GetAgentName((PlayStyle)player.PreferredPlaystyle));
                        MailManager.AddMail(Mail.MailType.ContractRenewalRejected, AOR, 30, 1, -2, player);
                    }
                }
                else
                {
                    Staff staff = DataManager.Instance.Staff.Find(p => p.StaffID == _mail._staffID);

                    if (staff != null)
                    {
                        string AOR = string.Format("{0}", Utils.GetAgentName((PlayStyle)staff.PreferredPlaystyle));
                        MailManager.AddMail(Mail.MailType.ContractRenewalRejected, AOR, 30, 1, -2, null, staff);
                    }
                }
                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            case Mail.MailType.StaffApproachRequest:
                // The staff member is asked directly only when the approaching club's rating beats
                // their morale-adjusted attractiveness by more than 6. A rating of 75 against 68
                // passes (75 > 74); against 69 it does not.
                if (_mail.GetClub().GetClubRating() > _mail.GetStaff().GetAtrractivenessWithMorale() + 6)
                {
                    string staffApproachAOr = string.Format("{0}", _mail.GetStaff().Name);
                    MailManager.AddMail(Mail.MailType.StaffApproachStaffRequest, staffApproachAOr, 30, 1, -2, null, _mail.GetStaff(), _mail.GetClub(), _mail._value1, null, _mail._value2);
                }

                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            case Mail.MailType.StaffApproachStaffRequest:
                // Refusing the staff member's own request makes them leave only past a margin of
                // 12. A rating of 80 against 67 passes (80 > 79). In that case MoraleManager also
                // updates their morale for the refusal.
                if (_mail.GetClub().GetClubRating() > _mail.GetStaff().GetAtrractivenessWithMorale() + 12)
                {
                    string staffApproachAOr = string.Format("{0}", _mail.GetStaff().Name);
                    MailManager.AddMail(Mail.MailType.StaffApproachStaffWillLeave, staffApproachAOr, 30, 1, -2, null, _mail.GetStaff(), _mail.GetClub(), _mail._value1, null, _mail._value2);
                    MoraleManager.UpdateStaffMoraleAfterRefusedTransferOrContract(_mail.GetStaff());
                }

                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            case Mail.MailType.PlayerInDemandWantsNewDeal:

                // Only players below 50 morale can protest. With 8 matches played out of 20 club
                // games the share is 0.4, under 0.5, so the player refuses renewal and a transfer
                // request ticker opens. With no club games played, the float division gives
                // infinity or NaN, neither of which is below 0.5, so there is no protest.
                if (_mail.GetPlayer().Morale < 50)
                {
                    // find out if hes played the amount of games in past to want to move, allow protest
                    int games = GameManager.Instance.GetMyClub().GetGamesPlayed();
                    float minuntesPercentage = (float)_mail.GetPlayer().GetSeasonStats()._matchesPlayed / (float)games;

                    if (minuntesPercentage < 0.5f)
                    {
                        _mail.GetPlayer().SetWontRenewContract();
                        PanelManager.Instance.ShowTickerTapeMessage(_mail.GetPlayer(), TickerTapeEntry.TickerTapePanelType.PlayerTransferRequest, ScriptLocalization.Decline, ScriptLocalization.Accept, 1);
                    }
                }

                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            case Mail.MailType.LoanEnquiryPlayer:
            case Mail.MailType.LoanOfferClub:
            case Mail.MailType.SponsorRenewal:
                // Declining these only destroys this one mail. For LoanEnquiryPlayer, OnAccept
                // instead clears every loan enquiry for the player.
                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            case Mail.MailType.SponsorOfferGood:
            case Mail.MailType.SponsorOfferNotGood:
                // The popup gets the type, value2, value3, value4, the mail, the mailbox and
                // value5 less one. The early return skips the mailbox refresh so the popup stays
                // in front, and the mail is neither destroyed nor left through GoToLastPanel.
                if (sponsorshipPopUp != null)
                {
                    sponsorshipPopUp.SetSponsorshipType((SponsorshipType)_mail._value1, _mail._value2, _mail._value3, _mail._value4, _mail, _mailBoxPanel, _mail._value5 - 1);
                    sponsorshipPopUp.BringIn();
                }
                return;

            case Mail.MailType.SponsorOfferYesOrNo:
                // Rejecting asks SponsorshipManager for the next random sponsor of the same type.
                // With value5 at 1 or below, the new offer is created with 0 and true; otherwise
                // with value5 - 1 and false, so a value5 of 3 passes 2. Both calls pass 5 as the
                // last argument.
                if (_mail._value5 <= 1)
                {
                    int nextSponsor = SponsorshipManager.GetNextRandomSponsor(_mail.GetClub(), (SponsorshipType)_mail._value1, _mail._value2);
                    _mail.GetClub()._financeController.CreateSponsorOffer((SponsorshipType)_mail._value1, nextSponsor, 0, true, 5);
                }
                else
                {
                    int nextSponsor = SponsorshipManager.GetNextRandomSponsor(_mail.GetClub(), (SponsorshipType)_mail._value1, _mail._value2);
                    _mail.GetClub()._financeController.CreateSponsorOffer((SponsorshipType)_mail._value1, nextSponsor, _mail._value5 - 1, false, 5);
                }
                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            case Mail.MailType.StaffJobApply:
            case Mail.MailType.StaffJobApply2:
            case Mail.MailType.WageBudgetIncreaseRequest:
            case Mail.MailType.AllBudgetsIncreaseRequest:
                // These go back a panel and keep the mail.
                GoToLastPanel();
                break;

                case Mail.MailType.JobEmail1:
            case Mail.MailType.JobEmail2:
            case Mail.MailType.JobEmail3:
            case Mail.MailType.JobEmail4:
            case Mail.MailType.JobEmail5:
                // Declining a job email removes it from the inbox.
                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            default:
                break;
        }

        // Runs after every case that does not return early, including those that already called
        // GoToLastPanel.
        if (_mailBoxPanel != null)
        {
            _mailBoxPanel.BringIn();
        }
    }

    /// <summary>
    /// Carries out the accepting choice for the current mail. Unlike OnBack, it never brings in the
    /// mailbox panel itself. Cases leave through GoToLastPanel, a data card, a popup or the
    /// interview panel, or do nothing.
    /// </summary>
    public void OnAccept()
    {
        // The same clearing as in OnBack: a pending value of zero or more becomes -2 before the
        // type is handled.
        if (_mail._requiresAction >= 0)
        {
            _mail._requiresAction = -2;
        }

        switch (_mail._mailType)
        {
            // Items where nothing required to do to accept!
            case Mail.MailType.PlayerInjured1:
            case Mail.MailType.PlayerInjured2:
            case Mail.MailType.PlayerUnwell:
            case Mail.MailType.SpecialistRehab:
            case Mail.MailType.PlayerRecoveryFast:
            case Mail.MailType.PlayerRecoverySlow:
            case Mail.MailType.YouthPlayerDoingWell:
            case Mail.MailType.AcademyFacilitiesPoor:
            case Mail.MailType.YouthPlayerPromoted:
            case Mail.MailType.PlayersWantStyleChange:
            case Mail.MailType.PlayersDontSuitStyle:
            case Mail.MailType.ManagerMoraleLow:
            case Mail.MailType.ManagerNotHappy:
            case Mail.MailType.SquadMoraleLow:
            case Mail.MailType.SquadMoraleHigh:
            case Mail.MailType.CoachDoesntSuitManager:
            case Mail.MailType.PlayerDislikesManager:
            case Mail.MailType.PlayerLikesManager:
            case Mail.MailType.PlayerDislikesCoach:
            case Mail.MailType.PlayerLikesCoach:
            case Mail.MailType.PlayerPrefersCoachStyle:
            case Mail.MailType.PlayerDoesntLikeTrainingGround:
            case Mail.MailType.PlayerLikesManagerStyle:
            case Mail.MailType.ScoutYouthPlayerRecommend:
            case Mail.MailType.ScoutPlayerRecommend:
            case Mail.MailType.ScoutTeamReport:
            case Mail.MailType.ScoutRequestInfo:
            case Mail.MailType.AgentPlayerOffer:
            case Mail.MailType.StaffWantsTraining:
            case Mail.MailType.ManagerRequestFitnessCamp:
            case Mail.MailType.ManagerRequestMoraleCamp:
            case Mail.MailType.ManagerRequestSpecialistTraining:
            case Mail.MailType.ManagerRequestPlayerRehab:
            case Mail.MailType.ManagerUnhappyRequestNo:
            case Mail.MailType.ManagerHappyRequestYes:
                // Accepting these changes nothing; the mail stays and no panel changes.
                break;

            case Mail.MailType.PlayerReturnsTraining:
                // The physio report button opens the staff card for the mail's staff member.
                OnSelectStaffCard();
                break;

            // Items that don't have an ODP but have a BackPanel
            case Mail.MailType.PlayerSuspended:
            case Mail.MailType.PlayerSuspendedManyYellows:
            case Mail.MailType.ManagerSigningReq1stString:
            case Mail.MailType.ManagerSigningReqReserve:
            case Mail.MailType.ManagerSigningReq1stStringUpgrade:
            case Mail.MailType.ManagerSigningReqReserveUpgrade:
                // The mail is destroyed before the card opens. The player is found by ID in
                // DataManager, and the card opens only when the ID is not -1 and _playerDataCard
                // is assigned.
                MailManager.DestroyMail(_mail);
                if (_mail._playerID != -1 && _playerDataCard != null)
                {
                    Player player = DataManager.Instance.Players.Find(p => p.PlayerID == _mail._playerID);
                    _playerDataCard.SetPlayer(player);
                    _playerDataCard.BringIn();
                }
                break;

            case Mail.MailType.ManagerStaffRecommend:
                // The recommended staff member's card opens only when the mail has a staff ID and
                // _staffDataCard is assigned. The mail stays in the inbox.
                if (_mail._staffID != -1 && _staffDataCard != null)
                {
                    _staffDataCard.SetStaff(_mail.GetStaff());
                    _staffDataCard.BringIn();
                }
                break;

            case Mail.MailType.ManagerHappyPlayerSigned:
            case Mail.MailType.ManagerPlayerTerminateRequest:
            case Mail.MailType.ManagerPlayerLoanRequest:
                // Opens the player card through the own-club or other-club choice, and keeps the
                // mail.
                OnSelectPlayerCard();
                break;

            case Mail.MailType.ManagerRequestUnhappy1:
            case Mail.MailType.ManagerRequestUnhappy2:
            case Mail.MailType.ManagerDisapointedNoSigning:
            case Mail.MailType.ManagerUnhappyNoSigning:
            case Mail.MailType.ManagersSquadReport:
            case Mail.MailType.ManagerNoNewStaffDealRequest:
            case Mail.MailType.ManagerSquadBelow:
            case Mail.MailType.ManagerStaffMemberNoGood:
            case Mail.MailType.ManagerTargetsToHard:
            case Mail.MailType.ManagerBudgetToLowToTarget:
            case Mail.MailType.ManagerTrainingGroundPoor:
            case Mail.MailType.ManagerYouthFacToPoor:
            case Mail.MailType.PlayerBehaviour1:
            case Mail.MailType.PlayerBehaviour2:
            case Mail.MailType.PlayerBehaviour3:
            case Mail.MailType.PlayerBehaviour4:
            case Mail.MailType.PlayerBehaviour5:
            case Mail.MailType.PlayerBehaviour6:
            case Mail.MailType.PlayerBehaviour7:
            case Mail.MailType.ManagerWageBudgetRequest:
            case Mail.MailType.ManagerTransferBudgetRequest:
            case Mail.MailType.ManagerThanksYouBudgetRequest:
            case Mail.MailType.ManagerUnhappyBudgetReqDenied:
            case Mail.MailType.ManagerRequestsBonus:
            case Mail.MailType.ManagerThanksBonus:
            case Mail.MailType.ManagerNotHappyNoBonus:
            case Mail.MailType.ForcePlayingStyleManager1:
            case Mail.MailType.ForcePlayingStyleManager2:
            case Mail.MailType.ForcePlayingStyleStaff1:
            case Mail.MailType.ForcePlayingStyleStaff2:
            case Mail.MailType.MediaReportsManagerInDemand:
            case Mail.MailType.WeeklyFinance:
            case Mail.MailType.OverBudget1:
            case Mail.MailType.OverBudget2:
            case Mail.MailType.OverBudget3:
            case Mail.MailType.JobResponseSuccess:
            case Mail.MailType.JobResponseFailure:
            case Mail.MailType.YouJobOffer:
            case Mail.MailType.YouJobOfferGranted:
            case Mail.MailType.BoardWelcome:
            case Mail.MailType.BoardSetPhilosophy:
            case Mail.MailType.BoardPhilosopyResponse1:
            case Mail.MailType.BoardPhilosopyResponse2:
            case Mail.MailType.BoardFinanceWelcome:
            case Mail.MailType.SponsorshipIntroduction:
            case Mail.MailType.SupportersHappyPhilosophy:
            case Mail.MailType.SupportersHappyPhilosophyDifferent:
            case Mail.MailType.SupportersNotHappyPhilosophy:
            case Mail.MailType.ManagerIntroduction:
            case Mail.MailType.ScoutIntroduction:
            case Mail.MailType.ComManagerIntroduction:
            case Mail.MailType.BoardProgressConcernsDec:
            case Mail.MailType.BoardProgressConcernsJan:
            case Mail.MailType.BoardProgressSatisfiedDec:
            case Mail.MailType.BoardProgressSatisfiedJan:
            case Mail.MailType.BoardProgressPleasedDec:
            case Mail.MailType.BoardProgressPleasedJan:
            case Mail.MailType.BoardConfInManager1:
            case Mail.MailType.BoardConfInManager2:
            case Mail.MailType.BoardSacksManager:
            case Mail.MailType.YouSackManagerBoardHappy:
            case Mail.MailType.BoardWantsToSackYou:
            case Mail.MailType.ExBoardMemberAdvice:
            case Mail.MailType.YouSackManagerBoardNotHappy:
            case Mail.MailType.BoardSacksYou:
            case Mail.MailType.BoardNoNewDealYou:
            case Mail.MailType.BoardNewDealYou:
            case Mail.MailType.NewBoardAtClub:
            case Mail.MailType.NewBoardInstalledAtClub:
            case Mail.MailType.FansWantManagerSacked:
            case Mail.MailType.FansWantYouSack:
            case Mail.MailType.UpgradeSeatingConfirmed:
            case Mail.MailType.UpgradeSeatingCompleted:
            case Mail.MailType.UpgradeStadiumConfirmed:
            case Mail.MailType.UpgradeStadiumCompleted:

            case Mail.MailType.UpgradeFacilitiesConfirmed:
            case Mail.MailType.UpgradeFacilitiesCompleted:
            case Mail.MailType.UpgradeTrainingGConfirmed:
            case Mail.MailType.UpgradeTrainingGCompleted:
            case Mail.MailType.UpgradeAcademyConfirmed:
            case Mail.MailType.UpgradeAcademyCompleted:
            case Mail.MailType.UpgradeTimescales:
            case Mail.MailType.FansNotHappyNoTickets:
            case Mail.MailType.FansNotHappyWithAmbition:
            case Mail.MailType.FansNotHappyStadium:
            case Mail.MailType.FansNotHappyFacilities:
            case Mail.MailType.FansDelightedTicketPrices:
            case Mail.MailType.FansHappyTicketPrices:
            case Mail.MailType.FansSatisfiedTicketPrices:
            case Mail.MailType.FansNotHappyTicketPrices:
            case Mail.MailType.FansDisgustedTicketPrices:
            case Mail.MailType.AgentPlayerOfferBung:
            case Mail.MailType.AgentPlayerBoardSuprised:
            case Mail.MailType.AgentOffersIllegalPlayer:
            case Mail.MailType.BoardInternalInvestigation:
            case Mail.MailType.BoardDemandsResignation:
            case Mail.MailType.BoardDismissesYou:
            case Mail.MailType.BoardAcceptsResignation:
            case Mail.MailType.BoardSupportsYou:
            case Mail.MailType.InvestigationOutcomeNothing:
            case Mail.MailType.InvestigationOutcomeGuilty:
            case Mail.MailType.TerminateContractBoardRefusal1:
            case Mail.MailType.TerminateContractBoardRefusal2:
            case Mail.MailType.TerminateContractAgreed:
            case Mail.MailType.TransferListRemoval:
            case Mail.MailType.TransferListAccepted:
            case Mail.MailType.TransferListBlocked:
            case Mail.MailType.TransferOfferWithdrawn:
            case Mail.MailType.TransferOfferAccepted:
            case Mail.MailType.TransferCompleted:
            case Mail.MailType.TransferCancelled:
            case Mail.MailType.PlayerTransferRequest:
            case Mail.MailType.ManagerEnquiryPlayer:
            case Mail.MailType.LoanPlayerAgreed:
            case Mail.MailType.LoanEnquiryPlayerRefused:
            case Mail.MailType.LoanEnquiryPlayerBlocked:
            case Mail.MailType.PlayerNoNewDeal:
            case Mail.MailType.PersonRetiring:
            case Mail.MailType.LoanOfferPlayerReject:
            case Mail.MailType.LoanOfferPlayerAccepted:
            case Mail.MailType.LoanPlayerClubRecall:
            case Mail.MailType.LoanPlayerUsRecall:
            case Mail.MailType.PlayerUnhappyListed:
            case Mail.MailType.LoanOfferClubAccept:
            case Mail.MailType.StaffVacancyNotFilled1:
            case Mail.MailType.StaffVacancyNotFilled2:
            case Mail.MailType.YourTransferOfferRejected1:
            case Mail.MailType.YourTransferOfferRejected2:
                
                // For this group, accepting acts only when the mail has a player and
                // _contractPopUp is assigned. The mail is then destroyed and _updateOfferPopup
                // opens for that player with value1. Otherwise nothing happens.
                if (_mail._playerID != -1 && _contractPopUp != null)
                {

                    MailManager.DestroyMail(_mail);
                    _updateOfferPopup.SetPlayer(_mail.GetPlayer(), _mail._value1);
                    _updateOfferPopup.BringIn();
                }
                break;

            case Mail.MailType.TransferOfferReceived1:
            case Mail.MailType.TransferOfferReceived2:
            case Mail.MailType.TransferOfferReceived3:
                // The player accepts the buyer's personal terms when the offered wage value2
                // reaches the larger of a morale-scaled share of the current wage and
                // GetMinimumWage. At morale 80 the factor (80 + 20) / 100 is exactly 1, so a
                // 10,000 wage asks for 3,000 unless the minimum wage is higher.
                float requestedMinimum = Mathf.Max(_mail.GetPlayer().Wage * 0.30f * (((_mail.GetPlayer().Morale) + 20) / 100), _mail.GetPlayer().GetMinimumWage());
                // Logs the offered wage, the threshold and the morale every time, whichever way
                // the check below goes.
                Debug.Log(string.Format("Personal terms rejected - Wage Offered = {0}, Wage player is looking for = {1}, Player morale = {2}", _mail._value2, requestedMinimum, _mail.GetPlayer().Morale));
                if (_mail._value2 >= requestedMinimum)
                {
                    
                    // The contract length comes from the player's age and remaining contract
                    // months through GetRandomAgentTerm.
                    int contractLength = StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetPlayer().GetAge(), _mail.GetPlayer().GetRemainingContractMonths());
                    // The fee repeats the scaling of the offer mails. For the first offer, value3
                    // of 0, 1 and 2 give 100%, 70% and 50% of value1. For the second, 1 and 2 give
                    // 100% and 70%. The third pays value1. A value3 outside those cases leaves the
                    // fee at 0.
                    float fee = 0;

                    if (_mail._mailType == Mail.MailType.TransferOfferReceived1)
                    {
                        switch (_mail._value3)
                        {
                            case 0:
                                fee = _mail._value1;
                                break;
                            case 1:
                                fee = _mail._value1 * 0.7f;
                                break;
                            case 2:
                                fee = _mail._value1 * 0.5f;
                                break;
                        }
                    }
                    else if (_mail._mailType == Mail.MailType.TransferOfferReceived2)
                    {
                        switch (_mail._value3)
                        {
                            case 1:
                                fee = _mail._value1;
                                break;
                            case 2:
                                fee = _mail._value1 * 0.7f;
                                break;
                        }
                    }
                    else
                    {
                        fee = _mail._value1;
                    }

                    Club myClub = GameManager.Instance.GetMyClub();

                    // The user's club manager is the one who complains through the ticker messages
                    // below.
                    Staff manager = GameManager.Instance.GetMyClub().GetStaffMember(StaffType.Manager);
                    string playerSALOR = manager.Name;

                    // the manager complains about selling a first team player or a good reserve
                    if (_mail.GetPlayer()._squadStatus == SquadStatus.FirstString)
                    {
                        // Selling any first-string player always shows the manager's unhappy
                        // ticker, tagged with the player and the buying club IDs.
                        PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerUnhappyWithSale, null, ScriptLocalization.ButtonOkay, 1, _mail.GetPlayer().PlayerID, _mail.GetClub().ClubID);
                    }
                    else if (_mail.GetPlayer()._squadStatus == SquadStatus.Reserves && _mail.GetPlayer().GetActiveRating() > myClub.GetClubRating() - 4)
                    {
                        // A reserve counts as worth complaining about when the active rating
                        // exceeds the club rating minus 4. With a club rating of 70, a reserve
                        // rated 67 triggers it and one rated 66 does not.
                        PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerUnhappyWithSaleRes, null, ScriptLocalization.ButtonOkay, 1, _mail.GetPlayer().PlayerID, _mail.GetClub().ClubID);
                    }

                    // The fee is rounded the same way as the shown offer. The buying club then
                    // hires the player with wage value2, that fee and the term, and a
                    // TransferCompleted mail reports the rounded fee.
                    fee = TransfersMakeOfferPopUp.RoundTransferFee((int)fee);
                    _mail.GetClub()._squadController.Hire(_mail.GetPlayer(), _mail._value2, (int)fee, contractLength);
                    MailManager.AddMail(Mail.MailType.TransferCompleted, string.Format(ScriptLocalization.The_Board), 30, 0, -2, _mail.GetPlayer(), null, _mail.GetClub(), (int)fee);
                }
                else
                {
                    // When the wage falls short, the board reports a cancelled transfer and the
                    // player stays.
                    MailManager.AddMail(Mail.MailType.TransferCancelled, string.Format(ScriptLocalization.The_Board), 30, 1, -2, _mail.GetPlayer(), null, _mail.GetClub());
                }
                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            // other cases
            case Mail.MailType.ScoutYouthPlayerRecommend2:
            case Mail.MailType.ManagerNewPlayerDealRequest:
            case Mail.MailType.ManagerNewStaffDealRequest:
            case Mail.MailType.YourTransferBlocked:
            case Mail.MailType.PlayerWantsDeal:
            case Mail.MailType.ContractRenewalTooLow:
            case Mail.MailType.BoardBlocksContractBudget:
            case Mail.MailType.ManagerNoPlayerDealRequest_EmailB:
            case Mail.MailType.ManagerNoNewStaffDealRequest_EmailB:
                // Opens the player card when the mail has a player, otherwise the staff card. The
                // mail stays in the inbox.
                if (_mail._playerID != -1)
                {
                    OnSelectPlayerCard();
                }
                else if (_mail._staffID != -1)
                {
                    OnSelectStaffCard();
                }
                break;

            case Mail.MailType.YourTransferOfferRejected3:
                // SendAcceptableOffer receives value2, the second amount shown in the rejection
                // text.
                MailManager.DestroyMail(_mail);
                TransfersMakeOfferPopUp.SendAcceptableOffer(_mail.GetPlayer(), _mail._value2);
                GoToLastPanel();
                break;

            case Mail.MailType.YourTransferOfferAccepted:
                // These result mails need no action on accept.
                break;

            // dont actually need anythnig for returning to inbox
            case Mail.MailType.YourTransferFailed:
                break;

            case Mail.MailType.YourTransferCompleted:
                break;

            case Mail.MailType.StaffOfferNo:
                break;

            case Mail.MailType.StaffOfferAccepted:
                break;

            case Mail.MailType.StaffTransferComplete:
                break;

            case Mail.MailType.StaffTransferBlocked:
                break;

            case Mail.MailType.StaffTransferFailed:
                break;
            case Mail.MailType.StaffJobApply:
            case Mail.MailType.StaffJobApply2:
            case Mail.MailType.NewContractOfferRejected:
            case Mail.MailType.NewContractOfferConfirmed:
                // Opens the player or the staff card by whichever ID is set, and keeps the mail.
                if (_mail._playerID != -1)
                {
                    OnSelectPlayerCard();
                }
                else if (_mail._staffID != -1)
                {
                    OnSelectStaffCard();
                }
                break;

            case Mail.MailType.PlayerWantsImprovedDeal:
                break;

            case Mail.MailType.ContractRenewalNo:
                break;

            case Mail.MailType.ContractRenewalAccepted:
                break;

            case Mail.MailType.ContractRenewalRejected:
                break;

            case Mail.MailType.ContractRenewalNotInterested:
                break;

            case Mail.MailType.ContractOfferInterested:
                // Destroys the mail and opens the contract popup, filled with value1, for the
                // player or the staff member. Nothing happens when the popup is unassigned.
                if (_mail._playerID != -1)
                {
                    if (_contractPopUp != null)
                    {
                        MailManager.DestroyMail(_mail);
                        _contractPopUp.SetPlayer(_mail.GetPlayer(), _mail._value1);
                        _contractPopUp.BringIn();
                    }
                }
                else if (_mail._staffID != -1)
                {
                    if (_contractPopUp != null)
                    {
                        MailManager.DestroyMail(_mail);
                        _contractPopUp.SetStaffMember(_mail.GetStaff(), _mail._value1);
                        _contractPopUp.BringIn();
                    }
                }
                break;

            case Mail.MailType.ContractOfferConsider:
                break;

            case Mail.MailType.ContractOfferInviteBetterOffer:
                if (_mail._playerID != -1)
                {
                    if (_contractPopUp != null)
                    {
                        // The player is fetched again from DataManager by ID rather than through
                        // GetPlayer.
                        MailManager.DestroyMail(_mail);

                        // we checked the player is available when we first had the mail initially add it so we dont need to do it again
                        Player player = DataManager.Instance.Players.Find(p => p.PlayerID == _mail._playerID);
                        _contractPopUp.SetPlayer(player, _mail._value1);
                        _contractPopUp.BringIn();
                    }
                }
                else if (_mail._staffID != -1)
                {
                    if (_contractPopUp != null)
                    {
                        MailManager.DestroyMail(_mail);

                        Staff staff = DataManager.Instance.Staff.Find(s => s.StaffID == _mail._staffID);
                        _contractPopUp.SetStaffMember(staff, _mail._value1);
                        _contractPopUp.BringIn();
                    }
                }
                break;

            case Mail.MailType.ContractRenewalProposeOffer:
                // Accepting a renewal proposal passes value1 and value2 straight to
                // AcceptContractOffer for the matched player or staff member. The mail is
                // destroyed even when no match is found.
                if (_mail._playerID != -1)
                {
                    Player player = DataManager.Instance.Players.Find(p => p.PlayerID == _mail._playerID);

                    if (player != null)
                    {
                        StaffRenewContractPopUp.AcceptContractOffer(player, _mail._value1, _mail._value2);
                    }
                }
                else
                {
                    Staff staff = DataManager.Instance.Staff.Find(p => p.StaffID == _mail._staffID);

                    if (staff != null)
                    {
                        StaffRenewContractPopUp.AcceptContractOffer(staff, _mail._value1, _mail._value2);
                    }
                }
                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            // Clears the table for that request
            case Mail.MailType.StaffApproachRequest:
            case Mail.MailType.StaffApproachStaffRequest:
                // The staff member agrees when value2 reaches the larger of a morale-scaled share
                // of their wage and GetMinimumWage. At morale 70 the factor (70 + 30) / 100 is 1,
                // so a 20,000 wage asks for 14,000. On success, the approaching club's staff
                // controller hires them with value2, value1 and a random term; otherwise a failure
                // mail comes from the staff member.
                float requestedMinimum_ = Mathf.Max(_mail.GetStaff().Wage * 0.70f * (((_mail.GetStaff().Morale) + 30) / 100), _mail.GetStaff().GetMinimumWage());
                if (_mail._value2 >= requestedMinimum_)
                {
                    
                    string staffApproachAOr = string.Format(ScriptLocalization.The_Board);
                    MailManager.AddMail(Mail.MailType.StaffApproachSuccess, staffApproachAOr, 30, 1, -1, null, _mail.GetStaff(), _mail.GetClub(), _mail._value1, null, _mail._value2);
                    _mail.GetClub()._staffController.Hire(_mail.GetStaff(), _mail._value2, _mail._value1, StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetStaff().GetAge(), _mail.GetStaff().GetRemainingContractMonths()));
                }
                else
                {
                    string staffApproachAOr = string.Format("{0}", _mail.GetStaff().Name);
                    MailManager.AddMail(Mail.MailType.StaffApproachFailed, staffApproachAOr, 30, 1, -1, null, _mail.GetStaff(), _mail.GetClub(), _mail._value1, null, _mail._value2);
                }

                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            case Mail.MailType.PlayerInDemandWantsNewDeal:
                StaffRenewContractPopUp.AcceptContractOffer(_mail.GetPlayer(), _mail._value1, _mail._value2);
                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            case Mail.MailType.SponsorRenewal:
                // Follow-up mails are signed by the commercial manager's name, or by the localized
                // title when the club has none.
                Staff comManager = _mail.GetClub().GetStaffMember(StaffType.CommercialManager);
                string AOR;

                if (comManager != null)
                {
                    AOR = comManager.Name;
                }
                else
                {
                    AOR = ScriptLocalization.Commercial_Manager;
                }

                // oldAmount is read before UpdateSponsorship runs. It is passed back in along with
                // an end year of the current year plus value3 and the offered value2.
                int oldAmount = _mail.GetClub()._financeController.GetSponsor((SponsorshipType)_mail._value1);
                _mail.GetClub()._financeController.UpdateSponsorship((SponsorshipType)_mail._value1, oldAmount, DateManager.GetDate().Year + _mail._value3, _mail._value2);
                MailManager.AddMail(Mail.MailType.SponsorshipRenewalAgreed, AOR, 7, 1, -1, null, null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3);

                // The board sends its approval only when value2 beats its expectation for that
                // sponsorship type. That mail carries oldAmount, which the sponsor body shows.
                if (_mail._value2 > _mail.GetClub()._financeController.GetBoardSponsorshipExpectations((SponsorshipType)_mail._value1))
                {
                    MailManager.AddMail(Mail.MailType.BoardLikesSponsorDeal, string.Format(ScriptLocalization.The_Board), 7, 1, -2, null, null, _mail.GetClub(), _mail._value1, null, oldAmount);
                }

                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            case Mail.MailType.SponsorOfferGood:
            case Mail.MailType.SponsorOfferNotGood:
            case Mail.MailType.SponsorOfferYesOrNo:
                Staff comManager_ = _mail.GetClub().GetStaffMember(StaffType.CommercialManager);
                string AOR_;

                if (comManager_ != null)
                {
                    AOR_ = comManager_.Name;
                }
                else
                {
                    AOR_ = ScriptLocalization.Commercial_Manager;
                }

                // For new offers, UpdateSponsorship gets value2, an end year of the current year
                // plus value4, and value3, in that order.
                _mail.GetClub()._financeController.UpdateSponsorship((SponsorshipType)_mail._value1, _mail._value2, DateManager.GetDate().Year + _mail._value4, _mail._value3);
                MailManager.AddMail(Mail.MailType.SponsorshipDealAgreed, AOR_, 7, 1, -1, null, null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3, _mail._value4);

                // Here value3, the amount scaled by 52 in the offer text, is what must beat the
                // board's expectation.
                if (_mail._value3 > _mail.GetClub()._financeController.GetBoardSponsorshipExpectations((SponsorshipType)_mail._value1))
                {
                    MailManager.AddMail(Mail.MailType.BoardLikesSponsorDeal, string.Format(ScriptLocalization.The_Board), 7, 1, -2, null, null, _mail.GetClub(), _mail._value1, null, _mail._value2);
                }

                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

            case Mail.MailType.WageBudgetIncreaseRequest:
                // The finance controller applies the increase. The mail is then removed and the
                // panel goes back.
                _mail.GetClub()._financeController.AcceptWageBudgetIncreaseRequest();
                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;

                    
                case Mail.MailType.AllBudgetsIncreaseRequest:
                     _mail.GetClub()._financeController.AcceptAllBudgetIncreaseRequest();
                    MailManager.DestroyMail(_mail);
                    GoToLastPanel();
                break;

            case Mail.MailType.JobEmail1:
                // Accepting a job email starts an interview with the offering club. The mail is
                // not destroyed here.
                interviewPanel.StartInterview(_mail.GetClub(), InterviewPanel.InterviewType.EmailJob1);
                break;

            case Mail.MailType.JobEmail2:
                interviewPanel.StartInterview(_mail.GetClub(), InterviewPanel.InterviewType.EmailJob2);
                break;

            case Mail.MailType.JobEmail3:
                // A value1 of 1 selects the best-in-league interview; any other value selects the
                // plus-five variant.
                if (_mail._value1 == 1)
                {
                    interviewPanel.StartInterview(_mail.GetClub(), InterviewPanel.InterviewType.EmailJob3BestInLeague);

                }
                else
                {
                    interviewPanel.StartInterview(_mail.GetClub(), InterviewPanel.InterviewType.EmailJob3PlusFive);

                }
                break;

            case Mail.MailType.JobEmail4:
                interviewPanel.StartInterview(_mail.GetClub(), InterviewPanel.InterviewType.EmailJob4);
                break;

            case Mail.MailType.JobEmail5:
                interviewPanel.StartInterview(_mail.GetClub(), InterviewPanel.InterviewType.EmailJob5);
                break;


            // handling pushing loan request
            case Mail.MailType.LoanEnquiryPlayer:
                Club club = GameManager.Instance.GetMyClub();

                if (club != null)
                {
                    // The loan is blocked when the player is first-string, when the user's squad
                    // has fewer than 19 players, or when the player is already on loan; with 18
                    // players any enquiry is blocked. A block sends a mail from the user's manager
                    // instead of loaning.
                    if (_mail.GetPlayer()._squadStatus == SquadStatus.FirstString || club._squadController.GetPlayerCount() < 19 || _mail.GetPlayer().IsOnLoan() == true)
                    {
                        // blocked
                        Staff man = club.GetStaffMember(StaffType.Manager);
                        MailManager.AddMail(Mail.MailType.LoanEnquiryPlayerBlocked, man.Name, 7, 0, -1, _mail.GetPlayer(), man);
                    }
                    else
                    {
                        // The enquiring club's squad controller takes the player on loan, using
                        // value2.
                        _mail.GetClub()._squadController.Loan(_mail.GetPlayer(), _mail._value2);
                    }

                }

                // Every LoanEnquiryPlayer mail for this player is cleared, not just this one. This
                // also happens when the user has no club.
                MailManager.ClearMailForPlayer(Mail.MailType.LoanEnquiryPlayer, _mail.GetPlayer());
                GoToLastPanel();
                break;

            case Mail.MailType.LoanOfferClub:
                Club club1 = GameManager.Instance.GetMyClub();
                // Accepting a loan offer moves the player to the user's club with value1, unless
                // the player is already on loan.
                if (club1 != null && _mail.GetPlayer().IsOnLoan() == false)
                {
                    club1._squadController.Loan(_mail.GetPlayer(), _mail._value1);
                }
                MailManager.DestroyMail(_mail);
                GoToLastPanel();
                break;
        }
    }

    /// <summary>
    /// Only brings in the manager advice panel; the mail is left unchanged.
    /// </summary>
    public void OnSquadReport()
    {
        managerAdvicePanel.BringIn();
    }

    /// <summary>
    /// Does nothing unless the mail has a player and _playerDataCard is assigned, even when the
    /// player would use the own-club card.
    /// </summary>
    public void OnSelectPlayerCard()
    {
        if (_mail.GetPlayer() != null && _playerDataCard != null)
        {
            // if its my club and im editing my own player with the pannel i opend it on the "edit player panel" if not its tagged with the normal format
            Club club = GameManager.Instance.GetMyClub();

            // The player counts as the user's when they belong to the user's club or are loaned
            // out from it. Those players open the editable own-club card.
            if (club != null && (_mail.GetPlayer().GetClub() == club || club._squadController.IsLoanedOutFromThisClub(_mail.GetPlayer()) == true))
            {
                myPlayerDataCards.SetPlayer(_mail.GetPlayer());
                myPlayerDataCards.BringIn();
            }
            else
            {
                _playerDataCard.SetPlayer(_mail.GetPlayer());
                _playerDataCard.BringIn();
            }
        }
    }

    /// <summary>
    /// Does nothing when the mail has no staff member.
    /// </summary>
    public void OnSelectStaffCard()
    {
        if (_mail.GetStaff() != null)
        {
            // if its my club and im editing my own player with the pannel i opend it on the "edit player panel" if not its tagged with the normal format
            Club club = GameManager.Instance.GetMyClub();

            // Staff at another club open _staffDataCard. When the user has no club, every staff
            // member takes the own-club branch.
            if (_mail.GetStaff().GetClub() != club && club != null)
            {
                if (_staffDataCard != null)
                {
                    _staffDataCard.SetStaff(_mail.GetStaff());
                    _staffDataCard.BringIn();
                }
            }
            else
            {
                // opens that panel set up for you on club staff data card to edit you as the manager etc
                if (myClubStaffDataCards[(int)_mail.GetStaff().Position] != null)
                {
                    // The position card is brought in without being given the staff member, so it
                    // shows whatever that card is already set up to display.
                    myClubStaffDataCards[(int)_mail.GetStaff().Position].BringIn();
                }
            }
        }
    }

    /// <summary>
    /// No labels hides both buttons. One label shows only _button2, with the text on the right:
    /// SetButtons("View") gives a lone right button. Two labels show both, left then right. A null
    /// first label with a non-null second hides both.
    /// </summary>
    void SetButtons(string button1Text = null, string button2Text = null)
    {
        if (button1Text == null)
        {
            _button1.SetActive(false);
            _button2.SetActive(false);
        }
        else if (button2Text == null)
        {
            _button2.SetActive(true);
            _button1.SetActive(false);
            _rightBtnText.text = button1Text;
        }
        else
        {
            _button1.SetActive(true);
            _button2.SetActive(true);
            _leftBtnText.text = button1Text;
            _rightBtnText.text = button2Text;
        }
    }

    public override void DismissCompleteEvent()
    {
        base.DismissCompleteEvent();
    }
}
