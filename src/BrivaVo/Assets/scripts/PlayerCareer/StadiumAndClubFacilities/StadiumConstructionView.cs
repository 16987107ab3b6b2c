/*
 * Shows the progress of the club's active stadium construction job in a ConstructionDisplay and
 * lets the player pay to expedite it. UpdateStatus stores the job and redraws the remaining time,
 * progress bar and percentage. Expedite_Pressed reuses that stored job, so UpdateStatus must run
 * with a job before the expedite button is used.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

// Class for viewing the construciton progress on stadium
public class StadiumConstructionView : MonoBehaviour {

    // Serialized Fields
    // Disable upgrade while construction is active
    [SerializeField]
    private Button _upgradeButton;

    // Reference to the activejob for this stadium
    private ConstructionJob _activeJob;

    // Reference to the check details
    [SerializeField]
    private ConstructionDisplay _constructionDisplay;

    // Functions

    #region Construction View
    // Displays the construction overview 
    public void UpdateStatus(ConstructionJob activeJob = null)
    {
        _activeJob = activeJob;

        // Activate construction display
        if (!_constructionDisplay.gameObject.activeSelf)
        {
            _constructionDisplay.gameObject.SetActive(true);
        }

        int duration = _activeJob.GetRemainingJobDuration();
        // Fraction of the job done: 14 of 56 days gives 0.25, which is shown below as "25%".
        float progress = (float)_activeJob._daysPassed / (float)_activeJob._jobLength;

        if (duration > 28)
        {
            // Weeks use integer division plus one, so 30 remaining days shows 5 weeks.
            _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountWeeks, (duration / 7) + 1);
        }
        else
        {
            _constructionDisplay.remainingDuration.text = string.Format(ScriptLocalization.RemainingDurationAmountDays, duration);
        }

        _constructionDisplay.progressBar.value = progress;
        _constructionDisplay.percentComplete.text = (progress * 100.0f).ToString("00") + "%";
        _upgradeButton.interactable = !_activeJob._expedited;
        _constructionDisplay.expediteButton.interactable = !_activeJob._expedited;
    }
    #endregion

    #region Callbacks
    public void Expedite_Pressed()
    {
        if(!_activeJob._expedited)
        {
            // The view is redrawn only when the currency purchase returns true.
            if(StoreManager.MakeCurrencyPurchase(StoreManager.GetPurchaseData(StoreManager.PurchaseID.StadiumExpedite)))
            {
                UpdateStatus(_activeJob);
            }
        }
    }
    #endregion
}
