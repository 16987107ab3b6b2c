/*
 * Runs the game's finance code end to end under xUnit. Each test builds a fresh two-club game with
 * NewGame, triggers one financial event and checks the balances, budgets and last-week figures
 * that FinanceController reports. The four events are a week's processing after a home fixture, a
 * completed transfer, a board budget request and a renewed kit sponsorship. Panel builds a popup
 * outside any scene so a test can call its handlers directly. The Host collection keeps these
 * tests from running in parallel with others in it, since they share static managers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

[Collection("Host")]
public class FinanceTests
{
    // Two clubs read from data as Club.txt and Player.txt hold them, set up the way a new game sets them up.
    private static List<Club> NewGame(int userClub)
    {
        // Starts from a fresh engine and a fixed date, so date-dependent figures such as contract
        // and sponsor expiries come out the same on every run.
        Play.FreshEngine();
        DateManager.SetDate(new DateTime(2017, 9, 4));

        new GameObject("UIManager").AddComponent<UIManager>();
        new GameObject("AvatarManager").AddComponent<AvatarManager>();
        new GameObject("SponsorshipManager").AddComponent<SponsorshipManager>();
        // SponsorshipManager gets a pool of twelve named sponsors to draw from.
        SponsorshipManager.Instance.sponsors = Enumerable.Range(0, 12).Select(i => new Sponsor { name = "Sponsor " + i }).ToArray();
        DataManager data = new GameObject("DataManager").AddComponent<DataManager>();
        // userClub picks the user's club by ClubID: 0 matches neither club (IDs 1 and 2), and 1
        // makes Rovers the user's club.
        data.CurrentUser = new User { club = userClub };
        data.Staff = new List<Staff>();
        // Rovers has the bigger stadium level and fanbase and ExpectedRank 2 against United's 1;
        // the budget test checks that Rovers' ExpectedRank moves to 1.
        data.Clubs = JsonConvert.DeserializeObject<List<Club>>(
            "[{\"ClubID\":1,\"ClubName\":\"Rovers\",\"Country\":0,\"Tier\":2,\"Ground\":\"Park\",\"BoardStyle\":3,\"PlayingStyle\":1,\"StadiumLevel\":14,\"FacilitiesLevel\":3,\"TrainingLevel\":3,\"YouthLevel\":2,\"Color1\":\"FF0000\",\"Color2\":\"FFFFFF\",\"Fanbase\":900000,\"ExpectedRank\":2}," +
            "{\"ClubID\":2,\"ClubName\":\"United\",\"Country\":0,\"Tier\":2,\"Ground\":\"Lane\",\"BoardStyle\":2,\"PlayingStyle\":2,\"StadiumLevel\":9,\"FacilitiesLevel\":2,\"TrainingLevel\":2,\"YouthLevel\":2,\"Color1\":\"0000FF\",\"Color2\":\"FFFFFF\",\"Fanbase\":400000,\"ExpectedRank\":1}]");
        // Forty players, split by ClubID 1 + i / 20 so players 0–19 join club 1 and 20–39 join
        // club 2; position cycles 0–8, birth year 1990–1997 and Overall 58–67. For example, player
        // 23 is club 2, position 5, born 1997, Overall 61.
        data.Players = JsonConvert.DeserializeObject<List<Player>>("[" + string.Join(",", Enumerable.Range(0, 40).Select(i =>
            "{\"PlayerID\":" + i + ",\"PlayerName\":\"Player " + i + "\",\"DateOfBirth\":\"5/5/" + (1990 + i % 8) + "\",\"Nationality\":\"English\",\"ClubID\":" + (1 + i / 20) +
            ",\"Wage\":2000,\"ContractStart\":\"7/1/2016\",\"ContractEnd\":\"6/30/2020\",\"Position\":" + (i % 9) + ",\"Potential\":75,\"Fitness\":100,\"Goalkeeping\":60,\"Defending\":60," +
            "\"Midfielding\":60,\"Attacking\":60,\"Finishing\":60,\"Overall\":" + (58 + i % 10) + "}")) + "]");

        CompetitionManager.InitialiseLeagues();
        foreach (Club club in data.Clubs)
        {
            club.Initialise(true);
        }

        GameManager.Create();
        return data.Clubs;
    }

    /// <summary>
    /// Gives the panel's TransitionManager two empty transition collections and makes the panel the
    /// only member of its own group, at index 0.
    /// </summary>
    private static T Panel<T>() where T : BasePanel
    {
        T panel = new GameObject(typeof(T).Name).AddComponent<T>();
        panel.GetComponent<TransitionManager>().m_transitions = new[] { new TransitionManager.TransitionCollection(), new TransitionManager.TransitionCollection() };
        panel.SetParentGroup(new PanelGroup { m_panels = new BasePanel[] { panel } }, 0);
        return panel;
    }

    [Fact]
    public void WeeksProcessingMovesTheBalanceByTheWeeksIncomeLessItsCosts()
    {
        // With user club 0, neither club is the user's.
        List<Club> clubs = NewGame(0);
        FinanceController home = clubs[0]._financeController;
        FinanceController away = clubs[1]._financeController;
        int homeOpening = home.Balance;
        int awayOpening = away.Balance;

        // a league game: the home club takes the gate and the merchandise (MatchEngine books it at kick-off)
        Fixture fixture = new Fixture { CompetitionID = "E_1", _homeTeam = clubs[0], _awayTeam = clubs[1] };
        // Both clubs book the same fixture; the asserts below show that only the home side takes
        // gate income.
        home.AddFixtureRevenue(fixture);
        away.AddFixtureRevenue(fixture);
        // WeeklyUpdate closes the week: afterwards the _lw fields hold that week's figures and the
        // balance has moved by income less outgoings.
        clubs[0].WeeklyUpdate();
        clubs[1].WeeklyUpdate();

        Assert.Equal(homeOpening + home.GetLastWeekIncome() - home.GetLastWeekOutgoings(), home.Balance);
        Assert.Equal(awayOpening + away.GetLastWeekNet(), away.Balance);
        // Gate income is attendance times average ticket price, truncated to int; for example,
        // 20,000 at 25.5 gives 510,000.
        Assert.Equal((int)(fixture.GetAttendance() * home.GetAverageTicketPrice()), home._lwGateIncome);
        Assert.Equal(0, away._lwGateIncome);
        // Weekly wages are split across two fields, which together equal GetTotalWageBill(true).
        Assert.Equal(home.GetTotalWageBill(true), home._lwWageCosts + home._lwOtherWageCosts);
        Assert.Equal(home.GetSponsorshipRevenue(SponsorshipType.max, false), home._lwSponsorshipIncome);
        Assert.True(home._lwSponsorshipIncome > 0 && home._lwWageCosts > 0 && home._lwStadCosts > 0);
        // After a single processed week the annual net equals that week's net, so no earlier week
        // is counted.
        Assert.Equal(home.GetLastWeekNet(), home.GetAnnualNet());
    }

    [Fact]
    public void TransferFeeLeavesTheBuyersBudgetAndReachesTheSeller()
    {
        List<Club> clubs = NewGame(0);
        Club seller = clubs[0];
        Club buyer = clubs[1];
        // Squad statuses are set before the squad is read and its first player is listed at his
        // minimum fee.
        seller._squadController.UpdateSquadStatuses();
        Player player = seller._squadController.GetPlayers()[0];
        player.TransferListPlayer(player.GetMinTransferFee(true));
        // The fee is read back from the listing, and the asserts compare against this value.
        int fee = player.GetListedValue();
        int buyerFunds = buyer._financeController.GetRemainingTransferBudget(true);
        int buyerBalance = buyer._financeController.Balance;
        int sellerFunds = seller._financeController.GetRemainingTransferBudget(true);
        int sellerBalance = seller._financeController.Balance;

        // The offer names only the buying club and keeps the player's current wage; ProcessOffers
        // settles it at once, so the move and the money can be checked straight after.
        TransferMarket.MakeOffer(player, new PlayerTransferOffer { _club = buyer, _clubID = buyer.ClubID, _wageAmount = player.Wage });
        TransferMarket.ProcessOffers();

        // The buyer pays fee plus agent costs out of both its transfer budget and its balance; the
        // seller's balance gains the whole fee, but its budget gains only the reinvested share.
        int agentFee = buyer._financeController._netAgentCosts;
        Assert.Same(buyer, player.GetClub());
        Assert.True(fee > 0 && agentFee > 0);
        Assert.Equal(fee, buyer._financeController._netTransferCosts);
        Assert.Equal(buyerFunds - fee - agentFee, buyer._financeController.GetRemainingTransferBudget(true));
        Assert.Equal(buyerBalance - fee - agentFee, buyer._financeController.Balance);
        Assert.Equal(fee, seller._financeController._netTransferFeesIncome);
        Assert.Equal(sellerBalance + fee, seller._financeController.Balance);
        // For example, a 1,000,000 fee with a reinvest modifier of 0.5 adds 500,000 to the
        // seller's budget; the int cast drops any fraction.
        float reinvest = FinanceController.GetFinancialHealthModifier(FinanceController.FinancialHealthMod.TransferReinvest, seller._financeController.FinancialHealth);
        Assert.Equal(sellerFunds + (int)(fee * reinvest), seller._financeController.GetRemainingTransferBudget(true));
    }

    [Fact]
    public void BudgetRequestTheBoardCannotAffordIsRefused()
    {
        Club club = NewGame(1)[0];
        FinanceController finances = club._financeController;
        BudgetIncreasePopUp popUp = Panel<BudgetIncreasePopUp>();
        // With the balance cleared the board can fund nothing, so the request must be refused and
        // leave both budgets and BudgetChangedRequested unchanged.
        finances.ClearBalance();
        int transferBudget = finances.TransferBudget;
        int wageBudget = finances.GetTotalWageBudget();

        popUp.OnRequestAllBudgetIncrease();

        Assert.Equal(Mail.MailType.BudgetIncreaseRequestRefused, MailManager.GetMail(false).Single()._mailType);
        Assert.Equal(transferBudget, finances.TransferBudget);
        Assert.Equal(wageBudget, finances.GetTotalWageBudget());
        Assert.Equal(0, DataManager.Instance.CurrentUser.BudgetChangedRequested);

        // with a cup prize well above the balance the board keeps, it offers more for a higher target
        finances.GrantAwardMoney(club.Fanbase * 20);
        popUp.OnRequestAllBudgetIncrease();

        // The latest mail is the board's offer; its _value2 is the proposed transfer budget, and
        // accepting installs it as the remaining transfer budget.
        Mail offer = MailManager.GetMail(false).Last();
        Assert.Equal(Mail.MailType.AllBudgetsIncreaseRequest, offer._mailType);
        Assert.True(offer._value2 > finances.GetRemainingTransferBudget(true));
        finances.AcceptAllBudgetIncreaseRequest();
        Assert.Equal(offer._value2, finances.GetRemainingTransferBudget(true));
        // Accepting also raises the club's target from ExpectedRank 2 to 1.
        Assert.Equal(1, club.ExpectedRank);
    }

    [Fact]
    public void SponsorshipAcceptedShowsInNextWeeksIncome()
    {
        Club club = NewGame(1)[0];
        FinanceController finances = club._financeController;
        club.SetSponsorsForNewManager();

        // the kit deal runs out: the commercial manager brings a new sponsor's offer (DateManager checks this daily)
        DateManager.SetDate(finances.GetSponsorExpiry(SponsorshipType.Kit));
        // On the expiry date the kit sponsor is dropped (GetSponsor returns -1), and exactly one
        // kit offer mail is pending, either the good or the not-good kind.
        finances.CheckSponsorshipRenewals();
        Assert.Equal(-1, finances.GetSponsor(SponsorshipType.Kit));
        Mail offer = MailManager._pendingMail.Single(m => (m._mailType == Mail.MailType.SponsorOfferGood || m._mailType == Mail.MailType.SponsorOfferNotGood) && m._value1 == (int)SponsorshipType.Kit);
        // One week without a kit sponsor gives the baseline sponsorship income before the deal is
        // accepted.
        club.WeeklyUpdate();
        int before = finances._lwSponsorshipIncome;

        // as MailDisplay_Panel opens it on "propose new amount"; the manager accepts the opening amount
        SponsorshipContractPopUp popUp = Panel<SponsorshipContractPopUp>();
        // The offer's values feed the popup: _value1 is the sponsorship type, _value2 ends up as
        // the kit sponsor, and _value3 is what accepting adds to the weekly sponsorship income.
        popUp.SetSponsorshipType((SponsorshipType)offer._value1, offer._value2, offer._value3, offer._value4, offer, null, offer._value5 - 1);
        popUp.BringIn();
        popUp.OnAccept();
        club.WeeklyUpdate();

        Assert.Equal(offer._value2, finances.GetSponsor(SponsorshipType.Kit));
        Assert.Equal(before + offer._value3, finances._lwSponsorshipIncome);
        Assert.Contains(MailManager._pendingMail, m => m._mailType == Mail.MailType.SponsorOfferAgreed);
    }
}
