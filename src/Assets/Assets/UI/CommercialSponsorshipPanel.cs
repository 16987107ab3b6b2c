/*
 * On a manager-driven BringIn, shows the player's club sponsorships: revenue, expiry date and logo
 * for each SponsorshipType slot below max, plus a total and the club's kit colours. The loop hands
 * each slot to SetSponsorInfo, which sends it to the matching group of UI fields.
 */
using UnityEngine;
using I2.Loc;
using UnityEngine.UI;
using System;

public class CommercialSponsorshipPanel : BasePanel
{
    public Text kitSponsorRevenue;
    public Text kitSponsorExpiry;
    public Image kitSponsorImage;

    public Text shirtSponsorRevenue;
    public Text shirtSponsorExpiry;
    public Image shirtSponsorImage;
    public Image shirtSponsorImageLarge;

    public Text partner1Revenue;
    public Text partner1Expiry;
    public Image partner1Image;

    public Text partner2Revenue;
    public Text partner2Expiry;
    public Image partner2Image;

    public Text partner3Revenue;
    public Text partner3Expiry;
    public Image partner3Image;

    public Text SponsorshipRevenue;

    public Image[] primaryKit;
    public Image[] secondaryKit;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            Club club = GameManager.Instance.GetMyClub();

            if(club != null)
            {
                // Walks every enum value below max by casting the loop index, so the enum's
                // ordering decides which types are visited.
                for(int i = 0; i < (int)SponsorshipType.max; i++)
                {
                    int sponsor = club._financeController.GetSponsor((SponsorshipType)i);
                    // A sponsor ID of -1 means the slot is empty; it gets blank expiry text, zero
                    // revenue and a hidden logo.
                    if(sponsor != -1)
                    {
                        DateTime expiry = club._financeController.GetSponsorExpiry((SponsorshipType)i);
                        int annual = club._financeController.GetSponsorshipRevenue((SponsorshipType)i, true);

                        SetSponsorInfo((SponsorshipType)i, sponsor, expiry.ToString("M/d/yyyy"), annual);
                    }
                    else
                    {
                        SetSponsorInfo((SponsorshipType)i, -1, string.Empty, 0);
                    }

                    if (SponsorshipRevenue != null)
                    {
                        // The total is queried by passing SponsorshipType.max rather than one
                        // slot.
                        SponsorshipRevenue.text = Utils.GetFormattedCurrency(club._financeController.GetSponsorshipRevenue(SponsorshipType.max, true));
                    }
                }

                // Null entries in the kit arrays are skipped, so gaps in the inspector lists are
                // allowed.
                for(int i = 0; i < primaryKit.Length; i++)
                {
                    if (primaryKit[i] != null)
                    {
                        primaryKit[i].color = Utils.HexToColor(club.Color1);
                    }
                }

                for (int i = 0; i < secondaryKit.Length; i++)
                {
                    if (secondaryKit[i] != null)
                    {
                        secondaryKit[i].color = Utils.HexToColor(club.Color2);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sends one slot's data to its fields. The logo sprite is fetched only for a real sponsor, and
    /// the logo is hidden when the ID is -1. The shirt slot updates both its small and large
    /// images. A type with no case here changes nothing.
    /// </summary>
    private void SetSponsorInfo(SponsorshipType type, int sponsor, string expiry, int annualRevenue)
    {

        Sprite image = null;
        bool displayImage;
        if (sponsor == -1)
        {
            displayImage = false;
        }
        else
        {
            image = SponsorshipManager.GetSponsorImage(sponsor);
            displayImage = true;
        }

        switch(type)
        {
            case SponsorshipType.Kit:
                kitSponsorRevenue.text = Utils.GetFormattedCurrency(annualRevenue);
                kitSponsorExpiry.text = expiry;
                kitSponsorImage.sprite = image;
                kitSponsorImage.gameObject.SetActive(displayImage);
                break;
            case SponsorshipType.ShirtS:
                shirtSponsorRevenue.text = Utils.GetFormattedCurrency(annualRevenue);
                shirtSponsorExpiry.text = expiry;
                shirtSponsorImage.sprite = image;
                shirtSponsorImage.gameObject.SetActive(displayImage);
                shirtSponsorImageLarge.sprite = image;
                shirtSponsorImageLarge.gameObject.SetActive(displayImage);
                break;
            case SponsorshipType.Partner1:
                partner1Revenue.text = Utils.GetFormattedCurrency(annualRevenue);
                partner1Expiry.text = expiry;
                partner1Image.sprite = image;
                partner1Image.gameObject.SetActive(displayImage);
                break;
            case SponsorshipType.Partner2:
                partner2Revenue.text = Utils.GetFormattedCurrency(annualRevenue);
                partner2Expiry.text = expiry;
                partner2Image.sprite = image;
                partner2Image.gameObject.SetActive(displayImage);
                break;
            case SponsorshipType.Partner3:
                partner3Revenue.text = Utils.GetFormattedCurrency(annualRevenue);
                partner3Expiry.text = expiry;
                partner3Image.sprite = image;
                partner3Image.gameObject.SetActive(displayImage);
                break;
        }

        

    }
}
