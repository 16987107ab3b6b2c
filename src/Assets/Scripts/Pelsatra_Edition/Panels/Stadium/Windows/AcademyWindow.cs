/*
 * Shows the academy's state on the stadium screen: either the offer to raise it one level or,
 * while an academy job runs, that job's progress. UpdateStatus stores the job and switches between
 * the regular and construction views. DisplayConstructionView reads the stored job, so it runs
 * only after UpdateStatus has set one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Random = UnityEngine.Random;

public class AcademyWindow : MonoBehaviour
{
    [SerializeField]
    private SegmentedProgressBar _progressBar;
    [SerializeField]
    private Text _costText;
    [SerializeField]
    private Text _durationText;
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
        
        // With no job the regular view is shown; the activeSelf checks call SetActive only when
        // the state actually changes.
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

            // The academy can be raised while it is below 6 and below the training ground. Youth 3
            // with training 4 can go to 4, but youth 4 with training 4 cannot.
            if (club.YouthLevel < 6 && club.YouthLevel < club.TrainingLevel)
            {
                _progressBar.SetProgress(club.YouthLevel, club.YouthLevel + 1);
                _costText.text = string.Format(ScriptLocalization.UpgradeCostAmount, Utils.GetFormattedCurrency(club.GetAcademyUpgradeCost()));
                // The default duration for the next level, in days, is divided by 7 to show weeks.
                _durationText.text = string.Format(ScriptLocalization.ConstructionDurationAmountWeeks, ConstructionController.GetDefaultJobDuration(ConstructionType.academy, club.YouthLevel + 1) / 7);
                _upgradeButton.interactable = true;
            }
            else
            {
                _progressBar.SetProgress(club.YouthLevel, 0);
                if (club.YouthLevel == 6)
                {
                    _costText.text = ScriptLocalization.FullyUpgraded;
                }
                else if(club.TrainingLevel == club.YouthLevel)
                {
                    _costText.text = ScriptLocalization.MustUpgradeTrainingGroundFirst;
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
        // Progress is days passed over job length as a float: 15 of 60 gives 0.25 and a 25% label,
        // and format "00" pads 5% to 05%.
        float percentComplete = (float) _activeJob._daysPassed / _activeJob._jobLength;
        
        // Above 28 days the time left shows in weeks as the integer quotient plus 1, so 30 days
        // shows 5 weeks and 35 days shows 6. At 28 days or fewer it shows days.
        if (remainingJobDuration > 28)
        {
            _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountWeeks, remainingJobDuration / 7 + 1);
        }
        else
        {
            _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountDays, remainingJobDuration);
        }

        _constructionDisplay.progressBar.value = percentComplete;
        _constructionDisplay.percentComplete.text = (percentComplete * 100).ToString("00") + "%";

        // An expedited job cannot be expedited again, so its button is disabled.
        _constructionDisplay.expediteButton.interactable = !_activeJob._expedited;
    }
}
