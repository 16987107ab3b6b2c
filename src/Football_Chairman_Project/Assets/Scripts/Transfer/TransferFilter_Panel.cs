/*
 * Lets the user pick transfer-search criteria from six dropdowns and applies them to the market
 * search. Awake builds the localized option lists, and the first manager-driven BringIn loads them
 * into any empty dropdown. UpdateSearch_Pressed turns each dropdown index into fields on the
 * static TransferMarket_Panel._filter, which it changes in place. It then makes the market panel
 * rerun RefineSearch and dismisses itself. The order of entries in each option list must match the
 * case numbers in UpdateSearch_Pressed.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class TransferFilter_Panel : BasePanel {

    [SerializeField] Dropdown _playerPosition;
    [SerializeField] Dropdown _playerAge;
    [SerializeField] Dropdown _contractStatus;
    [SerializeField] Dropdown _playerRating;
    [SerializeField] Dropdown _interestedInClub;
    [SerializeField] Dropdown _sortOrder;

    /// <summary>
    /// The position of each entry in these lists is the dropdown index that the switch statements
    /// map, so adding or reordering an entry needs a matching change to its case.
    /// </summary>
    private List<string> posOptions;
    private List<string> ageOptions;
    private List<string> contractOptions;
    private List<string> ratingsOptions;
    private List<string> interestedOptions;
    private List<string> sortOptions;

    public override void Awake()
    {
        // The localized strings are read once here, so the option labels keep the text from Awake.
        posOptions = new List<string> { I2.Loc.ScriptLocalization.Any, I2.Loc.ScriptLocalization.GKGoalkeepers,
         I2.Loc.ScriptLocalization.FBFullBacks, I2.Loc.ScriptLocalization .CBCentreBacks,
         I2.Loc.ScriptLocalization.CDMDefensiveMids, I2.Loc.ScriptLocalization.CMCentreMids, I2.Loc.ScriptLocalization.CAMAttackingMids,
         I2.Loc.ScriptLocalization.WMWideMids, I2.Loc.ScriptLocalization.WFWideForwards, I2.Loc.ScriptLocalization.CFCentreForwards};

        // The numeric range labels are fixed text and are not localized.
        ageOptions = new List<string> { I2.Loc.ScriptLocalization.Any, I2.Loc.ScriptLocalization.Under18, I2.Loc.ScriptLocalization.Under21, "21 - 25", "26 - 30", "31+" };

        contractOptions = new List<string> { I2.Loc.ScriptLocalization.All, I2.Loc.ScriptLocalization.FreeAgents, I2.Loc.ScriptLocalization.Transferlisted, I2.Loc.ScriptLocalization.Loanable };

        ratingsOptions = new List<string> { I2.Loc.ScriptLocalization.Any , I2.Loc.ScriptLocalization.LessThan55, "56 - 69", "70 - 79", "80+" };

        interestedOptions = new List<string> { I2.Loc.ScriptLocalization.BtnYes, I2.Loc.ScriptLocalization.BtnNo };

        sortOptions = new List<string> { I2.Loc.ScriptLocalization.HighToLow, I2.Loc.ScriptLocalization.LowToHigh };

        base.Awake();
    }



    /// <summary>
    /// Options are loaded only when the panel manager shows the panel.
    /// </summary>
    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            SetupOptions();
        }
    }

   

    private void SetupOptions()
    {
        // Only an empty dropdown is filled. This keeps the options, and the user's earlier choice,
        // across later openings. A dropdown that already has options from the prefab keeps them,
        // and the switch mapping would then apply to those.
        if (_playerPosition.options.Count == 0)
        {
            _playerPosition.ClearOptions();
            _playerPosition.AddOptions(posOptions);
        }

        if (_playerAge.options.Count == 0)
        {
            _playerAge.ClearOptions();
            _playerAge.AddOptions(ageOptions);
        }

        if (_contractStatus.options.Count == 0)
        {
            _contractStatus.ClearOptions();
            _contractStatus.AddOptions(contractOptions);
        }

        if (_playerRating.options.Count == 0)
        {
            _playerRating.ClearOptions();
            _playerRating.AddOptions(ratingsOptions);
        }

        if (_interestedInClub.options.Count == 0)
        {
            _interestedInClub.ClearOptions();
            _interestedInClub.AddOptions(interestedOptions);
        }

        if (_sortOrder.options.Count == 0)
        {
            _sortOrder.ClearOptions();
            _sortOrder.AddOptions(sortOptions);
        }
    }

    public void UpdateSearch_Pressed()
    {
        // This is the shared static filter object, so the changes below are seen by
        // TransferMarket_Panel and stay in place until the next change. An index with no case
        // leaves that field as it was.
        PlayerFilter filter = TransferMarket_Panel._filter;

        switch (_playerPosition.value)
        {
            case 0:
                filter._playingPosition = PlayingPosition.None;
                break;
            case 1:
                filter._playingPosition = PlayingPosition.GK;
                break;
            case 2:
                filter._playingPosition = PlayingPosition.FB;
                break;
            case 3:
                filter._playingPosition = PlayingPosition.CB;
                break;
            case 4:
                filter._playingPosition = PlayingPosition.CDM;
                break;
            case 5:
                filter._playingPosition = PlayingPosition.CM;
                break;
            case 6:
                filter._playingPosition = PlayingPosition.CAM;
                break;
            case 7:
                filter._playingPosition = PlayingPosition.WM;
                break;
            case 8:
                filter._playingPosition = PlayingPosition.WF;
                break;
            case 9:
                filter._playingPosition = PlayingPosition.CF;
                break;
        }

        // Each age choice becomes a min/max pair. For example, index 3 ("21 - 25") gives 21 and
        // 25, and index 0 ("Any") gives 0 to 100. How the bounds are compared is decided by the
        // filter's consumer.
        switch(_playerAge.value)
        {
            case 0:
                filter._minAge = 0;
                filter._maxAge = 100;
                break;
            case 1:
                filter._minAge = 0;
                filter._maxAge = 17;
                break;
            case 2:
                filter._minAge = 0;
                filter._maxAge = 21;
                break;
            case 3:
                filter._minAge = 21;
                filter._maxAge = 25;
                break;
            case 4:
                filter._minAge = 26;
                filter._maxAge = 30;
                break;
            case 5:
                filter._minAge = 31;
                filter._maxAge = 100;
                break;
        }

        switch (_contractStatus.value)
        {
            case 0:
                filter._status = PlayerFilterStatus.All;
                break;
            case 1:
                filter._status = PlayerFilterStatus.Free;
                break;
            case 2:
                filter._status = PlayerFilterStatus.Listed;
                break;
            case 3:
                filter._status = PlayerFilterStatus.Loanable;
                break;
        }

        // For example, index 2 ("56 - 69") gives ratings 56 to 69, and index 0 ("Any") gives 0 to
        // 100.
        switch(_playerRating.value)
        {
            case 0:
                filter._minRating = 0;
                filter._maxRating = 100;
                break;
            case 1:
                filter._minRating = 0;
                filter._maxRating = 55;
                break;
            case 2:
                filter._minRating = 56;
                filter._maxRating = 69;
                break;
            case 3:
                filter._minRating = 70;
                filter._maxRating = 79;
                break;
            case 4:
                filter._minRating = 80;
                filter._maxRating = 100;
                break;
        }

        // There is no "either" choice, so the interest flag is always set to true or false here.
        switch(_interestedInClub.value)
        {
            case 0:
                filter._interested = true;
                break;
            case 1:
                filter._interested = false;
                break;
        }

        // TransferMarket_Panel.RefineSearch sorts by Overall from high to low when sortOrder is 0,
        // and from low to high otherwise.
        switch(_sortOrder.value)
        {
            case 0:
                filter.sortOrder = 0;
                break;
            case 1:
                filter.sortOrder = 1;
                break;
        }

        (FindObjectOfType(typeof(TransferMarket_Panel)) as TransferMarket_Panel).RefineSearch();

        // Dismiss runs only after the market panel found with FindObjectOfType has rerun its
        // search with the updated filter.
        Dismiss();
    }
}
