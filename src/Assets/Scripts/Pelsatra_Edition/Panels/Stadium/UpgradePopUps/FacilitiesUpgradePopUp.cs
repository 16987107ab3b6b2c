/*
 * Confirmation popup that either starts a construction job paid from club funds or expedites a
 * running job with coins. A caller first picks the mode with SetUpgradeDetails (type, target level
 * and money cost) or SetExpediteDetails (type only). BringIn, when called by the manager, then
 * fills the texts for that type and mode. In expedite mode BringIn also finds the job and computes
 * the coin cost, and PurchasePressed uses both, so BringIn has to run first. Purchases report back
 * to the Stadium_Panel and close the popup.
 */
using UnityEngine;
using System.Linq;
using I2.Loc;
using UnityEngine.UI;

public class FacilitiesUpgradePopUp : BasePanel
{
    public Text titleText;
    public Text upgradeString;
    public Text descString;
    public Text developmentText;
    public Text coinCost;
    /// <summary>
    /// Shown instead when the remaining transfer budget is below the build cost.
    /// </summary>
    public NotEnoughFundsPopUp notEnoughFundsPopUp;
    /// <summary>
    /// The club's active job of the chosen type, found by BringIn in expedite mode and passed to
    /// the store in PurchasePressed.
    /// </summary>
    public ConstructionJob job;
    [SerializeField]
    private Stadium_Panel _stadiumPanel;
    /// <summary>
    /// Chooses the case in BringIn and the seating branch in PurchasePressed.
    /// </summary>
    private ConstructionType upgrade;
    /// <summary>
    /// Target level from SetUpgradeDetails; it is shown in the texts and passed to the new job.
    /// </summary>
    private int upgradeToLevel;
    /// <summary>
    /// Money cost from SetUpgradeDetails in build mode; in expedite mode BringIn overwrites it with
    /// the coin price.
    /// </summary>
    private int cost;
    /// <summary>
    /// False starts a new job and true expedites a running one; each of the two Set methods sets
    /// it.
    /// </summary>
    private bool _isExpedite = false;

    /// <summary>
    /// Money and coin cost panels; each branch of BringIn turns one on and the other off.
    /// </summary>
    public GameObject _realCosts;
    public GameObject _coinCosts;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        
        // When calledByManager is false, the texts are left as they were.
        if(calledByManager)
        {
            Club club = GameManager.Instance.GetMyClub();
        
            // With no club, the popup keeps whatever it showed before.
            if (club == null)
            {
                return;
            }
            
            // Each listed type runs the same expedite-or-build split and differs only in the job
            // type searched, the price id and the upgrade string. Any other type leaves every text
            // untouched.
            switch (upgrade)
            {
                case ConstructionType.stadium:
                    if (_isExpedite)
                    {
                        // FirstOrDefault takes the first active stadium job of the club, or null
                        // when none is running.
                        job = ConstructionController.GetActiveJobsForClub(club.ClubID).FirstOrDefault(j => j._jobType == ConstructionType.stadium);
                    
                        // With no job, or one already expedited, it stops here before any text or
                        // cost is set.
                        if (job == null || job._expedited)
                        {
                            return;
                        }
                    
                        if (titleText != null)
                        {
                            titleText.text = ScriptLocalization.ExpediteRequest;
                        }
                        
                        if (upgradeString != null)
                        {
                            upgradeString.text = ScriptLocalization.The_Board;
                        }
                        
                        if (descString != null)
                        {
                            descString.text = string.Format(ScriptLocalization.ExpeditingDevelopmentSpeedUp);
                        }

                        _realCosts.SetActive(false);
                        _coinCosts.SetActive(true);
                        if(coinCost != null)
                        {
                            // The coin cost is the stadium expedite base price times the days
                            // left, passed through RoundToIncrement with a step of 250. Only the
                            // stadium uses the StadiumExpedite price id.
                            cost = (int) Utils.RoundToIncrement(StoreManager.GetBasePrice(StoreManager.PurchaseID.StadiumExpedite) * job.GetRemainingJobDuration(), 250);

                            // Floor of 250 coins, so a job with few days left still costs at least
                            // 250.
                            if (cost < 250)
                            {
                                cost = 250;
                            }

                            coinCost.text = cost.ToString();
                      }
                    }
                    else
                    {
                        if (titleText != null)
                        {
                            titleText.text = ScriptLocalization.DevelopmentConfirmation;
                        }
                        
                        if (upgradeString != null)
                        {
                            upgradeString.text = string.Format(ScriptLocalization.UpgradeStadiumToLevel, upgradeToLevel);
                        }

                        if (descString != null)
                        {
                            descString.text = ScriptLocalization.ThanksForInvestingInUpgrading;
                        }

                        _realCosts.SetActive(true);
                        _coinCosts.SetActive(false);
                        // Shows the money cost next to the remaining transfer budget, the same
                        // figure PurchasePressed checks the cost against.
                        if (developmentText != null && club != null)
                        {
                            developmentText.text = string.Format(ScriptLocalization.DevelopmentWAvailableFunds, Utils.GetFormattedCurrency(cost), Utils.GetFormattedCurrency(club._financeController.GetRemainingTransferBudget(true)));
                        }
                    }
                    break;
                case ConstructionType.seating:
                    if (_isExpedite)
                    {
                        // Only a running seating job qualifies; an active job of another type does
                        // not let this case continue.
                        job = ConstructionController.GetActiveJobsForClub(club.ClubID).FirstOrDefault(j => j._jobType == ConstructionType.seating);
                    
                        if (job == null || job._expedited)
                        {
                            return;
                        }
                    
                        if (titleText != null)
                        {
                            titleText.text = ScriptLocalization.ExpediteRequest;
                        }
                        
                        if (upgradeString != null)
                        {
                            upgradeString.text = ScriptLocalization.The_Board;
                        }
                    
                        if (descString != null)
                        {
                            descString.text = string.Format(ScriptLocalization.ExpeditingDevelopmentSpeedUp);
                        }
                    
                        _realCosts.SetActive(false);
                        _coinCosts.SetActive(true);
                        if (coinCost != null)
                        {
                            // Seating, facilities, training ground and academy all price expedites
                            // with ConstructionExpedite. For example, a base price of 10 over 30
                            // days left gives 300 before rounding.
                            cost = (int)Utils.RoundToIncrement(StoreManager.GetBasePrice(StoreManager.PurchaseID.ConstructionExpedite) * job.GetRemainingJobDuration(), 250);
                        
                            if (cost < 250)
                            {
                                cost = 250;
                            }
                        
                            coinCost.text = cost.ToString();
                        }
                    }
                    else
                    {
                        if (titleText != null)
                        {
                            titleText.text = ScriptLocalization.DevelopmentConfirmation;
                        }
                        
                        if (upgradeString != null)
                        {
                            // Seating is the only build text that shows a capacity rather than a
                            // level: the capacity at the current stadium tier with the target
                            // seating level.
                            upgradeString.text = string.Format(ScriptLocalization.UpgradeSeatingCapacity, Club.GetCapacity(club.GetStadiumTier(), upgradeToLevel));
                        }

                        if (descString != null)
                        {
                            descString.text = ScriptLocalization.ThanksForInvestingInUpgrading;
                        }


                        _realCosts.SetActive(true);
                        _coinCosts.SetActive(false);
                        if (developmentText != null && club != null)
                        {
                            developmentText.text = string.Format(ScriptLocalization.DevelopmentWAvailableFunds, Utils.GetFormattedCurrency(cost), Utils.GetFormattedCurrency(club._financeController.GetRemainingTransferBudget(true)));
                        }
                    }
                    break;
                case ConstructionType.facilities:
                    if (_isExpedite)
                    {
                        job = ConstructionController.GetActiveJobsForClub(club.ClubID).FirstOrDefault(j => j._jobType == ConstructionType.facilities);
                    
                        // An already expedited job counts the same as no job, so a second expedite
                        // is never priced.
                        if (job == null || job._expedited)
                        {
                            return;
                        }
                    
                        if (titleText != null)
                        {
                            titleText.text = ScriptLocalization.ExpediteRequest;
                        }
                        
                        if (upgradeString != null)
                        {
                            upgradeString.text = ScriptLocalization.The_Board;
                        }
                    
                        if (descString != null)
                        {
                            descString.text = string.Format(ScriptLocalization.ExpeditingDevelopmentSpeedUp);
                        }

                        _realCosts.SetActive(false);
                        _coinCosts.SetActive(true);
                        if (coinCost != null)
                        {
                            cost = (int)Utils.RoundToIncrement(StoreManager.GetBasePrice(StoreManager.PurchaseID.ConstructionExpedite) * job.GetRemainingJobDuration(), 250);
                        
                            if (cost < 250)
                            {
                                cost = 250;
                            }
                        
                            coinCost.text = cost.ToString();
                        }
                    }
                    else
                    {
                        if (titleText != null)
                        {
                            titleText.text = ScriptLocalization.DevelopmentConfirmation;
                        }
                        
                        if (upgradeString != null)
                        {
                            upgradeString.text = string.Format(ScriptLocalization.UpgradeStadiumFacilitiesLevel, upgradeToLevel);
                        }
                    
                        if (descString != null)
                        {
                            descString.text = ScriptLocalization.ThanksForInvestingInUpgrading;
                        }
                        
                        _realCosts.SetActive(true);
                        _coinCosts.SetActive(false);
                        if (developmentText != null && club != null)
                        {
                            developmentText.text = string.Format(ScriptLocalization.DevelopmentWAvailableFunds, Utils.GetFormattedCurrency(cost), Utils.GetFormattedCurrency(club._financeController.GetRemainingTransferBudget(true)));
                        }
                    }
                    break;
                case ConstructionType.trainingGround:
                    if (_isExpedite)
                    {
                        // Searches for a training-ground job only, with the same stop as the other
                        // cases when none is found.
                        job = ConstructionController.GetActiveJobsForClub(club.ClubID).FirstOrDefault(j => j._jobType == ConstructionType.trainingGround);
                    
                        if (job == null || job._expedited)
                        {
                            return;
                        }
                    
                        if (titleText != null)
                        {
                            titleText.text = ScriptLocalization.ExpediteRequest;
                        }
                        
                        if (upgradeString != null)
                        {
                            upgradeString.text = ScriptLocalization.The_Board;
                        }
                    
                        if (descString != null)
                        {
                            descString.text = string.Format(ScriptLocalization.ExpeditingDevelopmentSpeedUp);
                        }

                        _realCosts.SetActive(false);
                        _coinCosts.SetActive(true);
                        if (coinCost != null)
                        {
                            cost = (int)Utils.RoundToIncrement(StoreManager.GetBasePrice(StoreManager.PurchaseID.ConstructionExpedite) * job.GetRemainingJobDuration(), 250);
                        
                            // If the rounded price for the few days left comes out below 250, it
                            // is raised to 250.
                            if (cost < 250)
                            {
                                cost = 250;
                            }
                        
                            coinCost.text = cost.ToString();
                        }
                    }
                    else
                    {
                        if (titleText != null)
                        {
                            titleText.text = ScriptLocalization.DevelopmentConfirmation;
                        }
                        
                        if (upgradeString != null)
                        {
                            upgradeString.text = string.Format(ScriptLocalization.UpgradeTrainingGroundLevel, upgradeToLevel);
                        }

                        if (descString != null)
                        {
                            descString.text = ScriptLocalization.ThanksForInvestingInUpgrading;
                        }
                        
                        _realCosts.SetActive(true);
                        _coinCosts.SetActive(false);
                        if (developmentText != null && club != null)
                        {
                            developmentText.text = string.Format(ScriptLocalization.DevelopmentWAvailableFunds, Utils.GetFormattedCurrency(cost), Utils.GetFormattedCurrency(club._financeController.GetRemainingTransferBudget(true)));
                        }
                    }
                    break;
                case ConstructionType.academy:
                    if (_isExpedite)
                    {
                        // Searches for an academy job only; the academy case is the last one
                        // handled by the switch.
                        job = ConstructionController.GetActiveJobsForClub(club.ClubID).FirstOrDefault(j => j._jobType == ConstructionType.academy);
                    
                        if (job == null || job._expedited)
                        {
                            return;
                        }
                    
                        if (titleText != null)
                        {
                            titleText.text = ScriptLocalization.ExpediteRequest;
                        }
                        
                        if (upgradeString != null)
                        {
                            upgradeString.text = ScriptLocalization.The_Board;
                        }
                    
                        if (descString != null)
                        {
                            descString.text = string.Format(ScriptLocalization.ExpeditingDevelopmentSpeedUp);
                        }

                        _realCosts.SetActive(false);
                        _coinCosts.SetActive(true);
                        if (coinCost != null)
                        {
                            cost = (int)Utils.RoundToIncrement(StoreManager.GetBasePrice(StoreManager.PurchaseID.ConstructionExpedite) * job.GetRemainingJobDuration(), 250);
                            
                            if (cost < 250)
                            {
                                cost = 250;
                            }
                            
                            coinCost.text = cost.ToString();
                        }
                    }
                    else
                    {
                        if (titleText != null)
                        {
                            titleText.text = ScriptLocalization.DevelopmentConfirmation;
                        }
                        
                        if (upgradeString != null)
                        {
                            // Like facilities and training ground, the academy build text shows
                            // the target level number.
                            upgradeString.text = string.Format(ScriptLocalization.UpgradeAcademyLevel, upgradeToLevel);
                        }

                        if (descString != null)
                        {
                            descString.text = ScriptLocalization.ThanksForInvestingInUpgrading;
                        }

                        _realCosts.SetActive(true);
                        _coinCosts.SetActive(false);
                        if (developmentText != null && club != null)
                        {
                            developmentText.text = string.Format(ScriptLocalization.DevelopmentWAvailableFunds, Utils.GetFormattedCurrency(cost), Utils.GetFormattedCurrency(club._financeController.GetRemainingTransferBudget(true)));
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Prepares build mode: stores the type, target level and money cost, and clears expedite mode
    /// so BringIn shows the funding texts.
    /// </summary>
    public void SetUpgradeDetails(ConstructionType upgradeType, int stadiumLevel, int totalCost, bool isForExpedite = false)
    {
        upgradeToLevel = stadiumLevel;
        upgrade = upgradeType;
        cost = totalCost;
        _isExpedite = false;
    }

    /// <summary>
    /// Prepares expedite mode; BringIn finds the job and coin cost later.
    /// </summary>
    public void SetExpediteDetails(ConstructionType upgradeType)
    {
        upgrade = upgradeType;
        _isExpedite = true;
    }

    public void PurchasePressed()
    {
        Club club = GameManager.Instance.GetMyClub();

        // Expedite mode pays coins through the store, using the job and cost from BringIn. On
        // success the stadium panel's construction displays redraw; on failure the buy-coins panel
        // opens and this popup stays up.
        if (_isExpedite)
        {
            if(StoreManager.PurchaseExpeditedConstruction(job, cost))
            {
                _stadiumPanel.UpdateConstructionDisplays();
                Dismiss();
            }
            else
            {
                PanelManager.Instance.ShowBuyCoinsPanel(true);
            }
        }
        else
        {
            // Build mode first compares the cost with the remaining transfer budget. When the
            // budget is short, this popup closes and the not-enough-funds popup opens, and nothing
            // is spent.
            if (cost > club._financeController.GetRemainingTransferBudget(true))
            {
                Dismiss();
                notEnoughFundsPopUp.BringIn();
                return;
            }

            // The money is taken before the job is created.
            club._financeController.SpendDevFunds(cost);

            if (upgrade == ConstructionType.seating)
            {
                // Seating jobs also receive the gap between the target and current seating tier;
                // target 5 from tier 3 passes 2.
                _stadiumPanel.JobStarted(ConstructionController.BeginNewConstructionJob(club, upgrade, upgradeToLevel, cost, false, upgradeToLevel - club.GetSeatingTier()));
            }
            else
            {
                // Every other type uses the shorter call, and the returned job is handed to the
                // stadium panel.
                _stadiumPanel.JobStarted(ConstructionController.BeginNewConstructionJob(club, upgrade, upgradeToLevel, cost));
            }
            Dismiss();
        }
    }
}
