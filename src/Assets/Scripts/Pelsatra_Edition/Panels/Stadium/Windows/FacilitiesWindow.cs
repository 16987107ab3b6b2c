/*
 * Shows the facilities' state on the stadium screen. It offers an upgrade with its cost, its
 * duration and the current versus estimated matchday revenue per head, or it shows the progress of
 * a running facilities job. UpdateStatus stores the job and picks the view.
 * DisplayConstructionView reads the stored job, so it depends on UpdateStatus having set it first.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Random = UnityEngine.Random;

public class FacilitiesWindow : MonoBehaviour
{
    [SerializeField]
    private SegmentedProgressBar _progressBar;
    [SerializeField]
    private Text _costText;
    [SerializeField]
    private Text _durationText;
    [SerializeField]
    private Text _currentRphText;
    [SerializeField]
    private Text _newRphText;
    [SerializeField]
    private Button _upgradeButton;

    private ConstructionJob _activeJob;

    [SerializeField]
    private ConstructionDisplay _constructionDisplay;
    [SerializeField]
    private GameObject _regularDisplay;
    
    public void UpdateStatus(Club club, ConstructionJob activeJob = null)
    {
        _activeJob = activeJob;
        
        // Passing no job, or null, selects the regular upgrade view.
        if (activeJob == null)
        {
            if (!_regularDisplay.activeSelf)
            {
                _regularDisplay.SetActive(true);
            }

            if (_constructionDisplay.gameObject.activeSelf)
            {
                _constructionDisplay.gameObject.SetActive(false);
            }
            
            // Facilities can be raised only while below the stadium tier. Facilities 2 in a tier-3
            // stadium can go to 3; facilities 3 cannot.
            if (club.FacilitiesLevel < club.GetStadiumTier())
            {
                _progressBar.SetProgress(club.FacilitiesLevel, club.FacilitiesLevel + 1);
                _costText.text = string.Format(ScriptLocalization.UpgradeCostAmount, Utils.GetFormattedCurrency(club.GetFacilitiesUpgradeCost()));
                _durationText.text = string.Format(ScriptLocalization.ConstructionDurationAmountWeeks, ConstructionController.GetDefaultJobDuration(ConstructionType.facilities, club.FacilitiesLevel + 1) / 7);
                _currentRphText.text = string.Format(ScriptLocalization.CurrentAverageRevPerHeadAmount, Utils.GetFormattedPriceCurrency(club.GetMatchdayRevenuePerHead()));
                // The estimate asks GetMatchdayRevenuePerHead for the next facilities level, next
                // to the current value from the call without arguments.
                _newRphText.text = string.Format(ScriptLocalization.EstimatedNewRevPerHeadAmount, Utils.GetFormattedPriceCurrency(club.GetMatchdayRevenuePerHead(club.FacilitiesLevel + 1)));
                _upgradeButton.interactable = true;
            }
            else
            {
                // At the cap, every field except the current revenue reads not applicable and the
                // button is disabled.
                _progressBar.SetProgress(club.FacilitiesLevel, 0);
                _costText.text = string.Format(ScriptLocalization.UpgradeCostAmount, ScriptLocalization.NotApplicable);
                _durationText.text = string.Format(ScriptLocalization.ConstructionDurationAmountWeeks, ScriptLocalization.NotApplicable);
                _currentRphText.text = string.Format(ScriptLocalization.CurrentAverageRevPerHeadAmount, Utils.GetFormattedPriceCurrency(club.GetMatchdayRevenuePerHead()));
                _newRphText.text = string.Format(ScriptLocalization.EstimatedNewRevPerHeadAmount, ScriptLocalization.NotApplicable);
                _upgradeButton.interactable = false;
            }
        }
        else
        {
            DisplayConstructionView();
        }
    }

    private void DisplayConstructionView()
    {
        if (_regularDisplay.activeSelf)
        {
            _regularDisplay.SetActive(false);
        }

        if (!_constructionDisplay.gameObject.activeSelf)
        {
            _constructionDisplay.gameObject.SetActive(true);
        }

        int remainingJobDuration = _activeJob.GetRemainingJobDuration();
        // The float cast makes the division fractional: 20 of 80 days gives 0.25.
        float percentComplete = (float) _activeJob._daysPassed / _activeJob._jobLength;
        
        if (remainingJobDuration > 28)
        {
            // Adds 1 to the integer quotient of days over 7, so 29 days shows 4 + 1 = 5 weeks and
            // 42 days shows 7.
            _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountWeeks, remainingJobDuration / 7 + 1);
        }
        else
        {
            _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountDays, remainingJobDuration);
        }
        

        _constructionDisplay.progressBar.value = percentComplete;
        // The fraction times 100, formatted with "00": 0.07 shows 07% and 1.0 shows 100%.
        _constructionDisplay.percentComplete.text = (percentComplete * 100).ToString("00") + "%";

        // Expedite stays available only until the job has been expedited once.
        _constructionDisplay.expediteButton.interactable = !_activeJob._expedited;
    }
}
