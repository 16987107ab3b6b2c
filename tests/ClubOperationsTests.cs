/*
 * Hires the user into a club through Play.Hired, then drives club screens by panel method names
 * and checks the club, user and staff state they change. Purchases made with coins are exercised
 * twice each. First the attempt fails with no coins, opening the buy-coins panel. Then exactly the
 * asked price is added, so a zero balance afterwards proves that price was charged. Field reads
 * private fields where a check needs a display's inner state.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("Host")]
public class ClubOperationsTests
{
    [Fact]
    public void StaffHiredFromTheMarketTakesTheRoleAndTheTacticsForcedOnHim()
    {
        Club club = Play.Hired();
        User user = DataManager.Instance.CurrentUser;
        // free assistant managers interested in the club, the best first
        Play.Do("StaffTransferFilter_Panel.BringIn", "StaffTransferFilter_Panel._staffPosition = 1", "StaffTransferFilter_Panel._contractStatus = 2",
                "StaffTransferFilter_Panel._interestedInClub = 0", "StaffTransferFilter_Panel.UpdateSearch_Pressed",
                "StaffTransferMarket_ListItem[0].Pressed", "StaffSearchDataCard.OnMakeApproach");
        // The name is read from the popup before it closes, to find the same man in the
        // assistant's role afterwards.
        string name = Play.Get<StaffRenewContractPopUp>().memberName.text;
        Play.Do("StaffRenewContractPopUp.OnAccept", "StaffRenewContractPopUp.OnAccept");

        Staff assistant = club.GetStaffMember(StaffType.AssistantManager);
        Assert.Equal(name, assistant.Name);
        Assert.Equal(club.ClubID, assistant.ClubID);
        // A hired member has a non-negative id, a wage and at least 24 months of contract.
        Assert.True(assistant.StaffID >= 0 && assistant.Wage > 0 && assistant.GetRemainingContractMonths() >= 24);

        // his card: the tactics the user forces on him, taken unless he is set in his ways
        FormationID formation = assistant.PreferredFormation;
        Play.Do("Staff_Panel.BringIn", "Staff_Panel.OnClickStaffMember 1", "StaffDataCard.OnSuggestTactics",
                "ForceTacticsPopUp.formation = 3", "ForceTacticsPopUp.inPosMenrality = 2", "ForceTacticsPopUp.outPosMenrality = 0", "ForceTacticsPopUp.OnAccept");
        // A personality above 3 keeps his own formation; otherwise he takes the forced formation
        // 3.
        Assert.Equal(assistant.Personality > 3 ? formation : (FormationID)3, assistant.PreferredFormation);

        // a training course costs coins: without them the buy-coins panel opens and nothing starts
        int rating = assistant.Rating;
        Play.Do("StaffDataCard.OnClickTraining", "StaffTrainingPopUp.PurchasePressed");
        Assert.True(Play.Get<PurchaseCoinsPopUp>().IsActive());
        Assert.False(TickerTapeList.IsStaffTrainingInProgress(assistant));
        // Exactly the base price is added. The rating stays unchanged right after buying because
        // the course is only in progress.
        user.AddCoins(StoreManager.GetBasePrice(StoreManager.PurchaseID.TrainStaff), false);
        Play.Do("StaffDataCard.OnClickTraining", "StaffTrainingPopUp.PurchasePressed");
        Assert.Equal(0, user.GetCoinBalance());
        Assert.True(TickerTapeList.IsStaffTrainingInProgress(assistant));
        Assert.Equal(rating, assistant.Rating);
    }

    [Fact]
    public void YouthProspectSignedFromTheAcademyJoinsTheSquad()
    {
        Club club = Play.Hired();
        YouthManager.GenerateNewYouth();   // the academy manager's quarterly prospect
        Player prospect = YouthManager._youthPlayers[0];
        // A new prospect carries club id -10 until he is signed.
        Assert.Equal(-10, prospect.ClubID);

        // the academy manager's card lists the prospect
        Staff academyManager = DataManager.Instance.Staff.First(s => s.ClubID == 159 && s.Position == StaffType.AcademyManager);
        // The academy manager from club 159 is hired into the user's club so his card, staff index
        // 4, can be opened.
        club._staffController.Hire(academyManager, academyManager.Wage, 0);
        Play.Do("Staff_Panel.BringIn", "Staff_Panel.OnClickStaffMember 4");
        // Exactly one button, carrying the new prospect's name.
        Assert.Equal(new[] { prospect.PlayerName }, Program.Active(typeof(YouthPlayerBtn)).Select(b => ((YouthPlayerBtn)b).playerName.text));

        Play.Do("AcademyManager_Panel.BringIn", "ProspectListEntry[0].Pressed", "PlayerInfo_Panel.OnClickMakeApproach");

        Assert.DoesNotContain(prospect, YouthManager._youthPlayers);
        Assert.Equal(club.ClubID, prospect.ClubID);
        Assert.Contains(prospect, club._squadController.GetPlayers());
        Assert.True(prospect.Wage > 0);
    }

    [Fact]
    public void SeatingUpgradeIsPaidFromTheFundsExpeditedWithCoinsAndRaisesCapacity()
    {
        Club club = Play.Hired();
        User user = DataManager.Instance.CurrentUser;
        // The investment supplies the budget the upgrade is paid from.
        club._financeController.ClubInvestment(FinanceController.InvestmentType.Billionaire);
        club.SetSeatingTier(1);   // a ground with room for more seats, whichever club took the manager
        int funds = club._financeController.GetRemainingTransferBudget(true);
        int seating = club.GetSeatingTier();
        int capacity = club.GetCapacity(false);
        int cost = club.GetSeatingUpgradeCost(seating + 1);

        Play.Do("Stadium_Panel.BringIn", "SeatingWindow.IncreasePressed", "SeatingWindow.UpgradePressed", "FacilitiesUpgradePopUp.PurchasePressed");
        ConstructionJob job = ConstructionController.GetActiveJobsForClub(club.ClubID).Single();
        Assert.Equal(ConstructionType.seating, job._jobType);
        // The budget drops by exactly the next tier's upgrade cost.
        Assert.Equal(funds - cost, club._financeController.GetRemainingTransferBudget(true));

        // expediting costs coins: without them the buy-coins panel opens
        Play.Do("Stadium_Panel.OnExpediteSeating", "FacilitiesUpgradePopUp.PurchasePressed");
        Assert.True(Play.Get<PurchaseCoinsPopUp>().IsActive());
        Assert.False(job._expedited);
        // The coins added are the popup's own displayed cost.
        user.AddCoins(int.Parse(Play.Get<FacilitiesUpgradePopUp>().coinCost.text), false);
        Play.Do("FacilitiesUpgradePopUp.PurchasePressed");
        Assert.True(job._expedited);
        Assert.Equal(0, user.GetCoinBalance());

        // each day's construction step (DateManager): three days' work a day
        for (int day = 0; day < job._jobLength / 3 + 1; day++)
        {
            // jobLength / 3 + 1 steps cover the job at three days a step: a 10-day job takes 4
            // steps, 12 days of work, and an exact multiple gets one spare step.
            ConstructionController.UpdateConstruction();
        }
        Assert.Empty(ConstructionController.GetActiveJobsForClub(club.ClubID));
        Assert.Equal(seating + 1, club.GetSeatingTier());
        Assert.True(club.GetCapacity(false) > capacity);

        // the stadium shown is the club's
        Play.Do("HomeScreen_Panel.BringIn");
        // Both fields are private and read by reflection: the screen's stadium display, then the
        // stadium it shows.
        object display = Field(Play.Get<HomeScreen_Panel>(), "_stadDisplay");
        Assert.Equal(club.GetStadiumTier(), ((StadiumDisplay)Field(display, "_activeStadium")).GetTier());
    }

    [Fact]
    public void TicketPriceSetForTheGroundChangesWhatTheGateTakes()
    {
        Club club = Play.Hired();
        int demand = club.GetTicketDemand();

        Play.Do("MatchdayRevenuePanel.BringIn", "SetTicketPricePopUp.BringIn", "SetTicketPricePopUp.OnIncrease", "SetTicketPricePopUp.OnIncrease",
                "SetTicketPricePopUp.OnIncrease", "SetTicketPricePopUp.OnSetTicketPrice");

        Assert.Equal((int)User.GatePriceEnum.VeryHigh, DataManager.Instance.CurrentUser.GatePrice);   // the top price, not beyond
        Assert.Equal(FinanceController.GetActualTicketPrice(User.GatePriceEnum.VeryHigh), club._financeController.GetAverageTicketPrice());
        Assert.True(club.GetTicketDemand() < demand);
        // Gate receipts per game are attendance, meaning demand capped by the capacity, times the
        // average ticket price.
        Assert.Equal(Mathf.Min(club.GetTicketDemand(), club.GetCapacity(true)) * club._financeController.GetAverageTicketPrice(),
                     club._financeController.GetGateReceiptsPerGame());
        // The panel shows the price truncated to a whole number and formatted as currency.
        Assert.Equal(Utils.GetFormattedCurrency((int)club._financeController.GetAverageTicketPrice()), Play.Get<MatchdayRevenuePanel>().averageTicketPrice.text);
    }

    private static object Field(object owner, string name)
    {
        // Reads a private instance field by name; if no field has that name, GetField returns null
        // and the GetValue call throws.
        return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }
}
