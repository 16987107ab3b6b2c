using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

// Handles showing data for the stadiums seating area
public class SeatingWindow : MonoBehaviour
{
    // Variables
    #region UI Attributes
    // Shows the players current seating level progression from 1-5
    [SerializeField]
    private SegmentedProgressBar _progressBar;

    // Shows cost of next seating level
    [SerializeField]
    private Text _costText;

    // Shows duration of next upgrade
    [SerializeField]
    private Text _durationText;

    // Shows the clubs revenue matchday capacity for the current level
    [SerializeField]
    private Text _currentCapacityText;

    // Shows the clubs revenue matchday capacity for the next level
    [SerializeField]
    private Text _newCapacityText;

    // Button to activate the upgrade of seating level
    [SerializeField]
    private Button _upgradeButton;

    // Button for increasing the value in the progress bar
    [SerializeField]
    private Button _increaseButton;

    // Button for decreasing the value in the progress bar
    [SerializeField]
    private Button _decreaseButton;
    #endregion

    #region Logic Attributes
    // The current clubs seating tier from 1-5
    private int _currentTier;

    // The current tier being displayed on the progress bar, may differ from current tier 
    private int _potentialTier;

    // Reference to the clubs data object
    private Club _club;

    // Reference to the parent panel object which handles overall displays
    [SerializeField]
    private Stadium_Panel _parentPanel;
    #endregion

    #region Construction Attributes
    // Reference to the activejob for this stadium
    private ConstructionJob _activeJob;

    // Reference to the check details
    [SerializeField]
    private ConstructionDisplay _constructionDisplay;

    // Game object to parent all regular display objects
    [SerializeField]
    private GameObject _regularDisplay;
    #endregion
    // Functions
    #region General 
    // Called when data needs an update
    public void UpdateStatus(Club club, ConstructionJob activeJob = null)
    {
        _club = club;
        _currentTier = club.GetSeatingTier();

        // Only ever raise the previewed tier: a higher tier the user already chose survives a
        // refresh, but it never falls below the level the club now owns.
        if (_potentialTier < _currentTier)
        {
            _potentialTier = _currentTier;
        }

        _activeJob = activeJob;

        // If no job active
        if (activeJob == null)
        {
            // Activate Regular Display
            if (!_regularDisplay.activeSelf)
            {
                _regularDisplay.SetActive(true);
            }

            // Deactivate upgrade preview display
            if (_constructionDisplay.gameObject.activeSelf)
            {
                _constructionDisplay.gameObject.SetActive(false);
            }

            // Update progress bar display
            _progressBar.SetProgress(_currentTier, _potentialTier);

            // Update title to show current level 
            _currentCapacityText.text = string.Format(ScriptLocalization.CurrentCapacityAmount, _club.GetCapacity(false).ToString("#,#"));

            // Update information displays
            UpdateText();

            // Handle button displays logic
            if (_potentialTier > _currentTier)
            {
                _decreaseButton.interactable = true;
                _upgradeButton.interactable = true;
            }
            else
            {
                _decreaseButton.interactable = false;
                _upgradeButton.interactable = false;
            }

            // Seating tiers run from 1 to 5, so increase stops at 5.
            if (_potentialTier < 5)
            {
                _increaseButton.interactable = true;
            }
            else
            {
                _increaseButton.interactable = false;
            }
        }
        // If job active
        else
        {
            DisplayConstructionView();
        }
    }

    // Updates the display ot shows cost and duration values
    private void UpdateText()
    {
        // When no higher tier is selected, all three fields show the not-applicable text instead
        // of figures.
        if (_potentialTier > _currentTier)
        {
            _costText.text = string.Format(ScriptLocalization.UpgradeCostAmount, Utils.GetFormattedCurrency(_club.GetSeatingUpgradeCost(_potentialTier)));
            // The last argument is the tier gap, so going from 2 to 4 passes 2. The duration is in
            // days and is turned into whole weeks by integer division, so 20 days shows as 2
            // weeks.
            _durationText.text = string.Format(ScriptLocalization.ConstructionDurationAmountWeeks, (ConstructionController.GetDefaultJobDuration(ConstructionType.seating, _potentialTier, false, _club.GetStadiumTier(), _potentialTier - _currentTier) / 7));
            _newCapacityText.text = string.Format(ScriptLocalization.NewCapacityAmount, Club.GetCapacity(_club.GetStadiumTier(), _potentialTier).ToString("#,#"));
        }
        else
        {
            _costText.text = string.Format(ScriptLocalization.UpgradeCostAmount, ScriptLocalization.NotApplicable);
            _durationText.text = string.Format(ScriptLocalization.ConstructionDurationAmountWeeks, ScriptLocalization.NotApplicable);
            _newCapacityText.text = string.Format(ScriptLocalization.NewCapacityAmount, ScriptLocalization.NotApplicable);
        }
    }

    // Increaes the potential tier by 1 if potential tier does not exceed max level
    public void IncreasePressed()
    {
        if (_potentialTier < 5)
        {
            // This is preview only: the model is re-dressed through the parent panel, and nothing
            // is bought until the upgrade button is pressed.
            _potentialTier++;
            _upgradeButton.interactable = true;
            _progressBar.SetProgress(_currentTier, _potentialTier);
            _parentPanel.OnSeatingChange(_potentialTier);
            UpdateText();

            // Ensure decrease button interactable
            if (!_decreaseButton.interactable)
            {
                _decreaseButton.interactable = true;
            }
        }

        // This is checked outside the branch, so a press made while already at 5 still leaves the
        // button disabled.
        if (_potentialTier >= 5)
        {
            _increaseButton.interactable = false;
        }
    }

    // Decreases the potential tier by 1 if potential tier cannot go lower than current tier
    public void DecreasePressed()
    {
        if (_potentialTier > _currentTier)
        {
            _potentialTier--;
            
            _progressBar.SetProgress(_currentTier, _potentialTier);
            UpdateText();
            _parentPanel.OnSeatingChange(_potentialTier);
            
            // Ensure increase button interactable
            if(!_increaseButton.interactable)
            {
                _increaseButton.interactable = true;
            }
        }

        // Back at the owned tier there is nothing to buy, so upgrade is disabled together with
        // decrease.
        if (_potentialTier <= _currentTier)
        {
            _decreaseButton.interactable = false;
            _upgradeButton.interactable = false;
        }
    }
    #endregion

    #region Construction View
    // Displays the construction overview 
    private void DisplayConstructionView()
    {
        // Deactivate main display
        if (_regularDisplay.activeSelf)
        {
            _regularDisplay.SetActive(false);
        }

        // Activate construction display
        if (!_constructionDisplay.gameObject.activeSelf)
        {
            _constructionDisplay.gameObject.SetActive(true);
        }

        // _activeJob must be set before this runs, which UpdateStatus does. Days remaining beyond
        // four weeks show as weeks, with one added, so 30 days shows as 5 weeks. Four weeks or
        // less show as days.
        int duration = _activeJob.GetRemainingJobDuration();
        float progress = (float)_activeJob._daysPassed / (float)_activeJob._jobLength;

        if (duration > 28)
        {
            _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountWeeks, (duration / 7) + 1);
        }
        else
        {
            _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountDays, duration);
        }

        _constructionDisplay.progressBar.value = progress;
        // The "00" format always gives at least two digits: 0.05 shows as "05%", 0.5 as "50%" and
        // 1.0 as "100%".
        _constructionDisplay.percentComplete.text = (progress * 100.0f).ToString("00") + "%";
        _constructionDisplay.expediteButton.interactable = !_activeJob._expedited;
    }
    #endregion
    #region Callbacks
    // Callback for the upgrade button
    public void UpgradePressed()
    {
        // The target is the previewed tier, not current + 1, so several levels can be bought in
        // one job.
        _parentPanel.OnUpgradeSeating(_potentialTier);
    }
    #endregion
}
