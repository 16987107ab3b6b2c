using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

// Handles the display of training ground data
public class TrainingWindow : MonoBehaviour
{
    // Serialized fields
    [SerializeField]
    // Shows the current training level vs the upgraded level
    private SegmentedProgressBar _progressBar;

    [SerializeField]
    // Shows the cost of the next upgrade
    private Text _costText;

    [SerializeField]
    // Shows the duration of the next upgradeS
    private Text _durationText;

    [SerializeField]
    // Button to upgrade the training ground
    private Button _upgradeButton;

    // Reference to the active job on the training ground
    private ConstructionJob _activeJob;

    // Details for construction 
    [SerializeField]
    private ConstructionDisplay _constructionDisplay;

    // Game object to parent all regular display objects
    [SerializeField]
    private GameObject _regularDisplay;

    // Functions
    // Called to update the training ground to current values
    public void UpdateStatus(Club club, ConstructionJob activeJob = null)
    {
        _activeJob = activeJob;

        if(activeJob == null)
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

            // Ensure the level is not maxed out already and the youth academy matches the training level
            if (club.TrainingLevel < 6 && club.TrainingLevel == club.YouthLevel)
            {
                _progressBar.SetProgress(club.TrainingLevel, club.TrainingLevel + 1);
                _costText.text = string.Format(ScriptLocalization.UpgradeCostAmount, Utils.GetFormattedCurrency(club.GetTrainingGroundUpgradeCost()));
                // The default duration in days is turned into whole weeks by integer division, so
                // 48 days shows as 6 weeks.
                _durationText.text = string.Format(ScriptLocalization.ConstructionDurationAmountWeeks, ConstructionController.GetDefaultJobDuration(ConstructionType.trainingGround, club.TrainingLevel + 1) / 7);
                _upgradeButton.interactable = true;
            }
            else
            {
                // Passing 0 as the target means no upgrade is previewed on the bar.
                _progressBar.SetProgress(club.TrainingLevel, 0);
                if (club.TrainingLevel == 6)
                {
                    // Show its fully upgraded
                    _costText.text = ScriptLocalization.FullyUpgraded;
                }
                else
                {
                    // Show the need to upgrade youth first
                    _costText.text = ScriptLocalization.MustUpgradeYouthAcademyFirst;
                }
                _durationText.text = string.Empty;
                _upgradeButton.interactable = false;
            }
        }
        else
        {
            DisplayConstructionView();
        }
    }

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

        // This reads _activeJob, so UpdateStatus must have been given a job. It uses the same
        // conversion as the other windows: more than 28 days shows as (days / 7) + 1 weeks, so 30
        // days shows as 5 weeks.
        int duration = _activeJob.GetRemainingJobDuration();
        float progress = (float)_activeJob._daysPassed / (float)_activeJob._jobLength;

        if (duration > 28)
        {
            _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountWeeks, (duration / 7)+1);
        }
        else
        {
            _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountDays, duration);
        }
        
        _constructionDisplay.progressBar.value = progress;
        _constructionDisplay.percentComplete.text = (progress * 100.0f).ToString("00") + "%";
        _constructionDisplay.expediteButton.interactable = !_activeJob._expedited;
    }
    #endregion
}
