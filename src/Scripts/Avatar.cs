/*
 * Builds a character portrait from a set of integer ids and packs those ids into one int seed, so
 * a face can be stored as a single number and rebuilt later. Seeds are drawn either from Unity's
 * random generator or from a club ID, which gives a club's board and finance figures repeatable
 * faces. SetFromSeed and every setter write the ids, then UpdateDisplay asks AvatarManager to draw
 * each layer with them. SetPlayerClothes and SetNullAvatar write the images directly instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class Avatar : MonoBehaviour
{
    //Values each id can take in a seed; the seed packs the ids in this order, gender lowest
    private const int GENDERS = 2;
    private const int AGES = 2;
    private const int SKIN_COLORS = 9;
    private const int HAIR_COLORS = 9;
    private const int FACES = 16;
    private const int HAIR_STYLES = 64;
    private const int FACIAL_HAIR_STYLES = 32;
    private const int ACCESSORIES = 32;

    public int _genderID;
    public int _skinColorID;
    public int _hairColorID;
    public int _hairStyleID;
    public int _faceID;
    public int _ageID;
    public int _facialHairID;
    public int _accessoryID;
    public int _clothesID;

    [SerializeField]
    private Image _head;
    [SerializeField]
    private Image _face;
    [SerializeField]
    private Image _hair;
    [SerializeField]
    private Image _facialHair;
    [SerializeField]
    private Image _accessory;
    [SerializeField]
    private Image _clothes;
    [SerializeField]
    private Image _clothesPattern;
    [SerializeField]
    private GameObject _speech;

    //Gender and age: 0 or 1 keeps that value, any other value picks one at random
    public static int GetRandomSeed(int gender, int age)
    {
        return CreateSeed(new System.Random(Random.Range(0, int.MaxValue)), gender, age);
    }

    public static int GetSeedForBoard(Club club)
    {
        // Even seeds from ClubID serve the board face and odd ones the finance face, so a club's
        // two faces differ but repeat for the same ClubID while AvatarManager's counts stay the
        // same; the board face is always drawn with age 1.
        return CreateSeed(new System.Random(club.ClubID * 2), -1, 1);
    }

    public static int GetSeedForFinance(Club club)
    {
        return CreateSeed(new System.Random(club.ClubID * 2 + 1), -1, -1);
    }

    /// <summary>
    /// Draws come in a fixed order: gender and age only when not given as 0 or 1, then skin, hair
    /// colour, face, hair style, facial hair, accessory. Reordering them changes every club-derived
    /// face. The face is drawn below half the gender's face count, since that count is divided by
    /// AGES.
    /// </summary>
    private static int CreateSeed(System.Random random, int gender, int age)
    {
        if (gender != 0 && gender != 1)
        {
            gender = random.Next(GENDERS);
        }
        if (age != 0 && age != 1)
        {
            age = random.Next(AGES);
        }

        AvatarManager avatars = AvatarManager.Instance;

        return Pack(gender, age, random.Next(SKIN_COLORS), random.Next(HAIR_COLORS),
            random.Next(avatars.GetFaceCount(gender) / AGES), random.Next(avatars.GetHairCount(gender)),
            random.Next(avatars.GetFacialHairCount()), random.Next(avatars.GetAccessoryCount()));
    }

    /// <summary>
    /// Mixed-radix packing, with gender as the lowest digit and accessory as the highest. Example:
    /// gender 1, age 0, skin 3, every other id 0 gives (3·2+0)·2+1 = 13, and SetFromSeed turns 13
    /// back into gender 1, age 0, skin 3. Ids round-trip only while each is below its constant; the
    /// largest such seed, 2·2·9·9·16·64·32·32 − 1 = 339738623, stays under int.MaxValue.
    /// </summary>
    private static int Pack(int gender, int age, int skinColor, int hairColor, int face, int hairStyle, int facialHair, int accessory)
    {
        int seed = accessory;
        seed = seed * FACIAL_HAIR_STYLES + facialHair;
        seed = seed * HAIR_STYLES + hairStyle;
        seed = seed * FACES + face;
        seed = seed * HAIR_COLORS + hairColor;
        seed = seed * SKIN_COLORS + skinColor;
        seed = seed * AGES + age;
        seed = seed * GENDERS + gender;
        return seed;
    }

    /// <summary>
    /// _clothesID is not part of the seed, so SetFromSeed never restores clothes.
    /// </summary>
    public int GetSeed()
    {
        return Pack(_genderID, _ageID, _skinColorID, _hairColorID, _faceID, _hairStyleID, _facialHairID, _accessoryID);
    }

    public void SetFromSeed(int seed)
    {
        _genderID = seed % GENDERS;
        seed /= GENDERS;
        _ageID = seed % AGES;
        seed /= AGES;
        _skinColorID = seed % SKIN_COLORS;
        seed /= SKIN_COLORS;
        _hairColorID = seed % HAIR_COLORS;
        seed /= HAIR_COLORS;
        _faceID = seed % FACES;
        seed /= FACES;
        _hairStyleID = seed % HAIR_STYLES;
        seed /= HAIR_STYLES;
        _facialHairID = seed % FACIAL_HAIR_STYLES;
        seed /= FACIAL_HAIR_STYLES;
        _accessoryID = seed % ACCESSORIES;

        UpdateDisplay();
    }

    public void Randomize(int gender, int age)
    {
        SetFromSeed(GetRandomSeed(gender, age));
    }

    /// <summary>
    /// Each setter stores its index with no range check and redraws every layer, not only the one
    /// it changed.
    /// </summary>
    public void SetGender(int index)
    {
        _genderID = index;
        UpdateDisplay();
    }

    public void SetAge(int index)
    {
        _ageID = index;
        UpdateDisplay();
    }

    public void SetFace(int index)
    {
        _faceID = index;
        UpdateDisplay();
    }

    public void SetFacialHair(int index)
    {
        _facialHairID = index;
        UpdateDisplay();
    }

    public void SetHair(int index)
    {
        _hairStyleID = index;
        UpdateDisplay();
    }

    public void SetAccessory(int index)
    {
        _accessoryID = index;
        UpdateDisplay();
    }

    public void SetSkinColor(int index)
    {
        _skinColorID = index;
        UpdateDisplay();
    }

    public void SetHairColor(int index)
    {
        _hairColorID = index;
        UpdateDisplay();
    }

    public void SetClothes(int index)
    {
        _clothesID = index;
        UpdateDisplay();
    }

    /// <summary>
    /// Writes team clothes straight onto the images without touching _clothesID. Any later setter
    /// or SetFromSeed runs UpdateDisplay, which replaces them, so this has to come after those
    /// calls.
    /// </summary>
    public void SetPlayerClothes(int style, Color primary, Color secondary)
    {
        _clothes.sprite = AvatarManager.Instance.GetPlayerClothes(style);
        _clothes.color = primary;
        _clothes.enabled = true;
        _clothesPattern.sprite = AvatarManager.Instance.GetClothesPattern(style);
        _clothesPattern.color = secondary;
        _clothesPattern.enabled = true;
    }

    /// <summary>
    /// Hides every image; a later UpdateDisplay turns _head back on itself.
    /// </summary>
    public void SetNullAvatar()
    {
        _head.enabled = false;
        _face.enabled = false;
        _hair.enabled = false;
        _facialHair.enabled = false;
        _accessory.enabled = false;
        _clothes.enabled = false;
        _clothesPattern.enabled = false;
    }

    public void Speak(bool speaking)
    {
        _speech.SetActive(speaking);
    }

    private void UpdateDisplay()
    {
        AvatarManager avatars = AvatarManager.Instance;

        _head.enabled = true;
        avatars.SetHead(_head, _genderID);
        _head.color = AvatarManager.GetSkinColor(_skinColorID);
        avatars.SetFace(_face, _faceID, _genderID, _ageID);
        avatars.SetHair(_hair, _hairStyleID, _genderID);
        _hair.color = AvatarManager.GetHairColor(_hairColorID);
        avatars.SetFacialHair(_facialHair, _facialHairID, _genderID);
        // Facial hair is tinted with the hair colour, not a colour of its own.
        _facialHair.color = AvatarManager.GetHairColor(_hairColorID);
        avatars.SetAccessory(_accessory, _accessoryID);
        avatars.SetClothes(_clothes, _clothesID, _genderID);
        // Clothes go back to white and the pattern is hidden, clearing whatever SetPlayerClothes
        // set.
        _clothes.color = Color.white;
        _clothesPattern.enabled = false;
    }
}
