/*
 * Holds the sprite sets used to build a character avatar and hands them out by index. The Set
 * methods assign a sprite to a UI Image and hide the Image when the index misses; the Get methods
 * return the sprite, or null instead. A single instance survives scene loads, and callers reach it
 * through Instance. Gender 0 selects the male arrays and any other value the female ones. Face and
 * hair indices are shifted or wrapped before lookup, and the static color methods map indices onto
 * nine fixed hair and skin tints.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvatarManager : MonoBehaviour {

    /// <summary>
    /// Set by the first instance to wake; later copies destroy themselves in Awake.
    /// </summary>
    public static AvatarManager Instance;
    //Head
    [SerializeField] private Sprite[] _heads;
    //Faces
    [SerializeField] private Sprite[] _maleFaces;
    /// <summary>
    /// Read as two groups of eight: ids 0 to 7 when age is not 1, and 8 to 15 when age is 1.
    /// </summary>
    [SerializeField] private Sprite[] _femaleFaces;
    //Hair Styles
    [SerializeField] private Sprite[] _maleHairStyles;
    [SerializeField] private Sprite[] _femaleHairStyles;
    [SerializeField] private Sprite[] _facialHairStyles;
    //Accessories
    [SerializeField] private Sprite[] _accessories;
    //Clothes
    [SerializeField] private Sprite[] _maleClothes;
    [SerializeField] private Sprite[] _femaleClothes;
    [SerializeField] private Sprite[] _playerClothes;
    [SerializeField] private Sprite[] _playerPatterns;


    /// <summary>
    /// Keeps the first instance alive across scene loads; any later instance, such as one placed in
    /// the next scene, is destroyed, so Instance keeps pointing at the first.
    /// </summary>
    public void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Gender 0 counts male faces and any other value counts female faces.
    /// </summary>
    public int GetFaceCount(int genderID)
    {
        if (genderID == 0)
        {
            return _maleFaces.Length;
        }
        else
        {
            return _femaleFaces.Length;
        }
    }

    /// <summary>
    /// One more than the sprite count. The extra index equals the array length, fails the bounds
    /// check in SetFacialHair and GetFacialHair, and so becomes a hidden Image or null.
    /// </summary>
    public int GetFacialHairCount()
    {
        return _facialHairStyles.Length + 1;
    }

    public int GetHairCount(int genderID)
    {
        if (genderID == 0)
        {
            return _maleHairStyles.Length;
        }
        else
        {
            return _femaleHairStyles.Length;
        }
    }

    /// <summary>
    /// Same extra slot as GetFacialHair: an index equal to the array length maps to no accessory
    /// sprite.
    /// </summary>
    public int GetAccessoryCount()
    {
        return _accessories.Length + 1;
    }

    /// <summary>
    /// Gender 0 reads male clothes and any other value female clothes; unlike facial hair and
    /// accessories, no extra slot is added.
    /// </summary>
    public int GetClothesCount(int genderID)
    {
        if (genderID == 0)
        {
            return _maleClothes.Length;
        }
        else
        {
            return _femaleClothes.Length;
        }
    }

    #region Player Card Showcase

    /// <summary>
    /// An index outside the array clears the sprite and disables the Image; an index inside only
    /// assigns the sprite.
    /// </summary>
    public void SetHead(Image image, int id)
    {
        if (id < _heads.Length && id >= 0)
        {
            image.sprite = _heads[id];
        }
        else
        {
            image.sprite = null;
            image.enabled = false;
        }
    }
    /// <summary>
    /// Picks a face sprite from gender and age, and hides the Image when the resulting index falls
    /// outside the array.
    /// </summary>
    public void SetFace(Image image, int id, int gender, int age)
    {
        if(gender == 0)
        {
            if(age == 1)
            {
                // For age 1, male faces are read from a block starting at 16, so id 3 becomes
                // index 19.
                id += 16;
            }
            if(id < _maleFaces.Length && id >= 0)
            {
                image.sprite = _maleFaces[id];
                if(!image.enabled)
                {
                    image.enabled = true;
                }
            }
            else
            {
                image.sprite = null;
                image.enabled = false;
            }
        }
        else
        {
            // After all the art is finished the offset will be taken care of and this wont be needed
            if(id >= 8)
            {
                id = id % 8;
            }
            // Age 1 then moves into the second group of eight, so 11 ends at index 11. A negative
            // id such as -3 becomes 5 and is shown.
            if (age == 1)
            {
                // The count is limited due to less assets because of optimization
                id += 8;
            }
            if (id < _femaleFaces.Length && id >= 0)
            {
                image.sprite = _femaleFaces[id];
                if (!image.enabled)
                {
                    image.enabled = true;
                }
            }
            else
            {
                image.sprite = null;
                image.enabled = false;
            }
        }
    }
    /// <summary>
    /// Male ids are bounds-checked as given; female ids are first wrapped modulo 32.
    /// </summary>
    public void SetHair(Image image, int id, int gender)
    {
        if (gender == 0)
        {
            if (id < _maleHairStyles.Length && id >= 0)
            {
                image.sprite = _maleHairStyles[id];
                if (!image.enabled)
                {
                    image.enabled = true;
                }
            }
            else
            {
                image.sprite = null;
                image.enabled = false;
            }
        }
        else
        {
            // After all the art is finished the offset will be taken care of and this wont be needed
            id = id % 32;
            // After the wrap, 40 becomes 8. A negative id keeps its sign under the C# remainder
            // and so hides the Image.
            if (id < _femaleHairStyles.Length && id >= 0)
            {
                image.sprite = _femaleHairStyles[id];
                if (!image.enabled)
                {
                    image.enabled = true;
                }
            }
            else
            {
                image.sprite = null;
                image.enabled = false;
            }
        }
    }
    /// <summary>
    /// Only gender 0 has facial hair; every other gender clears and hides the Image.
    /// </summary>
    public void SetFacialHair(Image image, int id, int gender)
    {
        if (gender == 0)
        {
            if (id < _facialHairStyles.Length && id >= 0)
            {
                image.sprite = _facialHairStyles[id];
                if (!image.enabled)
                {
                    image.enabled = true;
                }
            }
            else
            {
                image.sprite = null;
                image.enabled = false;
            }
        }
        else
        {
            image.sprite = null;
            image.enabled = false;
        }
    }
    public void SetAccessory(Image image, int id)
    {
        if (id < _accessories.Length && id >= 0)
        {
            image.sprite = _accessories[id];
            if (!image.enabled)
            {
                image.enabled = true;
            }
        }
        else
        {
            image.sprite = null;
            image.enabled = false;
        }
    }
    /// <summary>
    /// Works like SetHair without any wrapping: each gender's id is checked against its own clothes
    /// array.
    /// </summary>
    public void SetClothes(Image image, int id, int gender)
    {
        if (gender == 0)
        {
            if (id < _maleClothes.Length && id >= 0)
            {
                image.sprite = _maleClothes[id];
                if (!image.enabled)
                {
                    image.enabled = true;
                }
            }
            else
            {
                image.sprite = null;
                image.enabled = false;
            }
        }
        else
        {
            if (id < _femaleClothes.Length && id >= 0)
            {
                image.sprite = _femaleClothes[id];
                if (!image.enabled)
                {
                    image.enabled = true;
                }
            }
            else
            {
                image.sprite = null;
                image.enabled = false;
            }
        }
    }

    #endregion

    #region Player Field Sprites

    /// <summary>
    /// The Get methods mirror the Set ones but return null where a Set method would hide the Image.
    /// </summary>
    public Sprite GetHead(int id)
    {
        if (id < _heads.Length && id >= 0)
        {
            return _heads[id];
        }

        return null;
    }
    /// <summary>
    /// Unlike SetFace, the female branch always applies modulo 8, which leaves negative ids
    /// unchanged.
    /// </summary>
    public Sprite GetFace(int id, int gender, int age)
    {
        if (gender == 0)
        {
            if (age == 1)
            {
                id += 16;
            }
            if (id < _maleFaces.Length && id >= 0)
            {
                return _maleFaces[id];
            }
            else
            {
                return null;
            }
        }
        else
        {
            // After all the art is finished the offset will be taken care of and this wont be needed
            id = id % 8;
            // With age 1, -3 becomes 5 here as well and returns a sprite, while -3 with any other
            // age returns null.
            if (age == 1)
            {
                id += 8;
            }
            if (id < _femaleFaces.Length && id >= 0)
            {
                return _femaleFaces[id];
            }
            else
            {
                return null;
            }
        }
    }
    /// <summary>
    /// Out-of-range ids are normalised with modulo 9, so 10 becomes 1 (gray). Negative ids keep
    /// their sign under the C# remainder, fall through to default and return blue. Each component
    /// is a 0 to 255 channel value divided by 255.
    /// </summary>
    public static Color GetHairColor(int id)
    {
        if(id > 8 || id < 0)
        {
            id = id % 9;
        }
        switch (id)
        {
            //White
            case 0:
                return new Color(247.0f / 255.0f, 247.0f / 255.0f, 247.0f / 255.0f);
            //Gray
            case 1:
                return new Color(166.0f / 255.0f, 168.0f / 255.0f, 168.0f / 255.0f);
            //Blonde1
            case 2:
                return new Color(223.0f / 255.0f, 193.0f / 255.0f, 70.0f / 255.0f);
            //Blonde2
            case 3:
                return new Color(191.0f / 255.0f, 131.0f / 255.0f, 4.0f / 255.0f);
            //Blonde3
            case 4:
                return new Color(161.0f / 255.0f, 108.0f / 255.0f, 13.0f / 255.0f);
            //Ginger
            case 5:
                return new Color(88.0f / 255.0f, 46.0f / 255.0f, 2.0f / 255.0f);
            //Dark Brown
            case 6:
                return new Color(76.0f / 255.0f, 44.0f / 255.0f, 4.0f / 255.0f);
            //Light Brown
            case 7:
                return new Color(41.0f / 255.0f, 23.0f / 255.0f, 0.0f / 255.0f);
            //Black
            case 8:
                return new Color( 11.0f / 255.0f, 8.0f / 255.0f, 2.0f / 255.0f);
            default:
                return Color.blue;
        }
    }
    /// <summary>
    /// Uses the same normalisation as GetHairColor, so 12 gives index 3 and -1 gives blue.
    /// </summary>
    public static Color GetSkinColor(int id)
    {
        if(id > 8 || id < 0)
        {
            id = id % 9;
        }
        switch (id)
        {
            //Very Light
            case 0:
                return new Color(252.0f / 255.0f, 211.0f / 255.0f, 179.0f / 255.0f);
            //Light
            case 1:
                return new Color(253.0f / 255.0f, 206.0f / 255.0f, 150.0f / 255.0f);
            //Light-Reg
            case 2:
                return new Color(234.0f / 255.0f, 187.0f / 255.0f, 132.0f / 255.0f);
            //Reg
            case 3:
                return new Color(219.0f / 255.0f, 165.0f / 255.0f, 131.0f / 255.0f);
            //Reg-Dark
            case 4:
                return new Color(196.0f / 255.0f, 133.0f / 255.0f, 102.0f / 255.0f);
            //Light Dark
            case 5:
                return new Color(168.0f / 255.0f, 109.0f / 255.0f, 79.0f / 255.0f);
            //Dark
            case 6:
                return new Color(118.0f / 255.0f, 60.0f / 255.0f, 36.0f / 255.0f);
            //Darker
            case 7:
                return new Color(81.0f / 255.0f, 38.0f / 255.0f, 23.0f / 255.0f);
            //Very Dark
            case 8:
                return new Color(43.0f / 255.0f, 17.0f / 255.0f, 8.0f / 255.0f);
            default:
                return Color.blue;
        }
    }
    /// <summary>
    /// Same lookup as SetHair, returning null instead of hiding the Image.
    /// </summary>
    public Sprite GetHair(int id, int gender)
    {
        if (gender == 0)
        {
            if (id < _maleHairStyles.Length && id >= 0)
            {
                return _maleHairStyles[id];
            }
            else
            {
                return null;
            }
        }
        else
        {
            // After all the art is finished the offset will be taken care of and this wont be needed
            id = id % 32;
            if (id < _femaleHairStyles.Length && id >= 0)
            {
                return _femaleHairStyles[id];
            }
            else
            {
                return null;
            }
        }
    }
    public Sprite GetFacialHair(int id, int gender)
    {
        if (gender == 0)
        {
            if (id < _facialHairStyles.Length && id >= 0)
            {
                return _facialHairStyles[id];
            }
            else
            {
                return null;
            }
        }
        {
            // The if above returns on both of its paths, so this plain block is reached only when
            // gender is not 0.
            return null;
        }
    }

    public Sprite GetAccessory(int id)
    {
        if (id < _accessories.Length && id >= 0)
        {
            return _accessories[id];
        }
        else
        {
            return null;

        }
    }
    public Sprite GetClothes(int id, int gender)
    {
        if (gender == 0)
        {
            if (id < _maleClothes.Length && id >= 0)
            {
                return _maleClothes[id];
            }
            else
            {
                return null;
            }
        }
        else
        {
            if (id < _femaleClothes.Length && id >= 0)
            {
                return _femaleClothes[id];
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// There is no bounds check, so an id outside _playerClothes throws IndexOutOfRangeException
    /// rather than returning null.
    /// </summary>
    public Sprite GetPlayerClothes(int id)
    {
        return _playerClothes[id];
    }
    /// <summary>
    /// Same as GetPlayerClothes: indexes _playerPatterns without a range check.
    /// </summary>
    public Sprite GetClothesPattern(int id)
    {
        return _playerPatterns[id];
    }


    #endregion
}
