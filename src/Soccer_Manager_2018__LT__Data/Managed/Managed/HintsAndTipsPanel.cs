/*
 * Rates the player's club on eleven aspects as Poor, Okay or Good and shows each rating as a
 * coloured image and a localized tip. When its manager brings the panel in, BringIn walks the
 * HintType values below Max. For each one it asks GetHealth for a rating computed from live club,
 * staff, squad, league and finance data, then hands that one rating to both SetImageColour and
 * GetHealthText. The two public arrays are indexed by HintType value, so their slots must follow
 * the enum order. SetConfidenceImage reuses the same three colours for an integer confidence
 * score.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class HintsAndTipsPanel : BasePanel
{
    /// <summary>
    /// The values double as indices into ratingImage and ratingText, and BringIn loops over every
    /// value below Max. Max is therefore the hint count (11) rather than a real hint, and any new
    /// hint must go before it.
    /// </summary>
    public enum HintType
    {
        ManagerRating,
        ManagerMorale,
        StaffRating,
        
        SquadRating, 
        SquadMorale, 
        SquadFitness, 
        Injuries, 
        AverageAge, 
        Playstyle,
        
        Atrractiveness, 
        ProfitLoss, 

        Max
    }

    /// <summary>
    /// A three-step rating that SetImageColour turns into green, yellow or red and that
    /// GetHealthText turns into one of three tips for each hint.
    /// </summary>
    public enum Health
    {
        Poor, 
        Okay, 
        Good
    }

    /// <summary>
    /// Unity serializes these public arrays, so arrays assigned in the inspector replace these
    /// defaults. BringIn reads indices 0 to Max-1, so both arrays need at least Max entries, but
    /// any entry may be null and is then skipped.
    /// </summary>
    public Image[] ratingImage = new Image[(int)HintType.Max];
    public Text[] ratingText = new Text[(int)HintType.Max];

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        // Colours and tips are recomputed only when the manager brings the panel in; a direct call
        // runs the base behaviour but leaves the previous ratings on screen.
        if (calledByManager)
        {
            for (int i = 0; i < (int)HintType.Max; ++i)
            {
                // The rating is computed once and shared by the image and the text, so the colour
                // and the tip for a hint always agree.
                Health health = GetHealth((HintType)i);
                if (ratingImage[i] != null)
                {
                    SetImageColour(ratingImage[i], health);   
                }
                if (ratingText[i] != null)
                {
                    ratingText[i].text = GetHealthText((HintType)i, health);
                }
            }
        }
    }

    /// <summary>
    /// With no club, no manager or no current league, the code breaks out of the switch to the
    /// final return, so the neutral Okay is the default for missing data.
    /// </summary>
    Health GetHealth(HintType hintType)
    {
        Club club = GameManager.Instance.GetMyClub();
        if (club == null)
        {
            return Health.Okay;
        }

        switch (hintType)
        {
            case HintType.ManagerRating :
            {
                Staff manager = club.GetStaffMember(StaffType.Manager);
                if (manager != null)
                {
                    // Bands are relative to the club rating. With a club rating of 60, a manager
                    // rating above 63 is Good, above 58 up to 63 is Okay, and 58 or lower is Poor.
                    if (manager.Rating > (club.GetClubRating() + 3))
                    {
                        return Health.Good;
                    }
                    if (manager.Rating > (club.GetClubRating() - 2))
                    {
                        return Health.Okay;
                    }
                    return Health.Poor;
                }
                break;
            }
            case HintType.ManagerMorale :
            {
                Staff manager = club.GetStaffMember(StaffType.Manager);
                if (manager != null)
                {
                    // Both bounds are strict: morale above 70 is Good, above 50 up to 70 is Okay,
                    // and exactly 50 is Poor, whereas squad morale counts 50 as Okay.
                    if (manager.Morale > 70f)
                    {
                        return Health.Good;
                    }
                    if (manager.Morale > 50f)
                    {
                        return Health.Okay;
                    }
                    return Health.Poor;
                }
                break;
            }
            case HintType.StaffRating :
            {
                // Uses the same +3 and -2 bands around the club rating as the manager rating
                // check, but applies them to the combined staff rating.
                int staffRating = club.GetStaffRating();
                if (staffRating > (club.GetClubRating() + 3))
                {
                    return Health.Good;
                }
                if (staffRating > (club.GetClubRating() - 2))
                {
                    return Health.Okay;
                }
                return Health.Poor;
            }
            case HintType.SquadRating :
            {
                League league = club.GetCurrentLeague();
                if (league  != null)
                {
                    // This band is symmetric around the league average. With an average of 70, a
                    // club rating above 73 is Good, above 67 up to 73 is Okay, and 67 or lower is
                    // Poor.
                    int avgRating = league.GetAverageSquadRating();
                    if (club.GetClubRating() > (avgRating + 3))
                    {
                        return Health.Good;
                    }
                    if (club.GetClubRating() > (avgRating - 3))
                    {
                        return Health.Okay;
                    }
                    return Health.Poor;
                }
                break;
            }
            case HintType.SquadMorale :
            {
                // Morale is averaged over the whole squad, injured players included. For example,
                // morale values of 60, 80 and 40 average to 60, which rates Okay because the Okay
                // bound of 50 is inclusive.
                List<Player> players = club._squadController.GetPlayers();
                float totalMorale = 0f;
                for (int playerIdx = 0; playerIdx < players.Count; ++playerIdx)
                {
                    totalMorale += players[playerIdx].Morale;
                }
                totalMorale /= players.Count;
                if (totalMorale > 70f)
                {
                    return Health.Good;
                }
                if (totalMorale >= 50f)
                {
                    return Health.Okay;
                }
                return Health.Poor;
            }
            case HintType.SquadFitness :
            {
                // Only uninjured players enter the average. If every player is injured, totalCount
                // stays 0 and the division is skipped, so totalFitness stays 0 and the rating is
                // Poor.
                List<Player> players = club._squadController.GetPlayers();
                float totalFitness = 0f;
                int totalCount = 0;
                for (int playerIdx = 0; playerIdx < players.Count; ++playerIdx)
                {
                    if (!players[playerIdx].IsInjured())
                    {
                        ++totalCount;
                        totalFitness += players[playerIdx].Fitness;
                    }
                }
                if (totalCount > 0)
                {
                    totalFitness /= totalCount;
                }
                // An average above 90 is Good, 70 to 90 inclusive is Okay, and below 70 is Poor.
                if (totalFitness > 90f)
                {
                    return Health.Good;
                }
                if (totalFitness >= 70f)
                {
                    return Health.Okay;
                }
                return Health.Poor;
            }
            case HintType.Injuries :
            {
                List<Player> players = club._squadController.GetPlayers();
                int numInjured = 0;
                for (int playerIdx = 0; playerIdx < players.Count; ++playerIdx)
                {
                    if (players[playerIdx].IsInjured())
                    {
                        ++numInjured;
                    }
                }
                // The bands use an absolute count of injured players rather than a share of the
                // squad: none is Good, one to three is Okay, and four or more is Poor whatever the
                // squad size.
                if (numInjured == 0)
                {
                    return Health.Good;
                }
                if (numInjured <= 3)
                {
                    return Health.Okay;
                }
                return Health.Poor;
            }
            case HintType.AverageAge :
            {
                // The first-string players are rated when there are any; a null or empty
                // first-string list falls back to the whole squad.
                List<Player> players = club._squadController.GetFirstStringPlayers();
                if(players == null || players.Count == 0)
                {
                    players = club._squadController.GetPlayers();
                }
                int totalAge = 0;
                for (int playerIdx = 0; playerIdx < players.Count; ++playerIdx)
                {
                    totalAge += players[playerIdx].GetAge();
                }
                // Integer division truncates the average. For ages 23, 24 and 24 the sum is 71,
                // and 71 / 3 gives 23, which rates Good even though the true mean is about 23.67.
                totalAge /= players.Count;
                // A younger squad rates better: an average below 24 is Good, 24 to 28 is Okay, and
                // 29 or older is Poor.
                if (totalAge < 24)
                {
                    return Health.Good;
                }
                if (totalAge < 29)
                {
                    return Health.Okay;
                }
                return Health.Poor;
            }
            case HintType.Playstyle :
            {
                // A style rating above 2 is Good, 0 to 2 is Okay, and any negative value is Poor.
                float styleRating = club._squadController.GetStyleRating();
                if (styleRating > 2f)
                {
                    return Health.Good;
                }
                if (styleRating >= 0f)
                {
                    return Health.Okay;
                }
                return Health.Poor;
            }
            case HintType.Atrractiveness :
            {
                // Attractiveness must beat the club rating by a margin. With a club rating of 50,
                // attractiveness above 56 is Good, above 52 up to 56 is Okay, and 52 or lower,
                // including exactly 50, is Poor.
                float attractiveness = club.GetClubAttractiveness();
                if (attractiveness > (club.GetClubRating() + 6))
                {
                    return Health.Good;
                }
                if (attractiveness > (club.GetClubRating() + 2))
                {
                    return Health.Okay;
                }
                return Health.Poor;
            }
            case HintType.ProfitLoss :
            {
                // Annual net is divided by fanbase, so profit or loss is judged relative to the
                // size of the club's support rather than as an absolute amount.
                float norm = club._financeController.GetAnnualNet() / club.Fanbase;
                // Tier 1 uses wider bands: above 10 is Good and -8 to 10 is Okay. Other tiers rate
                // above 2.5 as Good and -2 to 2.5 as Okay. A norm of 5 is therefore Good outside
                // tier 1 but only Okay in it.
                if (club.Tier == 1)
                {
                    if (norm > 10f)
                    {
                        return Health.Good;
                    }
                    if (norm >= -8f)
                    {
                        return Health.Okay;
                    }
                    return Health.Poor;    
                }
                else
                {
                    if (norm > 2.5f)
                    {
                        return Health.Good;
                    }
                    if (norm >= -2f)
                    {
                        return Health.Okay;
                    }
                    return Health.Poor;
                }
            }
        }

        return Health.Okay;
    }

    /// <summary>
    /// The method is static so that SetConfidenceImage can share the same colours. A null image is
    /// ignored, and any Health value outside the three cases leaves the colour unchanged.
    /// </summary>
    static void SetImageColour(Image image, Health health)
    {
        if (image == null)
        {
            return;
        }
        switch (health)
        {
            case Health.Good :
            {
                // green
                image.color = new Color(80f / 255f, 185f / 255f, 72f / 255f);
                break;
            }
            case Health.Okay :
            {
                // yellow
                image.color = new Color(1f, 216f / 255f, 0f);
                break;
            }
            case Health.Poor :
            {
                // red
                image.color = new Color(1f, 0f, 0f);
                break;
            }
        }
    }

    /// <summary>
    /// Picks one of three ScriptLocalization tips for each hint, according to the rating. Any
    /// combination the switches do not match falls through to null, which BringIn writes to the
    /// Text unchanged.
    /// </summary>
    string GetHealthText(HintType hintType, Health health)
    {
        switch (hintType)
        {
            case HintType.ManagerRating :
            {
                switch (health)
                {
                    case Health.Good:
                        {
                            return string.Format(ScriptLocalization.TipsManagerRatingGood);
                        }
                    case Health.Okay:
                        {
                        return string.Format(ScriptLocalization.TipsManagerRatingOkay);
                        }
                    case Health.Poor:
                        {
                        return string.Format(ScriptLocalization.TipsManagerRatingPoor);
                        }
                }
                break;
            }
            case HintType.ManagerMorale:
            {
                switch (health)
                {
                    case Health.Good:
                        {
                        return string.Format(ScriptLocalization.TipsManagerMoraleGood);
                        }
                    case Health.Okay:
                        {
                        return string.Format(ScriptLocalization.TipsManagerMoraleOkay);
                        }
                    case Health.Poor:
                        {
                        return string.Format(ScriptLocalization.TipsManagerMoralePoor);
                    }
                }
                break;
            }
            case HintType.StaffRating:
            {
                switch (health)
                {
                    case Health.Good:
                        {
                        return string.Format(ScriptLocalization.TipsStaffRatingGood);
                        }
                    case Health.Okay:
                        {
                        return string.Format(ScriptLocalization.TipsStaffRatingOkay);
                        }
                    case Health.Poor:
                        {
                        return string.Format(ScriptLocalization.TipsStaffRatingPoor);
                    }
                }
                break;
            }
            case HintType.SquadRating:
            {
                switch (health)
                {
                    case Health.Good:
                        {
                        return string.Format(ScriptLocalization.TipsSquadRatingGood);
                        }
                    case Health.Okay:
                        {
                        return string.Format(ScriptLocalization.TipsSquadRatingOkay);
                        }
                    case Health.Poor:
                        {
                        return string.Format(ScriptLocalization.TipsSquadRatingPoor);
                    }
                }
                break;
            }
            case HintType.SquadMorale:
            {
                switch (health)
                {
                    case Health.Good:
                        {
                        return string.Format(ScriptLocalization.TipsSquadMoraleGood);
                        }
                    case Health.Okay:
                        {
                        return string.Format(ScriptLocalization.TipsSquadMoraleOkay);
                        }
                    case Health.Poor:
                        {
                        return string.Format(ScriptLocalization.TipsSquadMoralePoor);
                    }
                }
                break;
            }
            case HintType.SquadFitness:
            {
                switch (health)
                {
                    case Health.Good:
                        {
                        return string.Format(ScriptLocalization.TipsSquadFitnessGood);
                        }
                    case Health.Okay:
                        {
                        return string.Format(ScriptLocalization.TipsSquadFitnessOkay);
                        }
                    case Health.Poor:
                        {
                        return string.Format(ScriptLocalization.TipsSquadFitnessPoor);
                    }
                }
                break;
            }
            case HintType.Injuries:
            {
                switch (health)
                {
                    case Health.Good:
                        {
                        return string.Format(ScriptLocalization.TipsInjuriesGood);
                        }
                    case Health.Okay:
                        {
                        return string.Format(ScriptLocalization.TipsInjuriesOkay);
                        }
                    case Health.Poor:
                        {
                        return string.Format(ScriptLocalization.TipsInjuriesPoor);
                    }
                }
                break;
            }
            case HintType.AverageAge:
            {
                switch (health)
                {
                    case Health.Good:
                        {
                        return string.Format(ScriptLocalization.TipsAverageAgeGood);
                        }
                    case Health.Okay:
                        {
                        return string.Format(ScriptLocalization.TipsAverageAgeOkay);
                        }
                    case Health.Poor:
                        {
                        return string.Format(ScriptLocalization.TipsAverageAgePoor);
                    }
                }
                break;
            }
            case HintType.Playstyle:
            {
                switch (health)
                {
                    case Health.Good:
                        {
                        return string.Format(ScriptLocalization.TipsPlaystyleGood);
                        }
                    case Health.Okay:
                        {
                        return string.Format(ScriptLocalization.TipsPlaystyleOkay);
                        }
                    case Health.Poor:{
                        return string.Format(ScriptLocalization.TipsPlaystylePoor);
                    }
                }
                break;
            }
            case HintType.Atrractiveness:
            {
                switch (health)
                {
                    case Health.Good:
                        {
                        return string.Format(ScriptLocalization.TipsAtrractivenessGood);
                        }
                    case Health.Okay:
                        {
                        return string.Format(ScriptLocalization.TipsAtrractivenessOkay);
                        }
                    case Health.Poor:
                        {
                        return string.Format(ScriptLocalization.TipsAtrractivenessPoor);
                    }
                }
                break;
            }
            case HintType.ProfitLoss:
            {
                switch (health)
                {
                    case Health.Good:
                        {
                        return string.Format(ScriptLocalization.TipsProfitLossGood);
                        }
                    case Health.Okay:
                        {
                        return string.Format(ScriptLocalization.TipsProfitLossOkay);
                        }
                    case Health.Poor:{
                        return string.Format(ScriptLocalization.TipsProfitLossPoor);
                    }
                }
                break;
            }
        }
        return null;
    }

    public void OnMakeImporvements()
    {
    }

    /// <summary>
    /// With integer input, a confidence above 70 is green, 46 to 70 is yellow, and 45 or below is
    /// red, so 45 shows red and 46 shows yellow.
    /// </summary>
    public static void SetConfidenceImage(int confidence, Image image)
    {
        if (confidence > 70)
        {
            SetImageColour(image, Health.Good);
        }
        else if (confidence > 45)
        {
            SetImageColour(image, Health.Okay);
        }
        else
        {
            SetImageColour(image, Health.Poor);
        }
    }
}
