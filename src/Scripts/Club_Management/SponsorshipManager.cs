/*
 * Keeps a persistent list of sponsors, each a logo and name, and picks sponsor indices for clubs.
 * Random picks leave out indices the club already holds in its five sponsorship slots, while other
 * static helpers map an index to a logo or name and a slot type to a localized label. Every static
 * method reads Instance, so Awake must have run first.
 */
using UnityEngine;
using I2.Loc;

/// <summary>
/// A sponsor's id is its position in the sponsors array.
/// </summary>
[System.Serializable]
public class Sponsor
{
    public Sprite logo;
    public string name;
}

public class SponsorshipManager : MonoBehaviour
{
    //Singleton
    public static SponsorshipManager Instance;

    public Sponsor[] sponsors;

    /// <summary>
    /// Keeps the first instance across scene loads and destroys later copies, so static calls see
    /// one sponsor list.
    /// </summary>
    public void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
            Instance.Initialise();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Initialise ()
	{	
	}

    //Generates a random number corresponding to all available sponsors
    public static int GenerateRandomSponsor (SponsorshipType type, int[] excludeList)
    {

        int potential = 0;

        bool[] possible = new bool[Instance.sponsors.Length];

        for (int i = 0; i < possible.Length; i++)
        {
            possible[i] = true;
            potential++;
        }

        // Skips -1 entries, and skips a repeated index so potential drops once per distinct
        // excluded sponsor.
        for (int i = 0; i < excludeList.Length; i++)
        {
            if (excludeList[i] == -1)
                continue;

            if (!possible[excludeList[i]])
                continue;

            possible[excludeList[i]] = false;
            potential--;
        }

        // Draws the n-th still possible sponsor: with four sponsors and 1 excluded, potential is 3
        // and a draw of 2 returns index 3; if all are excluded, -1 is returned.
        int randomSponsor = Random.Range(0, potential);

        int count = 0;

        for (int i = 0; i < Instance.sponsors.Length; i++)
        {
            if (!possible[i])
                continue;

            if (randomSponsor == count)
                return i;

            count++;
        }

        return -1;
    }

    //Generates a random number corresponding to all available sponsors
    public static int GenerateRandomSponsor(Club club, SponsorshipType type)
    {
        // Filled from the club's five slots so sponsors it already holds are not drawn.
        int[] excludeList = new int[5];

        for (int i = 0; i < excludeList.Length; i++)
        {
            excludeList[i] = club._financeController.GetSponsor((SponsorshipType) i);
        }
        
        return GenerateRandomSponsor(type, excludeList);
    }

    public static int GetNextRandomSponsor (Club club, SponsorshipType type, int lastSponsor)
    {
        // Steps forward 1 to 3 sponsors not held by the club, wrapping to 0: from 2 with a skip of
        // 2 and 3 held, it returns 5.
        int amountToSkip = UnityEngine.Random.Range(1, 4);

        bool run = false;

        while (!run)
        {
            lastSponsor++;

            if (lastSponsor == Instance.sponsors.Length)
                lastSponsor = 0;

            bool ok = true;

            for (int i = 0; i < 5; i++)
            {
                if (lastSponsor == club._financeController.GetSponsor((SponsorshipType)i))
                {
                    ok = false;
                    break;
                }
            }

            if (ok)
            {
                if (amountToSkip == 1)
                    return lastSponsor;

                amountToSkip--;
            }
        }

        return 0;
    }

    /// <summary>
    /// An index at or past the array's end gives null.
    /// </summary>
    public static Sprite GetSponsorImage (int sponsor)
    {
        if (sponsor < Instance.sponsors.Length)
            return Instance.sponsors[sponsor].logo;
        else
            return null;
    }

    public static string GetSponsorName (int sponsor)
    {
        if (sponsor < Instance.sponsors.Length)
            return Instance.sponsors[sponsor].name;
        else
            return null;
    }

    public static string GetSponsorShipTypeString (int sponsorshipType)
    {
        return GetSponsorShipTypeString((SponsorshipType)sponsorshipType);
    }

    public static string GetSponsorShipTypeString(SponsorshipType sponsorshipType)
    {
        switch (sponsorshipType)
        {
            case SponsorshipType.Kit:
                return string.Format(ScriptLocalization.KitSponsor);
            case SponsorshipType.ShirtS:
                return string.Format(ScriptLocalization.ShirtSponsor);
            case SponsorshipType.Partner1:
                return string.Format(ScriptLocalization.PrimaryPartner);
            case SponsorshipType.Partner2:
                return string.Format(ScriptLocalization.SecondaryPartner);
            case SponsorshipType.Partner3:
                return string.Format(ScriptLocalization.RegionalPartner);
        }

        return string.Empty;
    }
}
