/*
 * Runs a two-page club creation flow. Page one's names are copied on Apply, while country, kit
 * style and both kit colors arrive through SetCountry, SetKitStyle and the color sliders, all held
 * in a ClubCreationData. Create reuses the lowest-rated club in the chosen country's bottom league
 * and overwrites its name, ground, kit and facility levels. It then re-rolls the squad with
 * country-specific values, fires the manager, assistant manager and coach, and passes the club to
 * GameManager.SetClub.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class ClubCreation_Panel : BasePanel
{
    /// <summary>
    /// Working copy of the choices, replaced with fresh defaults on each manager-driven BringIn.
    /// </summary>
    private ClubCreationData club;
    /// <summary>
    /// 1-based page counter: page 1 maps to _pages[0] and page 2 to _pages[1].
    /// </summary>
    private int _currentPage = 1;

    public InputField _clubName;
    public InputField _stadiumName;
    public ToggleGroup _countrySelect;
    public ToggleGroup _kitSelect;
    public Slider _primaryRed;
    public Slider _primaryGreen;
    public Slider _primaryBlue;
    public Image _primaryPreview;
    public Slider _secondaryRed;
    public Slider _secondaryGreen;
    public Slider _secondaryBlue;
    public Image _secondaryPreview;
    /// <summary>
    /// _kitToggles is indexed over _kitPreviews' length, so it must hold at least as many entries.
    /// </summary>
    public KitColorer[] _kitPreviews;
    public KitColorer[] _kitToggles;
    public BasePanel[] _pages;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if(calledByManager)
        {
            // Data and sliders are reset together so that the red primary (1, 0, 0) and white
            // secondary (1, 1, 1) agree; UpdatePrimary and UpdateSecondary then rebuild the colors
            // from the sliders and repaint every kit.
            club = new ClubCreationData();
            club.clubName = string.Empty;
            club.country = Country.England;
            club.groundName = string.Empty;
            club.kitStyle = 1;
            club.kitColor1 = Color.red;
            club.kitColor2 = Color.white;

            _primaryRed.value = 1.0f;
            _primaryGreen.value = 0.0f;
            _primaryBlue.value = 0.0f;

            _secondaryRed.value = 1.0f;
            _secondaryGreen.value = 1.0f;
            _secondaryBlue.value = 1.0f;

            UpdatePrimary();
            UpdateSecondary();
        }
    }

    /// <summary>
    /// Kit styles are 1-based: index 1 shows _kitPreviews[0]. Every active preview is hidden first,
    /// so only the chosen one stays visible.
    /// </summary>
    public void SetKitStyle(int index)
    {
        Debug.Log("Kit style set to: " + index.ToString());
        this.club.kitStyle = index;

        for (int i = 0; i < _kitPreviews.Length; i++)
        {
            if(_kitPreviews[i].gameObject.activeSelf)
            {
                _kitPreviews[i].gameObject.SetActive(false);
            }
        }

        _kitPreviews[index-1].gameObject.SetActive(true);
    }

    public void SetCountry(int index)
    {
        // Maps indices 1 to 5 onto countries; any other index leaves the country unchanged.
        switch(index)
        {
            case 1:
                {
                    this.club.country = Country.England;
                    break;
                }
            case 2:
                {
                    this.club.country = Country.France;
                    break;
                }
            case 3:
                {
                    this.club.country = Country.Germany;
                    break;
                }
            case 4:
                {
                    this.club.country = Country.Italy;
                    break;
                }
            case 5:
                {
                    this.club.country = Country.Spain;
                    break;
                }
        }
    }

    public void UpdatePrimary()
    {
        // The Color built from the three slider values has alpha 1. Both colors are passed each
        // time because SetColors takes the pair.
        club.kitColor1 = new Color(_primaryRed.value, _primaryGreen.value, _primaryBlue.value);
        _primaryPreview.color = club.kitColor1;

        for (int i = 0; i < _kitPreviews.Length; i++)
        {
            _kitPreviews[i].SetColors(club.kitColor1, club.kitColor2);
            _kitToggles[i].SetColors(club.kitColor1, club.kitColor2);
        }
    }

    public void UpdateSecondary()
    {
        club.kitColor2 = new Color(_secondaryRed.value, _secondaryGreen.value, _secondaryBlue.value);
        _secondaryPreview.color = club.kitColor2;

        for (int i = 0; i < _kitPreviews.Length; i++)
        {
            _kitPreviews[i].SetColors(club.kitColor1, club.kitColor2);
            _kitToggles[i].SetColors(club.kitColor1, club.kitColor2);
        }
    }

    /// <summary>
    /// Page 1 stores the typed names and shows the second page; page 2 builds the club. The counter
    /// advances after either case.
    /// </summary>
    public void Apply()
    {
        switch (_currentPage)
        {
            case 1:
                {
                    this.club.clubName = _clubName.text;
                    this.club.groundName = _stadiumName.text;

                    _pages[1].BringIn();

                    break;
                }
            case 2:
                {
                    Create();

                    break;
                }
        }

        _currentPage++;
    }

    /// <summary>
    /// On page 1, Back leaves through the parent group; on page 2 it shows the first page again.
    /// The counter never drops below 1.
    /// </summary>
    public void Back()
    {
        switch (_currentPage)
        {
            case 1:
                {
                    m_parentGroup.PreviousPanel();
                    break;
                }
            case 2:
                {
                    _pages[0].BringIn();
                    break;
                }
        }

        if(_currentPage > 1)
        {
            _currentPage--;
        }
    }

    public void Create()
    {
        Club newClub = null;
        
        // The club chosen by GetCustomClubID for the selected country is reused rather than a new
        // club being added.
        newClub = DataManager.Instance.Clubs.Find(c => c.ClubID == GetCustomClubID(club.country));

        newClub.ClubName = this.club.clubName;
        newClub.Ground = this.club.groundName;
        newClub.KitStyle = this.club.kitStyle;
        newClub.Color1 = Utils.ColorToHex(this.club.kitColor1);
        newClub.Color2 = Utils.ColorToHex(this.club.kitColor2);
        // Baseline values are set for every country; the switch below then sets stadium tier,
        // facilities and roster range per country.
        newClub.SetStadiumTier(1, 1);
        newClub.FacilitiesLevel = 1;
        newClub.TrainingLevel = 1;
        newClub.YouthLevel = 1;
        newClub._financeController.ClearBalance();
        newClub._financeController.CalculateBudgets();


        // England gets stadium tier arguments (1, 2) and roster range 45 to 53. France gets (2,
        // 1), facilities level 2 and 55 to 65. Germany, Italy and Spain share (1, 3) and 50 to 60.
        switch (this.club.country)
        {
            case Country.England:
                {
                    newClub.SetStadiumTier(1, 2);
                    newClub.FacilitiesLevel = 1;
                    newClub.TrainingLevel = 1;
                    newClub.YouthLevel = 1;
                    newClub._squadController.RandomizeRoster(45, 53);
                    break;
                }
            case Country.France:
                {
                    newClub.SetStadiumTier(2, 1);
                    newClub.FacilitiesLevel = 2;
                    newClub.TrainingLevel = 1;
                    newClub.YouthLevel = 1;
                    newClub._squadController.RandomizeRoster(55, 65);
                    break;
                }
            case Country.Germany:
                {
                    newClub.SetStadiumTier(1, 3);
                    newClub.FacilitiesLevel = 1;
                    newClub.TrainingLevel = 1;
                    newClub.YouthLevel = 1;
                    newClub._squadController.RandomizeRoster(50, 60);
                    break;
                }
            case Country.Italy:
                {
                    newClub.SetStadiumTier(1, 3);
                    newClub.FacilitiesLevel = 1;
                    newClub.TrainingLevel = 1;
                    newClub.YouthLevel = 1;
                    newClub._squadController.RandomizeRoster(50, 60);
                    break;
                }
            case Country.Spain:
                {
                    newClub.SetStadiumTier(1, 3);
                    newClub.FacilitiesLevel = 1;
                    newClub.TrainingLevel = 1;
                    newClub.YouthLevel = 1;
                    newClub._squadController.RandomizeRoster(50, 60);
                    break;
                }
        }

        // The manager, assistant manager and coach are each fired with all three flags false
        // before the club is handed to GameManager.
        newClub._staffController.Fire(newClub._staffController.GetStaffMember(StaffType.Manager), false, false, false);
        newClub._staffController.Fire(newClub._staffController.GetStaffMember(StaffType.AssistantManager), false, false, false);
        newClub._staffController.Fire(newClub._staffController.GetStaffMember(StaffType.Coach), false, false, false);

        GameManager.Instance.SetClub(newClub, true);
        TransferMarket.ClearTransferHistory();
        TransferMarket.ClearGlobalTransferHistory();
    }

    public static int GetCustomClubID(Club club)
    {
        return GetCustomClubID(club.Country);
    }

    /// <summary>
    /// The bottom league is the tier equal to the country's league count: with 4 leagues, clubs
    /// with Tier 4 are searched. The lowest GetClubRating wins, and ties go to the first club in
    /// DataManager's list order. -1 is returned when no club is found.
    /// </summary>
    public static int GetCustomClubID(Country country)
    {
        int lowerLeague = CompetitionManager.GetLeagueCountForCountry(country);
        List<Club> lowerClubs = DataManager.Instance.Clubs.FindAll(c => c.Country == country && c.Tier == lowerLeague);

        int worstRating = lowerClubs.Min(p => p.GetClubRating());
        Club worstClub = lowerClubs.FirstOrDefault(c => c.GetClubRating() == worstRating);

        if(worstClub != null)
        {
            return worstClub.ClubID;
        }

        return -1;
    }

    /// <summary>
    /// Plain holder for the choices; its field defaults match those BringIn assigns.
    /// </summary>
    public class ClubCreationData
    {
        public Country country = Country.England;
        public string clubName = string.Empty;
        public string groundName = string.Empty;
        public Color kitColor1 = Color.red;
        public Color kitColor2 = Color.white;
        public int kitStyle = 1;

        public ClubCreationData()
        {

        }
    }
}
