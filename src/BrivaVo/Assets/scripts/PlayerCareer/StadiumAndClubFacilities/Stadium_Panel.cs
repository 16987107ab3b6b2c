using UnityEngine;
using System;
using UnityEngine.UI;
using I2.Loc;
using System.Collections.Generic;

// Class handling the display and logic for the Stadium panel
public class Stadium_Panel : BasePanel
{
    // Variables
    #region Attributes
    public enum ActiveDisplay
    {
        Stadium,
        TrainingGround
    }

    // Reference to top panel share data
    public Text location;
    public Text capacitySmall;
    public Text developmentBudgetRemaining;

    // Reference to the 2 displays
    [SerializeField]
    private StadiumDisplayController _stadDisplay;
    [SerializeField]
    private TrainingGroundDisplayController _tgDisplay;

    // Disabling and enabling for swapping UI
    public CanvasGroup[] _actionAreas;
    
    // Scroll view for stadium models
    public RectTransform _scrollView;

    // Factility upgrade pop up
    public FacilitiesUpgradePopUp facilitiesUpgradePopUp;

    // Stadium Tier Display
    [SerializeField]
    private Image[] _stadiumTierDisplay;
    [SerializeField]
    private Sprite _activeSegment;
    [SerializeField]
    private Sprite _inactiveSegment;
    [SerializeField]
    private Text _stadiumTierText;
    [SerializeField]
    private Button[] _upgradeStadiumBtns;

    // Window controllers
    [SerializeField]
    private FacilitiesWindow _facilitiesWindow;
    [SerializeField]
    private SeatingWindow _seatingWindow;
    [SerializeField]
    private TrainingWindow _trainingWindow;
    [SerializeField]
    private AcademyWindow _academyWindow;
    [SerializeField]
    private StadiumConstructionView _stadiumView;

    // Clubs data
    private Club myClub;

    // Active job for each components
    private ConstructionJob _activeFacilitiesJob;
    private ConstructionJob _activeStadiumJob;
    private ConstructionJob _activeSeatingJob;
    private ConstructionJob _activeTGJob;
    private ConstructionJob _activeAcademyJob;

    // Switching data
    private ActiveDisplay _activeDisplay;
    [SerializeField]
    private float _switchLength = 0.3f;
    private bool _switching;
    private float _tweenDuration;
    #endregion

    // Functions
    #region Setup
    // Called when being called once brought into view
    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            // cache club instance
            myClub = GameManager.Instance.GetMyClub();
            if (myClub != null)
            {
                int tier = myClub.GetStadiumTier();
                _stadDisplay.UpdateStadium(myClub);

                // Training ground
                _tgDisplay.UpdateDisplay(myClub.TrainingLevel, myClub.YouthLevel);

                location.text = myClub.Ground;
                string capText = myClub.GetCapacity(true).ToString("#,#");
                capacitySmall.text = string.Format(ScriptLocalization.CapacityWithAmount, capText);
                UpdateDisplayData();

                // Update stadium tier
                for (int i = 0; i < _stadiumTierDisplay.Length; i++)
                {
                    
                    // The first "tier" segments are lit: tier 3 lights segments 0 to 2.
                    if (i < tier)
                    {
                        _stadiumTierDisplay[i].sprite = _activeSegment;
                    }
                    else
                    {
                        _stadiumTierDisplay[i].sprite = _inactiveSegment;
                    }
                }

                _stadiumTierText.text = tier.ToString();

                // Fetch windows data
                UpdateActiveBuilds();
                // A stadium job blocks the facilities and seating windows. Training and academy
                // are refreshed either way below.
                if(_activeStadiumJob!=null)
                {
                    // If there is an upgrade in place for the stadium, we disable all the other windows and
                    // show the stadium minimal window only with extra buttons
                    // this ensures we show no information and block input to the other windows until 
                    // construction is complete
                    _stadiumView.UpdateStatus(_activeStadiumJob);
                    _facilitiesWindow.gameObject.SetActive(false);
                    _seatingWindow.gameObject.SetActive(false);
                    _stadiumView.gameObject.SetActive(true);

                }
                else
                {
                    _facilitiesWindow.gameObject.SetActive(true);
                    _seatingWindow.gameObject.SetActive(true);
                    _stadiumView.gameObject.SetActive(false);

                    
                    _facilitiesWindow.UpdateStatus(myClub, _activeFacilitiesJob);
                    _seatingWindow.UpdateStatus(myClub, _activeSeatingJob);
                }
                _trainingWindow.UpdateStatus(myClub, _activeTGJob);
                _academyWindow.UpdateStatus(myClub, _activeAcademyJob);
            }
        }
    }

    // Fetch active job for each button that will need access to this data
    private void UpdateActiveBuilds()
    {
        List<ConstructionJob> jobs = ConstructionController.GetActiveJobsForClub(myClub.ClubID);
        // All jobs are cleared first, so a job that finished since the last scan no longer shows.
        _activeFacilitiesJob = null;
        _activeStadiumJob = null;
        _activeSeatingJob = null;
        _activeTGJob = null;
        _activeAcademyJob = null;
        for (int i = 0; i < jobs.Count; i++)
        {
            switch (jobs[i]._jobType)
            {
                case ConstructionType.stadium:
                    {
                        if (_activeStadiumJob != null)
                        {
                            // Only one job per type is expected. If there are duplicates, the
                            // error is logged and the last one in the list wins.
                            Debug.LogError(ScriptLocalization.MultipleBuildingJobsOfSameTypeActive);
                        }
                        _activeStadiumJob = jobs[i];
                    }
                    break;
                case ConstructionType.seating:
                    {
                        if (_activeSeatingJob != null)
                        {
                            Debug.LogError(ScriptLocalization.MultipleBuildingJobsOfSameTypeActive);
                        }
                        _activeSeatingJob = jobs[i];

                    }
                    break;
                case ConstructionType.facilities:
                    {
                        if (_activeFacilitiesJob != null)
                        {
                            Debug.LogError(ScriptLocalization.MultipleBuildingJobsOfSameTypeActive);
                        }
                        _activeFacilitiesJob = jobs[i];

                    }
                    break;
                case ConstructionType.trainingGround:
                    {
                        if (_activeTGJob != null)
                        {
                            Debug.LogError(ScriptLocalization.MultipleBuildingJobsOfSameTypeActive);
                        }
                        _activeTGJob = jobs[i];

                    }
                    break;

                case ConstructionType.academy:
                    {
                        if (_activeAcademyJob != null)
                        {
                            Debug.LogError(ScriptLocalization.MultipleBuildingJobsOfSameTypeActive);
                        }
                        _activeAcademyJob = jobs[i];

                    }
                    break;
            }
        }

        // Handle the disabling of stadium upgrade- not exempt from this becuase streme levelling stadium is not worht it
        if(_activeStadiumJob == null && myClub.GetStadiumTier() < 6)
        {
            for (int i = 0; i < _upgradeStadiumBtns.Length; i++)
            {
                _upgradeStadiumBtns[i].interactable = true;
            }
        }
        else
        {
            for (int i = 0; i < _upgradeStadiumBtns.Length; i++)
            {
                _upgradeStadiumBtns[i].interactable = false;
            }
        }
    }

    // Updates the display of data
    private void UpdateDisplayData()
    {
        // assign the the users development budget
        developmentBudgetRemaining.text = string.Format(ScriptLocalization.AvailableFundsAmount, Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget(true)));
    }
    #endregion

    #region Panel Control
    // Called to assist in switching displays
    public void Update()
    {
        if (IsActive())
        {
            // The animation runs only while this panel is active and a switch is in progress.
            if (_switching)
            {
                _tweenDuration += Time.deltaTime;

                // Clamp 
                if (_tweenDuration > _switchLength)
                {
                    // Clamping makes the last frame land exactly at time 1, so the position ends
                    // at ±373.5 and the incoming alpha at 1.
                    _tweenDuration = _switchLength;
                    _switching = false;
                }

                // Calculate tween
                float time = Tweener.Tween(Tweener.Type.None, _tweenDuration, 0.0f, 1.0f, _switchLength);

                // If to stadium, we need to increase x values of scroll view transform up to 0,0
                switch (_activeDisplay)
                {
                    // _activeDisplay names the side shown before the switch and flips only when
                    // the animation ends. In this case the scroll moves from -373.5 to +373.5 (747
                    // wide in total). Area 0 fades out over the first half and area 1 fades in
                    // over the second half.
                    case ActiveDisplay.Stadium:
                        {
                            _scrollView.anchoredPosition = new Vector2(-373.5f + (time * 747.0f), 0.0f);
                            if (time < 0.5f)
                            {
                                // Each half is remapped to 0..1: time 0.25 gives alpha 0.75 on the
                                // outgoing area, and time 0.75 gives alpha 0.5 on the incoming
                                // area.
                                time *= 2.0f;
                                _actionAreas[0].alpha = 1.0f - time;
                            }
                            else
                            {
                                if (!_actionAreas[1].gameObject.activeSelf)
                                {
                                    _actionAreas[1].gameObject.SetActive(true);
                                }
                                time = 2.0f * (time - 0.5f);
                                _actionAreas[1].alpha = time;
                            }
                        }
                        break;
                    case ActiveDisplay.TrainingGround:
                        {
                            _scrollView.anchoredPosition = new Vector2(373.5f - (time * 747.0f), 0.0f);
                            if (time < 0.5f)
                            {
                                time *= 2.0f;
                                _actionAreas[1].alpha = 1.0f - time;
                            }
                            else
                            {
                                if (!_actionAreas[0].gameObject.activeSelf)
                                {
                                    _actionAreas[0].gameObject.SetActive(true);
                                }
                                time = 2.0f * (time - 0.5f);
                                _actionAreas[0].alpha = time;
                            }
                        }
                        break;
                }
                // This pairs with LockInput in SwitchDisplay. The outgoing area is deactivated and
                // the active display flips only after the tween finishes.
                if (!_switching)
                {
                    // Animation completed
                    UIManager.Instance.UnlockInput();
                    if (_activeDisplay == ActiveDisplay.Stadium)
                    {
                        _actionAreas[0].gameObject.SetActive(false);
                        _activeDisplay = ActiveDisplay.TrainingGround;
                    }
                    else
                    {
                        _actionAreas[1].gameObject.SetActive(false);
                        _activeDisplay = ActiveDisplay.Stadium;
                    }
                }

            }
        }
    }
    #endregion

    #region Construction
    public void JobStarted(ConstructionJob job)
    {
        // The cached _active*Job fields are not updated here. Only the affected window is redrawn
        // from the given job.
        switch(job._jobType)
        {
            case ConstructionType.stadium:
                {
                    _stadiumView.UpdateStatus(job);
                    _facilitiesWindow.gameObject.SetActive(false);
                    _seatingWindow.gameObject.SetActive(false);
                    _stadiumView.gameObject.SetActive(true);
                }
                break;
            case ConstructionType.seating:
                {
                    _seatingWindow.UpdateStatus(myClub, job);
                }
                break;
            case ConstructionType.facilities:
                {
                    _facilitiesWindow.UpdateStatus(myClub, job);
                }
                break;
            case ConstructionType.trainingGround:
                {
                    _trainingWindow.UpdateStatus(myClub, job);
                }
                break;
            case ConstructionType.academy:
                {
                    _academyWindow.UpdateStatus(myClub, job);
                }
                break;
        }

        // The funds text is refreshed for every job type, including the stadium.
        UpdateDisplayData();
    }

    // Callend by the construction controller when a construction job completes
    public void UpdateConstructionDisplays()
    {
        // Rebuilds the job cache before redrawing, so finished jobs drop out and their windows
        // return to the regular view. The stadium model and tier segments are not redrawn here.
        UpdateActiveBuilds();

        // Update the UI
        // Setup the windows for displays
        if (_activeStadiumJob != null)
        {
            // If there is an upgrade in place for the stadium, we disable all the other windows and
            // show the stadium minimal window only with extra buttons
            // this ensures we show no information and block input to the other windows until 
            // construction is complete
            _stadiumView.UpdateStatus(_activeStadiumJob);
            _facilitiesWindow.gameObject.SetActive(false);
            _seatingWindow.gameObject.SetActive(false);
            _stadiumView.gameObject.SetActive(true);

        }
        else
        {
            _facilitiesWindow.gameObject.SetActive(true);
            _seatingWindow.gameObject.SetActive(true);
            _stadiumView.gameObject.SetActive(false);


            _facilitiesWindow.UpdateStatus(myClub, _activeFacilitiesJob);
            _seatingWindow.UpdateStatus(myClub, _activeSeatingJob);
        }
        _trainingWindow.UpdateStatus(myClub, _activeTGJob);
        _academyWindow.UpdateStatus(myClub, _activeAcademyJob);
    }

    #endregion

    #region Callbacks
    // Callback for a input press button to swap display
    public void SwitchDisplay()
    {
        // If no animation running
        if (!_switching)
        {
            // We set switching to true, for animation, meaning update method will run
            _switching = true;
            // We ensure to reset the tweener duration control for use in animation
            _tweenDuration = 0.0f;
            // Lock the input during animation
            UIManager.Instance.LockInput();
        }
    }

    // Delegate to setup seating change for modelling
    public void OnSeatingChange(int potentialTier)
    {
        // Forwards the seating window's preview tier to the model only. The club data is not
        // changed.
        _stadDisplay.OverrideSeatingLevel(potentialTier);
    }

    // Delegate to setup stadium upgrade
    public void OnUpgradeStadium()
    {
        // The cache is rebuilt first so a freshly started stadium job is picked up. If none
        // exists, nothing changes.
        UpdateActiveBuilds();
        if (_activeStadiumJob != null)
        {
            // If there is an upgrade in place for the stadium, we disable all the other windows and
            // show the stadium minimal window only with extra buttons
            // this ensures we show no information and block input to the other windows until 
            // construction is complete
            _stadiumView.UpdateStatus(_activeStadiumJob);
            _facilitiesWindow.gameObject.SetActive(false);
            _seatingWindow.gameObject.SetActive(false);
            _stadiumView.gameObject.SetActive(true);

        }
    }

    // Delegate to setup seating upgrade
    public void OnUpgradeSeating(int targetLevel)
    {
        int duration;
        int cost;
        // Only the cost is passed on, so the duration from this call is unused here.
        myClub.GetSeatingUpgradeDetails(targetLevel, out duration, out cost);
        facilitiesUpgradePopUp.SetUpgradeDetails(ConstructionType.seating, targetLevel, cost);
        facilitiesUpgradePopUp.BringIn();
    }

    // Callback for the training ground upgrade button
    public void OnUpgradeTrainingGround()
    {
        // The target is one level above the current one. The training window decides whether this
        // button is interactable.
        facilitiesUpgradePopUp.SetUpgradeDetails(ConstructionType.trainingGround, myClub.TrainingLevel + 1, myClub.GetTrainingGroundUpgradeCost());
        facilitiesUpgradePopUp.BringIn();
    }

    // Callback for the youth Academy upgrade button
    public void OnUpgradeAcademy()
    {
        facilitiesUpgradePopUp.SetUpgradeDetails(ConstructionType.academy, myClub.YouthLevel + 1, myClub.GetAcademyUpgradeCost());
        facilitiesUpgradePopUp.BringIn();
    }

    // Callback for the facilities upgrade
    public void OnUpgradeFacilities()
    {
        facilitiesUpgradePopUp.SetUpgradeDetails(ConstructionType.facilities, myClub.FacilitiesLevel + 1, myClub.GetFacilitiesUpgradeCost());
        facilitiesUpgradePopUp.BringIn();
    }

    // Callback for the stadium expedite
    public void OnExpediteStadium()
    {
        facilitiesUpgradePopUp.SetExpediteDetails(ConstructionType.stadium);
        facilitiesUpgradePopUp.BringIn();
    }

    // Callback for facilities expedite
    public void OnExpediteFacilities()
    {
        facilitiesUpgradePopUp.SetExpediteDetails(ConstructionType.facilities);
        facilitiesUpgradePopUp.BringIn();
    }

    // Callback for seating expedite
    public void OnExpediteSeating()
    {
        facilitiesUpgradePopUp.SetExpediteDetails(ConstructionType.seating);
        facilitiesUpgradePopUp.BringIn();
    }

    // Callback for the training ground expedite
    public void OnExpediteTrainingGround()
    {
        facilitiesUpgradePopUp.SetExpediteDetails(ConstructionType.trainingGround);
        facilitiesUpgradePopUp.BringIn();
    }

    // Callback for the academy expedite
    public void OnExpediteAcademy()
    {
        facilitiesUpgradePopUp.SetExpediteDetails(ConstructionType.academy);
        facilitiesUpgradePopUp.BringIn();
    }
    #endregion
}
