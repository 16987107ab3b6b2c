/*
 * Drives the game through named handlers with Play.Do, as a player pressing buttons would, and
 * then checks game state and the text the panels show. The tests cover the board's budget offer, a
 * sponsor's offer, the playing philosophy, the profile, coaching badges, coin purchases and
 * settings. Showing, Answer and Step clear pop-ups or move the calendar on. Entry turns a Mail
 * into the handler name of its line in the mail box. xUnit runs the tests of the "Host" collection
 * one at a time, not in parallel, so they can share the game's static state.
 */
using System;
using System.Linq;
using System.Reflection;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Host")]
public class BoardAndProfileTests
{
    private static bool Showing<T>() where T : Component
    {
        // FindObjectsOfTypeAll also returns inactive and destroyed objects. The filter keeps only
        // those that are not destroyed (the implicit bool), are active in the hierarchy and are
        // not prefabs.
        return Resources.FindObjectsOfTypeAll<T>().Any(c => c && c.gameObject.activeInHierarchy && !Scenes.IsPrefab(c));
    }

    // Answers the pop-up the game shows, as a player passing it by; false when none is up.
    private static bool Answer()
    {
        // The checks run in this fixed order and answer at most one pop-up per call. To clear them
        // all, a caller loops until false, as the philosophy test does.
        if (Showing<Newspaper>()) Play.Do("Newspaper.OnDismiss");
        else if (Showing<TickerTapePopUp>()) Play.Do("TickerTapePopUp.OnDecline");
        else if (Showing<WarningsPopUp>()) Play.Do("WarningsPopUp.OnDismiss");
        else if (Showing<MailDisplay_Panel>()) Play.Do("MailDisplay_Panel.OnBack");
        else return false;
        return true;
    }

    // A pop-up answered, else a press of the hub's advance button.
    private static void Step()
    {
        // The home screen is brought in before the press, so Step works from whatever panel is
        // showing.
        if (!Answer()) Play.Do("HomeScreen_Panel.BringIn", "HomeScreen_Panel.AdvancePressed");
    }

    // The mail box's line for this mail, as the start numbers it.
    private static string Entry(Mail mail)
    {
        // The line's Mail is read from the private _mail field by reflection. If no active entry
        // holds this mail, FindIndex gives -1 and the name becomes "EmailEntry[-1]". The ==
        // compares object references, since GetValue returns object.
        FieldInfo field = typeof(EmailEntry).GetField("_mail", BindingFlags.Instance | BindingFlags.NonPublic);
        var entries = Resources.FindObjectsOfTypeAll<EmailEntry>().Where(e => e && e.gameObject.activeInHierarchy).ToList();
        return "EmailEntry[" + entries.FindIndex(e => field.GetValue(e) == mail) + "]";
    }

    [Fact]
    public void BoardsBudgetOfferAcceptedInTheMailRaisesTheBudgetsTheFinancesShow()
    {
        Club club = Play.Hired();
        FinanceController finances = club._financeController;
        finances.GrantAwardMoney(club.Fanbase * 20);   // a cup prize well above the balance the board keeps
        int transferBudget = finances.GetRemainingTransferBudget(true);
        int wageBudget = finances.GetTotalWageBudget();
        int expectedRank = club.ExpectedRank;

        Play.Do("BoardOfDirectorsPanel.BringIn", "BudgetIncreasePopUp.BringIn", "BudgetIncreasePopUp.OnRequestAllBudgetIncrease", "MailBox_Panel.BringIn");
        // Single throws unless exactly one budget offer is in the mail. A missing offer, or a
        // duplicate from a second request, fails the test here.
        Mail offer = MailManager.GetMail(false).Single(m => m._mailType == Mail.MailType.AllBudgetsIncreaseRequest);
        Play.Do(Entry(offer) + ".Pressed", "MailDisplay_Panel.OnAccept", "FinancesPanel.BringIn");

        Assert.Equal(offer._value2, finances.GetRemainingTransferBudget(true));
        Assert.True(finances.GetRemainingTransferBudget(true) > transferBudget && finances.GetTotalWageBudget() > wageBudget);
        Assert.Equal(offer._value1, finances.GetWeeklyWageBudget());
        // The expected rank improves by one but never goes below 1: 5 becomes 4, and 1 stays 1.
        Assert.Equal(Math.Max(expectedRank - 1, 1), club.ExpectedRank);
        FinancesPanel panel = Play.Get<FinancesPanel>();
        Assert.Equal(Utils.GetFormattedCurrency(finances.GetRemainingTransferBudget(false)), panel.transferBudgetText.text);
        Assert.Equal(Utils.GetFormattedCurrency(finances.GetRemainingWageBudget(true)), panel.wageBudgetText.text);

        // one request a season: the board's button on the not-enough-funds pop-up is off
        Play.Do("NotEnoughFundsPopUp.BringIn");
        Assert.False(Play.Get<NotEnoughFundsPopUp>().boardRequestButton.interactable);
    }

    [Fact]
    public void SponsorsOfferTakenUpInTheContractPopUpIsTheNewKitDeal()
    {
        Club club = Play.Hired();
        FinanceController finances = club._financeController;
        // the kit deal ran out at the end of last season: the daily check finds it and a new sponsor writes in
        finances.UpdateSponsorship(SponsorshipType.Kit, finances.GetSponsor(SponsorshipType.Kit), 2017, finances.GetSponsorshipRevenue(SponsorshipType.Kit, false));
        Mail offer = null;
        // Up to 40 steps, stopping as soon as either kind of sponsor offer arrives. If none comes
        // in 40, offer stays null and the next assert fails.
        for (int i = 0; i < 40 && offer == null; i++)
        {
            Step();
            offer = MailManager.GetMail(false).FirstOrDefault(m => m._mailType == Mail.MailType.SponsorOfferGood || m._mailType == Mail.MailType.SponsorOfferNotGood);
        }
        Assert.NotNull(offer);

        Play.Do("MailBox_Panel.BringIn");
        // The mail is left with Back, and the acceptance goes through the sponsorship contract
        // pop-up rather than the mail display.
        Play.Do(Entry(offer) + ".Pressed", "MailDisplay_Panel.OnBack", "SponsorshipContractPopUp.OnAccept", "CommercialSponsorshipPanel.BringIn");

        Assert.Equal(offer._value2, finances.GetSponsor(SponsorshipType.Kit));
        Assert.Equal(offer._value3, finances.GetSponsorshipRevenue(SponsorshipType.Kit, false));
        // The test expects the new deal to run _value4 years from the current game year.
        Assert.Equal(DateManager.GetDate().Year + offer._value4, finances.GetSponsorExpiry(SponsorshipType.Kit).Year);
        Assert.DoesNotContain(offer, MailManager.GetMail(false));
        // The panel is expected to show the weekly revenue as a yearly figure: 52 times _value3.
        Assert.Equal(Utils.GetFormattedCurrency(offer._value3 * 52), Play.Get<CommercialSponsorshipPanel>().kitSponsorRevenue.text);
    }

    [Fact]
    public void PhilosophySetWithTheBoardIsTheManagersStyle()
    {
        Club club = Play.Hired();
        User user = DataManager.Instance.CurrentUser;
        // Clears every pop-up first, so none covers the philosophy button.
        while (Answer()) { }
        // Picks a style other than the current one: 1 gives 2, and any other value gives 1.
        int style = club.PlayingStyle == 1 ? 2 : 1;

        // The pop-up's option index is one less than the style, so style 2 is sent as "OnAccept
        // 1".
        Play.Do("MainHubManager.OnChangePhilosophy", "TickerTapePopUp.OnAccept " + (style - 1), "HintsAndTipsPanel.BringIn");

        Assert.Equal(style, user.PreferredPlaystyle);
        Assert.All(Play.Get<HintsAndTipsPanel>().ratingText, t => Assert.StartsWith("Tips", t.text));
    }

    [Fact]
    public void ProfileAndCareerShowTheManagersJob()
    {
        Club club = Play.Hired();
        User user = DataManager.Instance.CurrentUser;

        Play.Do("MyProfilePanel.BringIn", "CareerStatsPanel.BringIn");

        CareerHistoryListItem item = Play.Get<CareerHistoryListItem>();
        Assert.Equal(club.ClubName, item.clubName.text);
        // Only the start of the from-to text is checked: the From label, a space, the start date
        // and " > ". What follows is left unchecked.
        Assert.StartsWith(ScriptLocalization.From + " " + user._currentClubRecords.startDate + " > ", item.fromToDate.text);
        // Exactly one active career line is expected, the current job alone.
        Assert.Single(Resources.FindObjectsOfTypeAll<CareerHistoryListItem>(), i => i && i.gameObject.activeInHierarchy);

        Play.Do("MyProfilePanel.BringIn");
        Text[] texts = Play.Get<MyProfilePanel>().GetComponentsInChildren<Text>();
        Assert.Contains(texts, t => t.name == "_clubText" && t.text == club.ClubName);
        Assert.Contains(texts, t => t.name == "_ratingText" && t.text == user.GetRating().ToString());

        Play.Do("HomeScreen_Panel.BringIn");
        Text[] small = Play.Get<ProfileSmall>().GetComponentsInChildren<Text>();
        // The small profile shows the first letter of the first name, a dot and the last name,
        // with no space.
        Assert.Contains(small, t => t.name == "_nameText" && t.text == user.firstName[0] + "." + user.lastName);
    }

    [Fact]
    public void CoachingBadgePurchaseEndsUnpaidAndTheLicenceStillLimitsTheJobs()
    {
        Play.Hired();
        User user = DataManager.Instance.CurrentUser;
        int rating = user.managerialRating;
        float reputation = user.reputation;
        int level = user.GetCoachingLevel();

        Play.Do("UpgradeCoachingBadgePopUp.BringIn");
        StoreManager.Instance.InitiatePurchase("UefaPro");   // the pop-up's store button
        Play.Do("UpgradeCoachingBadgePopUp.RestorePurchases", "UpgradeTierPopUp.BringIn");
        // The checks below require that these throwing presses leave the rating, coaching level
        // and reputation as they were, and the input unlocked.
        Assert.Throws<ArgumentException>(() => Play.Do("UpgradeCoachingBadgePopUp.OnDoUpgrade 5"));
        Assert.Throws<ArgumentException>(() => Play.Do("UpgradeTierPopUp.OnUpgradeToTier1"));

        Assert.Equal(rating, user.managerialRating);
        Assert.Equal(level, user.GetCoachingLevel());
        Assert.Equal(reputation, user.reputation);
        Assert.False(UIManager.Instance.InputLocked());
        Assert.Equal(5, Play.Get<UpgradeCoachingBadgePopUp>().coahcingButtons.Count(b => b.gameObject.activeSelf));   // every badge above the first still on offer
        // First throws if no club is rated at least 59 and above the highest rating the user may
        // apply for, so the test needs such a club in the data.
        Club above = DataManager.Instance.Clubs.First(c => c.GetClubRating() >= 59 && c.GetClubRating() > user.MaxRatedJobYouCanApplyFor());
        Assert.False(user.CanApplyForJob(above));
    }

    [Fact]
    public void CoinPurchasesWithoutCoinsChangeNothingAndOfferTheCoinPacks()
    {
        Play.Hired();
        User user = DataManager.Instance.CurrentUser;
        float board = user.BoardConfidenceInYou;
        float reputation = user.reputation;

        // the profile's coin buttons (Boost Reputation, PR Campaign), then the store's PR Campaign pop-up
        Play.Do("MyProfilePanel.BringIn", "PurchaseButton[0].onClick", "PurchaseButton[1].onClick");
        Assert.Equal(reputation, user.reputation);
        Assert.Equal(board, user.BoardConfidenceInYou);
        Play.Do("CoinStorePanel.BringIn", "PurchasePopup.BringIn", "PurchasePopup.SetPurchaseType PRCampaign", "PurchasePopup.PurchasePressed");

        // The user has no coins here, so the purchase does not go through and the coin packs
        // pop-up is expected instead.
        Assert.Equal(0, user.GetCoinBalance());
        Assert.Equal(board, user.BoardConfidenceInYou);
        Assert.True(Showing<PurchaseCoinsPopUp>());
    }

    [Fact]
    public void CountryAndLanguageChosenInTheSettingsAreKept()
    {
        Play.Hired();

        // Each toggle is switched on before its handler is called with the same index. Per the
        // asserts, country index 2 is Germany and language index 3 is "de-DE". The game is then
        // saved, so the load below reads what was chosen.
        Play.Do("SettingsPanel.BringIn", "SettingsPanel.PrefferedCountryToggles[2] = on", "SettingsPanel.OnChangePrefferedCountry 2",
            "SettingsPanel.LanguageToggles[3] = on", "SettingsPanel.OnChangeLanguage 3", "OptionsPanel.BringIn", "OptionsPanel.OnSaveGame", "SettingsPanel.BringIn");

        User saved = null;
        // The assertions need the callback to have run before LoadUser returns. Otherwise saved is
        // still null and the next line throws.
        User.LoadUser(u => saved = u);
        Assert.Equal(Country.Germany, saved.prefCountry);
        Assert.Equal("de-DE", PlayerPrefs.GetString("prefLanguage"));
        Assert.Equal("de-DE", LocalizationManager.CurrentLanguageCode);
        Assert.Equal("Your Club", ScriptLocalization.Your_Club);   // the term itself, no German source ships
        Assert.True(Play.Get<SettingsPanel>().LanguageToggles[3].isOn);
    }
}
