/*
 * Drives the Game Hub's panels with Play.Do strings of the form "Panel.Method" or "Panel.field =
 * value", and reads results back through Play.Get, reflection and the game's static managers. Each
 * test starts from Play.Hired, which gives the user's club. Entry and Item turn a player into an
 * indexed panel name for Play.Do. OpenWindow opens the summer window through GameManager's private
 * method, and ReadMessages and ReadTickers dismiss the newspaper and every active ticker pop-up
 * before panels are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The squad, player contracts, the transfer market, scouting and the physio, played through the Game Hub's panels.
[Collection("Host")]
public class SquadAndTransfersTests
{
    // The squad screen's entry of a player of the user's club.
    private static string Entry(Club club, Player player)
    {
        // The index in the squad controller's list is taken as the entry's index on screen, an
        // order the first test checks; a player outside the squad gives index -1, for example
        // "SquadDisplayPanel_Entry[-1]".
        return "SquadDisplayPanel_Entry[" + club._squadController.GetPlayers().IndexOf(player) + "]";
    }

    // The academy's promotions, as a match day makes them for a squad that is short, up to a squad of nineteen.
    private static void FillSquad(Club club)
    {
        // Each promotion adds one youth player with PlayerRole.None until the count is 19; a squad
        // already at 19 or more is left alone.
        while (club._squadController.GetPlayerCount() < 19)
        {
            club._squadController.PromoteYouthPlayer(PlayerRole.None);
        }
    }

    // The summer transfer window opens, as the last day of June opens it.
    private static void OpenWindow()
    {
        // The date is set first because that same value is passed to the private
        // OpenTransferWindow method invoked next.
        DateManager.SetDate(new DateTime(2017, 7, 1));
        typeof(GameManager).GetMethod("OpenTransferWindow", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(GameManager.Instance, new object[] { DateManager.GetDate() });
    }

    // The transfer market's list item that shows this player.
    private static string Item(Player player)
    {
        FieldInfo shown = typeof(TransferMarketListItem).GetField("_player", BindingFlags.Instance | BindingFlags.NonPublic);
        // Destroyed items and items not active in the hierarchy are dropped. The item is matched
        // by reference on its private _player field, giving -1 when no active item shows the
        // player.
        List<TransferMarketListItem> items = Resources.FindObjectsOfTypeAll<TransferMarketListItem>().Where(i => i && i.gameObject.activeInHierarchy).ToList();
        return "TransferMarketListItem[" + items.FindIndex(i => shown.GetValue(i) == player) + "]";
    }

    // The welcome news and the board's first messages read, as a new manager reads them before going on.
    private static void ReadMessages()
    {
        // The newspaper is dismissed before the tickers, and the ticker loop then runs until none
        // is active.
        Play.Do("Newspaper.OnDismiss");
        ReadTickers();
    }

    private static void ReadTickers()
    {
        // Each pass declines one ticker, and the loop repeats while any live ticker is still
        // active.
        while (Resources.FindObjectsOfTypeAll<TickerTapePopUp>().Any(t => t && t.IsActive()))
        {
            Play.Do("TickerTapePopUp.OnDecline");
        }
    }

    private static bool HasMail(Mail.MailType type, Player player)
    {
        return MailManager.DoesMailForPlayerExist(type, player);
    }

    [Fact]
    public void SquadScreenListsTheSquadAndTheManagerPicksTheBestKeeper()
    {
        Club club = Play.Hired();
        List<Player> squad = club._squadController.GetPlayers();

        Play.Do("SquadDisplayPanel.BringIn");
        FieldInfo name = typeof(SquadDisplayPanel_Entry).GetField("_name", BindingFlags.Instance | BindingFlags.NonPublic);
        // The name text in each entry's private _name field must follow the squad controller's
        // order, the order that Entry relies on.
        Assert.Equal(squad.Select(p => p.PlayerName), Enumerable.Range(0, squad.Count).Select(i => ((Text)name.GetValue(Play.Get<SquadDisplayPanel_Entry>(i))).text));
        Play.Do(Entry(club, squad[3]) + ".Pressed");
        // Pressing the entry of squad[3] must open the player info panel on that same player
        // object.
        Assert.Same(squad[3], Play.Get<PlayerInfo_Panel>()._player);

        Play.Do("ManagerAdvice_Panel.BringIn");
        // Single throws unless exactly one advice display holds a goalkeeper. Comparing by Overall
        // lets the test pass when two keepers share the best rating.
        Player keeper = Play.Get<ManagerAdvice_Panel>()._pitchDisplay.GetComponentsInChildren<PlayerAdvice_Display>().Select(d => d._player)
            .Single(p => p != null && p.Position == PlayingPosition.GK);
        Assert.Equal(squad.Where(p => p.Position == PlayingPosition.GK).Max(p => p.Overall), keeper.Overall);
    }

    [Fact]
    public void RenewedContractRunsLongerAtTheAgreedWage()
    {
        Club club = Play.Hired();
        // a content player whose contract ends next summer
        Player player = club._squadController.GetPlayers().OrderBy(p => p.Overall).First();
        player.SetContract(DateManager.GetDate(), new DateTime(DateManager.GetDate().Year + 1, 6, 30));
        player.AdjustMorale(100f);
        // The expiry year is read before renewal for the comparison at the end.
        int endYear = player.GetContractExpiryYear();

        Play.Do("SquadDisplayPanel.BringIn", Entry(club, player) + ".Pressed", "PlayerInfo_Panel.OnClickRenewContract");
        // Ten wage increases happen before the offer is read, so the agreed wage differs from the
        // opening offer.
        for (int i = 0; i < 10; i++)
        {
            Play.Do("StaffRenewContractPopUp.IncreaseWage");
        }
        // Only the digits of the formatted offer are kept; a text with digits "2,500" gives 2500.
        int offer = int.Parse(new string(Play.Get<StaffRenewContractPopUp>().wageOffer.text.Where(char.IsDigit).ToArray()));
        Play.Do("StaffRenewContractPopUp.OnAccept");

        Assert.Equal(offer, player.Wage);
        Assert.True(player.GetContractExpiryYear() > endYear);
        Assert.True(HasMail(Mail.MailType.ContractRenewalAccepted, player));
    }

    [Fact]
    public void BoardBlocksListingAndReleaseFromASquadUnderNineteen()
    {
        Club club = Play.Hired();
        OpenWindow();
        // Players at indices 1 and 2 are taken before the squad is cut, and cutting always removes
        // the last player, so both stay in the squad.
        Player listed = club._squadController.GetPlayers()[1];
        Player released = club._squadController.GetPlayers()[2];
        while (club._squadController.GetPlayerCount() > 18)   // a squad cut below what the board keeps
        {
            club._squadController.ReleasePlayer(club._squadController.GetPlayers().Last(), false);
        }

        // Both the transfer listing and the release run in one chain; the board refuses each,
        // leaving its own mail and no open terminate pop-up.
        Play.Do("SquadDisplayPanel.BringIn", Entry(club, listed) + ".Pressed", "PlayerInfo_Panel.OnClickTransferListPlayer", "TransferListPlayerPopUp.OnAccept",
            "SquadDisplayPanel.BringIn", Entry(club, released) + ".Pressed", "PlayerInfo_Panel.OnClickTerminateContract", "StaffTerminateContractPopUp.OnAccept");
        Assert.False(listed.IsTransferListed());
        Assert.True(HasMail(Mail.MailType.TransferListBlocked, listed));
        Assert.Same(club, released.GetClub());
        Assert.True(HasMail(Mail.MailType.TerminateContractBoardRefusal1, released));
        Assert.DoesNotContain(Resources.FindObjectsOfTypeAll<StaffTerminateContractPopUp>(), p => p && p.IsActive());

        // Topping the squad back up to nineteen is what lets the same listing go through.
        FillSquad(club);
        Play.Do("SquadDisplayPanel.BringIn", Entry(club, listed) + ".Pressed", "PlayerInfo_Panel.OnClickTransferListPlayer");
        // The valuation is read while the pop-up is open, before accepting, and must equal the
        // listed value.
        int asked = listed.GetGenericPlayerValuation();
        Play.Do("TransferListPlayerPopUp.OnAccept");
        Assert.True(listed.IsTransferListed());
        Assert.Equal(asked, listed.GetListedValue());
        Assert.Contains(listed, TransferMarket.s_transferList);
    }

    [Fact]
    public void ListedPlayerIsBoughtForTheAgreedFeeAndAnotherLoanedIn()
    {
        Club club = Play.Hired();
        OpenWindow();
        club._financeController.ClubInvestment(FinanceController.InvestmentType.Global);   // funds for a fee
        // two players of other clubs who would join the user's club, put on the transfer list at their asking price, alone there in their position
        List<Player> targets = DataManager.Instance.Players.Where(p => p.GetClub() != null && p.GetClub() != club && p.IsPoachable() && p.IsPlayerAttractedToClub(club)
            && p.GetGenericPlayerValuation() > 0 && p.GetGenericPlayerValuation() < club._financeController.GetRemainingTransferBudget(true))
            .GroupBy(p => p.Position).First(g => g.Count() > 1).Take(2).ToList();
        // Both targets come from the first position group with more than one candidate, so they
        // share a position.
        Player bought = targets[0], loaned = targets[1];
        foreach (Player other in TransferMarket.s_transferList.Where(l => l.Position == bought.Position).ToList())
        {
            other.Unlist();
        }
        Club seller = bought.GetClub();
        // Each target is listed at its minimum transfer fee.
        bought.TransferListPlayer(bought.GetMinTransferFee(true));
        loaned.TransferListPlayer(loaned.GetMinTransferFee(true));
        // The seller's balance is read before the sale, so the rise can be matched against the
        // fee.
        int sellerBalance = seller._financeController.Balance;
        // The index in this array is the filter's position value, with None at 0; for example, CB
        // gives 3 and CF gives 9.
        int position = Array.IndexOf(new[] { PlayingPosition.None, PlayingPosition.GK, PlayingPosition.FB, PlayingPosition.CB, PlayingPosition.CDM,
            PlayingPosition.CM, PlayingPosition.CAM, PlayingPosition.WM, PlayingPosition.WF, PlayingPosition.CF }, bought.Position);

        Play.Do("TransferMarket_Panel.BringIn", "TransferFilter_Panel.BringIn", "TransferFilter_Panel._playerPosition = " + position,
            "TransferFilter_Panel._contractStatus = 2", "TransferFilter_Panel._interestedInClub = 1", "TransferFilter_Panel.UpdateSearch_Pressed");
        // The first approach makes the offer; after the bid is accepted, a second approach opens
        // the contract pop-up, which completes the move.
        Play.Do(Item(bought) + ".Pressed", "PlayerInfo_Panel.OnClickMakeApproach", "TransfersMakeOfferPopUp.OnAccept");
        int fee = TransferMarket.GetLastPlayerBidAmount(bought);
        Assert.True(TransferMarket.HasHadBidAccepted(bought));
        Play.Do("PlayerInfo_Panel.OnClickMakeApproach", "StaffRenewContractPopUp.OnAccept");

        Assert.Same(club, bought.GetClub());
        Assert.Contains(bought, club._squadController.GetPlayers());
        // The seller gains exactly the fee of the last bid.
        Assert.Equal(sellerBalance + fee, seller._financeController.Balance);

        // The market is opened again so the loaned player's item is found among the active list
        // items.
        Play.Do("TransferMarket_Panel.BringIn");
        Play.Do(Item(loaned) + ".Pressed", "PlayerInfo_Panel.OnClickLoanPlayer", "LoanAgreement_Popup.OnAgreeClick");
        Assert.Same(club, loaned.GetClub());
        Assert.True(loaned.IsOnLoan());
    }

    [Fact]
    public void FirstOfferFarBelowTheFeeIsRecordedAsOfferedWhenTheAgentSetsAnUltimatum()
    {
        Club club = Play.Hired();
        OpenWindow();
        club._financeController.ClubInvestment(FinanceController.InvestmentType.Global);   // funds for the ultimatum's fee
        // a player, put on the shortlist, whose club asks much more than half his value, the lowest offer, and whose agent's ultimatum is within the funds
        Player target = DataManager.Instance.Players.First(p => p.GetClub() != null && p.GetClub() != club && !p.IsOnLoan() && p.IsPlayerAttractedToClub(club)
            && p.GetGenericPlayerValuation() * 0.5f < p.GetMinFeeThatTheClubWillAccept() * 0.7f
            && p.GetMinFeeThatTheClubWillAccept() * 1.3f < club._financeController.GetRemainingTransferBudget(true));
        TransferMarket.AddShortlistedPlayer(target, StaffType.Manager);

        Play.Do("TransferMarketShortlist_Panel.BringIn");
        Play.Do(Item(target) + ".Pressed", "PlayerInfo_Panel.OnClickMakeApproach");
        // Sixty decreases take the offer down toward its lowest value.
        Play.Do(Enumerable.Repeat("TransfersMakeOfferPopUp.DecreaseOffer", 60).ToArray());
        TransfersMakeOfferPopUp popUp = Play.Get<TransfersMakeOfferPopUp>();
        // The offer text is read before accepting, because accepting replaces it.
        string offered = popUp.offerText.text;
        Play.Do("TransfersMakeOfferPopUp.OnAccept");

        Assert.NotEqual(offered, popUp.offerText.text);   // the agent's ultimatum
        // The recorded bid, formatted as currency, is the amount first offered, not the ultimatum.
        Assert.Equal(offered, Utils.GetFormattedCurrency(TransferMarket.GetLastPlayerBidAmount(target)));
    }

    [Fact]
    public void ContestedFreeAgentJoinsTheClubOfferingTheHigherWage()
    {
        Club club = Play.Hired();
        OpenWindow();
        // The highest-rated striker with ClubID 159 who is attracted to the user's club.
        Player agent = DataManager.Instance.Players.Where(p => p.ClubID == 159 && p.Position == PlayingPosition.CF && p.IsPlayerAttractedToClub(club))
            .OrderByDescending(p => p.Overall).First();
        Club rival = DataManager.Instance.Clubs.First(c => c != club);
        // The rival's offer, for a wage of 100, is placed directly with the market before the user
        // approaches.
        TransferMarket.MakeOffer(agent, new PlayerTransferOffer { _club = rival, _clubID = rival.ClubID, _wageAmount = 100 });

        // Position 9 is CF, as the position array in the purchase test shows.
        Play.Do("TransferMarket_Panel.BringIn", "TransferFilter_Panel.BringIn", "TransferFilter_Panel._playerPosition = 9", "TransferFilter_Panel._contractStatus = 1",
            "TransferFilter_Panel.UpdateSearch_Pressed");
        Play.Do(Item(agent) + ".Pressed", "PlayerInfo_Panel.OnClickMakeApproach", "StaffRenewContractPopUp.OnAccept");
        Assert.Null(agent.GetClub());   // the agent weighs the offers

        // Processing the offers must choose the user's club over the rival's offer of 100.
        TransferMarket.ProcessOffers();
        Assert.Same(club, agent.GetClub());
        Assert.True(HasMail(Mail.MailType.ContractOfferAccepted, agent));
    }

    [Fact]
    public void ScoutSearchRunsUntilCancelledAndItsQuickSearchNeedsCoins()
    {
        Club club = Play.Hired();
        ReadMessages();

        // Dropdown index 8 gives a striker search, which is read back below from
        // s_scoutSearches[PlayingPosition.CF].
        Play.Do("ScoutPanel.BringIn", "ScoutPanel.SearchPressed 0", "ScoutSearch_Panel._posDD = 8", "ScoutSearch_Panel.SearchClicked");
        PlayerSearchRequest search = TransferMarket.s_scoutSearches[PlayingPosition.CF];
        Assert.Same(club, search._requestee);
        Assert.Equal(TransferPrio.FirstString, search._requestPriority);

        // the scout's quick search costs coins a new manager has not got: the coin store opens, the search keeps its pace
        Play.Do("TickerTapePopUp.OnAccept 0");
        // The search duration stays 0 after the failed purchase.
        Assert.Equal(0, search._searchDuration);
        Assert.True(Play.Get<PurchaseCoinsPopUp>().IsActive());

        // Cancelling the first search display must remove the striker search altogether.
        Play.Do("PurchaseCoinsPopUp.Dismiss", "ScoutPanel.BringIn", "SearchDisplay[0].CancelSearch");
        Assert.False(TransferMarket.DoesScoutSearchAlreadyExist(PlayingPosition.CF));
    }

    [Fact]
    public void ScoutSearchOnANewGameFindsPlayersOfOtherClubsForTheShortlist()
    {
        Club club = Play.Hired();
        club._financeController.ClubInvestment(FinanceController.InvestmentType.Global);   // funds for a fee
        ReadMessages();

        // The ticker the search raises is declined here.
        Play.Do("ScoutPanel.BringIn", "ScoutPanel.SearchPressed 0", "ScoutSearch_Panel._posDD = 8", "ScoutSearch_Panel.SearchClicked", "TickerTapePopUp.OnDecline");
        // At most sixty days are advanced, and the loop stops as soon as the striker search no
        // longer exists.
        for (int i = 0; i < 60 && TransferMarket.DoesScoutSearchAlreadyExist(PlayingPosition.CF); i++)
        {
            Play.Do("HomeScreen_Panel.BringIn", "HomeScreen_Panel.AdvancePressed");
            ReadTickers();
        }

        // Only players shortlisted by the scout are counted, not ones added by the manager.
        List<Player> found = DataManager.Instance.Players.Where(p => TransferMarket.IsShortlisted(p) && TransferMarket.GetShortlistedBy(p) == StaffType.Scout).ToList();
        Assert.NotEmpty(found);
        Assert.All(found, p => Assert.True(p.Position == PlayingPosition.CF && p.GetClub() != null && p.GetClub() != club));

        // the scout's card lists the players he found
        Staff scout = DataManager.Instance.Staff.First(s => s.ClubID == 159 && s.Position == StaffType.Scout);
        // The scout must be hired for the staff panel to show his card.
        club._staffController.Hire(scout, scout.Wage, 0);
        Play.Do("Staff_Panel.BringIn", "Staff_Panel.OnClickStaffMember 5");
        // The card's buttons must list the found players' names in the same order as DataManager's
        // list.
        Assert.Equal(found.Select(p => p.PlayerName), Program.Active(typeof(ScoutedPlayerBtn)).Select(b => ((ScoutedPlayerBtn)b).playerName.text));
    }

    [Fact]
    public void PotentialReportAndRehabAreBoughtWithCoinsOnly()
    {
        Club club = Play.Hired();
        User user = DataManager.Instance.CurrentUser;
        Staff academyManager = DataManager.Instance.Staff.First(s => s.ClubID == 159 && s.Position == StaffType.AcademyManager);
        // Hiring the academy manager before GenerateNewYouth gives the academy panel a manager and
        // a prospect list.
        club._staffController.Hire(academyManager, academyManager.Wage, 0);
        YouthManager.GenerateNewYouth();   // the academy's intake at the start of a quarter
        Player youngster = YouthManager._youthPlayers.First(p => p != null);

        Play.Do("AcademyManager_Panel.BringIn", "ProspectListEntry[0].Pressed", "PlayerInfo_Panel.OnPotentialReport", "PotentialReportPopUp.OnAccept");
        // Without coins, potential stays hidden and the coin store opens.
        Assert.False(youngster.CanSeePotential());
        Assert.True(Play.Get<PurchaseCoinsPopUp>().IsActive());

        user.AddCoins(1500, false);   // a coin pack paid for
        Play.Do("PurchaseCoinsPopUp.Dismiss", "PotentialReportPopUp.OnAccept");
        Assert.True(youngster.CanSeePotential());
        // Adding 1500 and ending at 0 means the report used up the whole balance.
        Assert.Equal(0, user.GetCoinBalance());
        Assert.True(Play.Get<PotentialReport>().IsActive());

        // a leg fracture, seen by the club's physio, hired from the free staff
        Staff physio = DataManager.Instance.Staff.First(s => s.ClubID == 159 && s.Position == StaffType.Physiotherapist);
        club._staffController.Hire(physio, physio.Wage, 0);
        Player injured = club._squadController.GetPlayers()[0];
        injured.InjurePlayer(new Injury { _name = "LegFracture", _healingRate = 0.277f });
        // The recovery days and the rehab price are read before any purchase attempt.
        int days = injured.GetEstimatedDaysLeftUntilRecovery();
        int price = StoreManager.GetPlayerRehabPrice(injured);

        Play.Do("UpgradesPanel.BringIn");
        Assert.True(Play.Get<UpgradesPanel>().SquadRehabButton.interactable);
        // The purchase attempt has no coins behind it, so the recovery days must stay unchanged.
        Play.Do("Staff_Panel.BringIn", "Staff_Panel.OnClickStaffMember 3", "InjuredPlayerBtn[0].OnClick", "PhysioPopUp.PurchasePressed");
        Assert.Equal(days, injured.GetEstimatedDaysLeftUntilRecovery());
        Assert.True(Play.Get<PurchaseCoinsPopUp>().IsActive());

        // Exactly the rehab price is added, so a successful purchase leaves the balance at 0.
        user.AddCoins(price, false);
        Play.Do("PurchaseCoinsPopUp.Dismiss", "PhysioPopUp.PurchasePressed");
        Assert.Equal(0, user.GetCoinBalance());
        // Rehab halves the days within one either way, using integer division. For example, 40
        // days gives a range of 19 to 21, and 41 gives the same range because 41 / 2 is 20.
        Assert.InRange(injured.GetEstimatedDaysLeftUntilRecovery(), days / 2 - 1, days / 2 + 1);
    }
}
