/*
 * Fills the training ground and academy panel with the player's club levels, remaining transfer
 * budget, rating strings and upgrade costs. This happens each time the panel manager brings the
 * panel in. Two rows of images act as level markers: images below the current level get ownedCol
 * and the rest get unownedCol.
 */
using UnityEngine.UI;

public class TrainingGroundYouth_Panel : BasePanel
{
    public Text trainingGroundLevel;
    public Text academyLevel;
    public Text developmentBudgetRemaining;

    public UnityEngine.Color ownedCol;
    public UnityEngine.Color unownedCol;

    public Image[] tgUpgardeImages;
    public Text tgRatingText;
    public Text tgUpgradeText;

    public Image[] acUpgardeImages;
    public Text acRatingText;
    public Text acUpgradeText;

    public FacilitiesUpgradePopUp facilitiesUpgradePopUp;

    private Club myClub;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        // Only a manager call refreshes the panel; any other call runs just the base behaviour,
        // and the texts and myClub keep their earlier values.
        if (calledByManager)
        {
            myClub = GameManager.Instance.GetMyClub();
            trainingGroundLevel.text = string.Format(I2.Loc.ScriptLocalization.TrainingGroundLevel, myClub.TrainingLevel.ToString());
            academyLevel.text = string.Format(I2.Loc.ScriptLocalization.AcademyLevel, myClub.YouthLevel.ToString());
            // The figure labelled as development budget is the club's remaining transfer budget.
            developmentBudgetRemaining.text = string.Format(I2.Loc.ScriptLocalization.AvailableFundsAmount, Utils.GetFormattedCurrency(myClub._financeController.GetRemainingTransferBudget()));

            //Training Ground part
            tgRatingText.text = myClub.GetTrainingGroundRatingString();
            tgUpgradeText.text = string.Format(I2.Loc.ScriptLocalization.CostUpgradeTrainingGround, Utils.GetFormattedCurrency(myClub.GetTrainingGroundUpgradeCost()));

            //Academy part
            acRatingText.text = myClub.GetAcademyRatingString();
            acUpgradeText.text = string.Format(I2.Loc.ScriptLocalization.CostUpgradeAcademy, Utils.GetFormattedCurrency(myClub.GetAcademyUpgradeCost()));

            // With TrainingLevel 3 and five images, images 0 to 2 are owned and 3 to 4 unowned;
            // level 0 leaves all unowned, and a level past the image count marks all owned.
            for (int i = 0; i < tgUpgardeImages.Length; i++)
            {
                if (i < myClub.TrainingLevel)
                {
                    tgUpgardeImages[i].color = ownedCol;
                }
                else
                {
                    tgUpgardeImages[i].color = unownedCol;
                }
            }

            // Same rule as the training row, driven by YouthLevel.
            for (int i = 0; i < acUpgardeImages.Length; i++)
            {
                if (i < myClub.YouthLevel)
                {
                    acUpgardeImages[i].color = ownedCol;
                }
                else
                {
                    acUpgardeImages[i].color = unownedCol;
                }
            }
        }
    }
}
